/*
 * Builds the pressure-loss page in code: a title bar over two tabs, one with numeric inputs and
 * result, one with a chart.
 */
using System;
using System.Runtime.CompilerServices;
using Plugin.MtAdmob;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;

namespace DordaVel
{
	public partial class BitPressureDropMainPage : BitHydraulicsPage
	{
		private void InitializeComponent()
		{
			#region Resources
			var velocityPlotUnits = new VelocityUnitPlotConverter();
			var pressurePlotUnits = new PressureUnitPlotConverter();
			var tfaPlotUnits = new TFAUnitPlotConverter();
			var flowPlotUnits = new FlowUnitPlotConverter();
			var floatToStringTFABit = new FloatToStringConverterTFABitPress();

			var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
			var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };
			string boldFont = fontPhilosopherBold;
			string regularFont = fontPhilosopherRegular;

			double labelSmall = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			double labelMedium = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			double labelLarge = Device.GetNamedSize(NamedSize.Large, typeof(Label));
			double buttonSmall = Device.GetNamedSize(NamedSize.Small, typeof(Button));

			var titleBar = new Style(typeof(Label));
			titleBar.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			titleBar.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			titleBar.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
			titleBar.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = labelMedium });
			titleBar.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = boldFont });

			var philosopherBoldStyle = new Style(typeof(Label));
			philosopherBoldStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			philosopherBoldStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
			philosopherBoldStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = labelSmall });
			philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = boldFont });

			var menuText = new Style(typeof(Label));
			menuText.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
			menuText.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
			menuText.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
			menuText.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			menuText.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			menuText.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = labelSmall });
			menuText.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
			menuText.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = regularFont });

			Resources = new ResourceDictionary();
			Resources.Add("VelocityPlotUnits", velocityPlotUnits);
			Resources.Add("PressurePlotUnits", pressurePlotUnits);
			Resources.Add("TFAPlotUnits", tfaPlotUnits);
			Resources.Add("FlowPlotUnits", flowPlotUnits);
			Resources.Add("FloatToStringTFABit", floatToStringTFABit);
			Resources.Add("fontPhilosopherBold", fontPhilosopherBold);
			Resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);
			Resources.Add("TitleBar", titleBar);
			Resources.Add("PhilosopherBoldStyle", philosopherBoldStyle);
			Resources.Add("MenuText", menuText);
			#endregion

			NavigationPage.SetHasNavigationBar(this, false);

			#region Title bar
			var rootGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				ColumnSpacing = 0,
				RowSpacing = 0,
				BackgroundColor = Color.FromHex("#02ADCD")
			};
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
			rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var backArrowImage = new Image
			{
				Source = "BackArrow24.png",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0)
			};
			Grid.SetColumn(backArrowImage, 0);
			Grid.SetRow(backArrowImage, 0);
			rootGrid.Children.Add(backArrowImage);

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
			rootGrid.Children.Add(backArrowArea);

			var titleLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				Text = "Pressure Loss",
				Style = titleBar
			};
			Grid.SetColumn(titleLabel, 1);
			Grid.SetRow(titleLabel, 0);
			Grid.SetColumnSpan(titleLabel, 1);
			rootGrid.Children.Add(titleLabel);

			var deleteBinButton = new ImageButton
			{
				Source = "Bin.png",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0),
				BackgroundColor = Color.Transparent
			};
			Grid.SetColumn(deleteBinButton, 3);
			Grid.SetRow(deleteBinButton, 0);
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
			rootGrid.Children.Add(deleteBinButton);
			#endregion

			#region Tab view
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
			#endregion

			#region Calculations tab
			var calculationsLayout = new StackLayout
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
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
			inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
			inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			// Flow rate
			var flowTitleLabel = new Label
			{
				Text = "Flow Rate:",
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.End
			};
			Grid.SetColumn(flowTitleLabel, 0);
			Grid.SetRow(flowTitleLabel, 0);
			Grid.SetRowSpan(flowTitleLabel, 2);
			inputGrid.Children.Add(flowTitleLabel);

			FlowEntryTextBox = new SfNumericTextBox();
			FlowEntryTextBox.SetValue(SfNumericTextBox.MinimumProperty, 0d);
			Grid.SetColumn(FlowEntryTextBox, 1);
			Grid.SetRow(FlowEntryTextBox, 0);
			Grid.SetRowSpan(FlowEntryTextBox, 2);
			FlowEntryTextBox.SetValue(SfNumericTextBox.ValueProperty, "0");
			FlowEntryTextBox.TextAlignment = TextAlignment.Center;
			FlowEntryTextBox.HorizontalOptions = LayoutOptions.CenterAndExpand;
			FlowEntryTextBox.VerticalOptions = LayoutOptions.CenterAndExpand;
			FlowEntryTextBox.MaximumNumberDecimalDigits = 3;
			FlowEntryTextBox.WidthRequest = 200;
			FlowEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "flowPickerSettings.maximumSlide");
			FlowEntryTextBox.AllowNull = false;
			FlowEntryTextBox.ValueChanged += OnFlowEntryChanged;
			FlowEntryTextBox.ValueChangeMode = ValueChangeMode.OnLostFocus;
			FlowEntryTextBox.ParserMode = Parsers.Double;
			inputGrid.Children.Add(FlowEntryTextBox);

			var flowUnitLabel = new Label
			{
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.End
			};
			flowUnitLabel.SetBinding(Label.TextProperty, "units.FlowRateUnit");
			Grid.SetColumn(flowUnitLabel, 2);
			Grid.SetRow(flowUnitLabel, 0);
			Grid.SetRowSpan(flowUnitLabel, 2);
			inputGrid.Children.Add(flowUnitLabel);

			// Mud weight
			var mwTitleLabel = new Label
			{
				Text = "Mud Weight:",
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.End
			};
			Grid.SetColumn(mwTitleLabel, 0);
			Grid.SetRow(mwTitleLabel, 3);
			Grid.SetRowSpan(mwTitleLabel, 2);
			inputGrid.Children.Add(mwTitleLabel);

			MWEntryTextBox = new SfNumericTextBox();
			MWEntryTextBox.SetValue(SfNumericTextBox.MinimumProperty, 0d);
			Grid.SetColumn(MWEntryTextBox, 1);
			Grid.SetRow(MWEntryTextBox, 3);
			Grid.SetRowSpan(MWEntryTextBox, 2);
			MWEntryTextBox.SetValue(SfNumericTextBox.ValueProperty, "0");
			MWEntryTextBox.TextAlignment = TextAlignment.Center;
			MWEntryTextBox.HorizontalOptions = LayoutOptions.CenterAndExpand;
			MWEntryTextBox.VerticalOptions = LayoutOptions.CenterAndExpand;
			MWEntryTextBox.MaximumNumberDecimalDigits = 3;
			MWEntryTextBox.WidthRequest = 200;
			MWEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "mwPickerSettings.maximumSlide");
			MWEntryTextBox.AllowNull = false;
			MWEntryTextBox.ValueChanged += OnMWEntryChanged;
			MWEntryTextBox.ValueChangeMode = ValueChangeMode.OnLostFocus;
			MWEntryTextBox.ParserMode = Parsers.Double;
			inputGrid.Children.Add(MWEntryTextBox);

			var mwUnitLabel = new Label
			{
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center
			};
			mwUnitLabel.SetBinding(Label.TextProperty, "units.MudWeightUnit");
			Grid.SetColumn(mwUnitLabel, 2);
			Grid.SetRow(mwUnitLabel, 3);
			Grid.SetRowSpan(mwUnitLabel, 2);
			inputGrid.Children.Add(mwUnitLabel);

			// Total flow area
			var tfaTitleLabel = new Label
			{
				Text = "TFA:",
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.End
			};
			Grid.SetColumn(tfaTitleLabel, 0);
			Grid.SetRow(tfaTitleLabel, 6);
			Grid.SetRowSpan(tfaTitleLabel, 2);
			inputGrid.Children.Add(tfaTitleLabel);

			TFAEntryTextBox = new SfNumericTextBox();
			TFAEntryTextBox.SetValue(SfNumericTextBox.MinimumProperty, 0d);
			Grid.SetColumn(TFAEntryTextBox, 1);
			Grid.SetRow(TFAEntryTextBox, 6);
			Grid.SetRowSpan(TFAEntryTextBox, 2);
			TFAEntryTextBox.SetValue(SfNumericTextBox.ValueProperty, "0");
			TFAEntryTextBox.TextAlignment = TextAlignment.Center;
			TFAEntryTextBox.HorizontalOptions = LayoutOptions.CenterAndExpand;
			TFAEntryTextBox.VerticalOptions = LayoutOptions.CenterAndExpand;
			TFAEntryTextBox.MaximumNumberDecimalDigits = 3;
			TFAEntryTextBox.WidthRequest = 200;
			TFAEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "tfaPickerSettings.maximumSlide");
			TFAEntryTextBox.AllowNull = false;
			TFAEntryTextBox.ValueChanged += OnTFAEntryChanged;
			TFAEntryTextBox.ValueChangeMode = ValueChangeMode.OnLostFocus;
			TFAEntryTextBox.ParserMode = Parsers.Double;
			inputGrid.Children.Add(TFAEntryTextBox);

			var tfaUnitLabel = new Label
			{
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center
			};
			tfaUnitLabel.SetBinding(Label.TextProperty, "units.AreaUnit");
			Grid.SetColumn(tfaUnitLabel, 2);
			Grid.SetRow(tfaUnitLabel, 6);
			Grid.SetRowSpan(tfaUnitLabel, 2);
			inputGrid.Children.Add(tfaUnitLabel);

			var nozzleCalculatorFrame = new Frame
			{
				Padding = new Thickness(0),
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumn(nozzleCalculatorFrame, 3);
			Grid.SetRow(nozzleCalculatorFrame, 6);
			Grid.SetRowSpan(nozzleCalculatorFrame, 2);
			var nozzleCalculatorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			nozzleCalculatorTap.Tapped += OnTapNozzleCalculator;
			nozzleCalculatorFrame.GestureRecognizers.Add(nozzleCalculatorTap);
			nozzleCalculatorFrame.Content = new Label
			{
				Text = "▶",
				FontSize = labelLarge,
				TextColor = Color.Black,
				HorizontalTextAlignment = TextAlignment.Start
			};
			inputGrid.Children.Add(nozzleCalculatorFrame);
			calculationsLayout.Children.Add(inputGrid);

			// Result box
			var resultGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				Margin = new Thickness(10),
				BackgroundColor = Color.White
			};
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
			resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

			var resultTitleLabel = new Label
			{
				Text = "Bit Pressure Loss:",
				FontSize = labelMedium,
				TextColor = Color.DarkGreen,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			Grid.SetColumn(resultTitleLabel, 1);
			Grid.SetRow(resultTitleLabel, 1);
			Grid.SetColumnSpan(resultTitleLabel, 3);
			resultGrid.Children.Add(resultTitleLabel);

			PressureDropLabel = new Label
			{
				Text = "0",
				FontSize = labelLarge,
				TextColor = Color.DarkGreen,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow(PressureDropLabel, 2);
			Grid.SetColumn(PressureDropLabel, 2);
			resultGrid.Children.Add(PressureDropLabel);

			var pressureUnitLabel = new Label
			{
				FontSize = labelSmall,
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Center
			};
			pressureUnitLabel.SetBinding(Label.TextProperty, "units.PressureUnit");
			Grid.SetColumn(pressureUnitLabel, 3);
			Grid.SetRow(pressureUnitLabel, 2);
			resultGrid.Children.Add(pressureUnitLabel);

			var topBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn(topBorder, 0);
			Grid.SetRow(topBorder, 0);
			Grid.SetColumnSpan(topBorder, 5);
			resultGrid.Children.Add(topBorder);

			var bottomBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn(bottomBorder, 0);
			Grid.SetRow(bottomBorder, 3);
			Grid.SetColumnSpan(bottomBorder, 5);
			resultGrid.Children.Add(bottomBorder);

			var leftBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn(leftBorder, 0);
			Grid.SetRow(leftBorder, 0);
			Grid.SetRowSpan(leftBorder, 4);
			resultGrid.Children.Add(leftBorder);

			var rightBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn(rightBorder, 4);
			Grid.SetRow(rightBorder, 0);
			Grid.SetRowSpan(rightBorder, 4);
			resultGrid.Children.Add(rightBorder);
			calculationsLayout.Children.Add(resultGrid);

			var calculationsScroll = new ScrollView { Content = calculationsLayout };
			MainCalculationsTab = new SfTabItem
			{
				ImageSource = "Calculate.png",
				Content = calculationsScroll
			};
			MainTabView.Items.Add(MainCalculationsTab);
			#endregion

			#region Chart tab
			var chartLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.WhiteSmoke
			};
			Chart = new SfTabItem { ImageSource = "Chart.png" };

			FitDataButton = new Button
			{
				Text = "Fit Data to Point",
				FontSize = buttonSmall,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 38,
				Margin = new Thickness(0, 5, 0, 0)
			};
			FitDataButton.Clicked += OnClickedFitDataToPoint;
			chartLayout.Children.Add(FitDataButton);

			var chart = new SfChart
			{
				AreaBackgroundColor = Color.LightGray,
				AreaBorderColor = Color.DarkGray,
				AreaBorderWidth = 2,
				BackgroundColor = Color.WhiteSmoke,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			chart.ChartBehaviors.Add(new ChartZoomPanBehavior { ZoomMode = ZoomMode.X });
			chart.Title = new ChartTitle
			{
				Text = "Bit Pressure Loss",
				BackgroundColor = Color.WhiteSmoke,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.DarkBlue
			};
			chart.Legend = new ChartLegend();

			// Flow rate axis
			var flowAxis = new NumericalAxis();
			flowAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksFlow");
			flowAxis.SetBinding(NumericalAxis.MinimumProperty, "chartSettings.minimumTicksFlow");
			flowAxis.ShowMinorGridLines = false;
			flowAxis.MajorGridLineStyle = new ChartLineStyle { StrokeColor = Color.Black };
			var flowAxisTitle = new ChartAxisTitle();
			flowAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.FlowRateUnit", BindingMode.OneWay, flowPlotUnits));
			flowAxis.Title = flowAxisTitle;
			chart.PrimaryAxis = flowAxis;

			// Pressure drop axis
			var pressureAxis = new NumericalAxis { RangePadding = NumericalPadding.Round };
			pressureAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksPressureDrop");
			pressureAxis.Minimum = 0;
			pressureAxis.ShowMinorGridLines = false;
			var pressureAxisTitle = new ChartAxisTitle();
			pressureAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.PressureUnit", BindingMode.OneWay, pressurePlotUnits));
			pressureAxis.Title = pressureAxisTitle;
			chart.SecondaryAxis = pressureAxis;

			// Pressure drop series
			Drop = new SplineSeries();
			Drop.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.PressureDropResults");
			Drop.Label = "Pressure Loss";
			Drop.XBindingPath = "XAxis";
			Drop.YBindingPath = "YAxis";
			Drop.EnableTooltip = true;
			Drop.ListenPropertyChange = true;
			var dropTooltipTemplate = new DataTemplate();
			var dropTooltipLoader = new PressureDropTooltipTemplate
			{
				parentValues = new object[] { dropTooltipTemplate, Drop, chart, chartLayout, Chart, MainTabView, rootGrid, this },
				root = this
			};
			((IDataTemplate)dropTooltipTemplate).LoadTemplate = dropTooltipLoader.LoadDataTemplate;
			Drop.TooltipTemplate = dropTooltipTemplate;
			chart.Series.Add(Drop);

			// Total flow area series
			TFAData = new SplineSeries();
			TFAData.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.PressureDropResults");
			TFAData.Label = "TFA";
			TFAData.XBindingPath = "XAxis";
			TFAData.YBindingPath = "YYAxis";
			TFAData.EnableTooltip = true;
			TFAData.SplineType = SplineType.Monotonic;
			TFAData.Color = Color.SlateBlue;
			TFAData.ListenPropertyChange = true;
			var tfaAxis = new NumericalAxis
			{
				OpposedPosition = true,
				ShowMajorGridLines = false,
				ShowMinorGridLines = false,
				Minimum = 0
			};
			tfaAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksTFA");
			var tfaAxisTitle = new ChartAxisTitle();
			tfaAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.AreaUnit", BindingMode.OneWay, tfaPlotUnits));
			tfaAxis.Title = tfaAxisTitle;
			TFAData.YAxis = tfaAxis;
			var tfaTooltipTemplate = new DataTemplate();
			var tfaTooltipLoader = new TFATooltipTemplate
			{
				parentValues = new object[] { tfaTooltipTemplate, TFAData, chart, chartLayout, Chart, MainTabView, rootGrid, this },
				root = this
			};
			((IDataTemplate)tfaTooltipTemplate).LoadTemplate = tfaTooltipLoader.LoadDataTemplate;
			TFAData.TooltipTemplate = tfaTooltipTemplate;
			chart.Series.Add(TFAData);

			// Operating point
			var pointSeries = new LineSeries();
			pointSeries.SetBinding(ChartSeries.ItemsSourceProperty, "chartPoint.PressureDropResults");
			pointSeries.XBindingPath = "XAxis";
			pointSeries.YBindingPath = "YAxis";
			pointSeries.Color = Color.Blue;
			pointSeries.ListenPropertyChange = true;
			pointSeries.IsVisibleOnLegend = false;
			pointSeries.DataMarker = new ChartDataMarker();
			chart.Series.Add(pointSeries);

			chartLayout.Children.Add(chart);
			Chart.Content = chartLayout;
			MainTabView.Items.Add(Chart);
			#endregion

			rootGrid.Children.Add(MainTabView);
			Content = rootGrid;
		}
	}
}
