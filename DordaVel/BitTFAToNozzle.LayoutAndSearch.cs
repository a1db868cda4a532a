/*
 * Builds the reverse-TFA page in code and searches for a nozzle set whose total area comes nearest
 * a target. InitializeComponent wires the quantity box, the target box and both range pickers to
 * Handle_ValueCompleted. TestNozzleRangeSelection puts the range in order.
 * CalculateNozzlePossibilities tries nozzle sets from the smallest size upward, adds the nearest
 * set to app.NearestNozzle (in mm when the nozzle unit is metric) and writes that set's TFA to
 * FinalTFALabel in the area unit. The result cards come from the SolutionTemplate loader.
 */
using System;
using System.Linq;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DordaVel
{
    public partial class BitTFAToNozzle : ContentPage
    {
        private SfListView listView;
        private Syncfusion.SfPicker.XForms.SfPicker TFAFromPicker;
        private Syncfusion.SfPicker.XForms.SfPicker TFAToPicker;
        private SfNumericTextBox NozzleQuantityTextBox;
        private SfNumericTextBox TargetTFATextBox;
        private Label FinalTFALabel;

        /// <summary>
        /// The sizes the range pickers offer, in 32nds of an inch, and the same sizes in mm, index
        /// for index.
        /// </summary>
        private int[] nozzleListDisplayRangeImp = Enumerable.Range(1, 32).ToArray();
        private double[] nozzleListDisplayRangeMet = new double[32];

        private sealed partial class SolutionTemplate
        {
            /// <summary>
            /// InitializeComponent sets this to the data template, the list view, the root layout
            /// and the page, in that order.
            /// </summary>
            internal object[] parentValues;
        }

        /// <summary>
        /// Builds the page in code: the number of nozzles, the target TFA and the size range in,
        /// the TFA achieved and the list of nozzle sizes out.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("NozzleSizeUnits", new NozzleSizeUnitsConverter());
            NavigationPage.SetHasNavigationBar(this, false);

            var root = new StackLayout { Spacing = 0, BackgroundColor = Color.FromRgb(2, 173, 205), Children = { PumpOutputPage.CreateTitleBar("Reverse TFA", OnTapBackArrow) } };

            var inputGrid = new Grid { Margin = new Thickness(10, 20, 10, 10), BackgroundColor = Color.White };
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            inputGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });

            Label Caption(string text) => new Label { Text = text, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.End };
            Label UnitLabel(string path)
            {
                var label = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            NozzleQuantityTextBox = new SfNumericTextBox { Minimum = 0, Value = 0, TextAlignment = TextAlignment.Center, MaximumNumberDecimalDigits = 0, AllowNull = false, ValueChangeMode = ValueChangeMode.OnLostFocus, ParserMode = Parsers.Double };
            NozzleQuantityTextBox.ValueChanged += Handle_ValueCompleted;
            inputGrid.Children.Add(Caption("Nozzles:"), 0, 0);
            inputGrid.Children.Add(NozzleQuantityTextBox, 1, 3, 0, 1);

            TargetTFATextBox = new SfNumericTextBox { Minimum = 0, Value = 0, TextAlignment = TextAlignment.Center, MaximumNumberDecimalDigits = 3, AllowNull = false, ValueChangeMode = ValueChangeMode.OnLostFocus, ParserMode = Parsers.Double };
            TargetTFATextBox.ValueChanged += Handle_ValueCompleted;
            inputGrid.Children.Add(Caption("Target TFA:"), 0, 1);
            inputGrid.Children.Add(TargetTFATextBox, 1, 3, 1, 2);
            inputGrid.Children.Add(UnitLabel("units.AreaUnit"), 3, 1);

            // Each button shows the size its picker holds and opens the picker.
            TFAFromPicker = new Syncfusion.SfPicker.XForms.SfPicker { HeaderText = "Smallest Nozzle", PickerMode = Syncfusion.SfPicker.XForms.PickerMode.Dialog, ShowHeader = true, ShowFooter = true };
            TFAFromPicker.OkButtonClicked += Handle_ValueCompleted;
            TFAToPicker = new Syncfusion.SfPicker.XForms.SfPicker { HeaderText = "Largest Nozzle", PickerMode = Syncfusion.SfPicker.XForms.PickerMode.Dialog, ShowHeader = true, ShowFooter = true };
            TFAToPicker.OkButtonClicked += Handle_ValueCompleted;
            var fromButton = new Button();
            fromButton.SetBinding(Button.TextProperty, new Binding("SelectedItem", source: TFAFromPicker));
            fromButton.Clicked += OnClickedBTFAFromButton;
            var toButton = new Button();
            toButton.SetBinding(Button.TextProperty, new Binding("SelectedItem", source: TFAToPicker));
            toButton.Clicked += OnClickedBTFAToButton;
            inputGrid.Children.Add(Caption("Size Range:"), 0, 2);
            inputGrid.Children.Add(fromButton, 1, 2);
            inputGrid.Children.Add(toButton, 2, 2);
            inputGrid.Children.Add(UnitLabel("units.NozzleSizeUnit"), 3, 2);

            var resultGrid = new Grid { Margin = new Thickness(10), BackgroundColor = Color.White };
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.35, GridUnitType.Star) });
            FinalTFALabel = new Label { Text = "0", FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), TextColor = Color.DarkGreen, HorizontalOptions = LayoutOptions.Center };
            resultGrid.Children.Add(new Label { Text = "TFA:", FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), TextColor = Color.DarkGreen, FontAttributes = FontAttributes.Bold }, 0, 0);
            resultGrid.Children.Add(FinalTFALabel, 1, 0);
            resultGrid.Children.Add(UnitLabel("units.AreaUnit"), 2, 0);

            // The result cards come from the SolutionTemplate loader, as a compiled XAML template would load them.
            listView = new SfListView { Margin = new Thickness(10, 0, 10, 10), ItemSize = 90, BackgroundColor = Color.WhiteSmoke };
            var template = new DataTemplate();
            ((IDataTemplate)template).LoadTemplate = new SolutionTemplate { parentValues = new object[] { template, listView, root, this } }.LoadDataTemplate;
            listView.ItemTemplate = template;

            var stack = new StackLayout { BackgroundColor = Color.WhiteSmoke };
            stack.Children.Add(inputGrid);
            stack.Children.Add(resultGrid);
            stack.Children.Add(listView);
            stack.Children.Add(TFAFromPicker);
            stack.Children.Add(TFAToPicker);
            root.Children.Add(new ScrollView { Content = stack, VerticalOptions = LayoutOptions.FillAndExpand });

            Content = root;
        }

        /// <summary>
        /// Keeps the range the right way round: a smallest size above the largest swaps them.
        /// </summary>
        private void TestNozzleRangeSelection()
        {
            if (TFAFromPicker.SelectedIndex > TFAToPicker.SelectedIndex)
            {
                // The from index is held here because the next line overwrites it.
                int fromIndex = TFAFromPicker.SelectedIndex;
                TFAFromPicker.SelectedIndex = TFAToPicker.SelectedIndex;
                TFAToPicker.SelectedIndex = fromIndex;
            }
        }

        /// <summary>
        /// Searches the nozzle sets of the range for the TFA (in^2) nearest the target: every nozzle
        /// starts at the smallest size and the smallest one grows by 1/32 in at a time, so the
        /// sizes of a set never differ by more than 1/32 in, until testTFA comes within
        /// convergeLimit of the target or passes it. Each set tried is a possible solution; the
        /// nearest goes to app.NearestNozzle in the nozzle size unit.
        /// </summary>
        private void CalculateNozzlePossibilities(int numbNozzle, double targetTFA, double testTFA, double convergeLimit)
        {
            var calculations = new TFAReverseCalculations();
            // Index i of the range array is size i+1, so a From index of 9 starts every nozzle at
            // 10/32 in; with 3 nozzles the first set is {10,10,10}.
            int[] sizes = Enumerable.Repeat(nozzleListDisplayRangeImp[TFAFromPicker.SelectedIndex], numbNozzle).ToArray();
            int largestSize = nozzleListDisplayRangeImp[TFAToPicker.SelectedIndex];

            while (true)
            {
                testTFA = sizes.Sum(size => CalculateTFA(1, size));
                var solution = new PossibleSolutions { solutionTFA = testTFA };
                foreach (var sameSize in sizes.OrderBy(size => size).GroupBy(size => size))
                {
                    solution.SolutionSequences.Add(new Nozzle { NozzleSize = sameSize.Key, NozzleQuantity = sameSize.Count() });
                }
                calculations.NumericalSolutions.Add(solution);

                // The test comes after the set is recorded, so the set that reaches or passes the
                // target is always a candidate. With a range of 10 to 12 and 3 nozzles, the sets
                // run {10,10,10}, {11,10,10}, {11,11,10}, {11,11,11}, {12,11,11} and so on, up to
                // {12,12,12}.
                if (testTFA >= targetTFA - convergeLimit || sizes.Min() >= largestSize)
                    break;
                // Array.IndexOf finds the first smallest entry, so growth goes left to right and
                // every size stays within 1/32 in of the others.
                sizes[Array.IndexOf(sizes, sizes.Min())]++;
            }

            // The loop always records at least one set, so First has a candidate. OrderBy is
            // stable, so on a tie the earlier, smaller set wins.
            var nearest = calculations.NumericalSolutions.OrderBy(s => Math.Abs(s.solutionTFA - targetTFA)).First();
            calculations.NearestNozzle = nearest.SolutionSequences;
            calculations.NearestNozzleTFA = nearest.solutionTFA;

            foreach (var nozzle in calculations.NearestNozzle)
            {
                if (units.NozzleSizeUnit != units.NozzleSizeUnitsArray[0])
                {
                    // The sizes are whole 32nds, so the cast is exact. The size's index in the
                    // imperial range picks the mm value at the same index.
                    nozzle.NozzleSize = nozzleListDisplayRangeMet[Array.IndexOf(nozzleListDisplayRangeImp, (int)nozzle.NozzleSize)];
                }
                app.NearestNozzle.Add(nozzle);
            }
            // The sum is in in^2, and dividing by the factor converts it: with mm^2 the factor is
            // 1/645.16, so 1 in^2 shows as 645.16.
            FinalTFALabel.Text = Math.Round(calculations.NearestNozzleTFA / units.AreaToImperial[units.AreaUnit], 3).ToString();
        }
    }
}
