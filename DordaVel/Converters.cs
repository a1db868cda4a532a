/*
 * Four Xamarin.Forms value converters that read shared state from the running App object. The two
 * power converters show a bound double as text rounded to three decimals. If a one-shot flag on
 * App is set, they instead show a power value stored on App and clear the flag, so only the first
 * Convert after the flag is set uses the stored value. Their ConvertBack turns typed text back
 * into a rounded double. The other two ignore the bound value and return unit text taken from
 * app.drillingUnits.
 */
using System;
using Xamarin.Forms;

namespace DordaVel
{
    public class FloatToStringConverterMWPower : IValueConverter
    {
        /// <summary>
        /// Cast once when the converter is built, so Application.Current must already be the App
        /// instance at that point; any other type makes the cast throw.
        /// </summary>
        private App app = (App)Application.Current;

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: with the flag set and _MWBitPower at 1.23456, this returns "1.235" and
            // resets the flag, so the next call formats the bound value again.
            if (app._PopoutMWClosedBitPower)
            {
                app._PopoutMWClosedBitPower = false;
                return (Math.Round(app._MWBitPower, 3)).ToString();
            }
            // Unboxing with (double) needs the bound value to be a boxed double; a boxed float or
            // int throws InvalidCastException here.
            return (Math.Round((double)value, 3)).ToString();
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // The following safe parse works even when no valid number is entered
            string input = value.ToString();
            double result = 0;
            // TryParse without a format provider uses the thread's current culture, not the
            // culture argument; text that fails to parse leaves result at 0, so "abc" yields 0 and
            // "2.34567" yields 2.346.
            double.TryParse(input, out result);
            return (Math.Round(result, 3));
        }
    }

    public class FloatToStringConverterTFAPower : IValueConverter
    {
        private App app = (App)Application.Current;

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Same one-shot pattern as the MW converter, but it uses the TFA flag and
            // _TFABitPower.
            if (app._PopoutTFAClosedBitPower)
            {
                app._PopoutTFAClosedBitPower = false;
                return (Math.Round(app._TFABitPower, 3)).ToString();
            }
            return (Math.Round((double)value, 3)).ToString();
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // The following safe parse works even when no valid number is entered
            string input = value.ToString();
            double result = 0;
            double.TryParse(input, out result);
            return (Math.Round(result, 3));
        }
    }

    public class PowerUnitPlotConverter : IValueConverter
    {
        private App app = (App)Application.Current;

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Rebuilt from the current power unit on every call, so the label follows unit changes
            // whenever the binding re-evaluates; the bound value is not used.
            return "Power/Area (" + app.drillingUnits.PowerUnit + ")";
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // The label is display-only, so a reverse conversion has nothing meaningful to return.
            return false;
        }
    }

    /// <summary>
    /// The nozzle size unit for a nozzle size, whatever the size: the Reverse TFA page's result
    /// cards show it beside each size.
    /// </summary>
    public class NozzleSizeUnitsConverter : IValueConverter
    {
        private App app = (App)Application.Current;

        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return app.drillingUnits.NozzleSizeUnit;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return false;
        }
    }
}
