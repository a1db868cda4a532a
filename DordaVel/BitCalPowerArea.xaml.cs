/*
 * Builds the power per area page's two tabs in code and leaves storing entries, computing,
 * charting and fitting to BitHydraulicsPage. Its overrides tie the base class to four app values,
 * the power nozzle list, the PowerResults list and the power axis interval. Hole size is a fourth
 * input, so the result also waits for it to be non-zero.
 */
using System;
using System.Collections.ObjectModel;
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
    public class BitCalPowerArea : BitHydraulicsPage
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

        /// <summary>
        /// This is bound as the hole size entry's Maximum through
        /// holeSizePickerSettings.maximumSlide; the base class has no hole size settings.
        /// </summary>
        public HoleSizePickerSettings holeSizePickerSettings { get; set; } = new HoleSizePickerSettings();

        public BitCalPowerArea()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the page in code; the entries, labels and series bind by path to the page.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("PowerPlotUnits", new PowerUnitPlotConverter());
            Resources.Add("TFAPlotUnits", new TFAUnitPlotConverter());
            Resources.Add("FlowPlotUnits", new FlowUnitPlotConverter());

            NavigationPage.SetHasNavigationBar(this, false);

            MainTabView = new SfTabView
            {
                VisibleHeaderCount = 2,
                EnableSwiping = false,
                DisplayMode = TabDisplayMode.Image,
                BackgroundColor = Color.FromRgb(2, 173, 205),
                TabHeight = 40,
                VerticalOptions = LayoutOptions.FillAndExpand,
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
                entry.ValueChanged += OnEntryChanged;
                inputGrid.Children.Add(entry, 1, row);
                var unitLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center };
                unitLabel.SetBinding(Label.TextProperty, unitPath);
                inputGrid.Children.Add(unitLabel, 2, row);
                return entry;
            }

            HoleSizeEntryTextBox = AddEntry(0, "Hole Size:", "holeSizePickerSettings.maximumSlide", "units.HoleSizeUnit");
            FlowEntryTextBox = AddEntry(1, "Flow Rate:", "flowPickerSettings.maximumSlide", "units.FlowRateUnit");
            MWEntryTextBox = AddEntry(2, "Mud Weight:", "mwPickerSettings.maximumSlide", "units.MudWeightUnit");
            TFAEntryTextBox = AddEntry(3, "TFA:", "tfaPickerSettings.maximumSlide", "units.AreaUnit");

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

            // Title bar over the tabs
            Content = new StackLayout { Spacing = 0, Children = { PumpOutputPage.CreateTitleBar("Power/Area", OnTapBackArrow, OnTapDeleteBin), MainTabView } };
        }

        protected override double Flow => app._flowRateBitPower;
        protected override double TFA => app._TFABitPower;
        /// <summary>
        /// A new array is built on each read, so the entry fields must be set before the first use.
        /// OnEntryChanged finds the row by comparing the sender with each entry.
        /// </summary>
        protected override (SfNumericTextBox entry, Func<double> get, Action<double> set)[] Inputs => new (SfNumericTextBox, Func<double>, Action<double>)[]
        {
            (HoleSizeEntryTextBox, () => app._holeSizeBitPower, value => app._holeSizeBitPower = value),
            (FlowEntryTextBox, () => app._flowRateBitPower, value => app._flowRateBitPower = value),
            (MWEntryTextBox, () => app._MWBitPower, value => app._MWBitPower = value),
            (TFAEntryTextBox, () => app._TFABitPower, value => app._TFABitPower = value),
        };
        protected override ObservableCollection<NozzleDB> NozzleList => app.nozzleDBListPower;
        protected override ObservableCollection<DataPoint> Results(ChartData data) => data.PowerResults;
        protected override double IntervalTicks { get => chartSettings.intervalTicksPower; set => chartSettings.intervalTicksPower = value; }
        protected override Label ResultLabel => PowerLabel;
        protected override Button FitButton => FitDataButton;
        // The nozzle list stores its total in app._TFABitPower.
        protected override Page NozzleInput() => new BitPowerTFAInput();

        /// <summary>
        /// Bit hydraulic power per area of hole, with the hole size and mud weight kept on app. In
        /// hp/in^2 from in, gpm, ppg and in^2: the bit pressure loss times q / 1714, over the hole
        /// area pi/4 D^2.
        /// </summary>
        protected override double Result(double flowRate, double area)
        {
            // Mud weight and hole size are stored in the user's units and converted here. Flow and
            // area arrive from the base class already in gpm and in^2.
            double mudWeight = app._MWBitPower * units.MudWeightToImperial[units.MudWeightUnit];
            double holeSize = app._holeSizeBitPower * units.HoleSizeToImperial[units.HoleSizeUnit];

            // Example with 10 ppg, 400 gpm, 0.5 in^2 and an 8.5 in hole: the loss is 589.4 psi and
            // 589.4 × 400 / 1714 = 137.6 hp. Dividing by the hole area of 56.7 in^2 gives 2.42
            // hp/in^2 before the unit division.
            return BitPressureLoss(mudWeight, flowRate, area) * flowRate / 1714 / (Math.PI / 4 * holeSize * holeSize) / units.PowerToImperial[units.PowerUnit];
        }
    }
}
