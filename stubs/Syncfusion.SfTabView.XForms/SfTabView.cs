// Stand-in for Syncfusion's SfTabView (assembly Syncfusion.SfTabView.XForms, namespace
// Syncfusion.XForms.TabView): a row of tappable tab headers (each tab's image) above the tabs'
// contents, of which only the selected one is visible. A tap on a header selects its tab and
// raises SelectionChanged with the tab's index.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public enum TabDisplayMode
    {
        Image
    }

    public enum SelectionIndicatorPosition
    {
        Bottom
    }

    public class SelectionIndicatorSettings
    {
        public Color Color { get; set; }
        public SelectionIndicatorPosition Position { get; set; }
        public double StrokeThickness { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    public class SfTabItem : Element
    {
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfTabItem), null);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(SfTabItem), null);

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
    }

    [ContentProperty(nameof(Items))]
    public class SfTabView : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0,
                propertyChanged: (b, o, n) => ((SfTabView)b).OnSelectedIndexChanged((int)n));

        readonly StackLayout headers = new StackLayout { Orientation = StackOrientation.Horizontal };
        readonly Grid pages = new Grid();

        public SfTabView()
        {
            Items = new ObservableCollection<SfTabItem>();
            Items.CollectionChanged += OnItemsChanged;
            var root = new StackLayout { Spacing = 0 };
            root.Children.Add(headers);
            root.Children.Add(pages);
            Content = root;
        }

        public ObservableCollection<SfTabItem> Items { get; }

        /// <summary>
        /// VisibleHeaderCount, EnableSwiping, DisplayMode, TabHeight and SelectionIndicatorSettings
        /// are only stored in this stub. No swipe moves between tabs, the header row's count and
        /// height don't follow them, and no indicator marks the selected tab, whereas the real
        /// control uses each of them in drawing and switching tabs.
        /// </summary>
        public int VisibleHeaderCount { get; set; }
        public bool EnableSwiping { get; set; }
        public TabDisplayMode DisplayMode { get; set; }
        public double TabHeight { get; set; }
        public SelectionIndicatorSettings SelectionIndicatorSettings { get; set; }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (SfTabItem item in e.OldItems)
                    item.PropertyChanged -= OnItemPropertyChanged;
            if (e.NewItems != null)
                foreach (SfTabItem item in e.NewItems)
                    item.PropertyChanged += OnItemPropertyChanged;
            Rebuild();
        }

        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Rebuild();
        }

        /// <summary>One header and one page per item; the selected item's page is the visible one.</summary>
        void Rebuild()
        {
            headers.Children.Clear();
            foreach (Xamarin.Forms.ContentView old in pages.Children)
                old.Content = null;
            pages.Children.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                SfTabItem item = Items[i];
                var header = new Image { Source = item.ImageSource };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => SelectedIndex = index;
                header.GestureRecognizers.Add(tap);
                headers.Children.Add(header);

                // A wrapper carries the visibility, so the item's own content keeps its IsVisible.
                var page = new Xamarin.Forms.ContentView { Content = item.Content, IsVisible = index == SelectedIndex };
                pages.Children.Add(page);
            }
        }

        void OnSelectedIndexChanged(int index)
        {
            for (int i = 0; i < pages.Children.Count; i++)
                pages.Children[i].IsVisible = i == index;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(index));
        }
    }
}
