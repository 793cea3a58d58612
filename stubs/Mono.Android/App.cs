// Stand-in for the Android framework (Mono.Android): Android.App, the activities, their stack and alert dialogs.
// DeviceHost plays the device's activity manager and UI thread; the console device (stubs/Device) drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute { }

    /// <summary>The app's process: its OnCreate runs once, before the first activity of the process.</summary>
    public class Application : Context
    {
        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        internal Activity mCaller;
        internal int mRequestCode = -1;
        internal Result mResultCode = Result.Canceled;
        internal Intent mResultData;

        public Intent Intent { get; set; }
        public Android.Content.PM.ScreenOrientation RequestedOrientation { get; set; }
        public View ContentView { get; private set; }
        public List<AlertDialog> Dialogs { get; } = new List<AlertDialog>();
        public IMenu OptionsMenu { get; private set; }
        public bool IsFinishing { get; private set; }
        public MenuInflater MenuInflater { get { return new MenuInflater(this); } }

        public string Label
        {
            get
            {
                var a = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
                return a != null && a.Label != null ? a.Label : GetType().Name;
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) { return false; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

        internal void Create() { OnCreate(null); }

        /// <summary>Builds the options menu on first use, as a device does when the menu key is pressed.</summary>
        public IMenu GetOptionsMenu()
        {
            if (OptionsMenu == null)
            {
                var menu = new Menu();
                if (OnCreateOptionsMenu(menu)) OptionsMenu = menu;
            }
            return OptionsMenu;
        }

        public void SetContentView(int layoutResID)
        {
            ContentView = Resources.Inflate(layoutResID, this);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView == null ? null : (T)ContentView.Find(id);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            mResultCode = resultCode;
            mResultData = data;
        }

        public void SetResult(Result resultCode) { SetResult(resultCode, null); }

        public void StartActivity(Intent intent) { DeviceHost.Start(intent, this, -1); }

        public void StartActivityForResult(Intent intent, int requestCode) { DeviceHost.Start(intent, this, requestCode); }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            DeviceHost.Finished(this);
        }

        internal void DeliverResult(int requestCode, Result resultCode, Intent data)
        {
            OnActivityResult(requestCode, resultCode, data);
        }

    }

    /// <summary>The device: the activity stack, the UI thread's queue of posted callbacks and the data folder.</summary>
    public static class DeviceHost
    {
        static readonly List<(long time, long seq, Action action)> mQueue = new List<(long, long, Action)>();
        static long mSeq;

        public static string DataDir { get; set; } = "data";
        /// <summary>Screen size class: Android's SCREENLAYOUT_SIZE_NORMAL (2), LARGE (3) or XLARGE (4).</summary>
        public static int ScreenLayoutSize { get; set; } = 2;
        public static List<Activity> Stack { get; } = new List<Activity>();
        public static Activity Top { get { return Stack.Count == 0 ? null : Stack[Stack.Count - 1]; } }
        public static long Now { get; private set; }
        /// <summary>Called when an activity started by the device itself finishes.</summary>
        public static event Action<Activity, Result, Intent> RootFinished;
        /// <summary>Lines the device shows outside the screen (spoken text, toasts).</summary>
        public static List<string> Output { get; } = new List<string>();

        public static void Reset()
        {
            Stack.Clear();
            mApplication = null;
            ScreenLayoutSize = 2;
            mQueue.Clear();
            Output.Clear();
            Now = 0;
            RootFinished = null;
            Android.Preferences.PreferenceManager.Reset();
        }

        static Application mApplication;

        public static Activity Start(Intent intent, Activity caller, int requestCode)
        {
            if (mApplication == null)
            {
                Type app = intent.Component.Assembly.GetTypes().FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
                mApplication = app == null ? new Application() : (Application)Activator.CreateInstance(app);
                mApplication.OnCreate();
            }
            // The new activity is created and its OnCreate runs before StartActivity returns,
            // unlike Android, where the start is queued and the caller's code goes on first.
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.mCaller = caller;
            activity.mRequestCode = requestCode;
            Stack.Add(activity);
            activity.Create();
            return activity;
        }

        internal static void Finished(Activity activity)
        {
            Stack.Remove(activity);
            if (activity.mCaller == null)
            {
                if (RootFinished != null) RootFinished(activity, activity.mResultCode, activity.mResultData);
            }
            else if (activity.mRequestCode >= 0)
            {
                // The result reaches the caller at once, inside Finish, unlike Android, which
                // calls OnActivityResult later, as the caller comes back to the front.
                activity.mCaller.DeliverResult(activity.mRequestCode, activity.mResultCode, activity.mResultData);
            }
        }

        public static void Post(Action action, long delayMillis)
        {
            mQueue.Add((Now + Math.Max(0, delayMillis), mSeq++, action));
        }

        /// <summary>Runs the posted callbacks in time order until none is left, moving the clock on.</summary>
        public static void RunPending()
        {
            while (mQueue.Count > 0)
            {
                var next = mQueue.OrderBy(q => q.time).ThenBy(q => q.seq).First();
                mQueue.Remove(next);
                Now = next.time;
                next.action();
            }
        }
    }

    public class AlertDialog
    {
        public string Title;
        public string Message;
        public List<(string text, EventHandler<DialogClickEventArgs> handler)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>)>();
        Activity mOwner;

        /// <summary>Presses the button with this text and closes the dialog.</summary>
        public bool Click(string text)
        {
            foreach (var b in Buttons)
            {
                if (b.text != text) continue;
                mOwner.Dialogs.Remove(this);
                if (b.handler != null) b.handler(this, new DialogClickEventArgs());
                return true;
            }
            return false;
        }

        public class Builder
        {
            readonly AlertDialog mDialog = new AlertDialog();

            /// <summary>
            /// Any Context other than an Activity throws InvalidCastException here, unlike Android,
            /// whose builder accepts any Context.
            /// </summary>
            public Builder(Context context) { mDialog.mOwner = (Activity)context; }
            public Builder SetTitle(string title) { mDialog.Title = title; return this; }
            /// <summary>
            /// The icon is ignored in this stub, unlike Android, which shows it beside the title.
            /// </summary>
            public Builder SetIcon(int iconId) { return this; }
            public Builder SetMessage(string message) { mDialog.Message = message; return this; }
            /// <summary>
            /// Each call adds a button here, so setting the positive or negative button twice gives
            /// two buttons, unlike Android, where the later call replaces the earlier one.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { mDialog.Buttons.Add((text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { mDialog.Buttons.Add((text, handler)); return this; }
            public AlertDialog Show()
            {
                mDialog.mOwner.Dialogs.Add(mDialog);
                return mDialog;
            }
        }
    }
}
