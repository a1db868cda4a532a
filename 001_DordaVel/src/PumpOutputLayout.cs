using System;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// The parts the duplex and triplex output pages share: the title bar over the inputs and plot
    /// tabs, the input rows, the radios that choose the plotted parameter, and the chart.
    /// </summary>
    static class PumpOutputLayout
    {
        static readonly double mediumFont = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        static readonly double smallFont = Device.GetNamedSize(NamedSize.Small, typeof(Label));

        /// <summary>
        /// The page: a 45-unit title bar (back arrow, title, bin) over the tab view.
        /// </summary>
        internal static Grid CreatePage(string title, EventHandler back, EventHandler bin, View tabs)
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromHex("#02ADCD"),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(45) },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            grid.Children.Add(new Image { Source = "BackArrow24.png", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center }, 0, 0);

            // A transparent box over the arrow makes the whole cell the tap target.
            var backArrowArea = new BoxView { BackgroundColor = Color.Transparent };
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += back;
            backArrowArea.GestureRecognizers.Add(backArrowTap);
            grid.Children.Add(backArrowArea, 0, 0);

            grid.Children.Add(new Label { Text = title, TextColor = Color.WhiteSmoke, FontSize = mediumFont, VerticalOptions = LayoutOptions.Center }, 1, 0);

            var binButton = new ImageButton { Source = "Bin.png", BackgroundColor = Color.Transparent, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            binButton.Clicked += bin;
            grid.Children.Add(binButton, 3, 0);

            grid.Children.Add(tabs, 0, 4, 1, 2);
            return grid;
        }

        /// <summary>
        /// Two tabs: 0 the inputs, 1 the plot.
        /// </summary>
        internal static SfTabView CreateTabs(View inputs, View plot, EventHandler<Syncfusion.XForms.TabView.SelectionChangedEventArgs> selectionChanged)
        {
            var tabView = new SfTabView
            {
                VisibleHeaderCount = 2,
                EnableSwiping = false,
                DisplayMode = TabDisplayMode.Image,
                BackgroundColor = Color.FromHex("#02ADCD"),
                TabHeight = 40,
                SelectionIndicatorSettings = new SelectionIndicatorSettings
                {
                    Color = Color.White,
                    Position = SelectionIndicatorPosition.Bottom,
                    StrokeThickness = 5
                }
            };
            tabView.Items.Add(new SfTabItem { ImageSource = "Calculate.png", Content = new ScrollView { Content = inputs, BackgroundColor = Color.WhiteSmoke } });
            tabView.Items.Add(new SfTabItem { ImageSource = "Chart.png", Content = plot });
            tabView.SelectionChanged += selectionChanged;
            return tabView;
        }

        internal static Label CreateCaption(string text)
        {
            return new Label { Text = text, FontSize = mediumFont, TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center };
        }

        internal static SfNumericTextBox CreateBox(double value)
        {
            return new SfNumericTextBox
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
        }

        /// <summary>
        /// A unit label bound to a path of the page (e.g. units.LengthUnit).
        /// </summary>
        internal static Label CreateUnit(string path, string format = "{0}")
        {
            var unit = new Label { FontSize = smallFont, TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center };
            unit.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
            return unit;
        }

        /// <summary>
        /// One input row: caption, value, unit.
        /// </summary>
        internal static void AddRow(StackLayout inputs, Label caption, View value, Label unit)
        {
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
        /// A radio of the group that chooses the parameter the plot tab sweeps.
        /// </summary>
        internal static SfRadioButton AddRadio(StackLayout radios, string text, SfRadioGroupKey group, EventHandler<StateChangedEventArgs> stateChanged)
        {
            var radio = new SfRadioButton { Text = text, GroupKey = group, HorizontalOptions = LayoutOptions.Start };
            radio.StateChanged += stateChanged;
            radios.Children.Add(radio);
            return radio;
        }

        /// <summary>
        /// The plot tab: a stack whose first child is the chart of the output per stroke (X)
        /// against the swept parameter (Y), whose axis title the page writes.
        /// </summary>
        internal static StackLayout CreatePlot(string title, out SplineSeries series)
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
            outputTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.VolumeUnit", stringFormat: "Pump Output ({0}/stroke)"));
            chart.PrimaryAxis = new NumericalAxis { ShowMinorGridLines = false, Title = outputTitle };
            chart.SecondaryAxis = new NumericalAxis { ShowMinorGridLines = false, Title = new ChartAxisTitle() };

            series = new SplineSeries { XBindingPath = "XAxis", YBindingPath = "YAxis", EnableTooltip = true, ListenPropertyChange = true };
            series.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("chartData.DuplexPumpResults"));
            chart.Series.Add(series);

            var plot = new StackLayout { BackgroundColor = Color.WhiteSmoke, Padding = new Thickness(0, 0, 10, 10) };
            plot.Children.Add(chart);
            return plot;
        }
    }
}
