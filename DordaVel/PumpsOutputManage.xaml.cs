/*
 * Lists the mud pumps held by the App instance in a list view whose row template is built in code,
 * lets the user delete a pump or open the add-pump page, and shows the pumps' summed output per
 * stroke in totalPumpLabel. The pump list and the unit tables come from the App instance, so this
 * page reads and changes the same objects other code reaches through it. A delete removes the
 * tapped row's pump, renumbers the rest, rebinds the list and recomputes the total. OnAppearing
 * also recomputes the total, so it is refreshed each time the page is shown again, such as after
 * returning from the add-pump page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using System.IO;
using Newtonsoft.Json;
using Plugin.MtAdmob;

namespace DordaVel
{
    public partial class PumpsOutputManage : ContentPage
    {
        /// <summary>
        /// The cast throws if the running application is not an App; this reference supplies
        /// mudPumps and drillingUnits for the whole page.
        /// </summary>
        App app = (App)Application.Current;

        /// <summary>
        /// Set once in the constructor and read by ComputeTotalOutput for its conversion factors;
        /// because the page is its own binding context, XAML bindings can also reach it by name.
        /// </summary>
        public DrillingUnits units { get; set; }

        public PumpsOutputManage()
        {
            InitializeComponent();

            // The factory runs once for each row the list view creates, so every row gets its own
            // grid, labels and tap recognizer; the row's binding context is one MudPumps item,
            // which the path-only bindings below read from.
            listViewPumps.ItemTemplate = new DataTemplate(() =>
            {
                // Rows alternate between one-unit absolute rows, which hold the drawn lines (0, 2,
                // 4, 6, 8, 10), and star rows, which hold content (1, 3, 5, 7, 9). Columns 0, 4
                // and 7 are one-unit line columns; the star columns share the rest in the ratio
                // 0.35:0.25:0.25:0.25:0.25, so the caption column gets 0.35/1.35, about 26
                // percent.
                Grid grid = new Grid
                {
                    Margin = new Thickness(0),
                    RowSpacing = 0,
                    RowDefinitions =
                                    {
                                        new RowDefinition { Height = new GridLength(1) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1) },
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                        new RowDefinition { Height = new GridLength(1) },
                            },
                    ColumnDefinitions =
                                    {
                                        new ColumnDefinition { Width = new GridLength(1) },
                                        new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1) },
                                        new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(0.25, GridUnitType.Star) },
                                        new ColumnDefinition { Width = new GridLength(1) },
                                    }
                };

                // Looked up once per row; if neither the page nor the application resources hold
                // this key, null comes back and both rod visibility bindings run without a
                // converter.
                var pumpRodEnable = FindConverter("PumpRodEnable");

                var boxTop = new BoxView { BackgroundColor = Color.DarkGray };
                // Children.Add takes the column first, then the row; this line runs along row 0
                // across all eight columns.
                grid.Children.Add(boxTop, 0, 0);
                Grid.SetColumnSpan(boxTop, 8);

                var boxBottom = new BoxView { BackgroundColor = Color.DarkGray };
                // Row 10 is the last of the 11 rows, giving the bottom border.
                grid.Children.Add(boxBottom, 0, 10);
                Grid.SetColumnSpan(boxBottom, 8);

                var boxLeft = new BoxView { BackgroundColor = Color.DarkGray };
                // Spanning all 11 rows draws the full left edge in column 0.
                grid.Children.Add(boxLeft, 0, 0);
                Grid.SetRowSpan(boxLeft, 11);

                var boxRight = new BoxView { BackgroundColor = Color.DarkGray };
                // Column 7 is the last of the 8 columns, giving the right border.
                grid.Children.Add(boxRight, 7, 0);
                Grid.SetRowSpan(boxRight, 11);

                var boxHorizontal1 = new BoxView { BackgroundColor = Color.DarkGray };
                // The inner lines at rows 2, 4, 6 and 8 span only columns 0 to 4, so the right
                // block (columns 5 and 6) stays one open area for the name and delete image.
                grid.Children.Add(boxHorizontal1, 0, 2);
                Grid.SetColumnSpan(boxHorizontal1, 5);

                var boxHorizontal2 = new BoxView { BackgroundColor = Color.DarkGray };
                grid.Children.Add(boxHorizontal2, 0, 4);
                Grid.SetColumnSpan(boxHorizontal2, 5);

                var boxHorizontal3 = new BoxView { BackgroundColor = Color.DarkGray };
                grid.Children.Add(boxHorizontal3, 0, 6);
                Grid.SetColumnSpan(boxHorizontal3, 5);

                var boxHorizontal4 = new BoxView { BackgroundColor = Color.DarkGray };
                grid.Children.Add(boxHorizontal4, 0, 8);
                Grid.SetColumnSpan(boxHorizontal4, 5);

                var boxVertical = new BoxView { BackgroundColor = Color.DarkGray };
                // Column 4 separates the caption and value block on the left from the delete area
                // on the right.
                grid.Children.Add(boxVertical, 4, 0);
                Grid.SetRowSpan(boxVertical, 11);


                // Each of the five content rows follows one pattern: a gray caption in column 1, a
                // blue value bound to the item in column 2, and a gray unit in column 3.
                var lblPump = new Label { Text = "Pump: " };
                grid.Children.Add(lblPump, 1, 1);
                lblPump.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblPump.TextColor = Color.DarkGray;
                lblPump.HorizontalOptions = LayoutOptions.Fill;
                lblPump.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblPumpValue = new Label();
                // PumpNumber is rewritten after each delete, so this shows the pump's current
                // position, counted from 1.
                lblPumpValue.SetBinding(Label.TextProperty, "PumpNumber");
                grid.Children.Add(lblPumpValue, 2, 1);
                lblPumpValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblPumpValue.TextColor = Color.Blue;
                lblPumpValue.HorizontalOptions = LayoutOptions.Fill;
                lblPumpValue.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblPumpTypeValue = new Label();
                lblPumpTypeValue.SetBinding(Label.TextProperty, "PumpType");
                grid.Children.Add(lblPumpTypeValue, 3, 1);
                lblPumpTypeValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblPumpTypeValue.TextColor = Color.Blue;
                lblPumpTypeValue.HorizontalOptions = LayoutOptions.Center;
                lblPumpTypeValue.VerticalOptions = LayoutOptions.Center;

                var lblLiner = new Label { Text = "Liner: " };
                grid.Children.Add(lblLiner, 1, 3);
                lblLiner.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblLiner.TextColor = Color.DarkGray;
                lblLiner.HorizontalOptions = LayoutOptions.Fill;
                lblLiner.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblLinerValue = new Label();
                lblLinerValue.SetBinding(Label.TextProperty, "LinerSize");
                grid.Children.Add(lblLinerValue, 2, 3);
                lblLinerValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblLinerValue.TextColor = Color.Blue;
                lblLinerValue.HorizontalOptions = LayoutOptions.Fill;
                lblLinerValue.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblLinerUnitValue = new Label();
                // Liner, rod and stroke all show the same CurrentUnit, just as ComputeTotalOutput
                // scales all three by one factor for that unit.
                lblLinerUnitValue.SetBinding(Label.TextProperty, "CurrentUnit");
                grid.Children.Add(lblLinerUnitValue, 3, 3);
                lblLinerUnitValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblLinerUnitValue.TextColor = Color.DarkGray;
                lblLinerUnitValue.VerticalOptions = LayoutOptions.Center;
                lblLinerUnitValue.HorizontalTextAlignment = TextAlignment.Center;

                var lblRod = new Label { Text = "Rod: " };
                grid.Children.Add(lblRod, 1, 5);
                lblRod.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblRod.TextColor = Color.DarkGray;
                lblRod.HorizontalOptions = LayoutOptions.Fill;
                lblRod.VerticalOptions = LayoutOptions.CenterAndExpand;

                // The rod value label is the source for both visibility bindings below, so the rod
                // value and its unit appear or disappear together.
                var lblRodValue = new Label { StyleId = "RodValueTextBox" };
                lblRodValue.SetBinding(Label.TextProperty, "RodSize");
                grid.Children.Add(lblRodValue, 2, 5);
                lblRodValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblRodValue.TextColor = Color.Blue;
                lblRodValue.HorizontalOptions = LayoutOptions.Fill;
                lblRodValue.VerticalOptions = LayoutOptions.CenterAndExpand;
                // Visibility follows this label's own displayed text, passed through the
                // PumpRodEnable converter, rather than a property of the item.
                lblRodValue.SetBinding(VisualElement.IsVisibleProperty, new Binding { Source = lblRodValue, Path = "Text", Converter = pumpRodEnable });

                var lblRodUnitValue = new Label();
                lblRodUnitValue.SetBinding(Label.TextProperty, "CurrentUnit");
                grid.Children.Add(lblRodUnitValue, 3, 5);
                lblRodUnitValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblRodUnitValue.TextColor = Color.DarkGray;
                lblRodUnitValue.VerticalOptions = LayoutOptions.Center;
                lblRodUnitValue.HorizontalTextAlignment = TextAlignment.Center;
                // The source is lblRodValue, not this label, so the unit is shown or hidden
                // exactly when the rod value is.
                lblRodUnitValue.SetBinding(VisualElement.IsVisibleProperty, new Binding { Source = lblRodValue, Path = "Text", Converter = pumpRodEnable });

                var lblStroke = new Label { Text = "Stroke: " };
                grid.Children.Add(lblStroke, 1, 7);
                lblStroke.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblStroke.TextColor = Color.DarkGray;
                lblStroke.HorizontalOptions = LayoutOptions.Fill;
                lblStroke.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblStrokeValue = new Label();
                lblStrokeValue.SetBinding(Label.TextProperty, "StrokeLength");
                grid.Children.Add(lblStrokeValue, 2, 7);
                lblStrokeValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblStrokeValue.TextColor = Color.Blue;
                lblStrokeValue.HorizontalOptions = LayoutOptions.Fill;
                lblStrokeValue.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblStrokeUnitValue = new Label();
                lblStrokeUnitValue.SetBinding(Label.TextProperty, "CurrentUnit");
                grid.Children.Add(lblStrokeUnitValue, 3, 7);
                lblStrokeUnitValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblStrokeUnitValue.TextColor = Color.DarkGray;
                lblStrokeUnitValue.VerticalOptions = LayoutOptions.Center;
                lblStrokeUnitValue.HorizontalTextAlignment = TextAlignment.Center;

                var lblEfficiency = new Label { Text = "Efficiency: " };
                grid.Children.Add(lblEfficiency, 1, 9);
                lblEfficiency.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblEfficiency.TextColor = Color.DarkGray;
                lblEfficiency.HorizontalOptions = LayoutOptions.Fill;
                lblEfficiency.VerticalOptions = LayoutOptions.CenterAndExpand;

                var lblEfficiencyValue = new Label();
                lblEfficiencyValue.SetBinding(Label.TextProperty, "Efficiency");
                grid.Children.Add(lblEfficiencyValue, 2, 9);
                lblEfficiencyValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblEfficiencyValue.TextColor = Color.Blue;
                lblEfficiencyValue.HorizontalOptions = LayoutOptions.Fill;
                lblEfficiencyValue.VerticalOptions = LayoutOptions.CenterAndExpand;

                // The fixed percent sign matches ComputeTotalOutput, which divides Efficiency by
                // 100.
                var lblEfficiencyUnitValue = new Label { Text = "%" };
                grid.Children.Add(lblEfficiencyUnitValue, 3, 9);
                lblEfficiencyUnitValue.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                lblEfficiencyUnitValue.TextColor = Color.DarkGray;
                lblEfficiencyUnitValue.VerticalOptions = LayoutOptions.Center;
                lblEfficiencyUnitValue.HorizontalTextAlignment = TextAlignment.Center;

                // Fixed text below the delete image, in rows 6 to 8 of the right block.
                var PumpName = new Label { Text = "Pump"};
                grid.Children.Add(PumpName, 5, 6);
                Grid.SetColumnSpan(PumpName, 2);
                Grid.SetRowSpan(PumpName, 3);
                PumpName.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                PumpName.TextColor = Color.Blue;
                PumpName.HorizontalOptions = LayoutOptions.CenterAndExpand;
                PumpName.VerticalOptions = LayoutOptions.CenterAndExpand;

                // The image only shows the delete mark; it has no recognizer of its own and sits
                // in rows 1 to 5 of the right block.
                var imgDelete = new Image { Source = ImageSource.FromFile("DeleteCircle.png") };
                grid.Children.Add(imgDelete, 5, 1);
                Grid.SetColumnSpan(imgDelete, 2);
                Grid.SetRowSpan(imgDelete, 5);
                imgDelete.HorizontalOptions = LayoutOptions.Center;
                imgDelete.VerticalOptions = LayoutOptions.Center;
                imgDelete.Scale = 1.4;

                var oneTap = new TapGestureRecognizer()
                {
                    NumberOfTapsRequired = 1
                };
                // Each row gets its own recognizer, but all of them call the same page handler,
                // which finds the pump through the sender.
                oneTap.Tapped += OnTappedDeleteEntry;

                // A transparent strip over rows 1 to 9 of the right block, added after the image
                // and name, so it lies on top of them and a tap anywhere in that block reaches the
                // recognizer.
                BoxView bkgStrip = new BoxView();
                grid.Children.Add(bkgStrip, 5, 1);
                Grid.SetColumnSpan(bkgStrip, 2);
                Grid.SetRowSpan(bkgStrip, 9);
                bkgStrip.BackgroundColor = Color.Transparent;
                bkgStrip.HorizontalOptions = LayoutOptions.FillAndExpand;
                bkgStrip.VerticalOptions = LayoutOptions.FillAndExpand;
                // The strip takes the row's binding context, so in OnTappedDeleteEntry its
                // BindingContext is the tapped pump.
                bkgStrip.GestureRecognizers.Add(oneTap);

                ViewCell viewCell = new ViewCell
                {
                    View = grid
                };

                return viewCell;
            });

            // Set before BindingContext because units raises no change notice, so bindings read it
            // only when the context is assigned.
            units = app.drillingUnits;
            // The list view receives the app's own collection object, not a copy, so removals here
            // act on the shared list.
            listViewPumps.ItemsSource = app.mudPumps;
            // Rows are not affected, since the list view gives each row its item as context; this
            // context serves the page's own XAML bindings.
            BindingContext = this;
        }

        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// The total is not refreshed here; OnAppearing does it when this page shows again after
        /// the add page is popped.
        /// </summary>
        async void OnTappedAddPump(object sender, EventArgs args)
        {
            await Navigation.PushAsync(new PumpsOutputManageAddPump());
        }

        async void OnTappedDeleteEntry(object sender, EventArgs args)
        {
            // Nothing changes unless the user picks Yes.
            bool confirm = await DisplayAlert("Confirm Delete", "Do you really want to delete?", "Yes", "No");
            if (confirm == true)
            {
                // The sender is the row's transparent strip, and its BindingContext is that row's
                // pump. If the pump is not found, Remove leaves the list as it was and the
                // renumbering below still runs.
                app.mudPumps.Remove((sender as BoxView).BindingContext as MudPumps);
                // The pumps are numbered by their place in the list, as the pumping rate table numbers them.
                for (int i = 0; i < app.mudPumps.Count; i++)
                    app.mudPumps[i].PumpNumber = i + 1;
                // Assigning the same collection again would not count as a change, so clearing it
                // first makes the list view rebuild its rows and show the new pump numbers; for
                // example, deleting pump 2 of three turns the old pump 3 into pump 2.
                listViewPumps.ItemsSource = null;
                listViewPumps.ItemsSource = app.mudPumps;
                // The removed pump no longer adds to the sum, so the label is updated right away.
                ComputeTotalOutput();
            }
        }

        /// <summary>
        /// The pumps' summed output per stroke, as the pumping rate table counts them at one SPM.
        /// </summary>
        void ComputeTotalOutput()
        {
            // The sum is built from converted sizes and changed into the chosen volume unit only
            // once, at the end.
            double total = 0;
            foreach (MudPumps mp in app.mudPumps)
            {
                // Each pump's sizes are in the length unit it was entered in.
                double convertLength = units.LengthToImperialInch[mp.CurrentUnit];
                // For example, a 6 liner entered in a unit whose factor is 1 stays 6. A unit
                // missing from the table makes the lookup above throw.
                double liner = mp.LinerSize * convertLength;
                double rod = mp.RodSize * convertLength;
                double stroke = mp.StrokeLength * convertLength;
                // A Duplex counts only if liner, rod, stroke and efficiency are all nonzero; a
                // Triplex ignores the rod. Any other type, or a zero size, adds nothing. For
                // example, a Duplex with liner 6, rod 2, stroke 12 and 90 percent gives 0.9 ×
                // 0.000162 × (72 − 4) × 12 ≈ 0.1190, and a Triplex with liner 6, stroke 12 and 95
                // percent gives 0.95 × 0.000243 × 36 × 12 ≈ 0.0997.
                if (mp.PumpType == "Duplex" && liner != 0 && rod != 0 && stroke != 0 && mp.Efficiency != 0)
                    total += (mp.Efficiency / 100) * 0.000162 * (2 * Math.Pow(liner, 2) - Math.Pow(rod, 2)) * stroke;
                else if (mp.PumpType == "Triplex" && liner != 0 && stroke != 0 && mp.Efficiency != 0)
                    total += (mp.Efficiency / 100) * 0.000243 * Math.Pow(liner, 2) * stroke;
            }
            // The total is scaled by the factor for the selected VolumeUnit and rounded to three
            // decimals; for example, 0.0997272 with factor 1 shows as 0.1. ToString uses the
            // current culture, and a VolumeUnit missing from the table makes the lookup throw.
            totalPumpLabel.Text = Math.Round(total * units.VolumeToImperial[units.VolumeUnit], 3).ToString();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on the first display and on every return to the page, so the label always
            // reflects the list as it is at that moment.
            ComputeTotalOutput();
        }

        /// <summary>
        /// Page resources are searched before application resources, so a page-level entry with the
        /// same key wins. The method returns null if the key is found nowhere or if the stored
        /// resource is not an IValueConverter.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
