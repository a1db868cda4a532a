/*
 * Builds, on each call, a new list cell that shows a nozzle's size with its unit and its quantity
 * inside a thin dark-grey frame. LoadDataTemplate lays out a 7 by 7 grid whose edge and middle
 * tracks are 1 unit wide, places labels in the star-sized cells, binds them to NozzleSize and
 * NozzleQuantity on the cell's binding context, and adds four BoxViews as borders. The unit label
 * takes its converter from the first resource dictionary holding the key NozzleSizeUnits, searched
 * along parentValues and then in the application resources. The finished grid is wrapped in a
 * ViewCell whose name scope exposes the unit label by name.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DordaVel
{
    public partial class BitTFAToNozzle : ContentPage
    {
		private sealed partial class SolutionTemplate
		{
			internal object LoadDataTemplate()
			{
				// Even-numbered rows (0, 2, 4, 6) are 1 unit high and act as separators; rows 1, 3
				// and 5 share the remaining height equally as star rows.
				RowDefinition rowDefinition = new RowDefinition();
				rowDefinition.Height = new GridLength(1);
				RowDefinition rowDefinition2 = new RowDefinition();
				rowDefinition2.Height = GridLength.Star;
				RowDefinition rowDefinition3 = new RowDefinition();
				rowDefinition3.Height = new GridLength(1);
				RowDefinition rowDefinition4 = new RowDefinition();
				rowDefinition4.Height = GridLength.Star;
				RowDefinition rowDefinition5 = new RowDefinition();
				rowDefinition5.Height = new GridLength(1);
				RowDefinition rowDefinition6 = new RowDefinition();
				rowDefinition6.Height = GridLength.Star;
				RowDefinition rowDefinition7 = new RowDefinition();
				rowDefinition7.Height = new GridLength(1);
				// Columns 0, 3 and 6 are 1 unit wide, columns 1 and 5 take 0.4 star, and columns 2
				// and 4 take 1 star each. For example, a cell 283 units wide leaves 280 after the
				// three thin columns, split 0.4:1:1:0.4 out of 2.8, giving 40, 100, 100 and 40.
				ColumnDefinition columnDefinition = new ColumnDefinition();
				columnDefinition.Width = new GridLength(1);
				ColumnDefinition columnDefinition2 = new ColumnDefinition();
				columnDefinition2.Width = new GridLength(0.4, GridUnitType.Star);
				ColumnDefinition columnDefinition3 = new ColumnDefinition();
				columnDefinition3.Width = GridLength.Star;
				ColumnDefinition columnDefinition4 = new ColumnDefinition();
				columnDefinition4.Width = new GridLength(1);
				ColumnDefinition columnDefinition5 = new ColumnDefinition();
				columnDefinition5.Width = GridLength.Star;
				ColumnDefinition columnDefinition6 = new ColumnDefinition();
				columnDefinition6.Width = new GridLength(0.4, GridUnitType.Star);
				ColumnDefinition columnDefinition7 = new ColumnDefinition();
				columnDefinition7.Width = new GridLength(1);
				Label nozzleLabel = new Label
				{
					Text = " Nozzle",
					FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small"),
					TextColor = Color.Green,
					FontAttributes = FontAttributes.Bold,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start
				};
				// The title sits in the first star row and covers columns 1 to 3, so it crosses
				// the 1-unit middle column.
				Grid.SetColumn(nozzleLabel, 1);
				Grid.SetRow(nozzleLabel, 1);
				Grid.SetColumnSpan(nozzleLabel, 3);
				Label sizeLabel = new Label
				{
					Text = "Size:",
					FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small"),
					TextColor = Color.Black,
					FontAttributes = FontAttributes.Italic,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetColumn(sizeLabel, 2);
				Grid.SetRow(sizeLabel, 3);
				Label nozzleSizeLabel = new Label
				{
					FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small"),
					TextColor = Color.Black
				};
				// The binding has no explicit source, so it reads NozzleSize from whatever object
				// becomes the cell's binding context, and each list item shows its own value.
				nozzleSizeLabel.SetBinding(Label.TextProperty, new Binding("NozzleSize"));
				Grid.SetColumn(nozzleSizeLabel, 4);
				Grid.SetRow(nozzleSizeLabel, 3);
				Label displayTFAUnits = new Label
				{
					StyleId = "DisplayTFAUnits",
					FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small"),
					TextColor = Color.DarkGray,
					HorizontalTextAlignment = TextAlignment.Start,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center
				};
				// The search stops at the first VisualElement in parentValues whose own Resources
				// hold the key, so an earlier entry wins over later ones, and entries that are not
				// VisualElements are skipped. Application resources are consulted only when no
				// element had the key. If neither has it, converter stays null and the binding is
				// built without a converter, which the cast allows.
				object converter = null;
				foreach (object parent in parentValues)
				{
					VisualElement element = parent as VisualElement;
					if (element != null && element.Resources.TryGetValue("NozzleSizeUnits", out converter))
					{
						break;
					}
				}
				if (converter == null && Application.Current != null)
				{
					Application.Current.Resources.TryGetValue("NozzleSizeUnits", out converter);
				}
				// The cast fails at bind time if the resource under this key is not an
				// IValueConverter.
				// Units text is derived from the same NozzleSize value, so a change in size also
				// changes the displayed unit.
				displayTFAUnits.SetBinding(Label.TextProperty, new Binding("NozzleSize", BindingMode.OneWay, (IValueConverter)converter));
				Grid.SetColumn(displayTFAUnits, 5);
				Grid.SetRow(displayTFAUnits, 3);
				Label quantityLabel = new Label
				{
					Text = "Quantity:",
					FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small"),
					TextColor = Color.Black,
					FontAttributes = FontAttributes.Italic,
					HorizontalOptions = LayoutOptions.CenterAndExpand,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetColumn(quantityLabel, 2);
				Grid.SetRow(quantityLabel, 5);
				Label nozzleQuantityLabel = new Label
				{
					FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small"),
					TextColor = Color.Black
				};
				// The quantity value goes in column 4 of row 5, lined up under the size value in
				// row 3.
				nozzleQuantityLabel.SetBinding(Label.TextProperty, new Binding("NozzleQuantity"));
				Grid.SetColumn(nozzleQuantityLabel, 4);
				Grid.SetRow(nozzleQuantityLabel, 5);
				// The top border (row 0) and the bottom border (row 6) span columns 0 to 5. The
				// left border (column 0) and the right border (column 6) span rows 0 to 5.
				BoxView topBorder = new BoxView
				{
					BackgroundColor = Color.DarkGray
				};
				Grid.SetColumn(topBorder, 0);
				Grid.SetRow(topBorder, 0);
				Grid.SetColumnSpan(topBorder, 6);
				BoxView bottomBorder = new BoxView
				{
					BackgroundColor = Color.DarkGray
				};
				Grid.SetColumn(bottomBorder, 0);
				Grid.SetRow(bottomBorder, 6);
				Grid.SetColumnSpan(bottomBorder, 6);
				BoxView leftBorder = new BoxView
				{
					BackgroundColor = Color.DarkGray
				};
				Grid.SetColumn(leftBorder, 0);
				Grid.SetRow(leftBorder, 0);
				Grid.SetRowSpan(leftBorder, 6);
				BoxView rightBorder = new BoxView
				{
					BackgroundColor = Color.DarkGray
				};
				Grid.SetColumn(rightBorder, 6);
				Grid.SetRow(rightBorder, 0);
				Grid.SetRowSpan(rightBorder, 6);
				List<View> cellViews = new List<View>
				{
					nozzleLabel,
					sizeLabel,
					nozzleSizeLabel,
					displayTFAUnits,
					quantityLabel,
					nozzleQuantityLabel,
					topBorder,
					bottomBorder,
					leftBorder,
					rightBorder
				};
				// Zero row and column spacing keeps the 1-unit tracks flush against their
				// neighbours. The 5-unit bottom margin leaves a gap below each cell.
				Grid grid = new Grid
				{
					BackgroundColor = Color.White,
					RowSpacing = 0.0,
					ColumnSpacing = 0.0,
					Margin = new Thickness(0.0, 0.0, 0.0, 5.0),
					RowDefinitions = 
					{
						rowDefinition,
						rowDefinition2,
						rowDefinition3,
						rowDefinition4,
						rowDefinition5,
						rowDefinition6,
						rowDefinition7
					},
					ColumnDefinitions = 
					{
						columnDefinition,
						columnDefinition2,
						columnDefinition3,
						columnDefinition4,
						columnDefinition5,
						columnDefinition6,
						columnDefinition7
					}
				};
				// Children are added in the order of cellViews, and each one keeps the row, column
				// and span set on it above.
				foreach (View view in cellViews)
				{
					grid.Children.Add(view);
				}
				ViewCell viewCell = new ViewCell();
				// The name scope attached to the ViewCell lets code holding the cell find the unit
				// label under "DisplayTFAUnits". That name matches the label's StyleId.
				NameScope nameScope = new NameScope();
				NameScope.SetNameScope(viewCell, nameScope);
				((INameScope)nameScope).RegisterName("DisplayTFAUnits", displayTFAUnits);
				viewCell.View = grid;
				return viewCell;
			}
		}
	}
}
