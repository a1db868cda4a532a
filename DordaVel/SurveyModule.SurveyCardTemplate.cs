/*
 * Builds in code the list cell that shows one bound item as a framed card: an icon and a header
 * with name, date, count and chart image, then a detail grid of depth, inclination and azimuth
 * start and end values, with Plot, Edit and Delete buttons below. LoadDataTemplate creates all of
 * the views and binds their labels to properties of the cell's item. Its helpers lay out repeated
 * caption and value labels, find value converters and draw thin divider lines. The buttons and the
 * converter lookup both go through root, so it must be set before LoadDataTemplate is called.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DordaVel
{
	public partial class SurveyModule : ContentPage
	{
		private sealed partial class SurveyCardTemplate
		{
			/// <summary>
			/// Owning page: its click handlers are attached to every card's buttons, and its
			/// Resources are searched first for converters.
			/// </summary>
			internal SurveyModule root;

			/// <summary>
			/// Returns a new ViewCell on each call, so every row gets its own views and bindings.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var cell = new ViewCell();
				var frame = new Frame();
				var mainGrid = new Grid();
				var headerGrid = new Grid();
				var subGrid = new Grid();

				// The scope is attached to the cell, so names resolve within each card; the header
				// grid is registered as "MainGrid", which differs from "mainGrid" only by case.
				var nameScope = new NameScope();
				NameScope.SetNameScope(cell, nameScope);
				RegisterName(nameScope, "frame", frame);
				RegisterName(nameScope, "mainGrid", mainGrid);
				RegisterName(nameScope, "MainGrid", headerGrid);
				RegisterName(nameScope, "subGrid", subGrid);

				frame.HasShadow = true;
				frame.Padding = new Thickness(2);
				frame.Margin = new Thickness(0, 2, 0, 2);
				frame.BorderColor = Color.LightBlue;

				mainGrid.ColumnSpacing = 0;
				mainGrid.Margin = new Thickness(0.5);
				mainGrid.BackgroundColor = Color.Lavender;
				mainGrid.RowSpacing = 0;
				// The icon column takes 0.3 star against the content's 1 star after a 2-unit
				// divider, so the icon gets about 0.3/1.3, or 23%, of the remaining width.
				mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });
				mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2) });
				mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
				// The second row's height comes from the item's Height property, so the item sets
				// how tall the detail area is.
				var detailRow = new RowDefinition();
				detailRow.SetBinding(RowDefinition.HeightProperty, new Binding("Height"));
				mainGrid.RowDefinitions.Add(detailRow);

				var iconStack = new StackLayout
				{
					Spacing = 0,
					HeightRequest = 60,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				Grid.SetColumn(iconStack, 0);
				Grid.SetRow(iconStack, 0);
				iconStack.Children.Add(new Image
				{
					Source = "SurveyList.png",
					Scale = 0.8,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 60
				});
				mainGrid.Children.Add(iconStack);

				// No row is set, so the divider defaults to row 0 and spans only the header row.
				var divider = new BoxView { BackgroundColor = Color.DarkBlue };
				Grid.SetColumn(divider, 1);
				mainGrid.Children.Add(divider);

				Grid.SetColumn(headerGrid, 2);
				Grid.SetRow(headerGrid, 0);
				headerGrid.RowSpacing = 0;
				headerGrid.ColumnSpacing = 0;
				// The header is a 3 by 3 grid with auto-height rows, but only rows 0 and 1 receive
				// content.
				for (int i = 0; i < 3; i++)
					headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				for (int i = 0; i < 3; i++)
					headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				// The name spans columns 0 and 1 and is cut at the end when it is too long; the
				// date takes column 2.
				var nameLabel = new Label
				{
					LineBreakMode = LineBreakMode.TailTruncation,
					FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
					FontAttributes = FontAttributes.Bold,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					TextColor = Color.DarkGreen,
					Margin = new Thickness(5, 2, 0, 0)
				};
				Grid.SetColumn(nameLabel, 0);
				Grid.SetRow(nameLabel, 0);
				Grid.SetColumnSpan(nameLabel, 2);
				nameLabel.SetBinding(Label.TextProperty, new Binding("SurveyName"));
				headerGrid.Children.Add(nameLabel);

				var dateLabel = new Label
				{
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					TextColor = Color.Maroon,
					Margin = new Thickness(0, 2, 0, 0)
				};
				Grid.SetColumn(dateLabel, 2);
				Grid.SetRow(dateLabel, 0);
				// The date is formatted as day.month.two-digit year.
				dateLabel.SetBinding(Label.TextProperty, new Binding("Date", stringFormat: "{0:dd.MM.yy}"));
				headerGrid.Children.Add(dateLabel);

				// A fixed caption with no binding; the bound count sits to its right in column 1.
				var countCaption = new Label
				{
					Text = " # Surveys: ",
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					FontAttributes = FontAttributes.None,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					TextColor = Color.Maroon
				};
				Grid.SetColumn(countCaption, 0);
				Grid.SetRow(countCaption, 1);
				Grid.SetColumnSpan(countCaption, 2);
				headerGrid.Children.Add(countCaption);

				var countLabel = new Label
				{
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					FontAttributes = FontAttributes.None,
					HorizontalTextAlignment = TextAlignment.Start,
					VerticalTextAlignment = TextAlignment.Center,
					TextColor = Color.Maroon
				};
				Grid.SetColumn(countLabel, 1);
				Grid.SetRow(countLabel, 1);
				countLabel.SetBinding(Label.TextProperty, new Binding("TotalSurveyStations"));
				headerGrid.Children.Add(countLabel);

				// The chart image shares row 1 with the count, in the third column.
				var chartStack = new StackLayout
				{
					Spacing = 0,
					HeightRequest = 30,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				Grid.SetColumn(chartStack, 2);
				Grid.SetRow(chartStack, 1);
				var chartImage = new Image
				{
					Scale = 0.8,
					VerticalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 30
				};
				chartImage.SetBinding(Image.SourceProperty, new Binding("ChartIcon"));
				chartStack.Children.Add(chartImage);
				headerGrid.Children.Add(chartStack);
				mainGrid.Children.Add(headerGrid);

				Grid.SetRow(subGrid, 1);
				Grid.SetColumn(subGrid, 0);
				Grid.SetColumnSpan(subGrid, 3);
				subGrid.RowSpacing = 0;
				subGrid.BackgroundColor = Color.WhiteSmoke;
				subGrid.ColumnSpacing = 0;
				// Rows 1, 3, 5 and 7 are 1 unit high and carry the horizontal lines, rows 2, 4 and
				// 6 hold the three measurements, and star row 8 takes the buttons.
				var rowHeights = new[]
				{
					new GridLength(5), new GridLength(1), GridLength.Auto, new GridLength(1), GridLength.Auto,
					new GridLength(1), GridLength.Auto, new GridLength(1), GridLength.Star
				};
				foreach (var height in rowHeights)
					subGrid.RowDefinitions.Add(new RowDefinition { Height = height });
				// Even columns (0, 2, ..., 10) are 1 unit wide and odd ones share the rest, so
				// content sits in columns 1, 3, 5, 7 and 9.
				for (int i = 0; i < 11; i++)
					subGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = i % 2 == 0 ? new GridLength(1) : GridLength.Star });

				// Fills rows 1 to 8 across all 11 columns, below the 5-unit top gap.
				var background = new BoxView { BackgroundColor = Color.WhiteSmoke };
				Grid.SetColumn(background, 0);
				Grid.SetRow(background, 1);
				Grid.SetColumnSpan(background, 11);
				Grid.SetRowSpan(background, 8);
				subGrid.Children.Add(background);

				AddMeasurementRow(subGrid, 2, "Depth", "StartDepth", "EndDepth", "DepthUnitSurv");
				AddMeasurementRow(subGrid, 4, "Inc", "StartInc", "EndInc", "AngleSign");
				AddMeasurementRow(subGrid, 6, "Azi", "StartAzi", "EndAzi", "AngleSign");

				// The first two calls draw vertical lines at columns 0 and 10 across rows 1 to 7;
				// the rest draw horizontal lines at rows 1, 7, 3 and 5, boxing the three
				// measurement rows.
				subGrid.Children.Add(CreateLine(1, 0, 1, 7));
				subGrid.Children.Add(CreateLine(1, 10, 1, 7));
				subGrid.Children.Add(CreateLine(1, 0, 11, 1));
				subGrid.Children.Add(CreateLine(7, 0, 11, 1));
				subGrid.Children.Add(CreateLine(3, 0, 11, 1));
				subGrid.Children.Add(CreateLine(5, 0, 11, 1));

				var buttonStack = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(5)
				};
				Grid.SetRow(buttonStack, 8);
				Grid.SetColumn(buttonStack, 0);
				Grid.SetColumnSpan(buttonStack, 11);

				var plot = new Button
				{
					Text = " Plot ",
					HorizontalOptions = LayoutOptions.FillAndExpand,
					CornerRadius = 6,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
					BackgroundColor = new Color(0, 0.8, 0, 1),
					TextColor = Color.White,
					HeightRequest = 40
				};
				// Every card attaches the same root handlers, so one method on the page handles
				// that button for all rows.
				plot.Clicked += root.OnClickedPlot;
				buttonStack.Children.Add(plot);

				var edit = new Button
				{
					Text = " Edit",
					CornerRadius = 6,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
					BackgroundColor = new Color(1, 0.8, 0, 1),
					TextColor = Color.White,
					HeightRequest = 35
				};
				edit.Clicked += root.OnClickedEdit;
				buttonStack.Children.Add(edit);

				var delete = new Button
				{
					Text = "Delete",
					HorizontalOptions = LayoutOptions.FillAndExpand,
					CornerRadius = 6,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
					BackgroundColor = new Color(0.8, 0, 0, 1),
					TextColor = Color.White,
					Padding = new Thickness(0),
					Margin = new Thickness(0)
				};
				delete.Clicked += root.OnClickDelete;
				buttonStack.Children.Add(delete);

				subGrid.Children.Add(buttonStack);
				mainGrid.Children.Add(subGrid);

				// The detail grid goes in row 1 under the icon and header, then the frame wraps
				// the whole card.
				frame.Content = mainGrid;
				cell.View = frame;
				return cell;
			}

			/// <summary>
			/// Registers the element under the name and copies that name into StyleId only when
			/// StyleId is unset, so an existing one is kept.
			/// </summary>
			private static void RegisterName(INameScope nameScope, string name, Element element)
			{
				nameScope.RegisterName(name, element);
				if (element.StyleId == null)
					element.StyleId = name;
			}

			/// <summary>
			/// Fills one measurement row: title in column 1, "Start:" and its value in 3 and 5,
			/// "End:" and its value in 7 and 9.
			/// </summary>
			private void AddMeasurementRow(Grid grid, int row, string title, string startPath, string endPath, string converterKey)
			{
				grid.Children.Add(CreateCaption(title, 1, row, TextAlignment.Center));
				grid.Children.Add(CreateCaption("Start:", 3, row, TextAlignment.End));
				grid.Children.Add(CreateValue(startPath, converterKey, 5, row));
				grid.Children.Add(CreateCaption("End:", 7, row, TextAlignment.End));
				grid.Children.Add(CreateValue(endPath, converterKey, 9, row));
			}

			/// <summary>
			/// Builds a small bold italic caption placed at the given cell.
			/// </summary>
			private static Label CreateCaption(string text, int column, int row, TextAlignment horizontalAlignment)
			{
				var label = new Label
				{
					Text = text,
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					FontAttributes = FontAttributes.Italic | FontAttributes.Bold,
					HorizontalTextAlignment = horizontalAlignment,
					VerticalTextAlignment = TextAlignment.Center,
					TextColor = Color.Maroon
				};
				Grid.SetColumn(label, column);
				Grid.SetRow(label, row);
				return label;
			}

			/// <summary>
			/// Any converterKey other than "DepthUnitSurv" is looked up as a converter resource and
			/// used on a plain binding to path.
			/// </summary>
			private Label CreateValue(string path, string converterKey, int column, int row)
			{
				var label = new Label
				{
					FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
					FontAttributes = FontAttributes.None,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					TextColor = Color.Maroon
				};
				Grid.SetColumn(label, column);
				Grid.SetRow(label, row);
				// A depth carries its own survey's unit, not the app-wide one that the input and plot pages set.
				if (converterKey == "DepthUnitSurv")
					label.SetBinding(Label.TextProperty, new MultiBinding { StringFormat = "{0} {1}", Bindings = { new Binding(path), new Binding("SurveyUnit") } });
				else
					label.SetBinding(Label.TextProperty, new Binding(path, converter: FindConverter(converterKey)));
				return label;
			}

			/// <summary>
			/// Searches the page's resources first, then the application's; the application lookup
			/// is not guarded, so a key missing from both fails there, as does a resource that is
			/// not an IValueConverter.
			/// </summary>
			private IValueConverter FindConverter(string key)
			{
				object converter;
				if (root.Resources != null && root.Resources.TryGetValue(key, out converter))
					return (IValueConverter)converter;
				return (IValueConverter)Application.Current.Resources[key];
			}

			/// <summary>
			/// Arguments come in the order row, column, columnSpan, rowSpan; a span is set only
			/// above 1 because 1 is already the grid's default.
			/// </summary>
			private static BoxView CreateLine(int row, int column, int columnSpan, int rowSpan)
			{
				var line = new BoxView { BackgroundColor = Color.LightBlue };
				Grid.SetRow(line, row);
				Grid.SetColumn(line, column);
				if (columnSpan > 1)
					Grid.SetColumnSpan(line, columnSpan);
				if (rowSpan > 1)
					Grid.SetRowSpan(line, rowSpan);
				return line;
			}
		}
	}
}
