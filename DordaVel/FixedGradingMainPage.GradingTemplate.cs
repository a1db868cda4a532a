/*
 * Shows the saved bit gradings, the fixed-bit list or the roller cone list as RollerBit picks, and
 * lets the user open, add, delete or export them. Opening or adding stores a
 * FixedGradingDescription in app.CurrentFixGradingItem before pushing FixedGradingInputPage, so
 * that item is state shared through the app object. The swipe actions find their item through the
 * tapped label's BindingContext. Report then builds an xlsx in memory with CreateReport and hands
 * it to the ISave dependency service. GradingCellTemplate builds each card in code: a header of
 * bound bit details over a table of eight numbered balls with eight bound results.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Syncfusion.SfDataGrid.XForms;
using Stream = System.IO.Stream;
using Application = Xamarin.Forms.Application;
using Syncfusion.XlsIO;
using Xamarin.Essentials;
using DordaVel.ViewModel;
using DordaVel.Models;

namespace DordaVel
{
    public partial class FixedGradingMainPage : ContentPage
    {
#pragma warning disable RCS1213, IDE0051, RCS1090, CS4014, RCS1012, CS0219, IDE0060, RCS1163, IDE0052, CS0414 // Remove unused private members
		/// <summary>
		/// The running app object holds both grading lists and the current item.
		/// </summary>
		App app = (App)Application.Current;
		Syncfusion.ListView.XForms.SfListView listView;
		DataTemplate LeftSwipeTemplate;

		/// <summary>
		/// True on the roller cone page (RollerGradingMainPage): its list, its title, its report and
		/// the IADC bearing codes in the input page.
		/// </summary>
		protected virtual bool RollerBit => false;

        #region Constructor
        public FixedGradingMainPage(ref MenuGrading menuGrading, ref ReportData reportData)
		{
			InitializeComponent ();
			// This is the same collection object that OnTappedDelete removes from. RollerBit is
			// virtual, so a subclass override already applies here in the constructor.
			listView.ItemsSource = RollerBit ? app.rollerGradingList : app.fixedGradingList;
		}
		#endregion

		#region Event handlers
		void OnPageSizeChanged(object sender, EventArgs e)
		{
		}

		async void OnTapBackArrow(object sender, EventArgs e)
		{
			await Navigation.PopAsync();
		}

		async void OnTappedAddReport(object sender, EventArgs e)
		{
			// A new, empty description becomes the current item before the input page is pushed.
			app.CurrentFixGradingItem = new FixedGradingDescription();
			await Navigation.PushAsync(new FixedGradingInputPage(RollerBit));
		}

		async void OnListViewItemSelected(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
		{
			// The description is a reference type (the `as` casts below need one), so the tapped
			// list item itself becomes current, not a copy.
			app.CurrentFixGradingItem = (FixedGradingDescription)e.ItemData;
			await Navigation.PushAsync(new FixedGradingInputPage(RollerBit));
		}

		async void OnTappedDelete(object sender, EventArgs e)
		{
			// Nothing is removed unless the user answers Yes.
			if (await DisplayAlert("Confirm Delete", "Do you really want to delete?", "Yes", "No"))
			{
				// The sender is the swipe label, and its BindingContext is the swiped card's item.
				FixedGradingDescription item = (sender as View).BindingContext as FixedGradingDescription;

				(RollerBit ? app.rollerGradingList : app.fixedGradingList).Remove(item);
			}
		}

		async void OnTappedReport(object sender, EventArgs e)
		{
			FixedGradingDescription item = (sender as View).BindingContext as FixedGradingDescription;
			// Closes the open swipe before the export starts.
			listView.ResetSwipe();

			// Passes a report category, the file name (the well name plus .xlsx), a MIME type and
			// the report stream to the platform's ISave service.
			await DependencyService.Get<ISave>().SaveAndView(RollerBit ? "RollerBitGrading" : "FixedBitGrading", item.WellName + ".xlsx", "application/msexcel", CreateReport(item));
		}
		#endregion

		#region Templates
		protected virtual object LoadItemTemplate()
		{
			return new GradingCellTemplate().LoadDataTemplate();
		}

		/// <summary>
		/// The swiped card's actions: delete it, or mail it as an Excel report.
		/// </summary>
		object LoadLeftSwipeTemplate()
		{
			// Two action labels go in columns 0 and 1 of a grid 120 units wide.
			var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0, WidthRequest = 120 };
			grid.Children.Add(CreateSwipeAction("Delete", Color.FromHex("#CC0000"), OnTappedDelete), 0, 0);
			grid.Children.Add(CreateSwipeAction("Report", Color.FromHex("#136887"), OnTappedReport), 1, 0);
			return grid;
		}

		/// <summary>
		/// Both handlers cast the tap's sender to View and read the item from its BindingContext.
		/// </summary>
		static Label CreateSwipeAction(string text, Color color, EventHandler tapped)
		{
			var label = new Label
			{
				Text = text,
				BackgroundColor = color,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			tap.Tapped += tapped;
			label.GestureRecognizers.Add(tap);
			return label;
		}
		#endregion

		#region Report
		/// <summary>
		/// One sheet: the title, then a row per value of the grading, its name in column A and
		/// its value in column B.
		/// </summary>
		MemoryStream CreateReport(FixedGradingDescription item)
		{
			// names and values are parallel arrays of 14 entries. An entry at index i lands in row
			// i+2, so adding a field means adding to both arrays at the same index.
			string[] names = { "Well Name", "Rig Name", "Bit Size", "Manufacturer", "Model", "Date",
				"Inner Rows", "Outer Rows", "Dull Char", "Location", "Bearings/Seals", "Gauge", "Other Dull Char", "Reason Pulled" };
			// Uses the same dd.MM.yy date format as the card's header.
			string[] values = { item.WellName, item.RigName, item.BitSize, item.Manufacturer, item.Model, item.Date.ToString("dd.MM.yy"),
				item.InnerRows, item.OuterRows, item.DullChar, item.Location, item.BearingsSeals, item.Gauge, item.OtherDullChar, item.ReasonPulled };
			// The stream is returned undisposed, so the caller owns it.
			MemoryStream stream = new MemoryStream();

			using (ExcelEngine excelEngine = new ExcelEngine())
			{
				IApplication application = excelEngine.Excel;
				// A workbook with a single sheet.
				IWorkbook workbook = application.Workbooks.Create(1);
				IWorksheet worksheet = workbook.Worksheets[0];

				worksheet.Range["A1"].Text = RollerBit ? "Roller Cone Bit Grading Report" : "Fixed Bit Grading Report";
				for (int row = 0; row < names.Length; row++)
				{
					// Range[row, column] is 1-based. Index 0 ("Well Name") goes to A2/B2 under the
					// title in A1, and index 13 goes to row 15.
					worksheet.Range[row + 2, 1].Text = names[row];
					worksheet.Range[row + 2, 2].Text = values[row];
				}

				// The workbook is saved into the stream before it is closed and the engine
				// disposed.
				workbook.SaveAs(stream);
				workbook.Close();
			}
			return stream;
		}
		#endregion

		#region Grading cell template
		private sealed partial class GradingCellTemplate
		{
			private static readonly Xamarin.Forms.Color HeaderTextColor = Xamarin.Forms.Color.FromRgb(5, 50, 66);

			/// <summary>
			/// Order sets the column: result i sits in column 2i+1, under ball i+1. For example,
			/// InnerRows goes to column 1 and ReasonPulled to column 15.
			/// </summary>
			private static readonly string[] ResultPaths =
			{
				"InnerRows", "OuterRows", "DullChar", "Location",
				"BearingsSeals", "Gauge", "OtherDullChar", "ReasonPulled"
			};

			internal object LoadDataTemplate()
			{
				// The card is a ViewCell whose View is mainGrid.
				var cell = new ViewCell();

				var mainGrid = new Grid
				{
					StyleId = "mainGrid",
					ColumnSpacing = 0,
					RowSpacing = 0,
					Margin = new Thickness(0),
					BackgroundColor = Xamarin.Forms.Color.Lavender
				};
				// Gives the cell its own name scope and registers mainGrid in it as "mainGrid".
				var nameScope = new Xamarin.Forms.Internals.NameScope();
				Xamarin.Forms.Internals.NameScope.SetNameScope(cell, nameScope);
				((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("mainGrid", mainGrid);
				// An auto-height header row sits above a star-height grading table.
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

				// Bit header: well, rig, size, maker, model and date
				var headerGrid = new Grid { Margin = new Thickness(0), RowSpacing = 0 };
				Grid.SetRow(headerGrid, 0);
				// Rows 0, 3 and 4 and columns 0 and 4 are 2-unit borders. The labels fill rows 1–2
				// and columns 1–3.
				headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
				headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
				headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2) });
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2) });

				// The arguments are path, row, column. WellName goes to row 1, column 1, and Date
				// to row 2, column 3.
				headerGrid.Children.Add(CreateHeaderLabel("WellName", 1, 1, true));
				headerGrid.Children.Add(CreateHeaderLabel("RigName", 2, 1, true));
				headerGrid.Children.Add(CreateHeaderLabel("BitSize", 1, 2, false));
				headerGrid.Children.Add(CreateHeaderLabel("Manufacturer", 2, 2, false));
				headerGrid.Children.Add(CreateHeaderLabel("Model", 1, 3, false));
				headerGrid.Children.Add(CreateHeaderLabel("Date", 2, 3, false, "{0:dd.MM.yy}"));
				// CreateLine takes column first, the reverse of CreateHeaderLabel. This call is
				// the top border across all 5 columns.
				headerGrid.Children.Add(CreateLine(0, 0, 5, 1));
				headerGrid.Children.Add(CreateLine(0, 0, 1, 5));
				headerGrid.Children.Add(CreateLine(4, 0, 1, 5));
				mainGrid.Children.Add(headerGrid);

				// Dull grading table
				var gradingGrid = new Grid { Margin = new Thickness(0) };
				Grid.SetRow(gradingGrid, 1);
				// Row 0 holds the title, 1 the balls, 2 a divider, 3 the results and 4 the bottom
				// border.
				gradingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
				gradingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
				gradingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
				gradingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
				gradingGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
				for (int column = 0; column < 17; column++)
				{
					GridLength width;
					// The 17 columns are borders at 0 and 16, eight star columns at odd indexes
					// 1–15, and 1-unit dividers at even indexes 2–14.
					if (column == 0 || column == 16)
						width = new GridLength(2);
					else if (column % 2 == 1)
						width = GridLength.Star;
					else
						width = new GridLength(1);
					gradingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
				}

				// Horizontal lines at row 4, row 2 and row 0. The row-0 line is added before the
				// title label, so the title is drawn over it.
				gradingGrid.Children.Add(CreateLine(0, 4, 17, 1));
				gradingGrid.Children.Add(CreateLine(0, 2, 17, 1));
				gradingGrid.Children.Add(CreateLine(0, 0, 17, 1));
				gradingGrid.Children.Add(CreateLine(0, 0, 1, 5));
				gradingGrid.Children.Add(CreateLine(16, 0, 1, 5));
				// Seven dividers, at columns 2, 4 … 14, run through all five rows.
				for (int column = 2; column <= 14; column += 2)
				{
					gradingGrid.Children.Add(CreateLine(column, 0, 1, 5));
				}

				var titleLabel = new Label
				{
					Text = "Dull Grading",
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				Grid.SetRow(titleLabel, 0);
				Grid.SetColumn(titleLabel, 0);
				Grid.SetColumnSpan(titleLabel, 17);
				gradingGrid.Children.Add(titleLabel);

				for (int number = 1; number <= 8; number++)
				{
					// Ball n goes to column 2n−1, so ball 1 is in column 1 and ball 8 in column
					// 15. Its number label is added after it in the same cell.
					int column = number * 2 - 1;

					var ball = new BoxView();
					Grid.SetColumn(ball, column);
					Grid.SetRow(ball, 1);
					ball.SetDynamicResource(VisualElement.StyleProperty, "BoxViewBall");
					gradingGrid.Children.Add(ball);

					var numberLabel = new Label { Text = number.ToString() };
					Grid.SetColumn(numberLabel, column);
					Grid.SetRow(numberLabel, 1);
					gradingGrid.Children.Add(numberLabel);
				}

				for (int index = 0; index < ResultPaths.Length; index++)
				{
					var resultLabel = new Label();
					Grid.SetColumn(resultLabel, index * 2 + 1);
					Grid.SetRow(resultLabel, 3);
					// Each result label binds its text to one property path of the card's item.
					resultLabel.SetBinding(Label.TextProperty, ResultPaths[index]);
					resultLabel.SetDynamicResource(VisualElement.StyleProperty, "GradingResults");
					gradingGrid.Children.Add(resultLabel);
				}

				mainGrid.Children.Add(gradingGrid);

				cell.View = mainGrid;
				return cell;
			}

			private static Label CreateHeaderLabel(string path, int row, int column, bool emphasized, string stringFormat = null)
			{
				var label = new Label();
				label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
				Grid.SetRow(label, row);
				Grid.SetColumn(label, column);
				label.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
				label.TextColor = HeaderTextColor;
				if (emphasized)
					label.FontAttributes = FontAttributes.Italic | FontAttributes.Bold;
				return label;
			}

			private static BoxView CreateLine(int column, int row, int columnSpan, int rowSpan)
			{
				var line = new BoxView();
				Grid.SetColumn(line, column);
				Grid.SetRow(line, row);
				// Spans are set only above 1, since 1 is the Grid default.
				if (columnSpan > 1)
					Grid.SetColumnSpan(line, columnSpan);
				if (rowSpan > 1)
					Grid.SetRowSpan(line, rowSpan);
				return line;
			}
		}
		#endregion
	}
}
