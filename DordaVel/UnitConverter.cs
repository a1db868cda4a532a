using System;
using System.Globalization;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// Appends a degree sign to whatever value is bound. It does no unit lookup, so the text is the
    /// same whichever survey unit is selected.
    /// </summary>
    public class AngleUnitAddConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is formatted by its own ToString under the current thread culture, not by
            // the culture argument, so the decimal separator follows the device setting. A null
            // value yields just "°", because string concatenation treats null as empty.
            return value + "°";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is a display-only converter. Bind it OneWay, because any write-back from the
            // target ends here with an exception.
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Appends the current length unit after a single space. For example, 1500 becomes "1500 "
    /// followed by the text of LengthUnit.
    /// </summary>
    public class DepthUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // LengthUnit is read at every conversion, but changing the unit alone does not re-run
            // the converter. The suffix only updates when the bound value changes or the binding
            // is reapplied. A null value gives a leading space and then the unit.
            return value + " " + app.drillingUnits.LengthUnit;
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // As with every converter in this file, ConvertBack throws, so bindings that use it
            // must be OneWay.
            throw new NotImplementedException();
        }

        /// <summary>
        /// The field initializer runs when the converter is constructed, for example while XAML
        /// resources are created, so Application.Current must already be the App instance at that
        /// point. If Current is null, the field stays null and Convert fails with a
        /// NullReferenceException. If Current is another Application type, the cast throws during
        /// construction.
        /// </summary>
        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Returns a fixed column caption. The bound value is ignored, and only the survey unit decides
    /// the text.
    /// </summary>
    public class DepthUnit2Converter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is an exact, case-sensitive comparison with "meters". Any other setting,
            // including null or a different spelling, falls through to the feet caption. All the
            // caption converters below share this rule.
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "Depth (m)";
            }

            return "Depth (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Gives the same captions as DepthUnit2Converter, so either one can label a depth column.
    /// </summary>
    public class DepthUnit3Converter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "Depth (m)";
            }

            return "Depth (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Caption for the measured depth column, in the survey length unit.
    /// </summary>
    public class MDUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "MD (m)";
            }

            return "MD (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Caption for the true vertical depth column, in the survey length unit.
    /// </summary>
    public class TVDUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "TVD (m)";
            }

            return "TVD (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Caption for the north offset column, in the survey length unit.
    /// </summary>
    public class NorthUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "North (m)";
            }

            return "North (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// Caption for the east offset column, in the survey length unit.
    /// </summary>
    public class EastUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "East (m)";
            }

            return "East (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// The dogleg caption uses a different course length per unit: 30 m in metric, 100 ft
    /// otherwise. The two lengths are close but not equal. 100 ft is 30.48 m, so 3°/100ft is about
    /// 2.95°/30m. The caption changes only the label, so values shown under it must already be
    /// scaled to the matching interval.
    /// </summary>
    public class DoglegUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                // 30 m pairs with the 100 ft interval in the feet branch below.
                return "Dogleg (°/30m)";
            }

            return "Dogleg (°/100ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// The build rate caption uses the same 30 m and 100 ft intervals as the dogleg caption. Values
    /// shown under it need the same scaling.
    /// </summary>
    public class BuildUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "Build (°/30m)";
            }

            return "Build (°/100ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }


    /// <summary>
    /// The walk rate caption uses the same 30 m and 100 ft intervals as the dogleg and build
    /// captions.
    /// </summary>
    public class WalkUnitConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "Walk (°/30m)";
            }

            return "Walk (°/100ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }

    /// <summary>
    /// This caption fixes the sign convention for the axis: negative values read as west, positive
    /// as east. Data plotted under it must keep that sign, or points land on the wrong side.
    /// </summary>
    public class WestEastConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the unit suffix depends on the setting; the sign convention text is the same in
            // both branches.
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "West(-)/East(+) (m)";
            }

            return "West(-)/East(+) (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }

    /// <summary>
    /// This caption fixes the sign convention for the north axis: negative values read as south,
    /// positive as north. It pairs with WestEastConverter for a plan view.
    /// </summary>
    public class SouthNorthConverter : IValueConverter
    {
        /// <summary>
        /// Converts a specified value.
        /// </summary>
        /// <returns>The converted value.</returns>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type that the value should be converted to.</param>
        /// <param name="parameter">A specified parameter that's used in the conversion.</param>
        /// <param name="culture">The culture that's used in the conversion.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // As above, the unit setting changes only the suffix, not the sign convention.
            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                return "South(-)/North(+) (m)";
            }

            return "South(-)/North(+) (ft)";
        }

        /// <summary>
        /// Returns an exception when a converted value is converted back.
        /// </summary>
        /// <returns>A <see cref="T:System.NotImplementedException" /> exception.</returns>
        /// <param name="value">The data binding target object.</param>
        /// <param name="targetType">The info type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture info.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private App app = (App)Xamarin.Forms.Application.Current;
    }

}
