// Stand-in for the Android framework (Mono.Android): Android.Content, Android.Content.PM, Android.Content.Res,
// Android.Graphics and Android.OS. Resources are read from the app's Resources folder, Android style.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Content
{
    public class Context
    {
        public Android.Content.Res.Resources Resources { get { return Android.Content.Res.Resources.For(this); } }
    }

    public class Intent
    {
        readonly Dictionary<string, object> mExtras = new Dictionary<string, object>();

        public Type Component { get; }
        public IReadOnlyDictionary<string, object> Extras { get { return mExtras; } }

        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }

        public Intent PutExtra(string name, int value) { mExtras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { mExtras[name] = value; return this; }
        public int GetIntExtra(string name, int defaultValue) { return mExtras.TryGetValue(name, out object v) && v is int i ? i : defaultValue; }
        public bool GetBooleanExtra(string name, bool defaultValue) { return mExtras.TryGetValue(name, out object v) && v is bool b ? b : defaultValue; }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        bool Commit();
    }

    public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { KeyboardHidden = 0x20, Orientation = 0x80 }

    public enum ScreenOrientation { Landscape = 0, Portrait = 1, Nosensor = 5 }
}

namespace Android.Content.Res
{
    public class Configuration
    {
        /// <summary>
        /// Only the size value is set here; on Android this field also carries other layout bits,
        /// such as the long-screen and layout-direction flags.
        /// </summary>
        public Android.Content.Res.ScreenLayout ScreenLayout { get { return (ScreenLayout)Android.App.DeviceHost.ScreenLayoutSize; } }
    }

    [Flags]
    public enum ScreenLayout { SizeMask = 0x0f, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4 }

    /// <summary>The app's resources: ids are mapped to names through the app's generated Resource class.</summary>
    public class Resources
    {
        readonly Assembly mApp;

        Resources(Assembly app) { mApp = app; }

        internal static Resources For(Context context) { return new Resources(context.GetType().Assembly); }

        public Configuration Configuration { get { return new Configuration(); } }

        public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>The name of the constant with this value in Resource.&lt;type&gt;, or null.</summary>
        public string GetResourceEntryName(string type, int id)
        {
            Type t = mApp.GetTypes().FirstOrDefault(x => x.DeclaringType != null && x.DeclaringType.Name == "Resource" && x.Name == type);
            FieldInfo f = t == null ? null : t.GetFields().FirstOrDefault(x => x.IsStatic && x.FieldType == typeof(int) && (int)x.GetValue(null) == id);
            return f == null ? null : f.Name;
        }

        public int GetIdentifier(string name, string type)
        {
            Type t = mApp.GetTypes().FirstOrDefault(x => x.DeclaringType != null && x.DeclaringType.Name == "Resource" && x.Name == type);
            FieldInfo f = t == null ? null : t.GetField(name);
            return f == null ? 0 : (int)f.GetValue(null);
        }

        string FileOf(string folder, string type, int id, string extension)
        {
            string name = GetResourceEntryName(type, id);
            string path = name == null ? null : Path.Combine(Folder, folder, name + extension);
            if (path == null || !File.Exists(path))
                throw new NotFoundException(type + " resource " + (name ?? id.ToString()) + " not found");
            return path;
        }

        public Drawable GetDrawable(int id)
        {
            // The file is only checked for and never read; the drawable carries only the resource
            // name, unlike Android, which decodes the image.
            FileOf("drawable", "Drawable", id, ".png");
            return new Drawable(GetResourceEntryName("Drawable", id));
        }

        public string GetString(int id)
        {
            string name = GetResourceEntryName("String", id);
            XElement s = Values("string").FirstOrDefault(e => (string)e.Attribute("name") == name);
            if (s == null) throw new NotFoundException("String resource " + name + " not found");
            // Only \n and \' are unescaped here; Android's resource compiler also handles other
            // escapes, such as \" and \t, and collapses runs of whitespace outside quotes.
            return s.Value.Replace("\\n", "\n").Replace("\\'", "'");
        }

        public string[] GetStringArray(string name)
        {
            XElement a = Values("string-array").FirstOrDefault(e => (string)e.Attribute("name") == name);
            if (a == null) throw new NotFoundException("Array resource " + name + " not found");
            return a.Elements("item").Select(i => i.Value).ToArray();
        }

        static IEnumerable<XElement> Values(string element)
        {
            // Only the unqualified values folder is read, unlike Android, which also picks
            // qualified folders such as values-xlarge to suit the configuration.
            return Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml").SelectMany(f => XDocument.Load(f).Root.Elements(element));
        }

        public XDocument GetXml(string type, string folder, int id)
        {
            return XDocument.Load(FileOf(folder, type, id, ".xml"));
        }

        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>Builds the views of a layout: the element name gives the class, android:id the id.</summary>
        internal View Inflate(int layoutId, Context context)
        {
            return Build(GetXml("Layout", "layout", layoutId).Root);
        }

        View Build(XElement e)
        {
            // An element with no class of that name in Android.Widget becomes a plain View here,
            // unlike Android's inflater, which throws InflateException.
            Type type = typeof(View).Assembly.GetType("Android.Widget." + e.Name.LocalName) ?? typeof(View);
            var view = (View)Activator.CreateInstance(type);
            string id = (string)e.Attribute(AndroidNs + "id");
            if (id != null)
            {
                view.IdName = id.Substring(id.IndexOf('/') + 1);
                view.Id = GetIdentifier(view.IdName, "Id");
            }
            string visibility = (string)e.Attribute(AndroidNs + "visibility");
            if (visibility != null)
                view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
            string text = (string)e.Attribute(AndroidNs + "text");
            if (text != null && view is Android.Widget.TextView tv)
                tv.Text = text.StartsWith("@string/") ? GetString(GetIdentifier(text.Substring(8), "String")) : text;
            string src = (string)e.Attribute(AndroidNs + "src");
            if (src != null && view is Android.Widget.ImageView iv)
                iv.SetImageDrawable(GetDrawable(GetIdentifier(src.Substring(src.IndexOf('/') + 1), "Drawable")));
            if (view is Android.Widget.CheckBox cb)
                cb.Checked = (string)e.Attribute(AndroidNs + "checked") == "true";
            foreach (XElement child in e.Elements())
                view.Children.Add(Build(child));
            return view;
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Graphics
{
    public enum Color { Black = 0 }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        public string Name { get; }
        public Drawable(string name) { Name = name; }
    }
}

namespace Android.OS
{
    public class Bundle { }

    public class Handler
    {
        public bool PostDelayed(Action action, long delayMillis)
        {
            Android.App.DeviceHost.Post(action, delayMillis);
            return true;
        }
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Drawable
        {
            public const int IcDialogAlert = 17301543;
        }
    }
}
