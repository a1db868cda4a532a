using Syncfusion.SfChart.XForms;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    public partial class HydraulicsECDBP
    {

        /// <summary>
        /// Template for point labels: EMW from the point's XAxis, depth from YAxis.
        /// </summary>
        private DataTemplate CreateChartLabelTemplate()

        {

            // The factory runs per label, so each label gets its own controls and bindings.
            return new DataTemplate(() =>

            {

                var emwValueLabel = new Label();

                // "N" adds group separators and two decimals in the current culture, e.g. 1234.5
                // shows " 1,234.50".
                emwValueLabel.SetBinding(Label.TextProperty, new Binding("XAxis", stringFormat: " {0:N}"));



                var emwStack = new StackLayout

                {

                    Orientation = StackOrientation.Horizontal,

                    Children =

                    {

                        new Label { Text = "EMW :" },

                        emwValueLabel

                    }

                };



                var depthTitleLabel = new Label();

                // The explicit source reads the axis title's Text, not the data point.
                depthTitleLabel.SetBinding(Label.TextProperty, new Binding("Text", source: this.SecondaryChartTitle));



                var depthValueLabel = new Label();

                depthValueLabel.SetBinding(Label.TextProperty, new Binding("YAxis", stringFormat: " {0:N}"));



                var depthStack = new StackLayout

                {

                    Orientation = StackOrientation.Horizontal,

                    Children =

                    {

                        depthTitleLabel,

                        depthValueLabel

                    }

                };



                return new StackLayout

                {

                    Orientation = StackOrientation.Vertical,

                    Children =

                    {

                        emwStack,

                        depthStack

                    }

                };

            });

        }

    }
}
