/*
 * Builds the nozzle-velocity page in code: flow-rate and TFA entry boxes, a velocity result, and a
 * chart of velocity and TFA against flow, with units, limits and chart data taken through
 * bindings.
 */
using System;
using System.Collections.Generic;
using Syncfusion.XForms.TabView;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BitNozzleVelocMainPage : ContentPage
	{
		private SfTabView MainTabView;
		private SfTabItem MainCalculationsTab;
		private SfNumericTextBox FlowEntryTextBox;
		private SfNumericTextBox TFAEntryTextBox;
		private Label BitVelocityLabel;
		private SfTabItem Chart;
		private Button FitDataButton;
		private SplineSeries VelocityData;
		/// <summary>
		/// Shares its items with the velocity series but plots the YYAxis values on a separate
		/// right-hand axis.
		/// </summary>
		private SplineSeries TFAData;

		private void InitializeComponent()
		{
			var velocityPlotUnits = new VelocityUnitPlotConverter();
			var tfaPlotUnits = new TFAUnitPlotConverter();
			var flowPlotUnits = new FlowUnitPlotConverter();

			var fontPhilosopherBold = new OnPlatform<string>();
			fontPhilosopherBold.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = "Philosopher-Bold.ttf#Philosopher Bold" });
			var fontPhilosopherRegular = new OnPlatform<string>();
			fontPhilosopherRegular.Platforms.Add(new On { Platform = new List<string> { Device.Android }, Value = "Philosopher-Regular.ttf#Philosopher Regular" });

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

			Resources = new ResourceDictionary();
			Resources.Add("FloatToString", new FloatToStringConverter());
			Resources.Add("FloatToStringFlow", new FloatToStringConverterFlow());
			Resources.Add("VelocityPlotUnits", velocityPlotUnits);
			Resources.Add("TFAPlotUnits", tfaPlotUnits);
			Resources.Add("FlowPlotUnits", flowPlotUnits);
			Resources.Add("FloatToStringTFA", new FloatToStringConverterTFA());
			Resources.Add("fontPhilosopherBold", fontPhilosopherBold);
			Resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);
			Resources.Add("TitleBar", titleBar);
			Resources.Add("PhilosopherBoldStyle", philosopherBoldStyle);
			Resources.Add("MenuText", menuText);

			NavigationPage.SetHasNavigationBar(this, false);

			var headerColor = Color.FromRgb(2, 173, 205);

			var mainGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				ColumnSpacing = 0,
				RowSpacing = 0,
				BackgroundColor = headerColor
			};
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
			mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			var backArrow = new Image
			{
				Source = "BackArrow24.png",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0)
			};
			Grid.SetColumn(backArrow, 0);
			Grid.SetRow(backArrow, 0);
			mainGrid.Children.Add(backArrow);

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
			mainGrid.Children.Add(backArrowArea);

			var titleLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				Text = "Nozzle Velocity",
				Style = titleBar
			};
			Grid.SetColumn(titleLabel, 1);
			Grid.SetRow(titleLabel, 0);
			Grid.SetColumnSpan(titleLabel, 1);
			mainGrid.Children.Add(titleLabel);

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
			var normalState = new VisualState { Name = "Normal" };
			normalState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
			normalState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
			var pressedState = new VisualState { Name = "Pressed" };
			pressedState.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 });
			pressedState.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 });
			var commonStates = new VisualStateGroup { Name = "CommonStates" };
			commonStates.States.Add(normalState);
			commonStates.States.Add(pressedState);
			VisualStateManager.SetVisualStateGroups(deleteBin, new VisualStateGroupList { commonStates });
			mainGrid.Children.Add(deleteBin);

			MainTabView = new SfTabView
			{
				VisibleHeaderCount = 2,
				EnableSwiping = false,
				DisplayMode = TabDisplayMode.Image,
				BackgroundColor = headerColor,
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

			var calculationsStack = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.WhiteSmoke
			};

			var entryGrid = new Grid
			{
				Margin = new Thickness(10, 20, 10, 10),
				BackgroundColor = Color.White
			};
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
			entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
			entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });
			entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var flowRateLabel = new Label
			{
				Text = "Flow Rate:",
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.End
			};
			Grid.SetColumn(flowRateLabel, 0);
			Grid.SetRow(flowRateLabel, 0);
			Grid.SetRowSpan(flowRateLabel, 2);
			entryGrid.Children.Add(flowRateLabel);

			FlowEntryTextBox = new SfNumericTextBox
			{
				Minimum = 0,
				Value = 0,
				TextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				MaximumNumberDecimalDigits = 3,
				WidthRequest = 200,
				AllowNull = false,
				ValueChangeMode = ValueChangeMode.OnLostFocus,
				ParserMode = Parsers.Double
			};
			Grid.SetColumn(FlowEntryTextBox, 1);
			Grid.SetRow(FlowEntryTextBox, 0);
			Grid.SetRowSpan(FlowEntryTextBox, 2);
			FlowEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "flowPickerSettings.maximumSlide");
			FlowEntryTextBox.ValueChanged += OnFlowEntryChanged;
			entryGrid.Children.Add(FlowEntryTextBox);

			var flowUnitLabel = new Label
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.End
			};
			flowUnitLabel.SetBinding(Label.TextProperty, "units.FlowRateUnit");
			Grid.SetColumn(flowUnitLabel, 2);
			Grid.SetRow(flowUnitLabel, 0);
			Grid.SetRowSpan(flowUnitLabel, 2);
			entryGrid.Children.Add(flowUnitLabel);

			var tfaLabel = new Label
			{
				Text = "TFA:",
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.End,
				VerticalTextAlignment = TextAlignment.End
			};
			Grid.SetColumn(tfaLabel, 0);
			Grid.SetRow(tfaLabel, 3);
			Grid.SetRowSpan(tfaLabel, 2);
			entryGrid.Children.Add(tfaLabel);

			TFAEntryTextBox = new SfNumericTextBox
			{
				Minimum = 0,
				Value = 0,
				TextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				MaximumNumberDecimalDigits = 3,
				WidthRequest = 200,
				AllowNull = false,
				ValueChangeMode = ValueChangeMode.OnLostFocus,
				ParserMode = Parsers.Double
			};
			Grid.SetColumn(TFAEntryTextBox, 1);
			Grid.SetRow(TFAEntryTextBox, 3);
			Grid.SetRowSpan(TFAEntryTextBox, 2);
			TFAEntryTextBox.SetBinding(SfNumericTextBox.MaximumProperty, "tfaPickerSettings.maximumSlide");
			TFAEntryTextBox.ValueChanged += OnTFAEntryChanged;
			entryGrid.Children.Add(TFAEntryTextBox);

			var areaUnitLabel = new Label
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center
			};
			areaUnitLabel.SetBinding(Label.TextProperty, "units.AreaUnit");
			Grid.SetColumn(areaUnitLabel, 2);
			Grid.SetRow(areaUnitLabel, 3);
			Grid.SetRowSpan(areaUnitLabel, 2);
			entryGrid.Children.Add(areaUnitLabel);

			var nozzleCalculatorFrame = new Frame
			{
				Padding = new Thickness(0),
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.End
			};
			Grid.SetColumn(nozzleCalculatorFrame, 3);
			Grid.SetRow(nozzleCalculatorFrame, 3);
			Grid.SetRowSpan(nozzleCalculatorFrame, 2);
			var nozzleCalculatorTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			nozzleCalculatorTap.Tapped += OnTapNozzleCalculator;
			nozzleCalculatorFrame.GestureRecognizers.Add(nozzleCalculatorTap);
			nozzleCalculatorFrame.Content = new Label
			{
				Text = "▶",
				FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
				TextColor = Color.Black,
				HorizontalTextAlignment = TextAlignment.Start
			};
			entryGrid.Children.Add(nozzleCalculatorFrame);

			calculationsStack.Children.Add(entryGrid);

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

			var velocityCaption = new Label
			{
				Text = "Nozzle Velocity:",
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				TextColor = Color.DarkGreen,
				FontAttributes = FontAttributes.Bold,
				VerticalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Start
			};
			Grid.SetColumn(velocityCaption, 1);
			Grid.SetRow(velocityCaption, 1);
			Grid.SetColumnSpan(velocityCaption, 3);
			resultGrid.Children.Add(velocityCaption);

			BitVelocityLabel = new Label
			{
				Text = "0",
				FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
				TextColor = Color.DarkGreen,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow(BitVelocityLabel, 2);
			Grid.SetColumn(BitVelocityLabel, 2);
			resultGrid.Children.Add(BitVelocityLabel);

			var velocityUnitLabel = new Label
			{
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Center
			};
			velocityUnitLabel.SetBinding(Label.TextProperty, "units.VelocityUnit");
			Grid.SetColumn(velocityUnitLabel, 3);
			Grid.SetRow(velocityUnitLabel, 2);
			resultGrid.Children.Add(velocityUnitLabel);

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

			calculationsStack.Children.Add(resultGrid);

			MainCalculationsTab = new SfTabItem
			{
				ImageSource = "Calculate.png",
				Content = new ScrollView { Content = calculationsStack }
			};
			MainTabView.Items.Add(MainCalculationsTab);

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
				Text = "Bit Nozzle Velocity",
				BackgroundColor = Color.WhiteSmoke,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.DarkBlue
			};
			chart.Legend = new ChartLegend();

			var flowAxis = new NumericalAxis
			{
				ShowMinorGridLines = false,
				MajorGridLineStyle = new ChartLineStyle { StrokeColor = Color.Black }
			};
			flowAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksFlow");
			flowAxis.SetBinding(NumericalAxis.MinimumProperty, "chartSettings.minimumTicksFlow");
			var flowAxisTitle = new ChartAxisTitle();
			flowAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.FlowRateUnit", BindingMode.OneWay, flowPlotUnits));
			flowAxis.Title = flowAxisTitle;
			chart.PrimaryAxis = flowAxis;

			var velocityAxis = new NumericalAxis
			{
				RangePadding = NumericalPadding.None,
				Minimum = 0
			};
			velocityAxis.SetBinding(NumericalAxis.IntervalProperty, "chartSettings.intervalTicksVelocity");
			var velocityAxisTitle = new ChartAxisTitle();
			velocityAxisTitle.SetBinding(ChartAxisTitle.TextProperty, new Binding("units.VelocityUnit", BindingMode.OneWay, velocityPlotUnits));
			velocityAxis.Title = velocityAxisTitle;
			chart.SecondaryAxis = velocityAxis;

			VelocityData = new SplineSeries
			{
				Label = "Velocity",
				XBindingPath = "XAxis",
				YBindingPath = "YAxis",
				EnableTooltip = true,
				ListenPropertyChange = true
			};
			VelocityData.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.VelocityResults");
			chart.Series.Add(VelocityData);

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
			TFAData.SetBinding(ChartSeries.ItemsSourceProperty, "chartData.VelocityResults");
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
			chart.Series.Add(TFAData);

			var pointSeries = new LineSeries
			{
				XBindingPath = "XAxis",
				YBindingPath = "YAxis",
				Color = Color.Blue,
				ListenPropertyChange = true,
				IsVisibleOnLegend = false,
				DataMarker = new ChartDataMarker()
			};
			pointSeries.SetBinding(ChartSeries.ItemsSourceProperty, "chartPoint.VelocityResults");
			chart.Series.Add(pointSeries);

			chartStack.Children.Add(chart);

			Chart = new SfTabItem
			{
				ImageSource = "Chart.png",
				Content = chartStack
			};
			MainTabView.Items.Add(Chart);

			mainGrid.Children.Add(MainTabView);

			Content = mainGrid;
		}

	}
}
