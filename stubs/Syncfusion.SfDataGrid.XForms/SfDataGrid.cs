// Stand-in for Syncfusion.SfDataGrid.XForms.SfDataGrid, the data grid. It holds ItemsSource and
// its Columns (a row per item, a cell per column read through MappingName) and passes its
// BindingContext on to the columns. It is a ContentView only so that it has the Padding the
// callers set (SetValue(Layout.PaddingProperty, ...)); it adds no child views.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.SfDataGrid.XForms
{
    public class SfDataGrid : ContentView
    {
        public SfDataGrid()
        {
            Columns.CollectionChanged += OnColumnsChanged;
        }

        public object ItemsSource { get; set; }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public DataGridStyle GridStyle { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var column in Columns)
                SetInheritedBindingContext(column, BindingContext);
        }

        void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (GridColumn column in e.NewItems)
                    SetInheritedBindingContext(column, BindingContext);
        }
    }

    // The grid's look; the app derives its own styles (Dark) from it.
    public class DataGridStyle
    {
    }
}

namespace Syncfusion.SfDataGrid.XForms.Grouping
{
    // FixedGradingMainPage imports this namespace and uses none of its types.
    internal static class NamespaceHolder
    {
    }
}
