// Stand-in for Telerik UI for Xamarin's primitives that the app's XAML uses: plain Xamarin.Forms
// layouts that show or hide their parts as the real controls would. Nothing is drawn or animated,
// but the drawer takes the time of its slide before it reports it done.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    public enum SideDrawerLocation
    {
        Left,
    }

    public enum AnimationType
    {
        Animation9,
    }

    public enum TabViewHeaderPosition
    {
        Bottom,
    }

    /// <summary>MainContent always shows; DrawerContent shows while IsOpen.</summary>
    public class RadSideDrawer : Grid
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(RadSideDrawer), false,
            propertyChanged: (drawer, oldValue, newValue) => ((RadSideDrawer)drawer).Slide((bool)newValue));

        private static readonly TimeSpan SlideDuration = TimeSpan.FromMilliseconds(300);

        private readonly ContentView main = new ContentView();
        private readonly ContentView drawer = new ContentView { IsVisible = false };

        public RadSideDrawer()
        {
            Children.Add(main);
            Children.Add(drawer);
        }

        public event EventHandler DrawerOpening;

        public event EventHandler DrawerOpened;

        public event EventHandler DrawerClosing;

        public event EventHandler DrawerClosed;

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public View MainContent
        {
            get => main.Content;
            set => main.Content = value;
        }

        public View DrawerContent
        {
            get => drawer.Content;
            set => drawer.Content = value;
        }

        /// <summary>
        /// Both properties are stored but never read in this stub. The drawer has no side and no
        /// swipe gestures, and only setting IsOpen opens or closes it.
        /// </summary>
        public SideDrawerLocation DrawerLocation { get; set; }

        public bool AreGesturesEnabled { get; set; }

        private async void Slide(bool open)
        {
            (open ? DrawerOpening : DrawerClosing)?.Invoke(this, EventArgs.Empty);
            drawer.IsVisible = open;
            await Task.Delay(SlideDuration);
            (open ? DrawerOpened : DrawerClosed)?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Content shows while IsBusy is false.</summary>
    [ContentProperty(nameof(Content))]
    public class RadBusyIndicator : Grid
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), false,
            propertyChanged: (indicator, oldValue, newValue) => ((RadBusyIndicator)indicator).holder.IsVisible = !(bool)newValue);

        private readonly ContentView holder = new ContentView();

        public RadBusyIndicator()
        {
            Children.Add(holder);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public View Content
        {
            get => holder.Content;
            set => holder.Content = value;
        }

        /// <summary>
        /// These animation settings are never read in this stub. While busy, nothing shows in place
        /// of Content, whereas Telerik's indicator draws its animation with this type, colour and
        /// size.
        /// </summary>
        public AnimationType AnimationType { get; set; }

        public Color AnimationContentColor { get; set; }

        public double AnimationContentHeightRequest { get; set; }

        public double AnimationContentWidthRequest { get; set; }
    }

    /// <summary>Shows every item's header and the selected item's content; the first item is selected at start.</summary>
    [ContentProperty(nameof(Items))]
    public class RadTabView : StackLayout
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(TabViewItem), typeof(RadTabView),
            propertyChanged: (tabView, oldValue, newValue) => ((RadTabView)tabView).ShowSelected());

        private readonly StackLayout headers = new StackLayout { Orientation = StackOrientation.Horizontal };

        public RadTabView()
        {
            Children.Add(headers);
            Items.CollectionChanged += OnItemsChanged;
        }

        public ObservableCollection<TabViewItem> Items { get; } = new ObservableCollection<TabViewItem>();

        public TabViewItem SelectedItem
        {
            get => (TabViewItem)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Never read in this stub: the headers are always the layout's first child, above the
        /// content, even when Bottom is set.
        /// </summary>
        public TabViewHeaderPosition HeaderPosition { get; set; }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (TabViewItem item in e.NewItems ?? new TabViewItem[0])
            {
                headers.Children.Add(item.Header);
                item.Holder.Content = item.Content;
                Children.Add(item.Holder);
            }

            if (SelectedItem == null)
                SelectedItem = Items.FirstOrDefault();
            else
                ShowSelected();
        }

        private void ShowSelected()
        {
            foreach (var item in Items)
            {
                item.Header.IsSelected = item == SelectedItem;
                item.Holder.IsVisible = item == SelectedItem;
            }
        }
    }

    [ContentProperty(nameof(Content))]
    public class TabViewItem
    {
        internal readonly ContentView Holder = new ContentView();

        public TabViewHeaderItem Header { get; set; } = new TabViewHeaderItem();

        public View Content { get; set; }
    }

    /// <summary>A header drawn by its ControlTemplate.</summary>
    public class TabViewHeaderItem : TemplatedView
    {
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabViewHeaderItem), false);

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }
    }
}
