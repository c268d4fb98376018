// Stand-in for Telerik UI for Xamarin's list view that the app's XAML uses: a plain Xamarin.Forms
// layout holding one view per item, grouped as its group descriptors say. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.XamarinForms.DataControls.ListView;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls
{
    /// <summary>
    /// One view per item from ItemTemplate, bound to the item. With a group descriptor the items
    /// are grouped by its property, the groups in its order, each led by a GroupHeaderTemplate view
    /// bound to the group's key.
    /// </summary>
    public class RadListView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView),
            propertyChanged: (listView, oldValue, newValue) => ((RadListView)listView).Rebuild());

        public RadListView()
        {
            GroupDescriptors.CollectionChanged += (sender, e) => Rebuild();
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate GroupHeaderTemplate { get; set; }

        public ObservableCollection<PropertyGroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<PropertyGroupDescriptor>();

        public ListViewItemStyle ItemStyle { get; set; }

        private void Rebuild()
        {
            Children.Clear();
            var items = ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();
            var descriptor = GroupDescriptors.FirstOrDefault();
            if (descriptor == null)
            {
                Add(ItemTemplate, items);
                return;
            }

            var groups = items.GroupBy(item => item.GetType().GetProperty(descriptor.PropertyName)?.GetValue(item));
            groups = descriptor.SortOrder == SortOrder.Descending ? groups.OrderByDescending(g => g.Key) : groups.OrderBy(g => g.Key);
            foreach (var group in groups)
            {
                Add(GroupHeaderTemplate, new[] { group.Key });
                Add(ItemTemplate, group);
            }
        }

        private void Add(DataTemplate template, IEnumerable<object> contexts)
        {
            foreach (var context in contexts)
            {
                var content = template?.CreateContent();
                var view = content as View ?? (content as ListViewTemplateCell)?.View;
                if (view == null) continue;
                view.BindingContext = context;
                Children.Add(view);
            }
        }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView
{
    public enum SortOrder
    {
        Ascending,
        Descending,
    }

    public enum Location
    {
        Top,
    }

    public class PropertyGroupDescriptor
    {
        public string PropertyName { get; set; }

        public SortOrder SortOrder { get; set; }
    }

    public class ListViewTemplateCell
    {
        public bool IsEnabled { get; set; } = true;

        public View View { get; set; }
    }

    public class ListViewItemStyle
    {
        public double BorderWidth { get; set; }

        public Color BorderColor { get; set; }

        public Location BorderLocation { get; set; }

        public Color BackgroundColor { get; set; }
    }
}
