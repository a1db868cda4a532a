using Xamarin.Forms;
using Syncfusion.XForms.TabView;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfChart.XForms;

namespace DordaVel
{
    public partial class PumpsOutputRate : ContentPage
    {
        SfTabView MainTabView;
        SfTabItem MainCalculationsTab;
        Label PumpingRateUnitsLabel;
        SfDataGrid dataGrid;
        GridTextColumn SPMColumn;
        GridTextColumn TotalColumn;
        GridTextColumn PumpOneColumn;
        GridTextColumn PumpTwoColumn;
        GridTextColumn PumpThreeColumn;
        GridTextColumn PumpFourColumn;
        SfTabItem Chart;
        StackLayout stackTabView;
        SplineSeries ChartSeries1;
        SplineSeries ChartSeries2;
        SplineSeries ChartSeries3;
        SplineSeries ChartSeries4;
        SplineSeries ChartSeries5;

        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            var PumpPlotUnits = new PumpUnitPlotConverter();
            var VolumePumpedConverter = new SPMPumpUnitsConverter();
            var dark = new Dark();
            var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
            var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };

            var titleBar = new Style(typeof(Label));
            titleBar.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
            titleBar.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            titleBar.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });

            var philosopherBoldStyle = new Style(typeof(Label));
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold });

            var menuText = new Style(typeof(Label));
            menuText.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            menuText.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            menuText.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            menuText.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            menuText.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            menuText.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            menuText.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
            menuText.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherRegular });

            Resources = new ResourceDictionary
            {
                { "PumpPlotUnits", PumpPlotUnits },
                { "VolumePumpedConverter", VolumePumpedConverter },
                { "dark", dark },
                { "fontPhilosopherBold", fontPhilosopherBold },
                { "fontPhilosopherRegular", fontPhilosopherRegular },
                { "TitleBar", titleBar },
                { "PhilosopherBoldStyle", philosopherBoldStyle },
                { "MenuText", menuText }
            };

            NavigationPage.SetHasNavigationBar(this, false);

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromHex("#02ADCD")
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var backArrow = new Image
            {
                Source = "BackArrow24.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            Grid.SetColumn(backArrow, 0);
            Grid.SetRow(backArrow, 0);
            grid.Children.Add(backArrow);

            var backArrowArea = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(backArrowArea, 0);
            Grid.SetRow(backArrowArea, 0);
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += OnTapBackArrow;
            backArrowArea.GestureRecognizers.Add(backArrowTap);
            grid.Children.Add(backArrowArea);

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Pumping Rate",
                Style = titleBar
            };
            Grid.SetColumn(titleLabel, 1);
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumnSpan(titleLabel, 1);
            grid.Children.Add(titleLabel);

            var deleteBin = new ImageButton
            {
                Source = "Bin.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(deleteBin, 3);
            Grid.SetRow(deleteBin, 0);
            deleteBin.Clicked += OnTapDeleteBin;
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
            normalState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
            commonStates.States.Add(normalState);
            var pressedState = new VisualState { Name = "Pressed" };
            pressedState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 });
            pressedState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 });
            commonStates.States.Add(pressedState);
            VisualStateManager.GetVisualStateGroups(deleteBin).Add(commonStates);
            grid.Children.Add(deleteBin);

            MainTabView = new SfTabView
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
            Grid.SetRow(MainTabView, 1);
            Grid.SetColumn(MainTabView, 0);
            Grid.SetColumnSpan(MainTabView, 4);
            MainTabView.SelectionChanged += Handle_SelectionChanged;

            MainCalculationsTab = new SfTabItem { ImageSource = "Calculate.png" };
            var calculationsStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke
            };

            var pumpSetupFrame = new Frame
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 2, 10, 0),
                Padding = new Thickness(0),
                BorderColor = Color.DarkGray
            };
            var pumpSetupTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            pumpSetupTap.Tapped += OnTappedPumpSetup;
            pumpSetupFrame.GestureRecognizers.Add(pumpSetupTap);
            pumpSetupFrame.Content = new Label
            {
                Text = "Pump Setup",
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.DarkBlue
            };
            calculationsStack.Children.Add(pumpSetupFrame);

            PumpingRateUnitsLabel = new Label
            {
                Margin = new Thickness(10, 2, 10, 0),
                FontAttributes = FontAttributes.None,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
                BackgroundColor = Color.WhiteSmoke
            };
            PumpingRateUnitsLabel.SetBinding(Label.TextProperty, new Binding("units.VolumeUnit", BindingMode.OneWay, VolumePumpedConverter));
            calculationsStack.Children.Add(PumpingRateUnitsLabel);

            dataGrid = new SfDataGrid
            {
                Margin = new Thickness(0, 2, 0, 5),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                GridStyle = dark
            };
            dataGrid.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0));

            var spmCellStyle = new Style(typeof(GridCell));
            spmCellStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#C6E0B4") });
            SPMColumn = new GridTextColumn
            {
                HeaderText = "SPM",
                HeaderFontAttribute = FontAttributes.Bold,
                MappingName = "SPM",
                HeaderTextAlignment = TextAlignment.Center,
                TextAlignment = TextAlignment.Center,
                CellStyle = spmCellStyle
            };
            dataGrid.Columns.Add(SPMColumn);

            var totalCellStyle = new Style(typeof(GridCell));
            totalCellStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#DDEBF7") });
            TotalColumn = new GridTextColumn
            {
                HeaderText = "Total Flow",
                HeaderFontAttribute = FontAttributes.Bold,
                MappingName = "TotalPumpOutput",
                CellStyle = totalCellStyle
            };
            dataGrid.Columns.Add(TotalColumn);

            var pumpOneCellStyle = new Style(typeof(GridCell));
            pumpOneCellStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#DBDBDB") });
            PumpOneColumn = new GridTextColumn
            {
                HeaderText = "Pump 1",
                HeaderFontAttribute = FontAttributes.Bold,
                MappingName = "PumpOne",
                CellStyle = pumpOneCellStyle
            };
            dataGrid.Columns.Add(PumpOneColumn);

            var pumpTwoCellStyle = new Style(typeof(GridCell));
            pumpTwoCellStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#DBDBDB") });
            PumpTwoColumn = new GridTextColumn
            {
                HeaderText = "Pump 2",
                HeaderFontAttribute = FontAttributes.Bold,
                MappingName = "PumpTwo",
                CellStyle = pumpTwoCellStyle
            };
            dataGrid.Columns.Add(PumpTwoColumn);

            var pumpThreeCellStyle = new Style(typeof(GridCell));
            pumpThreeCellStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#DBDBDB") });
            PumpThreeColumn = new GridTextColumn
            {
                HeaderText = "Pump 3",
                HeaderFontAttribute = FontAttributes.Bold,
                MappingName = "PumpThree",
                CellStyle = pumpThreeCellStyle
            };
            dataGrid.Columns.Add(PumpThreeColumn);

            var pumpFourCellStyle = new Style(typeof(GridCell));
            pumpFourCellStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#DBDBDB") });
            PumpFourColumn = new GridTextColumn
            {
                HeaderText = "Pump 4",
                HeaderFontAttribute = FontAttributes.Bold,
                MappingName = "PumpFour",
                CellStyle = pumpFourCellStyle
            };
            dataGrid.Columns.Add(PumpFourColumn);

            calculationsStack.Children.Add(dataGrid);
            MainCalculationsTab.Content = calculationsStack;
            MainTabView.Items.Add(MainCalculationsTab);

            Chart = new SfTabItem { ImageSource = "Chart.png" };
            stackTabView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke,
                Padding = new Thickness(0, 0, 10, 10)
            };

            var pumpChart = new SfChart
            {
                AreaBackgroundColor = Color.LightGray,
                AreaBorderColor = Color.DarkGray,
                AreaBorderWidth = 2,
                BackgroundColor = Color.WhiteSmoke,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            pumpChart.ChartBehaviors.Add(new ChartZoomPanBehavior { ZoomMode = ZoomMode.X });
            pumpChart.Title = new ChartTitle
            {
                Text = "Pump Output",
                BackgroundColor = Color.WhiteSmoke,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.DarkBlue,
                Margin = new Thickness(0)
            };
            pumpChart.Legend = new ChartLegend();

            var primaryAxis = new NumericalAxis
            {
                Minimum = 10,
                ShowMinorGridLines = false,
                MajorGridLineStyle = new ChartLineStyle { StrokeColor = Color.Black },
                Title = new ChartAxisTitle { Text = "SPM", Margin = new Thickness(0) }
            };
            primaryAxis.SetBinding(NumericalAxis.IntervalProperty, new Binding("chartSettings.intervalTicksFlow"));
            pumpChart.PrimaryAxis = primaryAxis;

            var secondaryAxis = new NumericalAxis
            {
                RangePadding = NumericalPadding.None,
                Minimum = 0,
                ShowMinorGridLines = false
            };
            secondaryAxis.SetBinding(NumericalAxis.IntervalProperty, new Binding("chartSettings.intervalTicksImpact"));
            var secondaryAxisTitle = new ChartAxisTitle { Margin = new Thickness(0) };
            secondaryAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.VolumeUnit", BindingMode.OneWay, PumpPlotUnits));
            secondaryAxis.Title = secondaryAxisTitle;
            pumpChart.SecondaryAxis = secondaryAxis;

            ChartSeries1 = new SplineSeries
            {
                Label = "Total",
                XBindingPath = "SPM",
                YBindingPath = "TotalPumpOutput",
                EnableTooltip = true,
                ListenPropertyChange = true
            };
            ChartSeries1.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("pumpSPMResultsCollection"));
            var totalTooltipLoader = new TotalTooltipTemplate();
            var totalTooltip = new DataTemplate(totalTooltipLoader.LoadDataTemplate);
            totalTooltipLoader.parentValues = new object[] { totalTooltip, ChartSeries1, pumpChart, stackTabView, Chart, MainTabView, grid, this };
            totalTooltipLoader.root = this;
            ChartSeries1.TooltipTemplate = totalTooltip;
            pumpChart.Series.Add(ChartSeries1);

            ChartSeries2 = new SplineSeries
            {
                Label = "Pump 1",
                XBindingPath = "SPM",
                YBindingPath = "PumpOne",
                EnableTooltip = true,
                ListenPropertyChange = true
            };
            ChartSeries2.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("pumpSPMResultsCollection"));
            var pumpOneTooltipLoader = new PumpOneTooltipTemplate();
            var pumpOneTooltip = new DataTemplate(pumpOneTooltipLoader.LoadDataTemplate);
            pumpOneTooltipLoader.parentValues = new object[] { pumpOneTooltip, ChartSeries2, pumpChart, stackTabView, Chart, MainTabView, grid, this };
            pumpOneTooltipLoader.root = this;
            ChartSeries2.TooltipTemplate = pumpOneTooltip;
            pumpChart.Series.Add(ChartSeries2);

            ChartSeries3 = new SplineSeries
            {
                Label = "Pump 2",
                XBindingPath = "SPM",
                YBindingPath = "PumpTwo",
                EnableTooltip = true,
                ListenPropertyChange = true
            };
            ChartSeries3.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("pumpSPMResultsCollection"));
            var pumpTwoTooltipLoader = new PumpTwoTooltipTemplate();
            var pumpTwoTooltip = new DataTemplate(pumpTwoTooltipLoader.LoadDataTemplate);
            pumpTwoTooltipLoader.parentValues = new object[] { pumpTwoTooltip, ChartSeries3, pumpChart, stackTabView, Chart, MainTabView, grid, this };
            pumpTwoTooltipLoader.root = this;
            ChartSeries3.TooltipTemplate = pumpTwoTooltip;
            pumpChart.Series.Add(ChartSeries3);

            ChartSeries4 = new SplineSeries
            {
                Label = "Pump 3",
                XBindingPath = "SPM",
                YBindingPath = "PumpThree",
                EnableTooltip = true,
                ListenPropertyChange = true
            };
            ChartSeries4.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("pumpSPMResultsCollection"));
            var pumpThreeTooltipLoader = new PumpThreeTooltipTemplate();
            var pumpThreeTooltip = new DataTemplate(pumpThreeTooltipLoader.LoadDataTemplate);
            pumpThreeTooltipLoader.parentValues = new object[] { pumpThreeTooltip, ChartSeries4, pumpChart, stackTabView, Chart, MainTabView, grid, this };
            pumpThreeTooltipLoader.root = this;
            ChartSeries4.TooltipTemplate = pumpThreeTooltip;
            pumpChart.Series.Add(ChartSeries4);

            ChartSeries5 = new SplineSeries
            {
                Label = "Pump 4",
                XBindingPath = "SPM",
                YBindingPath = "PumpFour",
                EnableTooltip = true,
                ListenPropertyChange = true
            };
            ChartSeries5.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("pumpSPMResultsCollection"));
            var pumpFourTooltipLoader = new PumpFourTooltipTemplate();
            var pumpFourTooltip = new DataTemplate(pumpFourTooltipLoader.LoadDataTemplate);
            pumpFourTooltipLoader.parentValues = new object[] { pumpFourTooltip, ChartSeries5, pumpChart, stackTabView, Chart, MainTabView, grid, this };
            pumpFourTooltipLoader.root = this;
            ChartSeries5.TooltipTemplate = pumpFourTooltip;
            pumpChart.Series.Add(ChartSeries5);

            stackTabView.Children.Add(pumpChart);
            Chart.Content = stackTabView;
            MainTabView.Items.Add(Chart);
            grid.Children.Add(MainTabView);

            Content = grid;
        }
    }
}
