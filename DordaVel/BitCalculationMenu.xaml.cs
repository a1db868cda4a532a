/*
 * Builds the Bit Calculations page in code. Under a 45-unit title bar with a back arrow, a
 * navigation drawer holds a scrolling grid of eight tiles, each pushing one calculator page, plus
 * an About popup and an ad banner. The drawer's own panel lists the hamburger menu items and hands
 * a tapped item to HamburgerMenuInfo.RunSelection. The constructor has to build the controls
 * before it fills the list.
 */
using System;
using MarcTron.Plugin.Controls;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BitCalculationMenu : ContentPage
	{
		/// <summary>
		/// Placed in row 1 and spanned across all three columns, so it fills everything below the
		/// title bar.
		/// </summary>
		private SfNavigationDrawer navigationDrawer;

		/// <summary>
		/// Four rows of two tiles. The About popup is also added as a child here.
		/// </summary>
		private Grid MainGrid;

		/// <summary>
		/// Starts closed; RunSelection receives it along with the drawer and list, so a drawer item
		/// can open it.
		/// </summary>
		private SfPopupLayout popupAbout;

		private MTAdView myAds;

		private SfListView listView;

		public BitCalculationMenu()
		{
			InitializeComponent();

			// listView stays null until InitializeComponent creates it, so the items source can
			// only be set after that call.
			listView.ItemsSource = new HamburgerMenuInfo().hamburgerMenuList;
		}

		/// <summary>
		/// Builds the page in code. Styles go into Resources first because the title and tile
		/// labels look them up by key as they are created.
		/// </summary>
		private void InitializeComponent()
		{
			var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
			var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };

			var resources = new ResourceDictionary();
			Resources = resources;
			resources.Add("fontPhilosopherBold", fontPhilosopherBold);
			resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);
			resources.Add(new Style(typeof(Frame))
			{
				Setters =
				{
					new Setter { Property = Frame.CornerRadiusProperty, Value = 7f },
					new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) },
					new Setter { Property = View.MarginProperty, Value = new Thickness(5) },
					new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.WhiteSmoke },
					new Setter { Property = Frame.OutlineColorProperty, Value = Color.White },
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand }
				}
			});
			resources.Add("TitleBar", new Style(typeof(Label))
			{
				Setters =
				{
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
					new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke },
					new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) },
					new Setter { Property = Label.FontFamilyProperty, Value = fontPhilosopherBold }
				}
			});
			resources.Add("PhilosopherBoldStyle", new Style(typeof(Label))
			{
				Setters =
				{
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End },
					new Setter { Property = Label.TextColorProperty, Value = Color.Black },
					new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) },
					new Setter { Property = Label.FontFamilyProperty, Value = fontPhilosopherBold }
				}
			});
			resources.Add("MenuText", new Style(typeof(Label))
			{
				Setters =
				{
					new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
					new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
					new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
					new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
					new Setter { Property = Label.TextColorProperty, Value = Color.Black },
					new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) },
					new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap },
					new Setter { Property = Label.FontFamilyProperty, Value = fontPhilosopherRegular }
				}
			});

			NavigationPage.SetHasNavigationBar(this, false);
			SizeChanged += OnPageSizeChanged;
			Title = "Bit Calculations";

			var pageGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				ColumnSpacing = 0,
				RowSpacing = 0,
				BackgroundColor = Color.FromHex("#02ADCD"),
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = new GridLength(0.8, GridUnitType.Star) }
				},
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(45) },
					new RowDefinition { Height = GridLength.Star }
				}
			};

			var backArrow = new Image
			{
				Source = "BackArrow24.png",
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Margin = new Thickness(0)
			};
			pageGrid.Children.Add(backArrow, 0, 0);

			var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			backArrowTap.Tapped += OnTapBackArrow;
			var backArrowArea = new BoxView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.Transparent
			};
			backArrowArea.GestureRecognizers.Add(backArrowTap);
			pageGrid.Children.Add(backArrowArea, 0, 0);

			var titleLabel = new Label
			{
				Text = "Bit Calculations",
				Style = (Style)resources["TitleBar"]
			};
			pageGrid.Children.Add(titleLabel, 1, 0);

			navigationDrawer = new SfNavigationDrawer();
			navigationDrawer.SetValue(SfNavigationDrawer.TransitionProperty, Transition.Reveal);
			navigationDrawer.SetValue(SfNavigationDrawer.TouchThresholdProperty, 100f);
			Grid.SetRow(navigationDrawer, 1);
			Grid.SetColumn(navigationDrawer, 0);
			Grid.SetColumnSpan(navigationDrawer, 3);
			navigationDrawer.SetValue(SfNavigationDrawer.DrawerWidthProperty, 220f);
			navigationDrawer.BackgroundColor = Color.LightGray;

			var scroll = new ScrollView
			{
				BackgroundColor = Color.LightGray,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0)
			};
			var stack = new StackLayout();

			MainGrid = new Grid
			{
				BackgroundColor = Color.LightGray,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ColumnSpacing = 0,
				RowSpacing = 0,
				Margin = new Thickness(2.5),
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(110) },
					new RowDefinition { Height = new GridLength(110) },
					new RowDefinition { Height = new GridLength(110) },
					new RowDefinition { Height = new GridLength(110) }
				},
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = GridLength.Star }
				}
			};

			void AddTile(int row, int column, string imageFile, string text, EventHandler tapped)
			{
				var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
				tap.Tapped += tapped;
				var tileGrid = new Grid
				{
					RowSpacing = 0,
					RowDefinitions =
					{
						new RowDefinition { Height = GridLength.Star },
						new RowDefinition { Height = new GridLength(20) }
					}
				};
				tileGrid.Children.Add(new Image
				{
					Source = imageFile,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.End,
					Scale = 1
				}, 0, 0);
				tileGrid.Children.Add(new Label
				{
					Style = (Style)resources["PhilosopherBoldStyle"],
					Text = text
				}, 0, 1);
				var tile = new Frame { Content = tileGrid };
				tile.GestureRecognizers.Add(tap);
				MainGrid.Children.Add(tile, column, row);
			}

			AddTile(0, 0, "FixBitGrading.png", "Fixed Grading", OnTappedFixBitGrading);
			AddTile(0, 1, "RollerConeGrading.png", "Roller Grading", OnTappedRollerBitGrading);
			AddTile(1, 0, "VelocityAtBit.png", "Nozzle Velocity", OnTappedVelocityAtBit);
			AddTile(1, 1, "BitImpactForce.png", "Impact Force", OnTappedImpactForceBit);
			AddTile(2, 0, "BitHorsePowerArea.png", "Power/Area", OnTappedPowerAreaBit);
			AddTile(2, 1, "BitPressureDrop.png", "Pressure Loss", OnTappedBitPressureDrop);
			AddTile(3, 0, "NozzlesToTFA.png", "TFA", OnTappedNozzleToTFA);
			AddTile(3, 1, "ReverseTFAToNozzles.png", "Reverse TFA", OnTappedTFAToNozzle);

			popupAbout = new SfPopupLayout
			{
				IsOpen = false,
				StaysOpen = true
			};
			var aboutView = new PopupView
			{
				HeaderTitle = "About",
				ShowHeader = false
			};
			var aboutTemplate = new DataTemplate();
			var aboutTemplateLoader = new AboutPopupTemplate
			{
				parentValues = new object[] { aboutTemplate, aboutView, popupAbout, MainGrid, stack, scroll, navigationDrawer, pageGrid, this },
				root = this
			};
			((Xamarin.Forms.Internals.IDataTemplate)aboutTemplate).LoadTemplate = aboutTemplateLoader.LoadDataTemplate;
			aboutView.ContentTemplate = aboutTemplate;
			aboutView.PopupStyle = new PopupStyle
			{
				HeaderBackgroundColor = Color.DimGray,
				HeaderFontAttribute = FontAttributes.Bold,
				HeaderFontFamily = "Helvetica-Bold",
				HeaderFontSize = 25,
				HeaderTextAlignment = TextAlignment.Center,
				OverlayColor = Color.FromHex("#393E46"),
				OverlayOpacity = 0.6,
				HeaderTextColor = Color.White
			};
			popupAbout.PopupView = aboutView;
			MainGrid.Children.Add(popupAbout);
			stack.Children.Add(MainGrid);

			myAds = new MTAdView
			{
				IsVisible = true,
				PersonalizedAds = true,
				AdsId = "YOUR_ADMOB_AD_UNIT_ID",
				BackgroundColor = Color.LightGray,
				WidthRequest = 400,
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			if (Device.Idiom == TargetIdiom.Phone)
			{
				myAds.HeightRequest = 50;
			}
			else if (Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop)
			{
				myAds.HeightRequest = 90;
			}
			stack.Children.Add(myAds);
			scroll.Content = stack;
			navigationDrawer.ContentView = scroll;

			var drawerHeader = new Grid
			{
				BackgroundColor = Color.FromHex("#1AA1D6"),
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(100) },
					new RowDefinition { Height = new GridLength(40) }
				}
			};
			drawerHeader.Children.Add(new Image
			{
				Source = "MainIcon.png",
				HeightRequest = 110,
				Margin = new Thickness(0, 10, 0, 0),
				BackgroundColor = Color.FromHex("#1AA1D6"),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Scale = 0.8
			}, 0, 0);
			drawerHeader.Children.Add(new Label
			{
				Text = "Drilling Studio",
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Center,
				FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
				TextColor = Color.White,
				Style = (Style)resources["MenuText"]
			}, 0, 1);
			navigationDrawer.DrawerHeaderView = drawerHeader;

			listView = new SfListView
			{
				BackgroundColor = Color.WhiteSmoke,
				Margin = new Thickness(10),
				SelectionGesture = TouchGesture.Tap,
				SelectionBackgroundColor = Color.FromHex("#E4E4E4")
			};
			listView.ItemDoubleTapped += listView_ItemSelectedDoubleTap;
			listView.ItemTapped += listView_ItemSelected;
			var menuItemTemplate = new DataTemplate();
			var menuItemTemplateLoader = new DrawerMenuItemTemplate
			{
				parentValues = new object[] { menuItemTemplate, listView, navigationDrawer, pageGrid, this },
				root = this
			};
			((Xamarin.Forms.Internals.IDataTemplate)menuItemTemplate).LoadTemplate = menuItemTemplateLoader.LoadDataTemplate;
			listView.ItemTemplate = menuItemTemplate;
			navigationDrawer.DrawerContentView = listView;

			pageGrid.Children.Add(navigationDrawer);
			Content = pageGrid;
		}

        public void OnPageSizeChanged(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Pops the navigation stack, on which this page and its calculators are pushed.
        /// </summary>
        private void OnTapBackArrow(object sender, EventArgs args)
		{
            _ = Navigation.PopAsync();
        }

        void listView_ItemSelectedDoubleTap(object sender, ItemDoubleTappedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the drawer item the user tapped, as the home page does; the app's clickedDrawer
        /// drops taps that come while one is being handled.
        /// </summary>
        async void listView_ItemSelected(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // ItemData comes from hamburgerMenuList; an item of any type other than MenuItem would
            // throw InvalidCastException at this cast.
            await HamburgerMenuInfo.RunSelection(this, navigationDrawer, listView, popupAbout, (MenuItem)e.ItemData);
        }

        private void OnTappedFixBitGrading(object sender, EventArgs args)
        {
            // Each tap creates new grading and report objects, so the grading page gets objects no
            // earlier tap has used.
            ViewModel.MenuGrading menuGrading = new ViewModel.MenuGrading();
            Models.ReportData reportData = new Models.ReportData();
            _ = Navigation.PushAsync(new FixedGradingMainPage(ref menuGrading, ref reportData));
        }

        private void OnTappedRollerBitGrading(object sender, EventArgs args)
        {
            ViewModel.MenuGrading menuGrading = new ViewModel.MenuGrading();
            Models.ReportData reportData = new Models.ReportData();
            _ = Navigation.PushAsync(new RollerGradingMainPage(ref menuGrading, ref reportData));
        }

        private void OnTappedVelocityAtBit(object sender, EventArgs args)
        {
            // The task is discarded and no busy flag is checked, so each tap pushes its own page.
            _ = Navigation.PushAsync(new BitNozzleVelocMainPage());
        }

        private void OnTappedImpactForceBit(object sender, EventArgs args)
        {
            _ = Navigation.PushAsync(new BitImpactMain());
        }

        private void OnTappedPowerAreaBit(object sender, EventArgs args)
        {
            _ = Navigation.PushAsync(new BitCalPowerArea());
        }

        private void OnTappedBitPressureDrop(object sender, EventArgs args)
        {
            _ = Navigation.PushAsync(new BitPressureDropMainPage());
        }

        private void OnTappedNozzleToTFA(object sender, EventArgs args)
        {
            _ = Navigation.PushAsync(new BitTFAStandAlone());
        }

        private void OnTappedTFAToNozzle(object sender, EventArgs args)
        {
            _ = Navigation.PushAsync(new BitTFAToNozzle());
        }
    }
}
