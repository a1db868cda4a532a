using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HydraulicsIntPressureLossBP : ContentPage
    {
        public HydraulicsIntPressureLossBP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chart tooltip showing the pressure loss and the secondary axis value
        /// </summary>
        private DataTemplate CreatePressureLossTemplate()
        {
            // The template calls the factory for each tooltip, so every tooltip gets its own
            // layout and no view is shared between them.
            return new DataTemplate(() => CreateTooltipLayout("Pressure Loss :", "XAxis"));
        }

        /// <summary>
        /// Chart tooltip showing the hydrostatic pressure and the secondary axis value
        /// </summary>
        private DataTemplate CreateHydrostaticTemplate()
        {
            return new DataTemplate(() => CreateTooltipLayout("Hydrostatic :", "YYAxis"));
        }

        private View CreateTooltipLayout(string caption, string valuePath)
        {
            var layout = new StackLayout { Orientation = StackOrientation.Vertical };

            var valueRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            valueRow.Children.Add(new Label { Text = caption });
            var valueLabel = new Label();
            // N format adds group separators and two decimals in the current culture, so 1234.5
            // shows as " 1,234.50" with en-US settings.
            valueLabel.SetBinding(Label.TextProperty, new Binding(valuePath, stringFormat: " {0:N}"));
            valueRow.Children.Add(valueLabel);
            layout.Children.Add(valueRow);

            var axisRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            var axisTitleLabel = new Label();
            // The caption follows SecondaryChartTitle's Text, so renaming that axis title also
            // relabels the tooltips.
            axisTitleLabel.SetBinding(Label.TextProperty, new Binding("Text", source: SecondaryChartTitle));
            axisRow.Children.Add(axisTitleLabel);
            var axisValueLabel = new Label();
            // Both templates show the YAxis value in this row.
            axisValueLabel.SetBinding(Label.TextProperty, new Binding("YAxis", stringFormat: " {0:N}"));
            axisRow.Children.Add(axisValueLabel);
            layout.Children.Add(axisRow);

            return layout;
        }
    }
}
