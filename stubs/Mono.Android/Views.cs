// Stand-in for the Android framework (Mono.Android): Android.Views, Android.Views.Animations and Android.Widget.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View
    {
        public int Id { get; set; }
        public string IdName { get; set; }
        public ViewStates Visibility { get; set; }
        public List<View> Children { get; } = new List<View>();

        public event EventHandler Click;

        /// <summary>A touch: only a shown view with a listener reacts.</summary>
        public virtual bool PerformClick()
        {
            // A hidden or gone view ignores the click here, unlike Android, whose performClick
            // calls the listener whatever the visibility.
            if (Click == null || Visibility != ViewStates.Visible) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        internal View Find(int id)
        {
            if (Id == id && id != 0) return this;
            return Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        }

        /// <summary>This view and its children in layout order.</summary>
        public IEnumerable<View> All()
        {
            return new[] { this }.Concat(Children.SelectMany(c => c.All()));
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string TitleFormatted { get; }
    }

    public interface IMenu
    {
        IList<IMenuItem> Items { get; }
    }

    internal class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        public string TitleFormatted { get; set; }
    }

    internal class Menu : IMenu
    {
        public IList<IMenuItem> Items { get; } = new List<IMenuItem>();
    }

    public class MenuInflater
    {
        readonly Context mContext;

        public MenuInflater(Context context) { mContext = context; }

        public void Inflate(int menuRes, IMenu menu)
        {
            var res = mContext.Resources;
            XNamespace a = Android.Content.Res.Resources.AndroidNs;
            foreach (XElement item in res.GetXml("Menu", "menu", menuRes).Root.Elements("item"))
            {
                string id = ((string)item.Attribute(a + "id")).Split('/')[1];
                menu.Items.Add(new MenuItem { ItemId = res.GetIdentifier(id, "Id"), TitleFormatted = (string)item.Attribute(a + "title") });
            }
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation { }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : View { }

    public class TextView : View
    {
        public string Text { get; set; }
    }

    public class Button : TextView { }

    public class CheckBox : Button
    {
        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            // Returns true here even with no listener, unlike Android's CompoundButton, which
            // returns whether a listener handled the click; hidden boxes also refuse the toggle
            // here.
            if (Visibility != ViewStates.Visible) return false;
            Checked = !Checked;
            base.PerformClick();
            return true;
        }
    }

    public class ImageView : View
    {
        public Drawable Drawable { get; private set; }
        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; }
    }

    public class ImageButton : ImageView { }
}
