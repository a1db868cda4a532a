/*
 * Builds chart tooltip templates for the page, picks slider ranges from the app's current unit
 * selections, and supplies value converters for bindings. Each picker settings class reads one
 * unit from the application object in its constructor, so an instance reflects the units at the
 * moment it is created. The float converters turn a double into a rounded string and parse text
 * back with TryParse. Most of them first check a flag on the app object: when it is set, they
 * clear it and show a stored app value in place of the bound one, for that single Convert call
 * only. The unit plot converters ignore the bound value and build axis titles from the current
 * unit names.
 */
using System;
using System.Globalization;
using Syncfusion.XForms.TabView;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfRangeSlider.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Syncfusion.SfNumericTextBox.XForms;
namespace DordaVel
{
    public partial class BitNozzleVelocMainPage : ContentPage
    {
        /// <summary>
        /// The factory runs each time the chart needs a tooltip, so every tooltip gets a new layout
        /// that pairs flow with the item's YAxis value.
        /// </summary>
        private DataTemplate VelocityTooltipTemplate()
        {
            return new DataTemplate(() => CreateTooltipLayout("Velocity   :", "YAxis"));
        }

        /// <summary>
        /// The layout is the same as the velocity tooltip, but it reads YYAxis under a TFA caption.
        /// </summary>
        private DataTemplate TFATooltipTemplate()
        {
            return new DataTemplate(() => CreateTooltipLayout("TFA   :", "YYAxis"));
        }

        /// <summary>
        /// Builds two horizontal rows, one for flow and one for a value the caller chooses. Each
        /// row has a fixed caption label and then a label bound to a property of the tooltip's
        /// binding context, so valuePath must name a property on the bound item.
        /// </summary>
        internal static StackLayout CreateTooltipLayout(string valueCaption, string valuePath)
        {
            StackLayout layout = new StackLayout { Orientation = StackOrientation.Vertical };

            StackLayout flowRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            flowRow.Children.Add(new Label { Text = "Flow :" });
            Label flowValue = new Label();
            // The "N" format with no precision uses the culture's default decimal count and group
            // separators, so 1234.5 becomes " 1,234.50" under en-US. The leading space keeps the
            // number apart from the caption.
            flowValue.SetBinding(Label.TextProperty, new Binding("XAxis", stringFormat: " {0:N}"));
            flowRow.Children.Add(flowValue);
            layout.Children.Add(flowRow);

            StackLayout valueRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            valueRow.Children.Add(new Label { Text = valueCaption });
            Label valueLabel = new Label();
            // This row is formatted the same way as the flow row; only the caption and the path
            // differ between the two template methods.
            valueLabel.SetBinding(Label.TextProperty, new Binding(valuePath, stringFormat: " {0:N}"));
            valueRow.Children.Add(valueLabel);
            layout.Children.Add(valueRow);

            return layout;
        }
    }
    /// <summary>
    /// Holds slider range settings for hole size, chosen once in the constructor from the unit
    /// currently selected on the app.
    /// </summary>
    public class HoleSizePickerSettings
    {
        /// <summary>
        /// Field initializers run before the constructor body, so app is already set when the unit
        /// check runs.
        /// </summary>
        private App app = (App)Xamarin.Forms.Application.Current;
        public double maximumSlide { get; set; }
        public double tickFrequency { get; set; }
        public double toolTipPrecision { get; set; }
        public double stepFrequency { get; set; }
        public HoleSizePickerSettings()
        {
            // These zeros are the result when the unit matches neither array entry, which leaves a
            // slider with no range and a zero step.
            maximumSlide = 0;
            tickFrequency = 0;
            toolTipPrecision = 0;
            stepFrequency = 0;
            // Only the first two entries of HoleSizeUnitsArray are handled, and the first matching
            // branch wins.
            if (app.drillingUnits.HoleSizeUnit == app.drillingUnits.HoleSizeUnitsArray[0])
            {
                maximumSlide = 50;
                tickFrequency = 5;
                toolTipPrecision = 0;
                // A step of 1 with tooltip precision 0 keeps values whole, with ticks every 5
                // across 0 to 50.
                stepFrequency = 1;
            }
            else if (app.drillingUnits.HoleSizeUnit == app.drillingUnits.HoleSizeUnitsArray[1])
            {
                maximumSlide = 1400;
                tickFrequency = 400;
                toolTipPrecision = 0;
                stepFrequency = 1;
            }

        }
    }
    /// <summary>
    /// Holds flow slider settings and handles three flow units; any other unit keeps the zero
    /// defaults.
    /// </summary>
    public class FlowPickerSettings
    {
        private App app = (App)Xamarin.Forms.Application.Current;
        public double maximumSlide { get; set; }
        public double tickFrequency { get; set; }
        public double toolTipPrecision { get; set; }
        public double stepFrequency { get; set; }
        public FlowPickerSettings()
        {
            maximumSlide = 0;
            tickFrequency = 0;
            toolTipPrecision = 0;
            stepFrequency = 0;
            if (app.drillingUnits.FlowRateUnit == app.drillingUnits.FlowUnitsArray[0])
            {
                maximumSlide = 2000;
                tickFrequency = 300;
                toolTipPrecision = 0;
                stepFrequency = 1;
            }
            else if (app.drillingUnits.FlowRateUnit == app.drillingUnits.FlowUnitsArray[1])
            {
                maximumSlide = 7600;
                tickFrequency = 2000;
                toolTipPrecision = 0;
                stepFrequency = 1;
            }
            else if (app.drillingUnits.FlowRateUnit == app.drillingUnits.FlowUnitsArray[2])
            {
                // The third flow unit uses a small range with a hundredths step and a two-digit
                // tooltip, so 0 to 7 gives 700 steps of 0.01.
                maximumSlide = 7;
                tickFrequency = 1;
                toolTipPrecision = 2;
                stepFrequency = 0.01;
            }

        }
    }
    /// <summary>
    /// Unlike the other settings classes, this one adds a minimum, because each handled mud weight
    /// unit starts above zero.
    /// </summary>
    public class MWPickerSettings
    {
        private App app = (App)Xamarin.Forms.Application.Current;
        public double maximumSlide { get; set; }
        public double minimumSlide { get; set; }
        public double tickFrequency { get; set; }
        public double toolTipPrecision { get; set; }
        public double stepFrequency { get; set; }
        public MWPickerSettings()
        {
            // In the unmatched case, minimum and maximum are both 0, so the slider has an empty
            // range.
            minimumSlide = 0;
            maximumSlide = 0;
            tickFrequency = 0;
            toolTipPrecision = 0;
            stepFrequency = 0;
            if (app.drillingUnits.MudWeightUnit == app.drillingUnits.MudWeightUnitsArray[0])
            {
                minimumSlide = 8.3;
                maximumSlide = 20;
                tickFrequency = 6.7;
                stepFrequency = 0.1;
                toolTipPrecision = 1;
            }
            else if (app.drillingUnits.MudWeightUnit == app.drillingUnits.MudWeightUnitsArray[1])
            {
                minimumSlide = 60;
                maximumSlide = 150;
                tickFrequency = 30;
                toolTipPrecision = 1;
                stepFrequency = 1;
            }
            else if (app.drillingUnits.MudWeightUnit == app.drillingUnits.MudWeightUnitsArray[2])
            {
                // Here the step of 0.01 matches a tooltip precision of 2, so a value such as 1.27
                // shows in full.
                minimumSlide = 1;
                maximumSlide = 2.4;
                tickFrequency = 0.5;
                toolTipPrecision = 2;
                stepFrequency = 0.01;
            }
            else if (app.drillingUnits.MudWeightUnit == app.drillingUnits.MudWeightUnitsArray[3])
            {
                minimumSlide = 1000;
                maximumSlide = 2400;
                tickFrequency = 500;
                toolTipPrecision = 1;
                stepFrequency = 1;
            }

        }
    }
    /// <summary>
    /// Holds TFA slider settings and handles two area units; any other unit keeps the zero
    /// defaults.
    /// </summary>
    public class TFAPickerSettings
    {
        private App app = (App)Xamarin.Forms.Application.Current;
        public double maximumSlide { get; set; }
        public double tickFrequency { get; set; }
        public double toolTipPrecision { get; set; }
        public double stepFrequency { get; set; }
        public TFAPickerSettings()
        {
            maximumSlide = 0;
            tickFrequency = 0;
            toolTipPrecision = 0;
            stepFrequency = 0;
            if (app.drillingUnits.AreaUnit == app.drillingUnits.AreaUnitsArray[0])
            {
                maximumSlide = 7.854;
                tickFrequency = 1;
                stepFrequency = 0.01;
                toolTipPrecision = 2;
            }
            else if (app.drillingUnits.AreaUnit == app.drillingUnits.AreaUnitsArray[1])
            {
                maximumSlide = 5068;
                tickFrequency = 1500;
                toolTipPrecision = 1;
                // A step of 0.1 with precision 1 keeps the tooltip at the same resolution as the
                // slider's increments.
                stepFrequency = 0.1;
            }

        }
    }
    /// <summary>
    /// Converts both ways without rounding: Convert returns the object's ToString, and ConvertBack
    /// parses a double.
    /// </summary>
    public class FloatToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // value must not be null. Numbers format with the current thread culture, not the
            // culture argument.
            return (value.ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            // The return value of TryParse is ignored; for text that is not a number, result is
            // set to 0, so empty or invalid input becomes 0 and no error is raised.
            Double.TryParse(test, out result);
            return result;
        }
    }
    /// <summary>
    /// Converts the flow field on the nozzle velocity page and includes a one-shot override driven
    /// by an app flag.
    /// </summary>
    public class FloatToStringConverterFlow : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The flag is cleared before the return, so only this call shows the stored flow rate.
            // For example, with the flag set and a stored value of 123.456, the result is "123.46"
            // once, and a later bound value of 123.4567 gives "123.457".
            if (app._PopoutFlowClosedBitNozzleVel)
            {
                app._PopoutFlowClosedBitNozzleVel = false;
                return (Math.Round(app._flowRateBitNozzleVel, 2).ToString());
            }
            // The bound value must be a boxed double, or the cast throws. Math.Round with no mode
            // rounds midpoints to even.
            return (Math.Round((Double)value, 3).ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Here the parsed value is returned without rounding, unlike the mud weight and TFA
            // converters, which round to three places.
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return result;
        }
    }

    /// <summary>
    /// Follows the flow converter's pattern, but uses the pressure drop page's own flag and stored
    /// flow rate.
    /// </summary>
    public class FloatToStringConverterFlowPressureDrop : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The stored flow is rounded to 2 places, while the bound path uses 3, so a stored
            // 10.1234 shows as "10.12".
            if (app._PopoutFlowClosedBitPressureDrop)
            {
                app._PopoutFlowClosedBitPressureDrop = false;
                return (Math.Round(app._flowRateBitPressureDrop, 2).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return result;
        }
    }

    /// <summary>
    /// Converts the mud weight field on the pressure drop page; both Convert paths and ConvertBack
    /// round to three places.
    /// </summary>
    public class FloatToStringConverterMWPressureDrop : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutMWClosedBitPressureDrop)
            {
                app._PopoutMWClosedBitPressureDrop = false;
                return (Math.Round(app._MWBitPressureDrop, 3).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            // Rounding the parsed text keeps stored values at three places, so "1.23456" goes back
            // as 1.235.
            return Math.Round(result, 3);
        }
    }

    /// <summary>
    /// Converts the TFA field on the nozzle velocity page; the one-shot override shows the stored
    /// TFA rounded to three places.
    /// </summary>
    public class FloatToStringConverterTFA : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutTFAClosedBitNozzleVel)
            {
                app._PopoutTFAClosedBitNozzleVel = false;
                return (Math.Round(app._TFABitNozzleVel, 3).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        /// <summary>
        /// Parses like the other converters, with 0 for unparseable text, then rounds to three
        /// places.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return Math.Round(result, 3);
        }
    }

    /// <summary>
    /// Converts the TFA field on the pressure drop page; it reads and clears that page's own TFA
    /// flag.
    /// </summary>
    public class FloatToStringConverterTFABitPress : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutTFAClosedBitPressureDrop)
            {
                app._PopoutTFAClosedBitPressureDrop = false;
                return (Math.Round(app._TFABitPressureDrop, 3).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return Math.Round(result, 3);
        }
    }


    /// <summary>
    /// Builds an axis title from the velocity unit read during each Convert call, so a refreshed
    /// binding picks up a changed unit. The bound value itself is ignored.
    /// </summary>
    public class VelocityUnitPlotConverter : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "Velocity (" + app.drillingUnits.VelocityUnit + ")";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Nothing is parsed back; any input yields false.
            return false;
        }
    }
    /// <summary>
    /// Builds a pressure loss axis title from the current pressure unit; the bound value is
    /// ignored.
    /// </summary>
    public class PressureUnitPlotConverter : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "Pressure Loss (" + app.drillingUnits.PressureUnit + ")";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// Builds a density axis title from the mud weight unit, so it uses the same unit string that
    /// MWPickerSettings checks.
    /// </summary>
    public class MudWeightUnitPlotConverter : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "Density (" + app.drillingUnits.MudWeightUnit + ")";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
    /// <summary>
    /// Builds an impact force axis title from the current impact unit.
    /// </summary>
    public class ImpactUnitPlotConverter : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "Impact Force (" + app.drillingUnits.ImpactUnit + ")";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// Builds a flow rate axis title from the same flow unit that FlowPickerSettings checks.
    /// </summary>
    public class FlowUnitPlotConverter : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "Flow Rate (" + app.drillingUnits.FlowRateUnit + ")";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
    /// <summary>
    /// Builds a TFA axis title from the area unit that TFAPickerSettings checks.
    /// </summary>
    public class TFAUnitPlotConverter : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "TFA (" + app.drillingUnits.AreaUnit + ")";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
    /// <summary>
    /// Converts the flow field on the impact page; its flag and stored flow rate are separate from
    /// the nozzle velocity and pressure drop versions.
    /// </summary>
    public class FloatToStringConverterFlowImpactForce : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutFlowClosedBitImpact)
            {
                app._PopoutFlowClosedBitImpact = false;
                return (Math.Round(app._flowRateBitImpact, 2).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        /// <summary>
        /// Returns the parsed value without rounding, with 0 for unparseable text.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return result;
        }
    }
    /// <summary>
    /// Converts the mud weight field on the impact page; both Convert paths and ConvertBack round
    /// to three places.
    /// </summary>
    public class FloatToStringConverterMWImpact : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutMWClosedBitImpact)
            {
                app._PopoutMWClosedBitImpact = false;
                return (Math.Round(app._MWBitImpact, 3).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return Math.Round(result, 3);
        }
    }
    /// <summary>
    /// Converts the TFA field on the impact page; it reads and clears its own flag before showing
    /// the stored TFA.
    /// </summary>
    public class FloatToStringConverterTFAImpact : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutTFAClosedBitImpact)
            {
                app._PopoutTFAClosedBitImpact = false;
                return (Math.Round(app._TFABitImpact, 3).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return Math.Round(result, 3);
        }
    }
    /// <summary>
    /// Converts the hole size field on the power page; a stored hole size shows to 2 places,
    /// otherwise the bound value shows to 3.
    /// </summary>
    public class FloatToStringConverterHoleSizePower : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutHoleSizeClosedBitPower)
            {
                app._PopoutHoleSizeClosedBitPower = false;
                return (Math.Round(app._holeSizeBitPower, 2).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        /// <summary>
        /// Returns the parsed value without rounding, with 0 for unparseable text.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return result;
        }
    }
    /// <summary>
    /// Converts the flow field on the power page. Its flag is cleared on first use, so later
    /// updates show the bound value rounded to three places.
    /// </summary>
    public class FloatToStringConverterFlowPower : IValueConverter
    {
        App app = (App)Xamarin.Forms.Application.Current;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app._PopoutFlowClosedBitPower)
            {
                app._PopoutFlowClosedBitPower = false;
                return (Math.Round(app._flowRateBitPower, 2).ToString());
            }
            return (Math.Round((Double)value, 3).ToString());
        }
        /// <summary>
        /// Returns the parsed value without rounding, with 0 for unparseable text.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string test = value.ToString();
            Double result = 0;
            Double.TryParse(test, out result);
            return result;
        }
    }
}
