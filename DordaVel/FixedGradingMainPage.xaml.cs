/*
 * Builds the page in code: shared styles, a title bar with a back-arrow tap area, and an "ADD
 * REPORT" label above a swipeable list.
 */
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfDataGrid.XForms.Grouping;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;
using Xamarin.Essentials;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FixedGradingMainPage : ContentPage
	{
		/// <summary>
		/// The title is read from RollerBit only once, here, so later changes to RollerBit leave
		/// the title unchanged.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ResourceDictionary();

			var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
			resources.Add("fontPhilosopherBold", fontPhilosopherBold);
			var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };
			resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);

			string boldFont = fontPhilosopherBold;
			string regularFont = fontPhilosopherRegular;

			var boxViewStyle = new Style(typeof(BoxView));
			boxViewStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#136887") });
			resources.Add(boxViewStyle);

			var boxViewBall = new Style(typeof(BoxView));
			boxViewBall.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#136887") });
			boxViewBall.Setters.Add(new Setter { Property = BoxView.CornerRadiusProperty, Value = new CornerRadius(19) });
			boxViewBall.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 19d });
			boxViewBall.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 19d });
			boxViewBall.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			boxViewBall.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			resources.Add("BoxViewBall", boxViewBall);

			var titleBar = new Style(typeof(Label));
			titleBar.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			titleBar.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			titleBar.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
			titleBar.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
			titleBar.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = boldFont });
			resources.Add("TitleBar", titleBar);

			var philosopherBoldStyle = new Style(typeof(Label));
			philosopherBoldStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			philosopherBoldStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
			philosopherBoldStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = boldFont });
			resources.Add("PhilosopherBoldStyle", philosopherBoldStyle);

			var menuText = new Style(typeof(Label));
			menuText.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
			menuText.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
			menuText.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
			menuText.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			menuText.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			menuText.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
			menuText.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
			menuText.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = regularFont });
			resources.Add("MenuText", menuText);

			var labelStyle = new Style(typeof(Label));
			labelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			labelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			labelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
			labelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) });
			labelStyle.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			resources.Add(labelStyle);

			var gradingResults = new Style(typeof(Label));
			gradingResults.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			gradingResults.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			gradingResults.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			gradingResults.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) });
			gradingResults.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
			gradingResults.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
			resources.Add("GradingResults", gradingResults);

			NavigationPage.SetHasNavigationBar(this, false);
			SizeChanged += OnPageSizeChanged;
			Resources = resources;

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
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.8, GridUnitType.Star) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			var backArrow = new Image
			{
				Source = ImageSource.FromFile("BackArrow24.png"),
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
				Text = RollerBit ? "Roller Grading" : "Fixed Grading",
				Style = titleBar
			};
			Grid.SetColumn(titleLabel, 1);
			Grid.SetRow(titleLabel, 0);
			Grid.SetColumnSpan(titleLabel, 1);
			grid.Children.Add(titleLabel);

			var contentStack = new StackLayout
			{
				BackgroundColor = Color.WhiteSmoke,
				Padding = new Thickness(0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(contentStack, 1);
			Grid.SetColumn(contentStack, 0);
			Grid.SetColumnSpan(contentStack, 3);

			var addReportLabel = new Label
			{
				Text = "ADD REPORT",
				VerticalOptions = LayoutOptions.FillAndExpand,
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Start,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				BackgroundColor = Color.WhiteSmoke,
				TextColor = Color.DarkBlue,
				Margin = new Thickness(0)
			};
			var addReportTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			addReportTap.Tapped += OnTappedAddReport;
			addReportLabel.GestureRecognizers.Add(addReportTap);
			contentStack.Children.Add(addReportLabel);

			listView = new SfListView
			{
				StyleId = "listView",
				AllowSwiping = true,
				SwipeOffset = 120,
				SwipeThreshold = 30,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.LightGray,
				ItemSize = 125,
				ItemSpacing = new Thickness(4),
				SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
				SelectionGesture = TouchGesture.Tap
			};
			listView.ItemTapped += OnListViewItemSelected;
			listView.ItemTemplate = new DataTemplate(LoadItemTemplate);
			LeftSwipeTemplate = new DataTemplate(LoadLeftSwipeTemplate);
			listView.LeftSwipeTemplate = LeftSwipeTemplate;
			contentStack.Children.Add(listView);

			grid.Children.Add(contentStack);
			Content = grid;
		}
	}
}
