using System;
using System.Globalization;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// The caption above the pumping rate table, in the volume unit per minute.
    /// </summary>
    public class SPMPumpUnitsConverter : IValueConverter
    {
        App app = (App)Application.Current;
        protected string caption = "Pumping Rate";
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return caption + " (" + app.drillingUnits.VolumeUnit + "/min)";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// The pumping rate chart's output axis title.
    /// </summary>
    public class PumpUnitPlotConverter : SPMPumpUnitsConverter
    {
        public PumpUnitPlotConverter()
        {
            caption = "Pump Output";
        }
    }

    /// <summary>
    /// A pump card's rod text to its rod row's visibility: hidden when the rod is 0 (a triplex).
    /// </summary>
    public class PumpRodEnableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double rod;
            return double.TryParse(value as string, out rod) && rod != 0;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// True to false and back; an unset check (null) counts as false.
    /// </summary>
    public class BoolReverse : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((value as bool?) ?? false);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((value as bool?) ?? false);
        }
    }

    /// <summary>
    /// A checked radio's text in black, an unchecked one's in grey.
    /// </summary>
    public class BoolToColorBlackConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as bool?) == true ? Color.Black : Color.DarkGray;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// The rod box's text: grey while the triplex radio is checked, black otherwise.
    /// </summary>
    public class BoolToColorInvertBlackConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as bool?) == true ? Color.LightGray : Color.Black;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }

    /// <summary>
    /// The chart tab's picture: enabled when there is something to plot.
    /// </summary>
    public class ChartPictureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as bool?) == true ? "Chart.png" : "ChartDisabled.png";
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }
    }
}
