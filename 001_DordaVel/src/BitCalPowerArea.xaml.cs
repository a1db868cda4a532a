using System;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// Bit hydraulic power per area of hole, from hole size, flow, mud weight and TFA; laid out as
    /// the impact and pressure loss pages are: a calculation tab and a chart tab.
    /// </summary>
    public class BitCalPowerArea : ContentPage
    {
        private SfTabView MainTabView;
        private SfTabItem MainCalculationsTab;
        private SfTabItem Chart;
        private SfNumericTextBox HoleSizeEntryTextBox;
        private SfNumericTextBox FlowEntryTextBox;
        private SfNumericTextBox MWEntryTextBox;
        private SfNumericTextBox TFAEntryTextBox;
        private Label PowerLabel;
        private Button FitDataButton;
        private SplineSeries Power;
        private SplineSeries TFAData;

        public DrillingUnits units { get; set; }
        public HoleSizePickerSettings holeSizePickerSettings { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartPoint { get; set; }
        public bool fitDataToPointPressed { get; set; }

        App app = (App)Application.Current;

        public BitCalPowerArea()
        {
            InitializeComponent();

            fitDataToPointPressed = false;
            // The page uses the app-wide units, so unit choices made elsewhere apply here.
            units = app.drillingUnits;
            holeSizePickerSettings = new HoleSizePickerSettings();
            flowPickerSettings = new FlowPickerSettings();
            mwPickerSettings = new MWPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();
            chartData = new ChartData();
            chartPoint = new ChartData();

            BindingContext = this;
        }

        /// <summary>
        /// Builds the page in code; the entries, labels and series bind by path to the page.
        /// </summary>
        private void InitializeComponent()
        {
            var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
            var titleBar = new Style(typeof(Label));
            titleBar.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            titleBar.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
            titleBar.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            titleBar.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });

            Resources = new ResourceDictionary();
            Resources.Add("FloatToStringHoleSize", new FloatToStringConverterHoleSizePower());
            Resources.Add("FloatToStringFlow", new FloatToStringConverterFlowPower());
            Resources.Add("FloatToStringMW", new FloatToStringConverterMWPower());
            Resources.Add("FloatToStringTFA", new FloatToStringConverterTFAPower());
            Resources.Add("PowerPlotUnits", new PowerUnitPlotConverter());
            Resources.Add("TFAPlotUnits", new TFAUnitPlotConverter());
            Resources.Add("FlowPlotUnits", new FlowUnitPlotConverter());
            Resources.Add("TitleBar", titleBar);

            NavigationPage.SetHasNavigationBar(this, false);

            // Title bar
            var rootGrid = new Grid { ColumnSpacing = 0, RowSpacing = 0, BackgroundColor = Color.FromRgb(2, 173, 205) };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            rootGrid.Children.Add(new Image { Source = "BackArrow24.png", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center }, 0, 0);
            var backArrowArea = new BoxView { BackgroundColor = Color.Transparent };
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += OnTapBackArrow;
            backArrowArea.GestureRecognizers.Add(backArrowTap);
            rootGrid.Children.Add(backArrowArea, 0, 0);
            rootGrid.Children.Add(new Label { Text = "Power/Area", Style = titleBar }, 1, 0);
            var deleteBinButton = new ImageButton { Source = "Bin.png", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, BackgroundColor = Color.Transparent };
            deleteBinButton.Clicked += OnTapDeleteBin;
            rootGrid.Children.Add(deleteBinButton, 3, 0);

            MainTabView = new SfTabView
            {
                VisibleHeaderCount = 2,
                EnableSwiping = false,
                DisplayMode = TabDisplayMode.Image,
                BackgroundColor = Color.FromRgb(2, 173, 205),
                TabHeight = 40,
                SelectionIndicatorSettings = new SelectionIndicatorSettings { Color = Color.White, Position = SelectionIndicatorPosition.Bottom, StrokeThickness = 5 }
            };
            MainTabView.SelectionChanged += Handle_SelectionChanged;

            // Calculation tab: one row per input, caption, entry and unit.
            var inputGrid = new Grid { Margin = new Thickness(10, 20, 10, 10), BackgroundColor = Color.White };
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            SfNumericTextBox AddEntry(int row, string caption, string maximumPath, string unitPath)
            {
                inputGrid.Children.Add(new Label { Text = caption, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.End }, 0, row);
                var entry = new SfNumericTextBox
                {
                    Minimum = 0,
                    Value = 0,
                    TextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    MaximumNumberDecimalDigits = 3,
                    WidthRequest = 200,
                    AllowNull = false,
                    ValueChangeMode = ValueChangeMode.OnLostFocus,
                    ParserMode = Parsers.Double
                };
                entry.SetBinding(SfNumericTextBox.MaximumProperty, maximumPath);
                inputGrid.Children.Add(entry, 1, row);
                var unitLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center };
                unitLabel.SetBinding(Label.TextProperty, unitPath);
                inputGrid.Children.Add(unitLabel, 2, row);
                return entry;
            }

            HoleSizeEntryTextBox = AddEntry(0, "Hole Size:", "holeSizePickerSettings.maximumSlide", "units.HoleSizeUnit");
            HoleSizeEntryTextBox.ValueChanged += OnHoleSizeEntryChanged;
            FlowEntryTextBox = AddEntry(1, "Flow Rate:", "flowPickerSettings.maximumSlide", "units.FlowRateUnit");
            FlowEntryTextBox.ValueChanged += OnFlowEntryChanged;
            MWEntryTextBox = AddEntry(2, "Mud Weight:", "mwPickerSettings.maximumSlide", "units.MudWeightUnit");
            MWEntryTextBox.ValueChanged += OnMWEntryChanged;
            TFAEntryTextBox = AddEntry(3, "TFA:", "tfaPickerSettings.maximumSlide", "units.AreaUnit");
            TFAEntryTextBox.ValueChanged += OnTFAEntryChanged;

            var nozzleCalculatorFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Start,
                Content = new Label { Text = "▶", FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), TextColor = Color.Black }
            };
            var nozzleCalculatorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            nozzleCalculatorTap.Tapped += OnTapNozzleCalculator;
            nozzleCalculatorFrame.GestureRecognizers.Add(nozzleCalculatorTap);
            inputGrid.Children.Add(nozzleCalculatorFrame, 3, 3);

            var resultGrid = new Grid { Margin = new Thickness(10), BackgroundColor = Color.White };
            resultGrid.Children.Add(new Label { Text = "Bit Power/Area:", FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), TextColor = Color.DarkGreen, FontAttributes = FontAttributes.Bold }, 0, 3, 0, 1);
            PowerLabel = new Label { Text = "0", FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), TextColor = Color.DarkGreen, HorizontalOptions = LayoutOptions.Center };
            resultGrid.Children.Add(PowerLabel, 1, 1);
            var powerUnitLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.End };
            powerUnitLabel.SetBinding(Label.TextProperty, "units.PowerUnit");
            resultGrid.Children.Add(powerUnitLabel, 2, 1);

            var calculationsStack = new StackLayout { BackgroundColor = Color.WhiteSmoke };
            calculationsStack.Children.Add(inputGrid);
            calculationsStack.Children.Add(resultGrid);
            MainCalculationsTab = new SfTabItem { ImageSource = "Calculate.png", Content = new ScrollView { Content = calculationsStack } };
            MainTabView.Items.Add(MainCalculationsTab);

            // Chart tab
            var chartStack = new StackLayout { BackgroundColor = Color.WhiteSmoke };
            FitDataButton = new Button { Text = "Fit Data to Point", FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)), HeightRequest = 38, Margin = new Thickness(0, 5, 0, 0) };
            FitDataButton.Clicked += OnClickedFitDataToPoint;
            chartStack.Children.Add(FitDataButton);

            var chart = new SfChart
            {
                AreaBackgroundColor = Color.LightGray,
                AreaBorderColor = Color.DarkGray,
                AreaBorderWidth = 2,
                BackgroundColor = Color.WhiteSmoke,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            chart.ChartBehaviors.Add(new ChartZoomPanBehavior { ZoomMode = ZoomMode.X });
            chart.Title = new ChartTitle { Text = "Bit Power/Area", BackgroundColor = Color.WhiteSmoke, FontAttributes = FontAttributes.Bold, TextColor = Color.DarkBlue };
            chart.Legend = new ChartLegend();

            var flowAxis = new NumericalAxis { ShowMinorGridLines = false, MajorGridLineStyle = new ChartLineStyle { StrokeColor = Color.Black } };
            flowAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksFlow");
            flowAxis.SetBinding(NumericalAxis.MinimumProperty, "chartSettings.minimumTicksFlow");
            var flowAxisTitle = new ChartAxisTitle();
            flowAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.FlowRateUnit", BindingMode.OneWay, (IValueConverter)Resources["FlowPlotUnits"]));
            flowAxis.Title = flowAxisTitle;
            chart.PrimaryAxis = flowAxis;

            var powerAxis = new NumericalAxis { RangePadding = NumericalPadding.None, Minimum = 0, ShowMinorGridLines = false };
            powerAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksPower");
            var powerAxisTitle = new ChartAxisTitle();
            powerAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.PowerUnit", BindingMode.OneWay, (IValueConverter)Resources["PowerPlotUnits"]));
            powerAxis.Title = powerAxisTitle;
            chart.SecondaryAxis = powerAxis;

            Power = new SplineSeries { Label = "Power/Area", XBindingPath = "XAxis", YBindingPath = "YAxis", EnableTooltip = true, ListenPropertyChange = true };
            Power.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.PowerResults");
            chart.Series.Add(Power);

            TFAData = new SplineSeries { Label = "TFA", XBindingPath = "XAxis", YBindingPath = "YYAxis", EnableTooltip = true, SplineType = SplineType.Monotonic, Color = Color.SlateBlue, ListenPropertyChange = true };
            TFAData.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.PowerResults");
            var tfaAxis = new NumericalAxis { OpposedPosition = true, ShowMajorGridLines = false, ShowMinorGridLines = false, Minimum = 0 };
            tfaAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksTFA");
            var tfaAxisTitle = new ChartAxisTitle();
            tfaAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.AreaUnit", BindingMode.OneWay, (IValueConverter)Resources["TFAPlotUnits"]));
            tfaAxis.Title = tfaAxisTitle;
            TFAData.YAxis = tfaAxis;
            chart.Series.Add(TFAData);

            var pointSeries = new LineSeries { XBindingPath = "XAxis", YBindingPath = "YAxis", Color = Color.Blue, ListenPropertyChange = true, IsVisibleOnLegend = false, DataMarker = new ChartDataMarker() };
            pointSeries.SetBinding(ChartSeries.ItemsSourceProperty, "chartPoint.PowerResults");
            chart.Series.Add(pointSeries);

            chartStack.Children.Add(chart);
            Chart = new SfTabItem { ImageSource = "Chart.png", Content = chartStack };
            MainTabView.Items.Add(Chart);

            rootGrid.Children.Add(MainTabView, 0, 4, 1, 2);
            Content = rootGrid;
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap while a task runs is dropped, so one tap pushes or pops one page.
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                await awaitableTask();
            }
            finally
            {
                IsBusy = false;
            }
        }

        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(() => Navigation.PopAsync());
        }

        async void OnTapNozzleCalculator(object sender, EventArgs e)
        {
            // The nozzle list stores its total in app._TFABitPower; OnAppearing shows it.
            await RunIsBusyTaskAsync(() => Navigation.PushAsync(new BitPowerTFAInput()));
        }

        void OnHoleSizeEntryChanged(object sender, EventArgs e)
        {
            app._holeSizeBitPower = Convert.ToDouble(HoleSizeEntryTextBox.Value);
            ComputeBitPower();
        }

        void OnFlowEntryChanged(object sender, EventArgs e)
        {
            app._flowRateBitPower = Convert.ToDouble(FlowEntryTextBox.Value);
            ComputeBitPower();
        }

        void OnMWEntryChanged(object sender, EventArgs e)
        {
            app._MWBitPower = Convert.ToDouble(MWEntryTextBox.Value);
            ComputeBitPower();
        }

        void OnTFAEntryChanged(object sender, EventArgs e)
        {
            app._TFABitPower = Convert.ToDouble(TFAEntryTextBox.Value);
            ComputeBitPower();
        }

        /// <summary>
        /// Clears the inputs kept on app, the entries, the result, the nozzle list and the chart.
        /// </summary>
        void OnTapDeleteBin(object sender, EventArgs e)
        {
            app._holeSizeBitPower = 0;
            app._flowRateBitPower = 0;
            app._MWBitPower = 0;
            app._TFABitPower = 0;

            HoleSizeEntryTextBox.Value = 0;
            FlowEntryTextBox.Value = 0;
            MWEntryTextBox.Value = 0;
            TFAEntryTextBox.Value = 0;
            PowerLabel.Text = "0";

            app.nozzleDBListPower.Clear();

            chartData.PowerResults.Clear();
            chartPoint.PowerResults.Clear();
        }

        /// <summary>
        /// Bit hydraulic power per area of hole from a flow and a TFA in the user's units, with the
        /// hole size and mud weight kept on app. In hp/in^2 from in, gpm, ppg and in^2: the bit
        /// pressure loss MW q^2 / (10858 A^2) times q / 1714, over the hole area pi/4 D^2.
        /// </summary>
        double PowerPerArea(double flow, double tfa)
        {
            double flowRate = flow * units.FlowRateToImperial[units.FlowRateUnit];
            double area = tfa * units.AreaToImperial[units.AreaUnit];
            double mudWeight = app._MWBitPower * units.MudWeightToImperial[units.MudWeightUnit];
            double holeSize = app._holeSizeBitPower * units.HoleSizeToImperial[units.HoleSizeUnit];

            double pressureDrop = mudWeight * flowRate * flowRate / (10858 * area * area);
            return pressureDrop * flowRate / 1714 / (Math.PI / 4 * holeSize * holeSize) / units.PowerToImperial[units.PowerUnit];
        }

        /// <summary>
        /// Skips the computation while any input is zero, so the result keeps its last value.
        /// </summary>
        void ComputeBitPower()
        {
            if (app._holeSizeBitPower != 0 && app._flowRateBitPower != 0 && app._MWBitPower != 0 && app._TFABitPower != 0)
            {
                chartPoint.PowerResults.Clear();
                double power = PowerPerArea(app._flowRateBitPower, app._TFABitPower);

                PowerLabel.Text = Math.Round(power, 2).ToString();
                chartPoint.PowerResults.Add(new DataPoint(app._flowRateBitPower, power, app._TFABitPower));
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The values on app may have changed on the nozzle list page.
            HoleSizeEntryTextBox.Value = Math.Round(app._holeSizeBitPower, 3);
            FlowEntryTextBox.Value = Math.Round(app._flowRateBitPower, 3);
            MWEntryTextBox.Value = Math.Round(app._MWBitPower, 3);
            TFAEntryTextBox.Value = Math.Round(app._TFABitPower, 3);

            ComputeBitPower();
        }

        void OnClickedFitDataToPoint(object sender, EventArgs e)
        {
            // One fit per visit to the chart tab: tab 0 rebuilds the data and enables the button.
            if (fitDataToPointPressed)
                return;

            fitDataToPointPressed = true;
            FitDataButton.IsEnabled = false;

            BitChart.FitDataToPoint(chartData.PowerResults, app._flowRateBitPower, app._TFABitPower, PowerPerArea);
            if (chartData.PowerResults.Count > 0)
            {
                chartSettings.intervalTicksPower = BitChart.IntervalTicks(chartData.PowerResults[0].YAxis);
                chartSettings.minimumTicksFlow = Math.Floor(chartData.PowerResults[0].XAxis);
            }
        }

        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            if (e.Index == 0)
            {
                chartData.PowerResults.Clear();
                chartSettings.intervalTicksPower = new ChartSettings().intervalTicksPower;
                chartSettings.minimumTicksFlow = 0;
                fitDataToPointPressed = false;
                FitDataButton.IsEnabled = true;
            }

            if (e.Index == 1 && app._holeSizeBitPower != 0 && app._flowRateBitPower != 0 && app._MWBitPower != 0 && app._TFABitPower != 0)
            {
                BitChart.ComputePlotResults(chartData.PowerResults, chartSettings.maximumTicksFlow, units.AreaToImperial[units.AreaUnit], PowerPerArea);
            }
        }
    }
}
