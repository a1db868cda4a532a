using Syncfusion.SfChart.XForms;
using System;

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

        /// <summary>
        /// The chart tab plots EMW against depth for the inputs of the first tab; invalid inputs
        /// leave it empty.
        /// </summary>
        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            if (e.Index == 1)
            {
                if (ValidateInputs())
                {
                    ChartCalculation();
                }
                else
                {
                    chartData.AnnPressurePipeBPResults.Clear();
                }
            }
        }

        /// <summary>
        /// EMW at ten depths down to the pipe length: at each depth the annular loss above it,
        /// over the cased and open-hole sections as MainCalculation sums them, is turned into a
        /// density. X is the EMW in the mud-weight unit, Y the depth in the depth unit.
        /// </summary>
        private void ChartCalculation()
        {
            chartData.AnnPressurePipeBPResults.Clear();

            double depthToImperial = units.DepthToImperial[units.DepthUnit];
            double flowRateToImperial = units.FlowRateToImperial[units.FlowRateUnit];
            double mudWeightToImperial = units.MudWeightToImperial[units.MudWeightUnit];
            double holesizeToImperial = units.HoleSizeToImperial[units.HoleSizeUnit];

            double holeIDinch = Convert.ToDouble(HoleIDEntryTextBox.Value) * holesizeToImperial;
            double csgDepthFT = Convert.ToDouble(CsgDepthEntryTextBox.Value) * depthToImperial;
            double csgIDinch = Convert.ToDouble(CasingIDEntryTextBox.Value) * holesizeToImperial;
            double drillPipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthToImperial;
            double pipeODinch = Convert.ToDouble(PipeODEntryTextBox.Value) * holesizeToImperial;
            double flowRateGPMT = Convert.ToDouble(FlowEntryTextBox.Value) * flowRateToImperial;
            double mdGrPCFT = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightToImperial;
            double pvCPAT = Convert.ToDouble(PVEntryTextBox.Value);
            double ypCPAT = Convert.ToDouble(YPEntryTextBox.Value);

            for (int i = 1; i <= 10; i++)
            {
                double depthMz = drillPipeLength * i / 10;
                double pressureDropMz = AnnularLossToDepth(depthMz, holeIDinch, csgDepthFT, csgIDinch,
                    (annulusID, length) => calculateAnnularPressureDrop(flowRateGPMT, annulusID, pipeODinch, mdGrPCFT, pvCPAT, ypCPAT, length));
                double emwMz = pressureDropMz / 0.051975 / depthMz + mdGrPCFT;
                chartData.AnnPressurePipeBPResults.Add(new DataPoint(emwMz / mudWeightToImperial, depthMz / depthToImperial, 0));
            }
        }

        /// <summary>
        /// The annular loss (psi) from the surface down to a depth, summed over the sections as
        /// MainCalculation sums them: no casing, open hole all the way; a depth inside the casing,
        /// the casing ID all the way; below the shoe, the cased section plus the open hole under
        /// it. gradient gives the loss gradient (psi/ft) for an annulus ID and section length.
        /// </summary>
        internal static double AnnularLossToDepth(double depthMz, double holeID, double casingDepth, double casingID, Func<double, double, double> gradient)
        {
            if (casingDepth == 0)
                return depthMz * gradient(holeID, depthMz);
            else if (depthMz <= casingDepth)
                return depthMz * gradient(casingID, depthMz);
            else
                return casingDepth * gradient(casingID, casingDepth) + (depthMz - casingDepth) * gradient(holeID, depthMz - casingDepth);
        }

    }
}
