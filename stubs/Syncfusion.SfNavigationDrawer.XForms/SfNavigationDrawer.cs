// Stand-in for Syncfusion's SfNavigationDrawer (assembly Syncfusion.SfNavigationDrawer.XForms):
// a view that shows its ContentView and, while open, its drawer (DrawerHeaderView above
// DrawerContentView). Built from Forms views, so everything it holds is in the page's tree.
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    public enum Transition
    {
        SlideOnTop,
        Reveal
    }

    public enum Position
    {
        Right
    }

    public class SfNavigationDrawer : Xamarin.Forms.ContentView
    {
        /// <summary>
        /// Opening here only makes the drawer visible, with no animation and no swipe to open.
        /// Transition, TouchThreshold, DrawerWidth, DrawerHeight and Position are only stored: the
        /// real control uses them to size the drawer and slide it in from the side, while here it
        /// sits in the stack above the content.
        /// </summary>
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false,
                propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).drawer.IsVisible = (bool)n);

        public static readonly BindableProperty TransitionProperty =
            BindableProperty.Create(nameof(Transition), typeof(Transition), typeof(SfNavigationDrawer), Transition.SlideOnTop);

        public static readonly BindableProperty TouchThresholdProperty =
            BindableProperty.Create(nameof(TouchThreshold), typeof(double), typeof(SfNavigationDrawer), 0d);

        public static readonly BindableProperty DrawerWidthProperty =
            BindableProperty.Create(nameof(DrawerWidth), typeof(double), typeof(SfNavigationDrawer), 0d);

        // The drawer comes first in the tree: when open it lies over the content.
        readonly StackLayout drawer = new StackLayout { IsVisible = false, Spacing = 0 };
        readonly Xamarin.Forms.ContentView drawerHeader = new Xamarin.Forms.ContentView();
        readonly Xamarin.Forms.ContentView drawerContent = new Xamarin.Forms.ContentView();
        readonly Xamarin.Forms.ContentView content = new Xamarin.Forms.ContentView();

        public SfNavigationDrawer()
        {
            drawer.Children.Add(drawerHeader);
            drawer.Children.Add(drawerContent);
            var root = new StackLayout { Spacing = 0 };
            root.Children.Add(drawer);
            root.Children.Add(content);
            Content = root;
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public Transition Transition
        {
            get => (Transition)GetValue(TransitionProperty);
            set => SetValue(TransitionProperty, value);
        }

        public double TouchThreshold
        {
            get => (double)GetValue(TouchThresholdProperty);
            set => SetValue(TouchThresholdProperty, value);
        }

        public double DrawerWidth
        {
            get => (double)GetValue(DrawerWidthProperty);
            set => SetValue(DrawerWidthProperty, value);
        }

        public double DrawerHeight { get; set; }

        public Position Position { get; set; }

        public View ContentView
        {
            get => content.Content;
            set => content.Content = value;
        }

        public View DrawerHeaderView
        {
            get => drawerHeader.Content;
            set => drawerHeader.Content = value;
        }

        public View DrawerContentView
        {
            get => drawerContent.Content;
            set => drawerContent.Content = value;
        }

        /// <summary>Opens the drawer when closed, closes it when open.</summary>
        public void ToggleDrawer()
        {
            IsOpen = !IsOpen;
        }
    }
}
