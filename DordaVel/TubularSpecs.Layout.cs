/*
 * Builds the page's whole layout in code: shared styles, a title bar, three stacked lists where
 * only the drill pipe list starts visible, and a right-side drawer holding unit, type and filter
 * controls.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfNavigationDrawer.XForms;
using Plugin.MtAdmob;

namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
        /// <summary>
        /// Both pickers raise the same Handle_Filters handler when their selection changes.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();

            var frameStyle = new Style(typeof(Frame));
            frameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 7f });
            frameStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) });
            frameStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(5) });
            frameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.WhiteSmoke });
            frameStyle.Setters.Add(new Setter { Property = Frame.OutlineColorProperty, Value = Color.White });
            frameStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            frameStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            resources.Add(frameStyle);

            var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
            resources.Add("fontPhilosopherBold", fontPhilosopherBold);

            var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };
            resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);

            var titleBarStyle = new Style(typeof(Label));
            titleBarStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            titleBarStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            titleBarStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
            titleBarStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            titleBarStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });
            resources.Add("TitleBar", titleBarStyle);

            var philosopherBoldStyle = new Style(typeof(Label));
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });
            resources.Add("PhilosopherBoldStyle", philosopherBoldStyle);

            var menuTextStyle = new Style(typeof(Label));
            menuTextStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            menuTextStyle.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            menuTextStyle.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            menuTextStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            menuTextStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            menuTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            menuTextStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
            menuTextStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherRegular });
            resources.Add("MenuText", menuTextStyle);

            NavigationPage.SetHasNavigationBar(this, false);
            Resources = resources;

            navigationDrawer = new SfNavigationDrawer
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                DrawerHeight = 160,
                Transition = Transition.SlideOnTop,
                TouchThreshold = 50,
                Position = Position.Right
            };

            // Main content
            var contentLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var titleGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromHex("#02ADCD")
            };
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.8, GridUnitType.Star) });
            titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var backArrowImage = new Image
            {
                Source = "BackArrow24.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            Grid.SetColumn(backArrowImage, 0);
            Grid.SetRow(backArrowImage, 0);
            titleGrid.Children.Add(backArrowImage);

            var backArrowTapArea = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(backArrowTapArea, 0);
            Grid.SetRow(backArrowTapArea, 0);
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += OnTapBackArrow;
            backArrowTapArea.GestureRecognizers.Add(backArrowTap);
            titleGrid.Children.Add(backArrowTapArea);

            TitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Tubulars - Drill Pipe",
                Style = titleBarStyle
            };
            Grid.SetColumn(TitleLabel, 1);
            Grid.SetRow(TitleLabel, 0);
            Grid.SetColumnSpan(TitleLabel, 2);
            titleGrid.Children.Add(TitleLabel);

            contentLayout.Children.Add(titleGrid);

            DrillPipeListView = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke,
                RowHeight = 130,
                HasUnevenRows = false,
                SelectionMode = ListViewSelectionMode.None,
                IsEnabled = true,
                IsVisible = true,
                ItemTemplate = new DataTemplate(LoadDrillPipeTemplate)
            };
            contentLayout.Children.Add(DrillPipeListView);

            HWDPListView = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke,
                RowHeight = 130,
                HasUnevenRows = false,
                SelectionMode = ListViewSelectionMode.None,
                IsEnabled = true,
                IsVisible = false,
                ItemTemplate = new DataTemplate(LoadHWDPTemplate)
            };
            contentLayout.Children.Add(HWDPListView);

            DCListView = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke,
                RowHeight = 130,
                HasUnevenRows = false,
                SelectionMode = ListViewSelectionMode.None,
                IsEnabled = true,
                IsVisible = false,
                ItemTemplate = new DataTemplate(LoadDrillCollarTemplate)
            };
            contentLayout.Children.Add(DCListView);

            navigationDrawer.ContentView = contentLayout;

            // Drawer header
            var headerGrid = new Grid
            {
                BackgroundColor = Color.WhiteSmoke,
                Margin = new Thickness(10),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 2,
                ColumnSpacing = 2
            };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            ImperialButton = new Button
            {
                Text = "Imperial",
                BorderWidth = 1,
                BorderColor = Color.Black,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Green
            };
            Grid.SetColumn(ImperialButton, 0);
            Grid.SetRow(ImperialButton, 0);
            ImperialButton.Clicked += OnClickedImperial;
            headerGrid.Children.Add(ImperialButton);

            MetricButton = new Button
            {
                Text = "Metric",
                BorderWidth = 1,
                BorderColor = Color.Black,
                TextColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkGray
            };
            Grid.SetColumn(MetricButton, 1);
            Grid.SetRow(MetricButton, 0);
            MetricButton.Clicked += OnClickedMetric;
            headerGrid.Children.Add(MetricButton);

            var tubularTypeGrid = new Grid
            {
                ColumnSpacing = 2,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(tubularTypeGrid, 0);
            Grid.SetRow(tubularTypeGrid, 1);
            Grid.SetColumnSpan(tubularTypeGrid, 2);
            tubularTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tubularTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            tubularTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            DrillPipeButton = new Button
            {
                Text = "Drill Pipe",
                BorderWidth = 1,
                BorderColor = Color.Black,
                TextColor = Color.White,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Green
            };
            Grid.SetColumn(DrillPipeButton, 0);
            DrillPipeButton.Clicked += OnClickedDrillPipe;
            tubularTypeGrid.Children.Add(DrillPipeButton);

            HWDPButton = new Button
            {
                Text = "HWDP",
                TextColor = Color.Black,
                BorderWidth = 1,
                BorderColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkGray
            };
            Grid.SetColumn(HWDPButton, 1);
            HWDPButton.Clicked += OnClickedHWDP;
            tubularTypeGrid.Children.Add(HWDPButton);

            DCButton = new Button
            {
                Text = "Drill Collars",
                TextColor = Color.Black,
                BorderWidth = 1,
                BorderColor = Color.Black,
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Button)),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.DarkGray
            };
            Grid.SetColumn(DCButton, 2);
            DCButton.Clicked += OnClickedDrillCollar;
            tubularTypeGrid.Children.Add(DCButton);

            headerGrid.Children.Add(tubularTypeGrid);

            var connectionFilterLabel = new Label
            {
                Text = "Filter Connection",
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(connectionFilterLabel, 0);
            Grid.SetRow(connectionFilterLabel, 2);
            headerGrid.Children.Add(connectionFilterLabel);

            var odFilterLabel = new Label
            {
                Text = "Filter OD",
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            Grid.SetColumn(odFilterLabel, 1);
            Grid.SetRow(odFilterLabel, 2);
            headerGrid.Children.Add(odFilterLabel);

            ConnectionFilterPicker = new Picker
            {
                Margin = new Thickness(0),
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Picker)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            ConnectionFilterPicker.SelectedIndexChanged += Handle_Filters;
            Grid.SetColumn(ConnectionFilterPicker, 0);
            Grid.SetRow(ConnectionFilterPicker, 3);
            headerGrid.Children.Add(ConnectionFilterPicker);

            ODFilterPicker = new Picker
            {
                Title = "Filter OD",
                Margin = new Thickness(1),
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Picker)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetColumn(ODFilterPicker, 1);
            Grid.SetRow(ODFilterPicker, 3);
            ODFilterPicker.SelectedIndexChanged += Handle_Filters;
            headerGrid.Children.Add(ODFilterPicker);

            navigationDrawer.DrawerHeaderView = headerGrid;

            // Drawer content
            var drawerContentLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke,
                WidthRequest = 1
            };
            navigationDrawer.DrawerContentView = drawerContentLayout;

            Content = navigationDrawer;
        }
    }
}
