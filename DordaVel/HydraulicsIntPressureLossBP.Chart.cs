using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace DordaVel
{
    public partial class HydraulicsIntPressureLossBP : ContentPage
    {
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

        /// <summary>
        /// The chart tab plots the pressure and the hydrostatic pressure against depth for the
        /// inputs of the first tab; invalid inputs leave it empty.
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
        /// At ten depths down to the pipe length: X the pressure the page shows at that depth
        /// (hydrostatic plus the annular loss above it, or the annular loss alone on the annular
        /// page), YY the hydrostatic pressure, both in the pressure unit; Y the depth in the depth
        /// unit.
        /// </summary>
        private void ChartCalculation()
        {
            chartData.AnnPressurePipeBPResults.Clear();

            double depthFromUser = units.DepthToImperial[units.DepthUnit];
            double pressureFromUser = units.PressureToImperial[units.PressureUnit];
            double mudWeightFromUser = units.MudWeightToImperial[units.MudWeightUnit];
            double holeSizeFromUser = units.HoleSizeToImperial[units.HoleSizeUnit];
            double pipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthFromUser;
            double holeID = Convert.ToDouble(HoleIDEntryTextBox.Value) * holeSizeFromUser;
            double casingDepth = Convert.ToDouble(CsgDepthEntryTextBox.Value) * depthFromUser;
            double casingID = Convert.ToDouble(CasingIDEntryTextBox.Value) * holeSizeFromUser;
            double pipeOD = Convert.ToDouble(PipeODEntryTextBox.Value) * holeSizeFromUser;
            double mudWeight = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightFromUser;

            for (int i = 1; i <= 10; i++)
            {
                double depthMz = pipeLength * i / 10;
                double hydrostaticMz = 0.052 * mudWeight * depthMz;
                double pressureMz = ComputeAnnularPressureDrop("DepthCalculation", depthMz, holeID, casingDepth, casingID, pipeOD);
                if (!annularLossOnly)
                    pressureMz += hydrostaticMz;
                chartData.AnnPressurePipeBPResults.Add(new DataPoint(pressureMz / pressureFromUser, depthMz / depthFromUser, hydrostaticMz / pressureFromUser));
            }
        }
    }
}
