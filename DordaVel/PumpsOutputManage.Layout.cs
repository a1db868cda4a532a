/*
 * Builds the pump setup page in code rather than XAML. It registers a converter, two font strings
 * and three label styles in a resource dictionary, hides the navigation bar, and lays out a
 * two-row grid. The top row holds a back arrow and title. The bottom row holds a stack with a
 * bordered total-output box, an add-pump button and a multi-select list. The total label, add-pump
 * frame and label, and list are kept in fields so other members of the partial class can reach
 * them after construction. Taps go to OnTapBackArrow and OnTappedAddPump, which are wired up here
 * but defined elsewhere in the class.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Syncfusion.ListView.XForms;
using Plugin.MtAdmob;

namespace DordaVel
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class PumpsOutputManage  : ContentPage
	{
		/// <summary>
		/// Holds the large number in the total-output box; it starts at "0" and stays null until
		/// InitializeComponent has run.
		/// </summary>
		private Label totalPumpLabel;
		private Frame AddPumpFrame;
		private Label AddPumpTextBox;
		/// <summary>
		/// The pump list; it is created empty here and gets no items source in this method.
		/// </summary>
		private SfListView listViewPumps;

		/// <summary>
		/// Must run before any of the four fields are read, since it is the only place they are
		/// assigned.
		/// </summary>
		private void InitializeComponent ()
		{
			var resources = new ResourceDictionary ();
			// Registered under the key "PumpRodEnable" for bindings that look it up by name;
			// nothing built in this method refers to it.
			resources.Add ("PumpRodEnable", new PumpRodEnableConverter ());

			var fontPhilosopherBold = new OnPlatform<string> ();
			// Only the Android value is set; the text before the '#' names the font file and the
			// text after it names the family.
			fontPhilosopherBold.Android = "Philosopher-Bold.ttf#Philosopher Bold";
			resources.Add ("fontPhilosopherBold", fontPhilosopherBold);

			var fontPhilosopherRegular = new OnPlatform<string> ();
			fontPhilosopherRegular.Android = "Philosopher-Regular.ttf#Philosopher Regular";
			resources.Add ("fontPhilosopherRegular", fontPhilosopherRegular);

			var titleBar = new Style (typeof (Label));
			titleBar.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
			titleBar.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			titleBar.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
			titleBar.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Medium, typeof (Label)) });
			// Reads the font entry back out of the dictionary, so the font entries have to be
			// added before any style that uses them.
			titleBar.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = resources["fontPhilosopherBold"] });
			resources.Add ("TitleBar", titleBar);

			var philosopherBoldStyle = new Style (typeof (Label));
			philosopherBoldStyle.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			philosopherBoldStyle.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
			philosopherBoldStyle.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			philosopherBoldStyle.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Small, typeof (Label)) });
			philosopherBoldStyle.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = resources["fontPhilosopherBold"] });
			resources.Add ("PhilosopherBoldStyle", philosopherBoldStyle);

			var menuText = new Style (typeof (Label));
			menuText.Setters.Add (new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
			menuText.Setters.Add (new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
			menuText.Setters.Add (new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
			menuText.Setters.Add (new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			menuText.Setters.Add (new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			menuText.Setters.Add (new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (NamedSize.Small, typeof (Label)) });
			menuText.Setters.Add (new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
			menuText.Setters.Add (new Setter { Property = Label.FontFamilyProperty, Value = resources["fontPhilosopherRegular"] });
			resources.Add ("MenuText", menuText);

			// Hides the stack navigation bar; row 0 of the root grid, with its own back arrow and
			// title, takes its place.
			NavigationPage.SetHasNavigationBar (this, false);
			// Assigned once, after every entry exists, so the styles the controls use are already
			// present.
			Resources = resources;

			// Page frame: title bar on top, pump setup below
			var rootGrid = new Grid {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness (0),
				Padding = new Thickness (0),
				ColumnSpacing = 0,
				RowSpacing = 0,
				BackgroundColor = Color.FromRgb (2, 173, 205)
			};
			// Three 0.5-star columns share whatever width the auto-sized title column leaves. For
			// example, a 360-wide page with a 100-wide title gives each star column 260 / 3 ≈
			// 86.7.
			rootGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.5, GridUnitType.Star) });
			rootGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			rootGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.5, GridUnitType.Star) });
			rootGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (0.5, GridUnitType.Star) });
			// Row 0 is a fixed 45-unit title bar, and row 1 takes all remaining height.
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (45) });
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Star });

			var backArrowImage = new Image {
				Source = ImageSource.FromFile ("BackArrow24.png"),
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness (0)
			};
			Grid.SetColumn (backArrowImage, 0);
			Grid.SetRow (backArrowImage, 0);
			rootGrid.Children.Add (backArrowImage);

			// This transparent box fills the whole back-arrow cell. Because it is added after the
			// image, it draws on top and catches taps anywhere in the cell, not just on the small
			// icon.
			var backArrowBox = new BoxView {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.Transparent
			};
			Grid.SetColumn (backArrowBox, 0);
			Grid.SetRow (backArrowBox, 0);
			var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			backArrowTap.Tapped += OnTapBackArrow;
			backArrowBox.GestureRecognizers.Add (backArrowTap);
			// The order of additions matters: the box must come after the image to sit above it.
			rootGrid.Children.Add (backArrowBox);

			var titleLabel = new Label {
				HorizontalOptions = LayoutOptions.Start,
				Text = "Pump Setup",
				Style = titleBar
			};
			Grid.SetColumn (titleLabel, 1);
			Grid.SetRow (titleLabel, 0);
			// A span of 1 is the default, so this leaves the title in column 1 alone.
			Grid.SetColumnSpan (titleLabel, 1);
			rootGrid.Children.Add (titleLabel);

			var contentStack = new StackLayout {
				BackgroundColor = Color.WhiteSmoke,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow (contentStack, 1);
			Grid.SetColumn (contentStack, 0);
			// Spans all four root columns so the content fills the full width of row 1.
			Grid.SetColumnSpan (contentStack, 4);

			// Total pump output box
			var totalGrid = new Grid {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness (10, 10, 10, 2),
				BackgroundColor = Color.White
			};
			// The 1-unit outer columns and the 1-unit top and bottom rows hold the border boxes.
			// This frames the three star columns and the 30-unit middle row, which hold the
			// labels.
			totalGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (1) });
			totalGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			totalGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			totalGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			totalGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (1) });
			totalGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1) });
			totalGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });
			totalGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (1) });

			var pumpOutputLabel = new Label {
				Text = "Pump Output: ",
				FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetColumn (pumpOutputLabel, 1);
			Grid.SetRow (pumpOutputLabel, 1);
			totalGrid.Children.Add (pumpOutputLabel);

			// Kept in a field, unlike the other labels in this box, so its text can be replaced
			// with the computed total.
			totalPumpLabel = new Label {
				Text = "0",
				FontSize = Device.GetNamedSize (NamedSize.Large, typeof (Label)),
				TextColor = Color.DarkGreen,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center
			};
			Grid.SetRow (totalPumpLabel, 1);
			Grid.SetColumn (totalPumpLabel, 2);
			totalGrid.Children.Add (totalPumpLabel);

			var volumeUnitLabel = new Label {
				FontSize = Device.GetNamedSize (NamedSize.Small, typeof (Label)),
				TextColor = Color.DarkGray,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.Center
			};
			// The path is resolved against the page's BindingContext, which the constructor sets.
			volumeUnitLabel.SetBinding (Label.TextProperty, "units.VolumeUnit");
			Grid.SetColumn (volumeUnitLabel, 3);
			Grid.SetRow (volumeUnitLabel, 1);
			totalGrid.Children.Add (volumeUnitLabel);

			// The border boxes sit only in the 1-unit edge cells, so they never cover the labels
			// in row 1.
			var topBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn (topBorder, 0);
			Grid.SetRow (topBorder, 0);
			// Spanning all five columns carries the line through the corner cells that the side
			// borders also cover.
			Grid.SetColumnSpan (topBorder, 5);
			totalGrid.Children.Add (topBorder);

			var bottomBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn (bottomBorder, 0);
			Grid.SetRow (bottomBorder, 2);
			Grid.SetColumnSpan (bottomBorder, 5);
			totalGrid.Children.Add (bottomBorder);

			var leftBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn (leftBorder, 0);
			Grid.SetRow (leftBorder, 0);
			// Spanning all three rows makes the side border reach both corner cells.
			Grid.SetRowSpan (leftBorder, 3);
			totalGrid.Children.Add (leftBorder);

			var rightBorder = new BoxView { BackgroundColor = Color.DarkGray };
			Grid.SetColumn (rightBorder, 4);
			Grid.SetRow (rightBorder, 0);
			Grid.SetRowSpan (rightBorder, 3);
			totalGrid.Children.Add (rightBorder);

			contentStack.Children.Add (totalGrid);

			// Add pump button
			AddPumpFrame = new Frame {
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness (10, 2, 10, 5),
				Padding = new Thickness (0),
				BorderColor = Color.DarkGray
			};
			// The recognizer is attached to the frame, not to the label inside it.
			var addPumpTap = new TapGestureRecognizer ();
			addPumpTap.Tapped += OnTappedAddPump;
			addPumpTap.NumberOfTapsRequired = 1;
			AddPumpFrame.GestureRecognizers.Add (addPumpTap);

			AddPumpTextBox = new Label {
				Text = " + Add Pump",
				FontAttributes = FontAttributes.Bold,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = Device.GetNamedSize (NamedSize.Medium, typeof (Label)),
				TextColor = Color.FromRgb (4, 81, 118)
			};
			// The label is the frame's only content; because the frame has zero padding, the
			// frame's size mostly comes from the label's medium font.
			AddPumpFrame.Content = AddPumpTextBox;
			contentStack.Children.Add (AddPumpFrame);

			// Pump list
			listViewPumps = new SfListView {
				AllowSwiping = false,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness (10, 0, 10, 10),
				VerticalOptions = LayoutOptions.Start,
				BackgroundColor = Color.White,
				ItemSize = 150,
				ItemSpacing = new Thickness (4),
				SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
				SelectionGesture = TouchGesture.Tap
			};
			// Added last, so it sits below the button in the stack. Rows are 150 units tall, and
			// with multiple selection a tap selects or deselects an item rather than replacing the
			// current selection.
			contentStack.Children.Add (listViewPumps);

			// Placed in row 1 by the SetRow call above, so it does not overlap the title bar.
			rootGrid.Children.Add (contentStack);

			// Set last, once the whole tree is built, so the page receives the complete layout in
			// one assignment.
			Content = rootGrid;
		}
	}
}
