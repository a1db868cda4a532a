/*
 * Builds in code the ViewCell template that shows one tubular specification as a bordered table.
 * The table has a colored header row for the connection name and OD, followed by three caption and
 * value row pairs of four fields each. CreateSpecificationCell sets up an 11-row, 9-column grid,
 * and the helpers place labels and BoxView dividers by column and row index. Values bind by
 * property path to the cell's binding context, so the cell holds no data of its own.
 */
using DordaVel.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ViewCell = Xamarin.Forms.ViewCell;

namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
        private static readonly Color HeaderColor = Color.FromHex("#0093AF");

        private static ViewCell CreateSpecificationCell()
        {
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0,
                RowSpacing = 0
            };

            // Auto rows hold the header, captions and values, and each one-unit row holds a
            // horizontal divider. That gives the header at row 0, dividers at rows 1, 4, 7 and 10,
            // captions at rows 2, 5 and 8, and values at rows 3, 6 and 9.
            var rowHeights = new[]
            {
                GridLength.Auto, new GridLength(1), GridLength.Auto,
                GridLength.Auto, new GridLength(1), GridLength.Auto,
                GridLength.Auto, new GridLength(1), GridLength.Auto,
                GridLength.Auto, new GridLength(1)
            };
            foreach (var height in rowHeights)
                grid.RowDefinitions.Add(new RowDefinition { Height = height });

            // Even columns 0, 2, 4, 6 and 8 are one unit wide for vertical dividers. Odd columns
            // 1, 3, 5 and 7 share the remaining width equally, which is why captions and values go
            // to column 1 + 2 * i.
            for (int column = 0; column < 9; column++)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = column % 2 == 0 ? new GridLength(1) : GridLength.Star });

            AddHeaderLabel(grid, 0, 2, NamedSize.Small, TextAlignment.Start).Text = " Connection: ";
            AddHeaderLabel(grid, 2, 3, NamedSize.Micro, TextAlignment.Start).SetBinding(Label.TextProperty, "ConnectionName");
            AddHeaderLabel(grid, 4, 2, NamedSize.Small, TextAlignment.Center).Text = "OD: ";
            // The OD value is shown through the InchSizes converter rather than as the raw bound
            // value.
            AddHeaderLabel(grid, 6, 3, NamedSize.Micro, TextAlignment.Start).SetBinding(Label.TextProperty, "PipeOD", converter: InchSizes);

            AddCaptions(grid, 2, " Design", " Type", " Tube ID", " Adj. WT");
            AddValues(grid, 3, "Design", "Type", "TubeID", "AdjustedWT");
            AddCaptions(grid, 5, " Approx. Length", " Wall Thickness", " Fluid Disp.", " Fluid Cap.");
            AddValues(grid, 6, "ApproxLength", "WallThickness", "FluidDisplacement", "FluidCapacity");
            AddCaptions(grid, 8, " TJ ID", " TJ OD", " Min MUT", " Max MUT");
            AddValues(grid, 9, "TJID", "TJOD", "MinMUT", "MaxMUT");

            // Black lines frame the table and dark gray lines separate the groups. Horizontal
            // lines span columns 0 to 7, and the inner verticals at columns 2, 4 and 6 cover rows
            // 2 to 9 only, leaving the header row undivided.
            AddLine(grid, 0, 1, 8, 1, Color.Black);
            AddLine(grid, 0, 4, 8, 1, Color.DarkGray);
            AddLine(grid, 0, 7, 8, 1, Color.DarkGray);
            AddLine(grid, 0, 10, 8, 1, Color.Black);
            AddLine(grid, 0, 1, 1, 10, Color.Black);
            AddLine(grid, 8, 1, 1, 10, Color.Black);
            AddLine(grid, 2, 2, 1, 8, Color.DarkGray);
            AddLine(grid, 4, 2, 1, 8, Color.DarkGray);
            AddLine(grid, 6, 2, 1, 8, Color.DarkGray);

            return new ViewCell { View = grid };
        }

        private static Label AddHeaderLabel(Grid grid, int column, int columnSpan, NamedSize size, TextAlignment horizontal)
        {
            // Header labels always sit in row 0, so the 25 height request sets that Auto row's
            // height, and the background paints the header band.
            var label = AddLabel(grid, column, 0, size, Color.White, horizontal, true);
            Grid.SetColumnSpan(label, columnSpan);
            label.HeightRequest = 25;
            label.BackgroundColor = HeaderColor;
            label.VerticalOptions = LayoutOptions.Center;
            return label;
        }

        private static void AddCaptions(Grid grid, int row, params string[] captions)
        {
            // Caption i goes to column 1 + 2 * i, so four captions fill columns 1, 3, 5 and 7.
            for (int i = 0; i < captions.Length; i++)
                AddLabel(grid, 1 + 2 * i, row, NamedSize.Micro, Color.Black, TextAlignment.Start, true).Text = captions[i];
        }

        private static void AddValues(Grid grid, int row, params string[] paths)
        {
            // Each path serves both as the bound property and as the key ConverterFor uses to pick
            // the converter.
            for (int i = 0; i < paths.Length; i++)
                AddLabel(grid, 1 + 2 * i, row, NamedSize.Micro, Color.Black, TextAlignment.Center, false).SetBinding(Label.TextProperty, paths[i], converter: ConverterFor(paths[i]));
        }

        private static Label AddLabel(Grid grid, int column, int row, NamedSize size, Color textColor, TextAlignment horizontal, bool bold)
        {
            var label = new Label
            {
                FontSize = Device.GetNamedSize(size, typeof(Label)),
                TextColor = textColor,
                HorizontalTextAlignment = horizontal,
                VerticalTextAlignment = TextAlignment.Center
            };
            if (bold)
                label.FontAttributes = FontAttributes.Bold;
            Grid.SetColumn(label, column);
            Grid.SetRow(label, row);
            grid.Children.Add(label);
            return label;
        }

        private static void AddLine(Grid grid, int column, int row, int columnSpan, int rowSpan, Color color)
        {
            // In a one-unit row or column, the BoxView's background shows as a divider line of
            // that thickness.
            var line = new BoxView { BackgroundColor = color };
            Grid.SetColumn(line, column);
            Grid.SetRow(line, row);
            // A span of 1 is the grid default, so only wider spans are set.
            if (columnSpan > 1)
                Grid.SetColumnSpan(line, columnSpan);
            if (rowSpan > 1)
                Grid.SetRowSpan(line, rowSpan);
            grid.Children.Add(line);
        }
    }
}
