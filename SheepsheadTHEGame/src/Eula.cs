/*
 * Shows a one-time agreement dialog when the default shared preferences lack a true "EULA" flag.
 * The caller builds it with an activity and calls show. OK stores the flag so later calls show
 * nothing. NO finishes that activity and leaves the flag unset.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace SheepsheadTHEGame
{
    public class Eula
    {
        private Activity mActivity;
        private AlertDialog.Builder builder;

        public Eula(Activity context)
        {
            mActivity = context;
        }  

        public void show() 
        {
                ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(mActivity);
                // A missing key reads as false, so the first run shows the dialog. Dismissing it
                // without pressing either button also leaves the flag false, so the next call
                // shows it again.
                if (!preferences.GetBoolean("EULA", false))
                {
                   builder = new AlertDialog.Builder(mActivity);           
                   builder.SetTitle("Sheepshead, THE Game");
                   builder.SetIcon(Android.Resource.Drawable.IcDialogAlert);
                   builder.SetMessage("Initial Release \n\n" + mActivity.Resources.GetString(Resource.String.NotesForVersions1Event));
                   builder.SetPositiveButton("OK", OkClicked);
                   builder.SetNegativeButton("NO", CancelClicked);
                   builder.Show();
                }
        }

        void OkClicked(object sender, DialogClickEventArgs e) 
        {
            ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(mActivity);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.PutBoolean("EULA", true);
            // Commit writes synchronously, so the flag is stored before this handler returns.
            editor.Commit();
        }

        void CancelClicked(object sender, DialogClickEventArgs e) 
        {
            mActivity.Finish();
        }  

    }
}
