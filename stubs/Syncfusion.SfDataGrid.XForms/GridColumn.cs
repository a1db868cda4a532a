// Stand-in for Syncfusion.SfDataGrid.XForms.GridColumn, GridTextColumn and GridCell. A column
// shows each item's MappingName property under HeaderText; DisplayBinding (a plain property, so
// that XAML assigns the <Binding> element as a value) and Format say how the value is written.
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public class GridColumn : BindableObject
    {
        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(GridColumn));

        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        public string MappingName { get; set; }

        public BindingBase DisplayBinding { get; set; }

        public string Format { get; set; }

        public bool IsHidden { get; set; }

        public FontAttributes HeaderFontAttribute { get; set; }

        public TextAlignment HeaderTextAlignment { get; set; }

        public TextAlignment TextAlignment { get; set; }

        // A Style with TargetType GridCell.
        public Style CellStyle { get; set; }
    }

    public class GridTextColumn : GridColumn
    {
    }

    // The cell a column's CellStyle targets.
    public class GridCell : View
    {
    }
}
