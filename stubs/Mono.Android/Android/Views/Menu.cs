// Stand-in for Xamarin.Android's options menu in Android.Views: MenuInflater reads the app's
// Resources/menu/<Name>.xml (item id, title, actionViewClass); the device taps an item with
// Activity.PerformMenuItem. Nothing is drawn.
namespace Android.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Android.Content;
    using Android.Content.Res;
    using Android.Runtime;

    public interface IMenu : IJavaObject
    {
        int Size();

        IMenuItem GetItem(int index);

        IMenuItem FindItem(int id);
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }

        /// <summary>For the device: the item's title.</summary>
        string Title { get; }

        View ActionView { get; }

        bool IsActionViewExpanded { get; }

        bool ExpandActionView();

        bool CollapseActionView();
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context _context;

        public MenuInflater(Context context)
        {
            _context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            var target = (Menu)menu;
            var xml = AppResources.LoadXml("menu", "menu", menuRes);
            // Every item element, nested ones included, becomes a top-level item and only its id,
            // title and actionViewClass are read; Android puts the items of a menu inside an item
            // into that item's submenu.
            foreach (var element in xml.Descendants().Where(e => e.Name.LocalName == "item"))
            {
                var attributes = element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value);
                string id, title, actionViewClass;
                attributes.TryGetValue("id", out id);
                attributes.TryGetValue("title", out title);
                attributes.TryGetValue("actionViewClass", out actionViewClass);
                View actionView = null;
                if (actionViewClass != null)
                {
                    actionView = (View)Activator.CreateInstance(LayoutInflater.ResolveViewType(actionViewClass), _context);
                }
                target.Items.Add(new MenuItem(_context, AppResources.ResolveReference(id), AppResources.ResolveText(title), actionView));
            }
        }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        private readonly Context _context;

        public Menu(Context context)
        {
            _context = context;
        }

        public List<MenuItem> Items { get; } = new List<MenuItem>();

        public int Size()
        {
            return Items.Count;
        }

        public IMenuItem GetItem(int index)
        {
            return Items[index];
        }

        public IMenuItem FindItem(int id)
        {
            return Items.FirstOrDefault(i => i.ItemId == id);
        }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(Context context, int itemId, string title, View actionView = null)
        {
            ItemId = itemId;
            Title = title;
            ActionView = actionView;
        }

        public int ItemId { get; }

        public string Title { get; }

        public View ActionView { get; }

        public bool IsActionViewExpanded { get; private set; }

        public bool ExpandActionView()
        {
            // Here any item with an action view expands; Android also requires showAsAction to
            // include collapseActionView and returns false otherwise.
            if (ActionView == null)
            {
                return false;
            }
            IsActionViewExpanded = true;
            return true;
        }

        public bool CollapseActionView()
        {
            if (!IsActionViewExpanded)
            {
                return false;
            }
            IsActionViewExpanded = false;
            return true;
        }
    }
}
