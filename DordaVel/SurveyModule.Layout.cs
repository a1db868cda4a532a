using MarcTron.Plugin.Controls;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class SurveyModule : ContentPage
    {
        private ListView listView;
        private Grid MainGrid;
        private MTAdView myAds;

        /// <summary>
        /// Children sharing a cell stack in add order: the transparent back area covers the arrow
        /// to take its taps, and the list view covers the add-survey button.
        /// </summary>
        private void InitializeComponent()
        {
            var resourceDictionary = new ResourceDictionary();

#pragma warning disable 618
            var fontPhilosopherBold = new OnPlatform<string>();
            fontPhilosopherBold.Android = "Philosopher-Bold.ttf#Philosopher Bold";
            resourceDictionary.Add("fontPhilosopherBold", fontPhilosopherBold);
            var fontPhilosopherRegular = new OnPlatform<string>();
            fontPhilosopherRegular.Android = "Philosopher-Regular.ttf#Philosopher Regular";
            resourceDictionary.Add("fontPhilosopherRegular", fontPhilosopherRegular);
#pragma warning restore 618

            var titleBar = new Style(typeof(Label));
            titleBar.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            titleBar.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke });
            titleBar.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            titleBar.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = fontPhilosopherBold });
            resourceDictionary.Add("TitleBar", titleBar);

            var frameStyle = new Style(typeof(Frame));
            frameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 7f });
            frameStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) });
            frameStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(5) });
            frameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.WhiteSmoke });
            frameStyle.Setters.Add(new Setter { Property = Frame.OutlineColorProperty, Value = Color.White });
            frameStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            frameStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            resourceDictionary.Add(frameStyle);

            var philosopherBoldStyle = new Style(typeof(Label));
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            philosopherBoldStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            philosopherBoldStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = fontPhilosopherBold });
            resourceDictionary.Add("PhilosopherBoldStyle", philosopherBoldStyle);

            var menuText = new Style(typeof(Label));
            menuText.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
            menuText.Setters.Add(new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start });
            menuText.Setters.Add(new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center });
            menuText.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            menuText.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            menuText.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small, typeof(Label)) });
            menuText.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap });
            menuText.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = fontPhilosopherRegular });
            resourceDictionary.Add("MenuText", menuText);

            NavigationPage.SetHasNavigationBar(this, false);
            Resources.Add(resourceDictionary);
            Resources.Add("AngleSign", new AngleUnitAddConverter());
            Resources.Add("DepthUnitSurv", new DepthUnit2Converter());

            var pageGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromRgb(2, 173, 205)
            };
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) });
            pageGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) });

            var backArrow = new Image
            {
                Source = "BackArrow24.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            Grid.SetColumn(backArrow, 0);
            Grid.SetRow(backArrow, 0);
            pageGrid.Children.Add(backArrow);

            var backArea = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(backArea, 0);
            Grid.SetRow(backArea, 0);
            var backTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backTap.Tapped += OnTapBackArrow;
            backArea.GestureRecognizers.Add(backTap);
            pageGrid.Children.Add(backArea);

            var title = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Surveys",
                Style = titleBar
            };
            Grid.SetColumn(title, 1);
            Grid.SetRow(title, 0);
            Grid.SetColumnSpan(title, 1);
            pageGrid.Children.Add(title);

            var addButton = new ImageButton
            {
                Source = "AddWhite.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            Grid.SetColumn(addButton, 3);
            Grid.SetRow(addButton, 0);
            addButton.Clicked += OnClickedAddSurveys;
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var normal = new VisualState { Name = "Normal" };
            normal.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 1d });
            normal.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
            commonStates.States.Add(normal);
            var pressed = new VisualState { Name = "Pressed" };
            pressed.Setters.Add(new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 });
            pressed.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 });
            commonStates.States.Add(pressed);
            VisualStateManager.GetVisualStateGroups(addButton).Add(commonStates);
            pageGrid.Children.Add(addButton);

            var listBackground = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White
            };
            Grid.SetColumn(listBackground, 0);
            Grid.SetRow(listBackground, 1);
            Grid.SetColumnSpan(listBackground, 4);
            pageGrid.Children.Add(listBackground);

            var addSurveyButton = new Button
            {
                Text = "ADD SURVEY",
                HeightRequest = 40,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                BackgroundColor = Color.LightGray,
                CornerRadius = 3,
                Margin = new Thickness(6)
            };
            Grid.SetColumn(addSurveyButton, 0);
            Grid.SetRow(addSurveyButton, 1);
            Grid.SetColumnSpan(addSurveyButton, 4);
            addSurveyButton.Clicked += OnClickedAddSurveys;
            pageGrid.Children.Add(addSurveyButton);

            listView = new ListView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                HasUnevenRows = true,
                Margin = new Thickness(5)
            };
            Grid.SetColumn(listView, 0);
            Grid.SetRow(listView, 1);
            Grid.SetColumnSpan(listView, 4);
            listView.ItemSelected += HandleListSelected;
            var cellLoader = new SurveyCardTemplate { root = this };
            listView.ItemTemplate = new DataTemplate(cellLoader.LoadDataTemplate);
            pageGrid.Children.Add(listView);

            var scrollView = new ScrollView
            {
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0)
            };
            Grid.SetColumn(scrollView, 0);
            Grid.SetRow(scrollView, 2);
            Grid.SetColumnSpan(scrollView, 4);

            var stackLayout = new StackLayout();

            MainGrid = new Grid
            {
                BackgroundColor = Color.LightGray,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(2.5)
            };
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var inclinationTile = CreateTile(0, 0, "Inclination.png", "Inclination", philosopherBoldStyle, OnTappedInc);
            ((Grid)inclinationTile.Content).ColumnSpacing = 0;
            MainGrid.Children.Add(inclinationTile);
            MainGrid.Children.Add(CreateTile(0, 1, "Azimuth.png", "Azimuth", philosopherBoldStyle, OnTappedAzi));
            MainGrid.Children.Add(CreateTile(0, 2, "Dogleg.png", "Dogleg", philosopherBoldStyle, OnTappedDLS));
            MainGrid.Children.Add(CreateTile(1, 0, "Build.png", "Build", philosopherBoldStyle, OnTappedBuild));
            MainGrid.Children.Add(CreateTile(1, 1, "Walk.png", "Walk", philosopherBoldStyle, OnTappedWalk));
            MainGrid.Children.Add(CreateTile(1, 2, "PlanView.png", "Plan View", philosopherBoldStyle, OnTappedPlanView));
            MainGrid.Children.Add(CreateTile(2, 0, "Table.png", "Table", philosopherBoldStyle, OnTappedTable));
            stackLayout.Children.Add(MainGrid);

            myAds = new MTAdView
            {
                IsVisible = true,
                BackgroundColor = Color.LightGray,
                WidthRequest = 400,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            myAds.SetValue(MTAdView.PersonalizedAdsProperty, (bool?)true);
            myAds.SetValue(MTAdView.AdsIdProperty, "ADMOB_BANNER_AD_UNIT_ID");
            if (Device.Idiom == TargetIdiom.Phone)
                myAds.HeightRequest = 50;
            else if (Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop)
                myAds.HeightRequest = 90;
            stackLayout.Children.Add(myAds);

            scrollView.Content = stackLayout;
            pageGrid.Children.Add(scrollView);

            Content = pageGrid;
        }

        private static Frame CreateTile(int row, int column, string imageSource, string text, Style textStyle, System.EventHandler tapped)
        {
            var frame = new Frame { Padding = new Thickness(0) };
            Grid.SetRow(frame, row);
            Grid.SetColumn(frame, column);
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            tap.NumberOfTapsRequired = 1;
            frame.GestureRecognizers.Add(tap);

            var content = new Grid { RowSpacing = 0 };
            content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });

            var image = new Image
            {
                Source = imageSource,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.End,
                Scale = 1
            };
            Grid.SetRow(image, 0);
            content.Children.Add(image);

            var label = new Label { Style = textStyle, Text = text };
            Grid.SetRow(label, 1);
            content.Children.Add(label);

            // The inclination tile casts Content back to Grid, so it must stay a Grid.
            frame.Content = content;
            return frame;
        }
    }
}
