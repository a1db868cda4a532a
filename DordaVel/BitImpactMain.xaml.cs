/*
 * Builds the impact force page in code: a title bar with back and delete actions over two tabs.
 * One tab holds flow, mud weight and TFA entry boxes with a result label; the other holds a chart.
 * Every control binds by path to the page's BindingContext.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.TabView;

namespace DordaVel
{
    public partial class BitImpactMain : BitHydraulicsPage
    {
        /// <summary>
        /// Static handles to controls built in InitializeComponent; each new BitImpactMain replaces
        /// them, so they refer to the most recently constructed page.
        /// </summary>
        public static SfTabView MainTabView;
        public static SfTabItem MainCalculationsTab;
        /// <summary>
        /// Each entry box commits its value only when it loses focus, with minimum 0 and a maximum
        /// bound to its settings' maximumSlide.
        /// </summary>
        public static SfNumericTextBox FlowEntryTextBox;
        public static SfNumericTextBox MWEntryTextBox;
        public static SfNumericTextBox TFAEntryTextBox;
        public static Label PressureDropLabel;
        public static SfTabItem Chart;
        public static Button FitDataButton;
        /// <summary>
        /// Impact and TFAData read the same chartData list but plot YAxis and YYAxis, with TFA on
        /// its own opposed axis.
        /// </summary>
        public static SplineSeries Impact;
        public static SplineSeries TFAData;

        public BitImpactMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole page in code; entry boxes, labels and chart series bind by path to the
        /// page's BindingContext.
        /// </summary>
        private void InitializeComponent()
        {
            // Resources
            var resources = new ResourceDictionary();
            resources.Add("ImpactPlotUnits", new ImpactUnitPlotConverter());
            resources.Add("PressurePlotUnits", new PressureUnitPlotConverter());
            resources.Add("TFAPlotUnits", new TFAUnitPlotConverter());
            resources.Add("FlowPlotUnits", new FlowUnitPlotConverter());

            var fontPhilosopherBold = new OnPlatform<string>();
            fontPhilosopherBold.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = "Philosopher-Bold.ttf#Philosopher Bold" });
            resources.Add("fontPhilosopherBold", fontPhilosopherBold);

            var fontPhilosopherRegular = new OnPlatform<string>();
            fontPhilosopherRegular.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = "Philosopher-Regular.ttf#Philosopher Regular" });
            resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);

            var titleBar = new Style(typeof(Label));
            titleBar.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
            titleBar.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            titleBar.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });
            resources.Add("TitleBar", titleBar);

            var philosopherBoldStyle = new Style(typeof(Label));
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });
            resources.Add("PhilosopherBoldStyle", philosopherBoldStyle);

            var menuText = new Style(typeof(Label));
            menuText.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            menuText.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            menuText.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            menuText.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            menuText.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            menuText.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            menuText.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
            menuText.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherRegular });
            resources.Add("MenuText", menuText);

            Resources = resources;
            NavigationPage.SetHasNavigationBar(this, false);

            // Page grid with the title bar
            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromRgb(2, 173, 205)
            };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var backArrow = new Image
            {
                Source = "BackArrow24.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            rootGrid.Children.Add(backArrow, 0, 0);

            var backArrowArea = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += OnTapBackArrow;
            backArrowArea.GestureRecognizers.Add(backArrowTap);
            rootGrid.Children.Add(backArrowArea, 0, 0);

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Impact Force",
                Style = titleBar
            };
            rootGrid.Children.Add(titleLabel, 1, 2, 0, 1);

            var deleteBinButton = new ImageButton
            {
                Source = "Bin.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            deleteBinButton.Clicked += OnTapDeleteBin;
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
            normalState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
            commonStates.States.Add(normalState);
            var pressedState = new VisualState { Name = "Pressed" };
            pressedState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 });
            pressedState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 });
            commonStates.States.Add(pressedState);
            VisualStateManager.GetVisualStateGroups(deleteBinButton).Add(commonStates);
            rootGrid.Children.Add(deleteBinButton, 3, 0);

            // Tabs
            MainTabView = new SfTabView
            {
                VisibleHeaderCount = 2,
                EnableSwiping = false,
                DisplayMode = TabDisplayMode.Image,
                BackgroundColor = Color.FromRgb(2, 173, 205),
                TabHeight = 40,
                SelectionIndicatorSettings = new SelectionIndicatorSettings
                {
                    Color = Color.White,
                    Position = SelectionIndicatorPosition.Bottom,
                    StrokeThickness = 5
                }
            };
            MainTabView.SelectionChanged += Handle_SelectionChanged;

            // Calculation tab
            MainCalculationsTab = new SfTabItem { ImageSource = "Calculate.png" };

            var calculationsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke
            };

            var inputGrid = new Grid
            {
                Margin = new Thickness(10, 20, 10, 10),
                BackgroundColor = Color.White
            };
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            FlowEntryTextBox = new SfNumericTextBox
            {
                TextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 3,
                WidthRequest = 200,
                AllowNull = false,
                ValueChangeMode = ValueChangeMode.OnLostFocus,
                ParserMode = Parsers.Numeric
            };
            FlowEntryTextBox.SetValue(SfNumericTextBox.MinimumProperty, 0d);
            FlowEntryTextBox.SetValue(SfNumericTextBox.ValueProperty, "0");
            FlowEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "flowPickerSettings.maximumSlide");
            FlowEntryTextBox.ValueChanged += OnFlowEntryChanged;
            inputGrid.Children.Add(FlowEntryTextBox, 1, 2, 0, 2);

            var flowRateLabel = new Label
            {
                Text = "Flow Rate:",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.End
            };
            inputGrid.Children.Add(flowRateLabel, 0, 1, 0, 2);

            var flowRateUnitLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.End
            };
            flowRateUnitLabel.SetBinding(Label.TextProperty, "units.FlowRateUnit");
            inputGrid.Children.Add(flowRateUnitLabel, 2, 3, 0, 2);

            MWEntryTextBox = new SfNumericTextBox
            {
                TextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 3,
                WidthRequest = 200,
                AllowNull = false,
                ValueChangeMode = ValueChangeMode.OnLostFocus,
                ParserMode = Parsers.Numeric
            };
            MWEntryTextBox.SetValue(SfNumericTextBox.MinimumProperty, 0d);
            MWEntryTextBox.SetValue(SfNumericTextBox.ValueProperty, "0");
            MWEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "mwPickerSettings.maximumSlide");
            MWEntryTextBox.ValueChanged += OnMWEntryChanged;
            inputGrid.Children.Add(MWEntryTextBox, 1, 2, 3, 5);

            var mudWeightLabel = new Label
            {
                Text = "Mud Weight:",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.End
            };
            inputGrid.Children.Add(mudWeightLabel, 0, 1, 3, 5);

            var mudWeightUnitLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            mudWeightUnitLabel.SetBinding(Label.TextProperty, "units.MudWeightUnit");
            inputGrid.Children.Add(mudWeightUnitLabel, 2, 3, 3, 5);

            var tfaLabel = new Label
            {
                Text = "TFA:",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.End
            };
            inputGrid.Children.Add(tfaLabel, 0, 1, 6, 8);

            TFAEntryTextBox = new SfNumericTextBox
            {
                TextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 3,
                WidthRequest = 200,
                AllowNull = false,
                ValueChangeMode = ValueChangeMode.OnLostFocus,
                ParserMode = Parsers.Numeric
            };
            TFAEntryTextBox.SetValue(SfNumericTextBox.MinimumProperty, 0d);
            TFAEntryTextBox.SetValue(SfNumericTextBox.ValueProperty, "0");
            TFAEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "tfaPickerSettings.maximumSlide");
            TFAEntryTextBox.ValueChanged += OnTFAEntryChanged;
            inputGrid.Children.Add(TFAEntryTextBox, 1, 2, 6, 8);

            var areaUnitLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            areaUnitLabel.SetBinding(Label.TextProperty, "units.AreaUnit");
            inputGrid.Children.Add(areaUnitLabel, 2, 3, 6, 8);

            var nozzleCalculatorFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Content = new Label
                {
                    Text = "▶",
                    FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                    TextColor = Color.Black,
                    HorizontalTextAlignment = TextAlignment.Start
                }
            };
            var nozzleCalculatorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            nozzleCalculatorTap.Tapped += OnTapNozzleCalculator;
            nozzleCalculatorFrame.GestureRecognizers.Add(nozzleCalculatorTap);
            inputGrid.Children.Add(nozzleCalculatorFrame, 3, 4, 6, 8);

            calculationsStack.Children.Add(inputGrid);

            var resultGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(10),
                BackgroundColor = Color.White
            };
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

            var impactForceLabel = new Label
            {
                Text = "Bit Impact Force:",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.DarkGreen,
                FontAttributes = FontAttributes.Bold,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start
            };
            resultGrid.Children.Add(impactForceLabel, 1, 4, 1, 2);

            PressureDropLabel = new Label
            {
                Text = "0",
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                TextColor = Color.DarkGreen,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            resultGrid.Children.Add(PressureDropLabel, 2, 2);

            var impactUnitLabel = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.DarkGray,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center
            };
            impactUnitLabel.SetBinding(Label.TextProperty, "units.ImpactUnit");
            resultGrid.Children.Add(impactUnitLabel, 3, 2);

            resultGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 0, 5, 0, 1);
            resultGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 0, 5, 3, 4);
            resultGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 0, 1, 0, 4);
            resultGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 4, 5, 0, 4);

            calculationsStack.Children.Add(resultGrid);

            MainCalculationsTab.Content = new ScrollView { Content = calculationsStack };
            MainTabView.Items.Add(MainCalculationsTab);

            // Chart tab
            Chart = new SfTabItem { ImageSource = "Chart.png" };

            var chartStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke
            };

            FitDataButton = new Button
            {
                Text = "Fit Data to Point",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 38,
                Margin = new Thickness(0, 5, 0, 0)
            };
            FitDataButton.Clicked += OnClickedFitDataToPoint;
            chartStack.Children.Add(FitDataButton);

            var impactChart = new SfChart
            {
                AreaBackgroundColor = Color.LightGray,
                AreaBorderColor = Color.DarkGray,
                AreaBorderWidth = 2,
                BackgroundColor = Color.WhiteSmoke,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            impactChart.ChartBehaviors.Add(new ChartZoomPanBehavior { ZoomMode = ZoomMode.X });
            impactChart.Title = new ChartTitle
            {
                Text = "Bit Impact Force",
                BackgroundColor = Color.WhiteSmoke,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.DarkBlue
            };
            impactChart.Legend = new ChartLegend();

            var flowAxis = new NumericalAxis
            {
                ShowMinorGridLines = false,
                MajorGridLineStyle = new ChartLineStyle { StrokeColor = Color.Black }
            };
            flowAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksFlow");
            flowAxis.SetBinding(NumericalAxis.MinimumProperty, "chartSettings.minimumTicksFlow");
            var flowAxisTitle = new ChartAxisTitle();
            flowAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.FlowRateUnit", BindingMode.OneWay, (IValueConverter)resources["FlowPlotUnits"]));
            flowAxis.Title = flowAxisTitle;
            impactChart.PrimaryAxis = flowAxis;

            var impactAxis = new NumericalAxis
            {
                RangePadding = NumericalPadding.None,
                Minimum = 0,
                ShowMinorGridLines = false
            };
            impactAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksImpact");
            var impactAxisTitle = new ChartAxisTitle();
            impactAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.ImpactUnit", BindingMode.OneWay, (IValueConverter)resources["ImpactPlotUnits"]));
            impactAxis.Title = impactAxisTitle;
            impactChart.SecondaryAxis = impactAxis;

            Impact = new SplineSeries
            {
                Label = "Impact Force",
                XBindingPath = "XAxis",
                YBindingPath = "YAxis",
                EnableTooltip = true,
                ListenPropertyChange = true
            };
            Impact.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.ImpactForceResults");
            impactChart.Series.Add(Impact);

            TFAData = new SplineSeries
            {
                Label = "TFA",
                XBindingPath = "XAxis",
                YBindingPath = "YYAxis",
                EnableTooltip = true,
                SplineType = SplineType.Monotonic,
                Color = Color.SlateBlue,
                ListenPropertyChange = true
            };
            TFAData.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.ImpactForceResults");
            var tfaAxis = new NumericalAxis
            {
                OpposedPosition = true,
                ShowMajorGridLines = false,
                ShowMinorGridLines = false,
                Minimum = 0
            };
            tfaAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksTFA");
            var tfaAxisTitle = new ChartAxisTitle();
            tfaAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.AreaUnit", BindingMode.OneWay, (IValueConverter)resources["TFAPlotUnits"]));
            tfaAxis.Title = tfaAxisTitle;
            TFAData.YAxis = tfaAxis;
            impactChart.Series.Add(TFAData);

            var chartPointSeries = new LineSeries
            {
                XBindingPath = "XAxis",
                YBindingPath = "YAxis",
                Color = Color.Blue,
                ListenPropertyChange = true,
                IsVisibleOnLegend = false,
                DataMarker = new ChartDataMarker()
            };
            chartPointSeries.SetBinding(ChartSeries.ItemsSourceProperty, "chartPoint.ImpactForceResults");
            impactChart.Series.Add(chartPointSeries);

            chartStack.Children.Add(impactChart);
            Chart.Content = chartStack;
            MainTabView.Items.Add(Chart);

            rootGrid.Children.Add(MainTabView, 0, 4, 1, 2);

            Content = rootGrid;
        }
    }
}
