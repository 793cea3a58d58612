// Stand-in for the Android framework (Mono.Android): Android.Preferences. The default shared preferences
// are kept in <data folder>/shared_prefs.xml in Android's own file format, so they survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        static SharedPreferences mDefault;

        internal static void Reset() { mDefault = null; }

        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            string file = Path.Combine(DeviceHost.DataDir, "shared_prefs.xml");
            if (mDefault == null || mDefault.File != file) mDefault = new SharedPreferences(file);
            return mDefault;
        }
    }

    internal class SharedPreferences : ISharedPreferences
    {
        internal readonly string File;
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public SharedPreferences(string file)
        {
            File = file;
            if (!System.IO.File.Exists(file)) return;
            foreach (XElement e in XDocument.Load(file).Root.Elements())
            {
                string name = (string)e.Attribute("name");
                if (e.Name == "boolean") Values[name] = (bool)e.Attribute("value");
                else if (e.Name == "int") Values[name] = (int)e.Attribute("value");
                else Values[name] = e.Value;
            }
        }

        T Get<T>(string key, T defValue) { return Values.TryGetValue(key, out object v) ? (T)v : defValue; }
        public bool GetBoolean(string key, bool defValue) { return Get(key, defValue); }
        public string GetString(string key, string defValue) { return Get(key, defValue); }
        public int GetInt(string key, int defValue) { return Get(key, defValue); }
        public ISharedPreferencesEditor Edit() { return new Editor(this); }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            var map = new XElement("map", Values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v =>
                v.Value is string s ? new XElement("string", new XAttribute("name", v.Key), s)
                : new XElement(v.Value is bool ? "boolean" : "int", new XAttribute("name", v.Key), new XAttribute("value", v.Value.ToString().ToLowerInvariant()))));
            new XDocument(map).Save(File);
        }

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences mPrefs;
            readonly Dictionary<string, object> mChanges = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) { mPrefs = prefs; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { mChanges[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) { mChanges[key] = value; return this; }
            public ISharedPreferencesEditor PutInt(string key, int value) { mChanges[key] = value; return this; }
            public bool Commit()
            {
                foreach (var c in mChanges) mPrefs.Values[c.Key] = c.Value;
                mPrefs.Save();
                return true;
            }
        }
    }

    /// <summary>One setting of a preference screen, stored under its key in the default shared preferences.</summary>
    public class Preference
    {
        public string Key { get; internal set; }
        public string Title { get; internal set; }
        public string Kind { get; internal set; }
        /// <summary>For a list: the values it offers, and the names it shows for them.</summary>
        public string[] EntryValues { get; internal set; }
        public string[] Entries { get; internal set; }
        internal string Default;
        internal Context Context;

        public string Value
        {
            get
            {
                var prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
                return Kind == "CheckBoxPreference" ? prefs.GetBoolean(Key, Default == "true").ToString().ToLowerInvariant() : prefs.GetString(Key, Default);
            }
        }

        /// <summary>The user's change: a list takes only one of its values, a check box only true or false.</summary>
        public bool Change(string value)
        {
            var editor = PreferenceManager.GetDefaultSharedPreferences(Context).Edit();
            if (Kind == "CheckBoxPreference")
            {
                if (value != "true" && value != "false") return false;
                editor.PutBoolean(Key, value == "true");
            }
            else
            {
                if (EntryValues != null && !EntryValues.Contains(value)) return false;
                editor.PutString(Key, value);
            }
            return editor.Commit();
        }
    }

    public class PreferenceActivity : Activity
    {
        public List<Preference> Preferences { get; } = new List<Preference>();

        public void AddPreferencesFromResource(int preferencesResId)
        {
            XNamespace a = Android.Content.Res.Resources.AndroidNs;
            foreach (XElement e in Resources.GetXml("Xml", "xml", preferencesResId).Root.Descendants().Where(x => x.Attribute(a + "key") != null))
            {
                string entries = (string)e.Attribute(a + "entries"), values = (string)e.Attribute(a + "entryValues");
                // The title is kept as written, so an @string reference stays unresolved, and the
                // default is not stored; Android resolves the title and, when no value is saved
                // under the key, writes the default into the shared preferences.
                Preferences.Add(new Preference
                {
                    Key = (string)e.Attribute(a + "key"),
                    Title = (string)e.Attribute(a + "title"),
                    Kind = e.Name.LocalName,
                    Default = (string)e.Attribute(a + "defaultValue"),
                    Entries = entries == null ? null : Resources.GetStringArray(entries.Split('/')[1]),
                    EntryValues = values == null ? null : Resources.GetStringArray(values.Split('/')[1]),
                    Context = this,
                });
            }
        }

        public Preference FindPreference(string key) { return Preferences.FirstOrDefault(p => p.Key == key); }
    }
}
