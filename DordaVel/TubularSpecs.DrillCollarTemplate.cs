/*
 * Builds, in code, the list cell for one tubular item. LoadDataTemplate lays out a grid in which
 * 1-unit rows and columns carry the rule lines and star-sized columns carry the content. It fills
 * a coloured title row with the connection and OD, then adds three caption/value blocks bound to
 * the item's properties. The static helpers create and bind the labels and place each view in its
 * grid cell by row, column and span. Each call returns a new ViewCell, so every list row gets its
 * own views.
 */
using System; 
using Xamarin.Forms; 
using Xamarin.Forms.Xaml; 

namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
        public TubularSpecs(int index)
        {
            InitializeComponent();
        }

        private sealed class TubularItemTemplate
        {
            /// <summary>
            /// Shared background of the four title labels, which draw white bold text on it.
            /// </summary>
            private static readonly Color HeaderColor = Color.FromRgb(0, 147, 175);

            /// <summary>
            /// The labels get no binding source here, so their paths resolve against whatever
            /// binding context the returned cell is given.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };

                // Rows alternate content and 1-unit rules: row 0 is the title, rows 1, 4, 7 and 10
                // are rules, and 2–3, 5–6 and 8–9 are caption/value pairs; inserting a row shifts
                // every index used below.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

                // Columns 1, 3, 5 and 7 share the width equally, while columns 0, 2, 4, 6 and 8
                // are 1 unit wide and hold only the vertical rules.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

                // Title row
                var connectionCaption = CreateTitleLabel(NamedSize.Small, TextAlignment.Start);
                connectionCaption.Text = " Connection: ";
                // Column 0 with span 2 covers the left rule column and the first content column,
                // so the caption starts at the cell's edge.
                AddToGrid(grid, connectionCaption, 0, 0, 2, 1);

                var connectionValue = CreateTitleLabel(NamedSize.Micro, TextAlignment.Start);
                connectionValue.SetBinding(Label.TextProperty, "ConnectionName");
                // Spans columns 2 to 4; the title labels paint the header colour themselves, so no
                // rule lines are drawn in row 0.
                AddToGrid(grid, connectionValue, 2, 0, 3, 1);

                var odCaption = CreateTitleLabel(NamedSize.Small, TextAlignment.Center);
                odCaption.Text = "OD: ";
                AddToGrid(grid, odCaption, 4, 0, 2, 1);

                var odValue = CreateTitleLabel(NamedSize.Micro, TextAlignment.Start);
                // Unlike the other bindings, PipeOD passes through the InchSizes converter before
                // it is shown.
                odValue.SetBinding(Label.TextProperty, "PipeOD", converter: InchSizes);
                AddToGrid(grid, odValue, 6, 0, 3, 1);

                // First block
                AddCaption(grid, " Type", 1, 2);
                AddCaption(grid, " Tube ID", 3, 2);
                AddCaption(grid, " Approx. Length", 5, 2);
                AddCaption(grid, " Adj. WT", 7, 2);
                // Each value sits one row below its caption in the same content column.
                AddValue(grid, "Type", 1, 3);
                AddValue(grid, "TubeID", 3, 3);
                AddValue(grid, "ApproxLength", 5, 3);
                AddValue(grid, "AdjustedWT", 7, 3);

                // Second block
                AddCaption(grid, " Wall Thickness", 1, 5);
                // Only three columns are used here and in the next block, so column 7 stays blank
                // in rows 5–6 and 8–9.
                AddCaption(grid, " Fluid Disp.", 3, 5);
                AddCaption(grid, " Fluid Cap.", 5, 5);
                AddValue(grid, "WallThickness", 1, 6);
                AddValue(grid, "FluidDisplacement", 3, 6);
                AddValue(grid, "FluidCapacity", 5, 6);

                // Third block
                AddCaption(grid, " Min MUT", 1, 8);
                AddCaption(grid, " Max MUT", 3, 8);
                AddCaption(grid, " TJ Tor. Strength", 5, 8);
                AddValue(grid, "MinMUT", 1, 9);
                AddValue(grid, "MaxMUT", 3, 9);
                AddValue(grid, "TJYield", 5, 9);

                // Horizontal lines
                AddLine(grid, Color.Black, 0, 1, 8, 1);
                AddLine(grid, Color.DarkGray, 0, 4, 8, 1);
                AddLine(grid, Color.DarkGray, 0, 7, 8, 1);
                AddLine(grid, Color.Black, 0, 10, 8, 1);

                // Vertical lines
                AddLine(grid, Color.Black, 0, 1, 1, 10);
                AddLine(grid, Color.Black, 8, 1, 1, 10);
                AddLine(grid, Color.DarkGray, 2, 2, 1, 8);
                AddLine(grid, Color.DarkGray, 4, 2, 1, 8);
                AddLine(grid, Color.DarkGray, 6, 2, 1, 8);

                var cell = new ViewCell();
                cell.View = grid;
                return cell;
            }

            private static Label CreateTitleLabel(NamedSize size, TextAlignment horizontalAlignment)
            {
                // HeightRequest of 25 sets the title row's height, because that row is sized Auto
                // to its content.
                return new Label
                {
                    HeightRequest = 25,
                    FontSize = Device.GetNamedSize(size, typeof(Label)),
                    TextColor = Color.White,
                    BackgroundColor = HeaderColor,
                    HorizontalTextAlignment = horizontalAlignment,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold
                };
            }

            private static void AddCaption(Grid grid, string text, int column, int row)
            {
                // Captions are fixed text, left-aligned and bold, and always occupy a single cell.
                var label = new Label
                {
                    Text = text,
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    TextColor = Color.Black,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold
                };
                Grid.SetColumn(label, column);
                Grid.SetRow(label, row);
                grid.Children.Add(label);
            }

            private static void AddValue(Grid grid, string path, int column, int row)
            {
                var label = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                    TextColor = Color.Black,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The converter is chosen from the binding path, so one helper creates every value
                // label while each property can be formatted its own way.
                label.SetBinding(Label.TextProperty, path, converter: ConverterFor(path));
                Grid.SetColumn(label, column);
                Grid.SetRow(label, row);
                grid.Children.Add(label);
            }

            private static void AddLine(Grid grid, Color color, int column, int row, int columnSpan, int rowSpan)
            {
                // The BoxView fills its grid cell, so a 1-unit row or column yields a 1-unit line
                // in the given colour.
                var line = new BoxView { BackgroundColor = color };
                AddToGrid(grid, line, column, row, columnSpan, rowSpan);
            }

            private static void AddToGrid(Grid grid, View view, int column, int row, int columnSpan, int rowSpan)
            {
                Grid.SetColumn(view, column);
                Grid.SetRow(view, row);
                // Spans of 1 or less are not set, so the view keeps the grid's default span of 1;
                // for example, a rowSpan of 1 leaves a horizontal rule in its single row.
                if (columnSpan > 1)
                {
                    Grid.SetColumnSpan(view, columnSpan);
                }
                if (rowSpan > 1)
                {
                    Grid.SetRowSpan(view, rowSpan);
                }
                grid.Children.Add(view);
            }
        }
    }
}
