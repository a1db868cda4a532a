// Stand-in for Syncfusion's SfListView (assembly Syncfusion.SfListView.XForms, namespace
// Syncfusion.ListView.XForms): one row per item of ItemsSource, built from ItemTemplate (a
// ViewCell gives its View) with the item as binding context. It follows changes of the
// collection, raises ItemTapped from each row's tap gesture and, when a row is swiped
// (ShowSwipe), shows the swipe template beside it.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum SelectionMode
    {
        None,
        Multiple
    }

    public enum TouchGesture
    {
        Tap
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public class ItemDoubleTappedEventArgs : EventArgs
    {
    }

    public class SfListView : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged(o, n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());

        readonly StackLayout rows = new StackLayout();

        public SfListView()
        {
            Content = rows;
        }

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public object SelectedItem { get; set; }

        public DataTemplate LeftSwipeTemplate { get; set; }
        public bool AllowSwiping { get; set; }
        public double SwipeOffset { get; set; }
        public double SwipeThreshold { get; set; }
        public double ItemSize { get; set; }
        public Thickness ItemSpacing { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public TouchGesture SelectionGesture { get; set; }
        public Color SelectionBackgroundColor { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        // The phone taps once: a double tap never comes.
        public event EventHandler<ItemDoubleTappedEventArgs> ItemDoubleTapped { add { } remove { } }

        /// <summary>
        /// Swipes the row of the given item: LeftSwipeTemplate is shown beside it, and any other
        /// swiped row is reset. False when swiping is off or no row holds the item.
        /// </summary>
        public bool ShowSwipe(object itemData)
        {
            if (!AllowSwiping)
                return false;
            foreach (View row in rows.Children)
            {
                if (Equals(row.BindingContext, itemData))
                {
                    ResetSwipe();
                    var swipe = (Xamarin.Forms.ContentView)((StackLayout)row).Children[0];
                    swipe.Content = CreateView(LeftSwipeTemplate, itemData);
                    swipe.IsVisible = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>Hides the swipe template of a swiped row.</summary>
        public void ResetSwipe()
        {
            foreach (StackLayout row in rows.Children)
            {
                var swipe = (Xamarin.Forms.ContentView)row.Children[0];
                swipe.IsVisible = false;
                swipe.Content = null;
            }
        }

        void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnCollectionChanged;
            Rebuild();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }

        void Rebuild()
        {
            rows.Children.Clear();
            if (!(ItemsSource is IEnumerable items) || ItemTemplate == null)
                return;
            foreach (object item in items)
                rows.Children.Add(CreateRow(item));
        }

        /// <summary>A row: the swipe place, then the item's view.</summary>
        View CreateRow(object item)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, BindingContext = item };
            row.Children.Add(new Xamarin.Forms.ContentView { IsVisible = false });
            row.Children.Add(CreateView(ItemTemplate, item));

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.Tapped += (s, e) => ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));
            row.GestureRecognizers.Add(tap);
            return row;
        }

        View CreateView(DataTemplate template, object item)
        {
            object content = template.CreateContent();
            View view = content is ViewCell cell ? cell.View : (View)content;
            view.BindingContext = item;
            return view;
        }
    }
}

namespace Syncfusion.ListView.XForms.Control
{
    // FixedGradingMainPage imports this namespace and uses none of its types.
    internal static class NamespaceHolder
    {
    }
}
