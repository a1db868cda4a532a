/*
 * Builds in code the list cell that the page shows for each roller cone grading item, while the
 * rest of the page's behaviour comes from the page it extends. LoadItemTemplate returns the
 * ViewCell made by CreateRollerGradingCell. That cell stacks a header grid of bound bit details
 * above an eight-column dull grading table. Helper methods place bound labels and BoxView rules
 * into grid cells. GetStyle looks up named styles on the page first and then across the
 * application, so those styles must exist when the template is built.
 */
using Xamarin.Forms;
using DordaVel.ViewModel;
using DordaVel.Models;

namespace DordaVel
{
    /// <summary>
    /// The roller cone twin of FixedGradingMainPage: its list, add, edit, delete and report, with
    /// the roller card.
    /// </summary>
    public partial class RollerGradingMainPage : FixedGradingMainPage
    {
        /// <summary>
        /// Both arguments are passed on by reference, so the base constructor works on the caller's
        /// own variables.
        /// </summary>
        public RollerGradingMainPage(ref MenuGrading menuGrading, ref ReportData reportData) : base(ref menuGrading, ref reportData)
        {
        }

        protected override bool RollerBit => true;

        protected override object LoadItemTemplate()
        {
            return CreateRollerGradingCell();
        }

        /// <summary>
        /// Binding paths for the eight result cells, in left-to-right order. Entry i is shown under
        /// the ball numbered i + 1, in column i * 2 + 1. With eight entries the last one lands in
        /// column 15, next to the border column 16, so adding an entry also means widening the
        /// 17-column loop below.
        /// </summary>
        private static readonly string[] GradingResultPaths =
        {
            "InnerRows",
            "OuterRows",
            "DullChar",
            "Location",
            "BearingsSeals",
            "Gauge",
            "OtherDullChar",
            "ReasonPulled"
        };

        private ViewCell CreateRollerGradingCell()
        {
            // Row 0 (Auto) holds the header, and row 1 (Star) gives the grading table the
            // remaining height.
            Grid mainGrid = new Grid
            {
                StyleId = "mainGrid",
                ColumnSpacing = 0,
                RowSpacing = 0,
                Margin = new Thickness(0),
                BackgroundColor = Color.Lavender,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // Bit information header
            Grid headerGrid = new Grid
            {
                Margin = new Thickness(0),
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Absolute) }
                }
            };
            Grid.SetRow(headerGrid, 0);

            // The arguments are path, row and column. The details fill the two Auto rows across
            // the three star columns, for example WellName at row 1 column 1 and Date at row 2
            // column 3. Rows 0, 3 and 4 and columns 0 and 4 are 2px tracks.
            headerGrid.Children.Add(CreateInfoLabel("WellName", 1, 1, FontAttributes.Italic | FontAttributes.Bold));
            headerGrid.Children.Add(CreateInfoLabel("RigName", 2, 1, FontAttributes.Italic | FontAttributes.Bold));
            headerGrid.Children.Add(CreateInfoLabel("BitSize", 1, 2, FontAttributes.None));
            headerGrid.Children.Add(CreateInfoLabel("Manufacturer", 2, 2, FontAttributes.None));
            headerGrid.Children.Add(CreateInfoLabel("Model", 1, 3, FontAttributes.None));
            // The format prints a date as day, month and two-digit year, separated by dots.
            headerGrid.Children.Add(CreateInfoLabel("Date", 2, 3, FontAttributes.None, "{0:dd.MM.yy}"));

            //H.S Inner Text
            headerGrid.Children.Add(CreateLine(0, 0, 5, 1));
            //V.S Inner Text
            headerGrid.Children.Add(CreateLine(0, 0, 1, 5));
            // Column 4 is the right 2px track and mirrors column 0 on the left.
            headerGrid.Children.Add(CreateLine(4, 0, 1, 5));

            mainGrid.Children.Add(headerGrid);

            // Dull grading table
            Grid gradingGrid = new Grid
            {
                Margin = new Thickness(0),
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(15, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) }
                }
            };
            Grid.SetRow(gradingGrid, 1);

            // Seventeen columns: 2px outer tracks at 0 and 16, Star cells at the odd indexes 1 to
            // 15 for the eight results, and 1px tracks at the even indexes 2 to 14 between them.
            for (int column = 0; column < 17; column++)
            {
                GridLength width;
                if (column == 0 || column == 16)
                {
                    width = new GridLength(2, GridUnitType.Absolute);
                }
                else if (column % 2 == 1)
                {
                    width = GridLength.Star;
                }
                else
                {
                    width = new GridLength(1, GridUnitType.Absolute);
                }
                gradingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
            }

            gradingGrid.Children.Add(CreateLine(0, 4, 17, 1));
            gradingGrid.Children.Add(CreateLine(0, 2, 17, 1));
            // This BoxView fills the 15px title row. The title label is added later, so it is
            // drawn above it.
            gradingGrid.Children.Add(CreateLine(0, 0, 17, 1));
            //V.S
            gradingGrid.Children.Add(CreateLine(0, 0, 1, 5));
            gradingGrid.Children.Add(CreateLine(16, 0, 1, 5));
            //V.S
            for (int column = 2; column <= 14; column += 2)
            {
                // Columns 2, 4, and so on up to 14 give seven 1px separators, one between each
                // pair of neighbouring star cells.
                gradingGrid.Children.Add(CreateLine(column, 0, 1, 5));
            }

            Label titleLabel = new Label
            {
                Text = "Dull Grading",
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 0);
            // Spanning all 17 columns centres the title over the whole table width.
            Grid.SetColumnSpan(titleLabel, 17);
            gradingGrid.Children.Add(titleLabel);

            for (int index = 0; index < GradingResultPaths.Length; index++)
            {
                // For example, index 3 gives column 7, the fourth star cell, whose ball shows the
                // number 4.
                int column = index * 2 + 1;

                BoxView ball = new BoxView();
                Grid.SetColumn(ball, column);
                Grid.SetRow(ball, 1);
                ball.Style = GetStyle("BoxViewBall");
                // The ball is added before its number, so the number label is drawn on top of it
                // in the same cell.
                gradingGrid.Children.Add(ball);

                Label numberLabel = new Label { Text = (index + 1).ToString() };
                Grid.SetColumn(numberLabel, column);
                Grid.SetRow(numberLabel, 1);
                gradingGrid.Children.Add(numberLabel);
            }

            for (int index = 0; index < GradingResultPaths.Length; index++)
            {
                Label resultLabel = new Label();
                Grid.SetColumn(resultLabel, index * 2 + 1);
                Grid.SetRow(resultLabel, 3);
                // Each result label binds to the item property at the same position in
                // GradingResultPaths, so the table's column order follows that array.
                resultLabel.SetBinding(Label.TextProperty, new Binding(GradingResultPaths[index]));
                resultLabel.Style = GetStyle("GradingResults");
                gradingGrid.Children.Add(resultLabel);
            }

            mainGrid.Children.Add(gradingGrid);

            return new ViewCell { View = mainGrid };
        }

        /// <summary>
        /// Binds a small label's text to a property of the item. A null stringFormat leaves the
        /// value unformatted, and row and column index into the header grid.
        /// </summary>
        private static Label CreateInfoLabel(string path, int row, int column, FontAttributes attributes, string stringFormat = null)
        {
            Label label = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                TextColor = Color.FromRgb(34, 63, 28),
                FontAttributes = attributes
            };
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            return label;
        }

        private static BoxView CreateLine(int column, int row, int columnSpan, int rowSpan)
        {
            BoxView line = new BoxView();
            Grid.SetColumn(line, column);
            Grid.SetRow(line, row);
            // A span of 1 is the Grid default, so a span is set only when it is wider.
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(line, columnSpan);
            }
            if (rowSpan > 1)
            {
                Grid.SetRowSpan(line, rowSpan);
            }
            return line;
        }

        private Style GetStyle(string key)
        {
            // A style in the page's own resources wins over an application-wide style with the
            // same key.
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return (Style)value;
            }
            // The cast throws if the entry under that key is not a Style.
            return (Style)Application.Current.Resources[key];
        }
    }
}
