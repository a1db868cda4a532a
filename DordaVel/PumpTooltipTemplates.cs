/*
 * Builds the tooltip view for a pumping rate chart. Each subclass passes a caption and the name of
 * the PumpSPMResults property it shows, and LoadDataTemplate puts an SPM column beside that
 * column. The value labels bind by property name, so they fill from the tooltip's BindingContext,
 * a PumpSPMResults row.
 */
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// A pumping rate chart tooltip: the point's SPM beside one series' value, each under its
    /// caption.
    /// </summary>
    public class PumpTooltipTemplate
    {
        internal object[] parentValues;
        internal object root;
        readonly string caption;
        readonly string path;

        protected PumpTooltipTemplate(string caption, string path)
        {
            this.caption = caption;
            this.path = path;
        }

        /// <summary>
        /// Creates new controls on each call, so no two tooltips share labels.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var tooltip = new StackLayout { Orientation = StackOrientation.Horizontal };
            tooltip.Children.Add(CreateColumn("SPM: ", "SPM"));
            tooltip.Children.Add(CreateColumn(caption, path));
            return tooltip;
        }

        static StackLayout CreateColumn(string text, string valuePath)
        {
            var column = new StackLayout { Orientation = StackOrientation.Vertical };
            column.Children.Add(new Label { Text = text });
            var value = new Label();
            // The "N" format gives group separators and two decimals, so 1234.5 shows as "
            // 1,234.50" in an en-US culture.
            value.SetBinding(Label.TextProperty, new Binding(valuePath, stringFormat: " {0:N}"));
            column.Children.Add(value);
            return column;
        }
    }

    public class TotalTooltipTemplate : PumpTooltipTemplate
    {
        public TotalTooltipTemplate() : base("Total: ", "TotalPumpOutput") { }
    }

    public class PumpOneTooltipTemplate : PumpTooltipTemplate
    {
        public PumpOneTooltipTemplate() : base("Pump 1: ", "PumpOne") { }
    }

    public class PumpTwoTooltipTemplate : PumpTooltipTemplate
    {
        public PumpTwoTooltipTemplate() : base("Pump 2: ", "PumpTwo") { }
    }

    public class PumpThreeTooltipTemplate : PumpTooltipTemplate
    {
        public PumpThreeTooltipTemplate() : base("Pump 3: ", "PumpThree") { }
    }

    public class PumpFourTooltipTemplate : PumpTooltipTemplate
    {
        public PumpFourTooltipTemplate() : base("Pump 4: ", "PumpFour") { }
    }
}
