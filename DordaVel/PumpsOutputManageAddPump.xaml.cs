/*
 * Builds an input page in code for one mud pump: a duplex or triplex choice, liner, rod and stroke
 * sizes in the app's length unit, and an efficiency percentage. Every value change and pump-type
 * switch reruns the same checks, which turn a caption red for an impossible size. The back arrow
 * appends the entered pump to the app's shared pump list and pops the page, and the bin resets the
 * form.
 */
using System;
using Xamarin.Forms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.Buttons;

namespace DordaVel
{
    public partial class PumpsOutputManageAddPump : ContentPage
    {
        SfRadioButton DuplexSelectedRadio;
        SfRadioButton TriplexSelectedRadio;
        Label LinerDiameterText;
        SfNumericTextBox LinerDiameterTextBox;
        Label RodDiameterText;
        SfNumericTextBox RodDiameterTextBox;
        Label StrokeLengthText;
        SfNumericTextBox StrokeLengthTextBox;
        SfNumericTextBox PumpEfficiencyTextBox;

        public DrillingUnits units { get; set; }
        App app = (App)Application.Current;

        public PumpsOutputManageAddPump()
        {
            // The controls are created here rather than in XAML, so this call must come before the
            // duplex radio is checked.
            InitializeComponent();
            units = app.drillingUnits;
            DuplexSelectedRadio.IsChecked = true;
            // The unit labels bind to the path "units.LengthUnit", so they resolve against this
            // page.
            BindingContext = this;
        }

        /// <summary>
        /// Going back adds the pump as set to the app's list; a triplex pump has no rod.
        /// </summary>
        async void OnTapBackArrow(object sender, EventArgs args)
        {
            bool triplex = TriplexSelectedRadio.IsChecked == true;
            app.mudPumps.Add(new MudPumps
            {
                PumpNumber = app.mudPumps.Count + 1,
                PumpType = triplex ? "Triplex" : "Duplex",
                LinerSize = Convert.ToDouble(LinerDiameterTextBox.Value),
                RodSize = triplex ? 0 : Convert.ToDouble(RodDiameterTextBox.Value),
                StrokeLength = Convert.ToDouble(StrokeLengthTextBox.Value),
                Efficiency = Convert.ToDouble(PumpEfficiencyTextBox.Value),
                CurrentUnit = units.LengthUnit
            });
            await Navigation.PopAsync();
        }

        void OnTapDeleteBin(object sender, EventArgs e)
        {
            LinerDiameterTextBox.Value = 0d;
            RodDiameterTextBox.Value = 0d;
            StrokeLengthTextBox.Value = 0d;
            // Efficiency goes back to 100 rather than 0, because its box has a minimum of 1.
            PumpEfficiencyTextBox.Value = 100d;
            LinerDiameterText.TextColor = Color.DarkGray;
            RodDiameterText.TextColor = Color.DarkGray;
            StrokeLengthText.TextColor = Color.DarkGray;
        }

        /// <summary>
        /// Only the duplex radio subscribes. Both radios share one group key, so switching to
        /// either type also changes the duplex radio's state.
        /// </summary>
        void RadioButton_StateChanged(object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
        {
            CheckDiameters();
        }

        /// <summary>
        /// Marks impossible sizes red as the duplex and triplex pages do: a zero stroke, and the
        /// diameters below.
        /// </summary>
        void Handle_ValueCompleted(object sender, EventArgs args)
        {
            CheckDiameters();
            // The stroke check is the same for both pump types. Efficiency gets no colour check
            // because its box already clamps it to 1–100.
            StrokeLengthText.TextColor = Convert.ToDouble(StrokeLengthTextBox.Value) == 0 ? Color.Red : Color.DarkGray;
        }

        /// <summary>
        /// A zero liner; for a duplex, a rod that is zero or not smaller than its liner (both zero
        /// is an empty form and stays grey).
        /// </summary>
        void CheckDiameters()
        {
            double linerDiameter = Convert.ToDouble(LinerDiameterTextBox.Value);
            double rodDiameter = Convert.ToDouble(RodDiameterTextBox.Value);

            if (TriplexSelectedRadio.IsChecked == true)
            {
                LinerDiameterText.TextColor = linerDiameter == 0 ? Color.Red : Color.DarkGray;
                RodDiameterText.TextColor = Color.DarkGray;
            }
            else if ((linerDiameter != 0 | rodDiameter != 0) & (rodDiameter == 0 | linerDiameter <= rodDiameter))
            {
                LinerDiameterText.TextColor = Color.Red;
                RodDiameterText.TextColor = Color.Red;
            }
            else
            {
                LinerDiameterText.TextColor = Color.DarkGray;
                RodDiameterText.TextColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Builds the page in code; each input uses six grid rows, value at row 6n+3.
        /// </summary>
        private void InitializeComponent()
        {
            double mediumFont = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            double smallFont = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            var pumpSelection = new SfRadioGroupKey();
            var boolReverse = new BoolReverse();
            var colorBoolReverse = new BoolToColorBlackConverter();
            var colorBoolInvertReverse = new BoolToColorInvertBlackConverter();
            var fontPhilosopherBold = new OnPlatform<string> { Android = "Philosopher-Bold.ttf#Philosopher Bold" };
            var fontPhilosopherRegular = new OnPlatform<string> { Android = "Philosopher-Regular.ttf#Philosopher Regular" };

            var titleBarStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.TextColorProperty, Value = Color.WhiteSmoke },
                    new Setter { Property = Label.FontSizeProperty, Value = mediumFont },
                    new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold }
                }
            };

            var philosopherBoldStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                    new Setter { Property = Label.FontSizeProperty, Value = smallFont },
                    new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherBold }
                }
            };

            var menuTextStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = Label.TextColorProperty, Value = Color.Black },
                    new Setter { Property = Label.FontSizeProperty, Value = smallFont },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.NoWrap },
                    new Setter { Property = Label.FontFamilyProperty, Value = (string)fontPhilosopherRegular }
                }
            };

            NavigationPage.SetHasNavigationBar(this, false);

            Resources = new ResourceDictionary
            {
                { "PumpSelection", pumpSelection },
                { "BoolReverse", boolReverse },
                { "ColorBoolReverse", colorBoolReverse },
                { "ColorBoolInvertReverse", colorBoolInvertReverse },
                { "ChartPicConvert", new ChartPictureConverter() },
                { "PumpPlotUnits", new PumpUnitPlotConverter() },
                { "PressurePlotUnits", new PressureUnitPlotConverter() },
                { "fontPhilosopherBold", fontPhilosopherBold },
                { "fontPhilosopherRegular", fontPhilosopherRegular },
                { "TitleBar", titleBarStyle },
                { "PhilosopherBoldStyle", philosopherBoldStyle },
                { "MenuText", menuTextStyle }
            };

            // Page frame: title bar on top, scrolling input area below
            var pageGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromRgb(2, 173, 205),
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

            var backArrowImage = new Image
            {
                Source = "BackArrow24.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            pageGrid.Children.Add(backArrowImage, 0, 0);

            var backArrowArea = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            var backArrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            backArrowTap.Tapped += OnTapBackArrow;
            backArrowArea.GestureRecognizers.Add(backArrowTap);
            pageGrid.Children.Add(backArrowArea, 0, 0);

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Pump Input",
                Style = titleBarStyle
            };
            pageGrid.Children.Add(titleLabel, 1, 0);

            var binButton = new ImageButton
            {
                Source = "Bin.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            binButton.Clicked += OnTapDeleteBin;
            VisualStateManager.GetVisualStateGroups(binButton).Add(new VisualStateGroup
            {
                Name = "CommonStates",
                States =
                {
                    new VisualState
                    {
                        Name = "Normal",
                        Setters =
                        {
                            new Setter { Property = VisualElement.ScaleProperty, Value = 1d },
                            new Setter { Property = VisualElement.OpacityProperty, Value = 1d }
                        }
                    },
                    new VisualState
                    {
                        Name = "Pressed",
                        Setters =
                        {
                            new Setter { Property = VisualElement.ScaleProperty, Value = 0.9 },
                            new Setter { Property = VisualElement.OpacityProperty, Value = 0.7 }
                        }
                    }
                }
            });
            pageGrid.Children.Add(binButton, 3, 0);

            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.WhiteSmoke
            };

            var contentStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            // Pump type selection
            var pumpTypeGrid = new Grid
            {
                Margin = new Thickness(10, 5, 10, 0),
                BackgroundColor = Color.White,
                RowSpacing = 1,
                MinimumHeightRequest = 250,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            DuplexSelectedRadio = new SfRadioButton
            {
                Text = "Duplex Pump",
                Scale = 0.8,
                GroupKey = pumpSelection,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            DuplexSelectedRadio.SetValue(ToggleButton.PaddingProperty, new Thickness(0));
            DuplexSelectedRadio.SetBinding(ToggleButton.TextColorProperty,
                new Binding("IsChecked", converter: colorBoolReverse, source: DuplexSelectedRadio));
            DuplexSelectedRadio.StateChanged += RadioButton_StateChanged;
            pumpTypeGrid.Children.Add(DuplexSelectedRadio, 0, 0);

            TriplexSelectedRadio = new SfRadioButton
            {
                Text = "Triplex Pump",
                Scale = 0.8,
                GroupKey = pumpSelection,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0)
            };
            TriplexSelectedRadio.SetValue(ToggleButton.PaddingProperty, new Thickness(0));
            TriplexSelectedRadio.SetBinding(ToggleButton.TextColorProperty,
                new Binding("IsChecked", converter: colorBoolReverse, source: TriplexSelectedRadio));
            pumpTypeGrid.Children.Add(TriplexSelectedRadio, 2, 0);

            contentStack.Children.Add(pumpTypeGrid);

            // Pump dimensions and efficiency
            var inputGrid = new Grid
            {
                Margin = new Thickness(10, 10, 10, 10),
                BackgroundColor = Color.White,
                RowSpacing = 1,
                MinimumHeightRequest = 250,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = new GridLength(1) },
                    new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(0.40, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1) }
                }
            };
            for (int section = 0; section < 4; section++)
            {
                inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5) });
                inputGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                inputGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                inputGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            }

            Label CreateCaptionLabel(string text)
            {
                return new Label
                {
                    Text = text,
                    FontSize = mediumFont,
                    TextColor = Color.DarkGray,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start
                };
            }

            Label CreateUnitLabel()
            {
                return new Label
                {
                    FontSize = smallFont,
                    TextColor = Color.DarkGray,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
            }

            // Draws the grey frame around the value box that starts at topRow
            void AddValueFrame(int topRow)
            {
                inputGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 0, 6, topRow, topRow + 1);
                inputGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 0, 6, topRow + 3, topRow + 4);
                inputGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 0, 1, topRow, topRow + 4);
                inputGrid.Children.Add(new BoxView { BackgroundColor = Color.DarkGray }, 5, 6, topRow, topRow + 4);
            }

            // Liner diameter
            LinerDiameterText = CreateCaptionLabel("Liner Diameter");
            inputGrid.Children.Add(LinerDiameterText, 0, 4, 1, 2);

            LinerDiameterTextBox = new SfNumericTextBox
            {
                Minimum = 0,
                TextAlignment = TextAlignment.Center,
                FormatString = "0.##",
                WidthRequest = 300,
                Value = 0d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 4,
                AllowNull = false,
                TextColor = Color.Black
            };
            LinerDiameterTextBox.ValueChanged += Handle_ValueCompleted;
            inputGrid.Children.Add(LinerDiameterTextBox, 3, 3);

            var linerDiameterUnit = CreateUnitLabel();
            linerDiameterUnit.SetBinding(Label.TextProperty, "units.LengthUnit");
            inputGrid.Children.Add(linerDiameterUnit, 4, 3);

            AddValueFrame(2);

            // Rod diameter, only used by duplex pumps
            RodDiameterText = CreateCaptionLabel("Rod Diameter");
            RodDiameterText.Margin = new Thickness(0, 5, 0, 0);
            inputGrid.Children.Add(RodDiameterText, 0, 4, 7, 8);

            RodDiameterTextBox = new SfNumericTextBox
            {
                Minimum = 0,
                TextAlignment = TextAlignment.Center,
                FormatString = "0.##",
                WidthRequest = 300,
                ClassId = "RodDiameter",
                Value = 0d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 4,
                AllowNull = false
            };
            RodDiameterTextBox.SetBinding(VisualElement.IsEnabledProperty,
                new Binding("IsChecked", converter: boolReverse, source: TriplexSelectedRadio));
            RodDiameterTextBox.ValueChanged += Handle_ValueCompleted;
            RodDiameterTextBox.SetBinding(SfNumericTextBox.TextColorProperty,
                new Binding("IsChecked", converter: colorBoolInvertReverse, source: TriplexSelectedRadio));
            inputGrid.Children.Add(RodDiameterTextBox, 3, 9);

            var rodDiameterUnit = CreateUnitLabel();
            rodDiameterUnit.SetBinding(Label.TextProperty, "units.LengthUnit");
            inputGrid.Children.Add(rodDiameterUnit, 4, 9);

            AddValueFrame(8);

            // Stroke length
            StrokeLengthText = CreateCaptionLabel("Stroke Length");
            StrokeLengthText.ClassId = "StrokeLength";
            StrokeLengthText.Margin = new Thickness(0, 5, 0, 0);
            inputGrid.Children.Add(StrokeLengthText, 0, 4, 13, 14);

            StrokeLengthTextBox = new SfNumericTextBox
            {
                Minimum = 0,
                TextAlignment = TextAlignment.Center,
                FormatString = "0.##",
                WidthRequest = 300,
                Value = 0d,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 4,
                AllowNull = false,
                TextColor = Color.Black
            };
            StrokeLengthTextBox.ValueChanged += Handle_ValueCompleted;
            inputGrid.Children.Add(StrokeLengthTextBox, 3, 15);

            var strokeLengthUnit = CreateUnitLabel();
            strokeLengthUnit.SetBinding(Label.TextProperty, "units.LengthUnit");
            inputGrid.Children.Add(strokeLengthUnit, 4, 15);

            AddValueFrame(14);

            // Pump efficiency in percent
            var pumpEfficiencyText = CreateCaptionLabel("Pump Efficiency");
            pumpEfficiencyText.Margin = new Thickness(0, 5, 0, 0);
            inputGrid.Children.Add(pumpEfficiencyText, 0, 4, 19, 20);

            PumpEfficiencyTextBox = new SfNumericTextBox
            {
                TextAlignment = TextAlignment.Center,
                FormatString = "0.##",
                WidthRequest = 300,
                Value = 100d,
                Minimum = 1,
                Maximum = 100,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                MaximumNumberDecimalDigits = 0,
                AllowNull = false,
                TextColor = Color.Black
            };
            PumpEfficiencyTextBox.ValueChanged += Handle_ValueCompleted;
            inputGrid.Children.Add(PumpEfficiencyTextBox, 3, 21);

            var pumpEfficiencyUnit = CreateUnitLabel();
            pumpEfficiencyUnit.Text = "%";
            inputGrid.Children.Add(pumpEfficiencyUnit, 4, 21);

            AddValueFrame(20);

            contentStack.Children.Add(inputGrid);
            scrollView.Content = contentStack;
            pageGrid.Children.Add(scrollView, 0, 4, 1, 2);

            Content = pageGrid;
        }
    }
}
