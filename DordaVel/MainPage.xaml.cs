/*
 * Builds the app's main screen entirely in code. A navigation drawer wraps a two-tab view and a
 * menu list. The calculations tab is a fixed grid of six module tiles above an ad banner, and the
 * favourites tab holds a grid that starts empty. Tile taps push module pages onto the navigation
 * stack, and drawer taps are handed to HamburgerMenuInfo.RunSelection together with the drawer,
 * list and About popup. The favourites grid is rebuilt from the app's FavouritesMenuApp list only
 * when the shared favouritesChangedBool flag is set. That happens either on switching to tab 1 or
 * on the page reappearing while tab 1 is open.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MarcTron.Plugin.Controls;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// These fields hold controls created in InitializeComponent so that handlers can reach
        /// them later. They stay null until the constructor has run it.
        /// </summary>
        SfNavigationDrawer navigationDrawer;
        SfTabView MainTabView;
        SfTabItem MainCalculationsTab;
        Grid MainGrid;
        SfPopupLayout popupAbout;
        MTAdView myAds;
        SfTabItem MainFavouritesTab;
        Grid MainGridFavourites;
        MTAdView myAdsFav;
        SfListView listView;

        /// <summary>
        /// Maps MenuItem property names to PropertyInfo. It is filled once in the constructor and
        /// read when favourite tiles are built.
        /// </summary>
        Dictionary<string, PropertyInfo> fields;

        /// <summary>
        /// The cast throws InvalidCastException if the running Application is not an App. Through
        /// this field the page reads and clears the favouritesChangedBool flag that it shares with
        /// the rest of the app.
        /// </summary>
        readonly App app = (App)Application.Current;

        /// <summary>
        /// Builds the page tree in code, then indexes MenuItem's public properties by name so they
        /// can be looked up later from a string.
        /// </summary>
        public MainPage()
        {
            InitializeComponent();

            fields = new Dictionary<string, PropertyInfo>();

            // Dictionary.Add throws on a repeated key, so this relies on property names being
            // unique.
            foreach (PropertyInfo pi in typeof(MenuItem).GetProperties())
            {
                fields.Add(pi.Name, pi);
            }
        }

        /// <summary>
        /// Resources are assigned before the views are built, and the styles are passed on as
        /// objects rather than looked up by key. The one exception is the favourites rebuild, which
        /// reads PhilosopherBoldStyle from Resources, so that key must stay registered.
        /// </summary>
        private void InitializeComponent()
        {
            // Resources
            var resources = new ResourceDictionary();

            var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
            resources.Add("fontPhilosopherBold", fontPhilosopherBold);

            var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };
            resources.Add("fontPhilosopherRegular", fontPhilosopherRegular);

            var frameStyle = new Style(typeof(Frame))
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
            };
            resources.Add(frameStyle);

            var philosopherBoldStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                    new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) },
                    new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold }
                }
            };
            resources.Add("PhilosopherBoldStyle", philosopherBoldStyle);

            var menuTextStyle = new Style(typeof(Label))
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
                    new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherRegular }
                }
            };
            resources.Add("MenuText", menuTextStyle);

            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = Color.LightGray;
            Resources = resources;

            // Navigation drawer
            navigationDrawer = new SfNavigationDrawer
            {
                StyleId = "navigationDrawer",
                DrawerWidth = 220,
                Transition = Transition.Reveal,
                TouchThreshold = 50
            };

            // Main tab view
            MainTabView = new SfTabView
            {
                StyleId = "MainTabView",
                VisibleHeaderCount = 2,
                EnableSwiping = true,
                DisplayMode = TabDisplayMode.Image,
                BackgroundColor = Color.FromRgb(2, 173, 205),
                TabHeight = 45,
                SelectionIndicatorSettings = new SelectionIndicatorSettings
                {
                    Color = Color.WhiteSmoke,
                    Position = SelectionIndicatorPosition.Bottom,
                    StrokeThickness = 7
                }
            };
            MainTabView.SelectionChanged += Handle_SelectionChanged;

            // Calculations tab
            MainCalculationsTab = new SfTabItem
            {
                StyleId = "MainCalculationsTab",
                ImageSource = "CubesCalculatorSelected.png"
            };

            var calculationsScroll = new ScrollView
            {
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var calculationsStack = new StackLayout
            {
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };

            MainGrid = new Grid
            {
                StyleId = "MainGrid",
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 10,
                RowSpacing = 10,
                Padding = new Thickness(10, 5, 10, 5)
            };
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = 110 });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = 110 });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = 110 });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var bitFrame = CreateModuleFrame(0, 0, "BitDrawing.png", "Bit Calculations", philosopherBoldStyle, OnTappedBit);
            ((Grid)bitFrame.Content).ColumnSpacing = 0;
            MainGrid.Children.Add(bitFrame);
            MainGrid.Children.Add(CreateModuleFrame(0, 1, "MudPump.png", "Mud Pumps", philosopherBoldStyle, OnTappedPump));
            MainGrid.Children.Add(CreateModuleFrame(1, 0, "Gauge.png", "Hydraulics", philosopherBoldStyle, OnTappedHydraulicsModule));
            MainGrid.Children.Add(CreateModuleFrame(1, 1, "Compass.png", "Surveys", philosopherBoldStyle, OnTappedSurveysModule));
            MainGrid.Children.Add(CreateModuleFrame(2, 0, "StuckPipe.png", "Stuck Pipe", philosopherBoldStyle, OnTappedStuckPipe));
            MainGrid.Children.Add(CreateModuleFrame(2, 1, "Tubular.png", "Tubular", philosopherBoldStyle, OnTubularModule));

            // About popup
            popupAbout = new SfPopupLayout
            {
                StyleId = "popupAbout",
                IsOpen = false,
                StaysOpen = true
            };

            var aboutPopupView = new PopupView
            {
                HeaderTitle = "About",
                ShowHeader = false,
                ContentTemplate = new DataTemplate(LoadAboutPopupTemplate),
                PopupStyle = new PopupStyle
                {
                    HeaderBackgroundColor = Color.DimGray,
                    HeaderFontAttribute = FontAttributes.Bold,
                    HeaderFontFamily = "Helvetica-Bold",
                    HeaderFontSize = 25,
                    HeaderTextAlignment = TextAlignment.Center,
                    OverlayColor = Color.FromRgb(57, 62, 70),
                    OverlayOpacity = 0.6,
                    HeaderTextColor = Color.White
                }
            };
            popupAbout.PopupView = aboutPopupView;
            MainGrid.Children.Add(popupAbout);

            calculationsStack.Children.Add(MainGrid);

            myAds = new MTAdView
            {
                StyleId = "myAds",
                IsVisible = true,
                PersonalizedAds = true,
                AdsId = "ca-app-pub-0000000000000000/0000000000",
                BackgroundColor = Color.LightGray,
                WidthRequest = 400,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = new OnIdiom<double> { Phone = 50, Tablet = 90, Desktop = 90 }
            };
            calculationsStack.Children.Add(myAds);

            calculationsScroll.Content = calculationsStack;
            MainCalculationsTab.Content = calculationsScroll;
            MainTabView.Items.Add(MainCalculationsTab);

            // Favourites tab
            MainFavouritesTab = new SfTabItem
            {
                StyleId = "MainFavouritesTab",
                ImageSource = "favouritesstarnotselected.png"
            };

            var favouritesScroll = new ScrollView
            {
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var favouritesStack = new StackLayout();

            MainGridFavourites = new Grid
            {
                StyleId = "MainGridFavourites",
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(2.5)
            };
            MainGridFavourites.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            MainGridFavourites.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            MainGridFavourites.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            favouritesStack.Children.Add(MainGridFavourites);

            myAdsFav = new MTAdView
            {
                StyleId = "myAdsFav",
                IsVisible = true,
                PersonalizedAds = true,
                AdsId = "ca-app-pub-0000000000000000/0000000000",
                WidthRequest = 400,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = new OnIdiom<double> { Phone = 50, Tablet = 90, Desktop = 90 }
            };
            favouritesStack.Children.Add(myAdsFav);

            favouritesScroll.Content = favouritesStack;
            MainFavouritesTab.Content = favouritesScroll;
            MainTabView.Items.Add(MainFavouritesTab);

            navigationDrawer.ContentView = MainTabView;

            // Drawer header
            var headerGrid = new Grid
            {
                BackgroundColor = Color.FromRgb(26, 161, 214)
            };
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 100 });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = 40 });

            var headerImage = new Image
            {
                Source = "MainIcon.png",
                HeightRequest = 110,
                Margin = new Thickness(0, 10, 0, 0),
                BackgroundColor = Color.FromRgb(26, 161, 214),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Scale = 0.8
            };
            Grid.SetRow(headerImage, 0);
            headerGrid.Children.Add(headerImage);

            var headerLabel = new Label
            {
                Text = "Drilling Studio",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                TextColor = Color.White,
                Style = menuTextStyle
            };
            Grid.SetRow(headerLabel, 1);
            headerGrid.Children.Add(headerLabel);

            navigationDrawer.DrawerHeaderView = headerGrid;

            // Drawer menu
            listView = new SfListView
            {
                StyleId = "listView",
                BackgroundColor = Color.WhiteSmoke,
                Margin = new Thickness(10),
                SelectionGesture = TouchGesture.Tap,
                SelectionBackgroundColor = Color.FromRgb(228, 228, 228),
                ItemTemplate = CreateMenuItemTemplate(),
                ItemsSource = new HamburgerMenuInfo().hamburgerMenuList
            };
            listView.ItemTapped += listView_ItemSelected;

            navigationDrawer.DrawerContentView = listView;

            Content = navigationDrawer;
        }

        /// <summary>
        /// The tap recognizer sits on the whole frame, so a tap on the image, the label or the
        /// padding opens the module.
        /// </summary>
        Frame CreateModuleFrame(int row, int column, string imageSource, string text, Style textStyle, EventHandler tapped)
        {
            // Padding is zeroed here even though frameStyle also sets it, so the tile layout does
            // not depend on the implicit style.
            var frame = new Frame { Padding = new Thickness(0) };
            Grid.SetRow(frame, row);
            Grid.SetColumn(frame, column);

            // The caller supplies the handler, so the same builder serves both the fixed module
            // tiles and the favourite tiles.
            var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapGesture.Tapped += tapped;
            frame.GestureRecognizers.Add(tapGesture);

            // The label row is fixed at 20 so the image row takes all the remaining height of the
            // tile.
            var grid = new Grid { RowSpacing = 0 };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = 20 });

            var image = new Image
            {
                Source = imageSource,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                Scale = 1
            };
            Grid.SetRow(image, 0);
            grid.Children.Add(image);

            var label = new Label
            {
                Style = textStyle,
                Text = text
            };
            Grid.SetRow(label, 1);
            grid.Children.Add(label);

            frame.Content = grid;
            return frame;
        }

        /// <summary>
        /// Wired to ItemTapped, so this runs on every tap, even when the same item is tapped again.
        /// </summary>
        private void listView_ItemSelected(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // ItemData arrives as object and is later cast to MenuItem, which throws if the list
            // holds any other type.
            Manage_Left_Menu_Selection(e.ItemData);
        }

        /// <summary>
        /// The index follows the order the tabs were added: 0 is calculations and 1 is favourites.
        /// </summary>
        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            Manage_Main_Tab_View_Selection_Change(e.Index);
        }
        
        void OnTappedBit(object sender, System.EventArgs e)
        {
            Manage_Bit_Tap();
        }

        void OnTappedPump(object sender, System.EventArgs e)
        {
            Manage_Pump_Tap();
        }

        void OnTappedHydraulicsModule(object sender, System.EventArgs e)
        {
            Manage_HydraulicsModule();
        }

        void OnTappedSurveysModule(object sender, System.EventArgs e)
        {
            Manage_SurveysModule();
        }

        void OnTappedStuckPipe(object sender, System.EventArgs e)
        {
            Manage_Stuck_Pipe();
        }

        void OnTubularModule(object sender, System.EventArgs e)
        {
            Manage_TubularModule();
        }

        object LoadAboutPopupTemplate()
        {
            // The DataTemplate calls this factory each time it needs popup content, so every
            // opening gets a fresh template instance.
            return new AboutPopupTemplate().LoadDataTemplate();
        }

        /// <summary>
        /// Runs the drawer item the user tapped. The app's clickedDrawer drops taps that come
        /// while one is being handled; FavouritesSelection clears it when it closes.
        /// </summary>
        async void Manage_Left_Menu_Selection(object item)
        {
            await HamburgerMenuInfo.RunSelection(this, navigationDrawer, listView, popupAbout, (MenuItem)item);
        }

        /// <summary>
        /// Shows which tab is selected in the header images and, on the Favourites tab, rebuilds
        /// its tiles when the ticked favourites changed.
        /// </summary>
        void Manage_Main_Tab_View_Selection_Change(int index)
        {
            // For example, index 1 sets the calculator icon to its not-selected image and the star
            // to its selected image.
            MainCalculationsTab.ImageSource = index == 0 ? "CubesCalculatorSelected.png" : "CubesCalculatorNotSelected.png";
            MainFavouritesTab.ImageSource = index == 1 ? "favouritesstarselected.png" : "favouritesstarnotselected.png";
            // Tab 0, or an unchanged favourites list, leaves the existing tiles in place. The flag
            // is cleared before the rebuild so that the next selection skips the work.
            if (index != 1 || !app.favouritesChangedBool) return;
            app.favouritesChangedBool = false;

            MainGridFavourites.Children.Clear();
            // Rows are cleared along with children so that the row count matches the new tiles.
            // With no enabled favourites the grid ends up empty.
            MainGridFavourites.RowDefinitions.Clear();
            int tile = 0;
            foreach (var favourite in app.FavouritesMenuApp.FavouriteList)
            {
                if (!favourite.MenuFavEnabled) continue;
                // Only enabled favourites advance tile, so disabled ones leave no gaps. With four
                // enabled favourites, tiles 0 to 2 fill row 0, and tile 3 adds a second 110-high
                // row and lands at (1,0).
                if (tile % 3 == 0)
                    MainGridFavourites.RowDefinitions.Add(new RowDefinition { Height = 110 });
                // GetValue needs each list element to be a MenuItem instance. Because title is
                // declared inside the loop, each tap lambda captures its own title.
                string title = (string)fields["MenuTitle"].GetValue(favourite);
                string picture = (string)fields["MenuPicture"].GetValue(favourite);
                MainGridFavourites.Children.Add(CreateModuleFrame(tile / 3, tile % 3, picture, title, (Style)Resources["PhilosopherBoldStyle"],
                    async (sender, e) => await Navigation.PushAsync(CreateFavouritePage(title))));
                tile++;
            }
        }

        /// <summary>
        /// The page a module menu opens for the calculator of this title.
        /// </summary>
        static Page CreateFavouritePage(string title)
        {
            var menuGrading = new ViewModel.MenuGrading();
            var reportData = new Models.ReportData();
            // Each call creates a fresh MenuGrading and ReportData, which only the two grading
            // pages receive by ref. For example, "TFA" opens BitTFAStandAlone. Any title not
            // listed, including "ECD" or an empty string, falls through to HydraulicsECDBP.
            switch (title)
            {
                case "Fixed Grading": return new FixedGradingMainPage(ref menuGrading, ref reportData);
                case "Roller Grading": return new RollerGradingMainPage(ref menuGrading, ref reportData);
                case "Nozzle Velocity": return new BitNozzleVelocMainPage();
                case "Impact Force": return new BitImpactMain();
                case "Power/Area": return new BitCalPowerArea();
                case "Pressure Loss": return new BitPressureDropMainPage();
                case "TFA": return new BitTFAStandAlone();
                case "Reverse TFA": return new BitTFAToNozzle();
                case "Pumping Rate": return new PumpsOutputRate();
                case "Duplex Pump": return new DuplexPumpCalc();
                case "Triplex Pump": return new TriplexPumpCalc();
                case "Pump Setup": return new PumpsOutputManage();
                case "Ann Press Loss": return new HydraulicsAnnPressureLossBP();
                case "Int Press Loss": return new HydraulicsIntPressureLossBP();
                case "Surge/Swab": return new HydraulicsSurgeSwabBP();
                default: return new HydraulicsECDBP();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Favourites ticked from the drawer while this tab is open show on return.
            if (MainTabView.SelectedIndex == 1)
                Manage_Main_Tab_View_Selection_Change(1);
        }

        async void Manage_Bit_Tap()
        {
            // Each tap creates a new menu page instance and pushes it onto the navigation stack.
            await Navigation.PushAsync(new BitCalculationMenu());
        }

        async void Manage_Pump_Tap()
        {
            await Navigation.PushAsync(new PumpCalculationMenu());
        }

        async void Manage_HydraulicsModule()
        {
            await Navigation.PushAsync(new HydraulicsCalMenu());
        }

        async void Manage_SurveysModule()
        {
            await Navigation.PushAsync(new SurveyModule());
        }

        async void Manage_Stuck_Pipe()
        {
            // This module shows an alert and does not navigate anywhere.
            await DisplayAlert("Stuck Pipe", "The stuck pipe module is not in this version.", "OK");
        }

        async void Manage_TubularModule()
        {
            await Navigation.PushAsync(new TubularSpecs());
        }
    }
}
