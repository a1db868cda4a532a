/*
 * Builds a pump output screen entirely in code for a derived page, which calls BuildPage once with
 * its own handlers and then works through the protected control fields BuildPage fills. The input
 * rows come from AddInput and AddRow and are stacked into one scrolling column, followed by a
 * radio group that shares one group key. CreatePlot builds the chart stack, and both parts go
 * under a two-tab SfTabView below the bar from CreateTitleBar. The unit labels, the chart's X axis
 * title and the series' items are bindings to paths such as units.LengthUnit and
 * chartData.DuplexPumpResults, so they show whatever the page's BindingContext offers on those
 * paths.
 */
using System;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// The duplex and triplex output pages' UI, built in code: a title bar over two tabs, the
    /// inputs (liner, rod where the pump has one, stroke, efficiency, the output per stroke and
    /// the parameter to plot) and the plot. The pages' own code reads and writes these controls.
    /// </summary>
    public class PumpOutputPage : ContentPage
    {
        /// <summary>
        /// BuildPage assigns all of these fields, so they are null until the derived page has
        /// called it.
        /// </summary>
        protected SfNumericTextBox LinerDiameterTextBox;
        /// <summary>
        /// Stays null when BuildPage gets rod false, as TriplexPumpCalc passes, and so do
        /// RodDiameterText and RodDiameterRadial; code that runs for both pumps must check them
        /// before use.
        /// </summary>
        protected SfNumericTextBox RodDiameterTextBox;
        protected SfNumericTextBox StrokeLengthTextBox;
        protected SfNumericTextBox PumpEfficiencyTextBox;
        protected Label LinerDiameterText;
        protected Label RodDiameterText;
        protected Label StrokeLengthText;
        /// <summary>
        /// A Label, not an input: the output per stroke is shown here, and its Text starts as "0".
        /// </summary>
        protected Label PumpOutputTextBox;
        protected SfRadioButton LinerDiameterRadial;
        protected SfRadioButton RodDiameterRadial;
        protected SfRadioButton StrokeLengthRadial;
        protected SfRadioButton PumpEfficiencyRadial;
        protected SfRadioButton PumpOutputRadial;
        /// <summary>
        /// The plot tab's stack returned by CreatePlot, kept so page code can reach the chart
        /// inside it.
        /// </summary>
        protected StackLayout stackTabView;
        protected SplineSeries ChartSeries;

        /// <summary>
        /// Resolved once, when the type initializes, and shared by captions, unit labels and the
        /// title bar.
        /// </summary>
        static readonly double mediumFont = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        static readonly double smallFont = Device.GetNamedSize(NamedSize.Small, typeof(Label));

        /// <summary>
        /// Builds the whole Content. The rod flag adds the rod row and its radio. The back and bin
        /// handlers go to the title bar, and a null bin shows no bin. valueChanged goes to every
        /// numeric box, stateChanged to every radio and selectionChanged to the tab view.
        /// </summary>
        protected void BuildPage(string title, bool rod, EventHandler back, EventHandler bin, EventHandler valueChanged, EventHandler<StateChangedEventArgs> stateChanged, EventHandler<Syncfusion.XForms.TabView.SelectionChangedEventArgs> selectionChanged)
        {
            // The page draws its own title bar, so the navigation bar is hidden to avoid two bars.
            NavigationPage.SetHasNavigationBar(this, false);
            var inputs = new StackLayout { BackgroundColor = Color.WhiteSmoke };
            // The assignment inside the call also stores the caption label in its field, so page
            // code can reach both the caption and the box.
            LinerDiameterTextBox = AddInput(inputs, LinerDiameterText = CreateCaption("Liner Diameter"), 0, CreateUnit("units.LengthUnit"), valueChanged);
            if (rod)
                RodDiameterTextBox = AddInput(inputs, RodDiameterText = CreateCaption("Rod Diameter"), 0, CreateUnit("units.LengthUnit"), valueChanged);
            StrokeLengthTextBox = AddInput(inputs, StrokeLengthText = CreateCaption("Stroke Length"), 0, CreateUnit("units.LengthUnit"), valueChanged);
            PumpEfficiencyTextBox = AddInput(inputs, CreateCaption("Pump Efficiency"), 100, new Label { Text = "%", TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center }, valueChanged);
            // Together with Minimum 0 from AddInput, this keeps efficiency between 0 and 100; the
            // length boxes have no upper bound.
            PumpEfficiencyTextBox.Maximum = 100;

            PumpOutputTextBox = new Label { Text = "0", TextColor = Color.DarkGreen, FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), HorizontalTextAlignment = TextAlignment.Center };
            // Uses AddRow directly because there is no numeric box; the unit's format turns a
            // volume unit X into "X/stroke".
            AddRow(inputs, CreateCaption("Pump Output"), PumpOutputTextBox, CreateUnit("units.VolumeUnit", "{0}/stroke"));

            // One group: the checked radio chooses the parameter the plot tab sweeps.
            var radios = new StackLayout { Margin = new Thickness(10, 5, 10, 10), Padding = new Thickness(5), BackgroundColor = Color.White };
            radios.Children.Add(CreateCaption("Plot"));
            // All radios share this key, so checking one unchecks the others.
            var plotSelection = new SfRadioGroupKey();
            SfRadioButton AddRadio(string text)
            {
                var radio = new SfRadioButton { Text = text, GroupKey = plotSelection, HorizontalOptions = LayoutOptions.Start };
                radio.StateChanged += stateChanged;
                radios.Children.Add(radio);
                return radio;
            }
            LinerDiameterRadial = AddRadio("Liner");
            if (rod)
                RodDiameterRadial = AddRadio("Rod");
            StrokeLengthRadial = AddRadio("Stroke");
            PumpEfficiencyRadial = AddRadio("Efficiency");
            // The default choice, under which no input parameter is selected for the sweep.
            PumpOutputRadial = AddRadio("None");
            // Checked after every radio has stateChanged attached, so the page's handler may
            // already run here, before the tab view and Content exist.
            PumpOutputRadial.IsChecked = true;
            inputs.Children.Add(radios);

            // For the title "Triplex Pump" the chart title becomes "Triplex Pump Output".
            stackTabView = CreatePlot(title + " Output");

            // Two tabs: 0 the inputs, 1 the plot.
            var tabView = new SfTabView
            {
                VisibleHeaderCount = 2,
                EnableSwiping = false,
                DisplayMode = TabDisplayMode.Image,
                BackgroundColor = Color.FromHex("#02ADCD"),
                TabHeight = 40,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SelectionIndicatorSettings = new SelectionIndicatorSettings
                {
                    Color = Color.White,
                    Position = SelectionIndicatorPosition.Bottom,
                    StrokeThickness = 5
                }
            };
            // The ScrollView lets rows that fall below the screen be reached.
            tabView.Items.Add(new SfTabItem { ImageSource = "Calculate.png", Content = new ScrollView { Content = inputs, BackgroundColor = Color.WhiteSmoke } });
            tabView.Items.Add(new SfTabItem { ImageSource = "Chart.png", Content = stackTabView });
            tabView.SelectionChanged += selectionChanged;

            // Spacing 0 puts the title bar flush on the tab strip.
            Content = new StackLayout { Spacing = 0, Children = { CreateTitleBar(title, back, bin), tabView } };
        }

        /// <summary>
        /// The 45-unit title bar: back arrow, title and, on a page that has one, the bin.
        /// </summary>
        internal static Grid CreateTitleBar(string title, EventHandler back, EventHandler bin = null)
        {
            // The three 0.5-star columns share the width left over by the Auto title column
            // equally, so the back arrow and bin cells are the same size. Column 2 stays empty as
            // a spacer.
            var grid = new Grid
            {
                ColumnSpacing = 0,
                HeightRequest = 45,
                BackgroundColor = Color.FromHex("#02ADCD"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }
                }
            };
            grid.Children.Add(new Image { Source = "BackArrow24.png", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center }, 0, 0);

            // A transparent box over the arrow makes the whole cell the tap target.
            var backArrowArea = new BoxView { BackgroundColor = Color.Transparent };
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += back;
            backArrowArea.GestureRecognizers.Add(backArrowTap);
            // Added after the image so it lies on top and receives the taps.
            grid.Children.Add(backArrowArea, 0, 0);

            grid.Children.Add(new Label { Text = title, TextColor = Color.WhiteSmoke, FontSize = mediumFont, VerticalOptions = LayoutOptions.Center }, 1, 0);

            // Without a bin, column 3 stays empty but keeps its width, so the title does not
            // shift.
            if (bin != null)
            {
                var binButton = new ImageButton { Source = "Bin.png", BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                binButton.Clicked += bin;
                grid.Children.Add(binButton, 3, 0);
            }
            return grid;
        }

        static Label CreateCaption(string text)
        {
            return new Label { Text = text, FontSize = mediumFont, TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center };
        }

        /// <summary>
        /// A unit label bound to a path of the page (e.g. units.LengthUnit).
        /// </summary>
        static Label CreateUnit(string path, string format = "{0}")
        {
            var unit = new Label { FontSize = smallFont, TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            // The path is resolved against the label's inherited BindingContext. The default "{0}"
            // shows the unit unchanged.
            unit.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
            return unit;
        }

        /// <summary>
        /// An input row: caption, numeric box, unit.
        /// </summary>
        static SfNumericTextBox AddInput(StackLayout inputs, Label caption, double value, Label unit, EventHandler valueChanged)
        {
            // Minimum 0 rejects negative input and AllowNull false keeps the box from holding
            // null. Up to 4 decimal digits can be typed, while "0.##" shows at most two, so 5.1234
            // displays as 5.12.
            var box = new SfNumericTextBox
            {
                Minimum = 0,
                TextAlignment = TextAlignment.Center,
                FormatString = "0.##",
                Value = value,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MaximumNumberDecimalDigits = 4,
                AllowNull = false,
                TextColor = Color.Black
            };
            // Attached after the initializer has set Value, so the starting value does not call
            // the page's handler.
            box.ValueChanged += valueChanged;
            AddRow(inputs, caption, box, unit);
            return box;
        }

        static void AddRow(StackLayout inputs, Label caption, View value, Label unit)
        {
            // Of 2.4 star units, the caption and value columns each get 1/2.4, about 42% of the
            // width, and the unit column about 17%.
            var row = new Grid
            {
                Margin = new Thickness(10, 5, 10, 0),
                Padding = new Thickness(5),
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) }
                }
            };
            row.Children.Add(caption, 0, 0);
            row.Children.Add(value, 1, 0);
            row.Children.Add(unit, 2, 0);
            inputs.Children.Add(row);
        }

        /// <summary>
        /// The plot tab: a stack whose first child is the chart of the output per stroke (X)
        /// against the swept parameter (Y), whose axis title the page writes.
        /// </summary>
        StackLayout CreatePlot(string title)
        {
            var chart = new SfChart
            {
                AreaBackgroundColor = Color.LightGray,
                AreaBorderColor = Color.DarkGray,
                AreaBorderWidth = 2,
                BackgroundColor = Color.WhiteSmoke,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Title = new ChartTitle { Text = title, BackgroundColor = Color.WhiteSmoke, FontAttributes = FontAttributes.Bold, TextColor = Color.DarkBlue },
                Legend = new ChartLegend()
            };
            var outputTitle = new ChartAxisTitle();
            // The X axis title follows the same volume unit as the output row, e.g. "Pump Output
            // (X/stroke)".
            outputTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.VolumeUnit", stringFormat: "Pump Output ({0}/stroke)"));
            chart.PrimaryAxis = new NumericalAxis { ShowMinorGridLines = false, Title = outputTitle };
            // Left with an empty title for the page's code to fill.
            chart.SecondaryAxis = new NumericalAxis { ShowMinorGridLines = false, Title = new ChartAxisTitle() };

            // Each item must expose XAxis and YAxis properties. ListenPropertyChange lets the
            // chart follow changes to those item properties.
            ChartSeries = new SplineSeries { XBindingPath = "XAxis", YBindingPath = "YAxis", EnableTooltip = true, ListenPropertyChange = true };
            // Bound to the same path on both pump pages, whatever the title.
            ChartSeries.SetBinding(Syncfusion.SfChart.XForms.ChartSeries.ItemsSourceProperty, new Binding("chartData.DuplexPumpResults"));
            chart.Series.Add(ChartSeries);

            var plot = new StackLayout { BackgroundColor = Color.WhiteSmoke, Padding = new Thickness(0, 0, 10, 10) };
            plot.Children.Add(chart);
            return plot;
        }
    }
}
