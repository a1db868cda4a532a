// Stand-in for Syncfusion's SfNumericTextBox (assembly Syncfusion.SfNumericTextBox.XForms): a
// numeric entry that holds a bindable Value (two-way by default; the app sets numbers and
// numeric strings, and reads it with Convert.ToDouble) and raises ValueChanged when it changes.
// Minimum and Maximum are kept for whoever enters a value to keep within.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfNumericTextBox.XForms
{
    public enum ValueChangeMode
    {
        OnLostFocus
    }

    public enum Parsers
    {
        Numeric,
        Double
    }

    public class SfNumericTextBox : View
    {
        /// <summary>
        /// This stub has no text input and applies none of Minimum, Maximum, FormatString,
        /// MaximumNumberDecimalDigits, ParserMode or ValueChangeMode. Any object set as Value is
        /// stored as it is, even outside the range, and raises ValueChanged, whereas the real
        /// control parses, formats and limits entries.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(object), typeof(SfNumericTextBox), null, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((SfNumericTextBox)b).ValueChanged?.Invoke(b, EventArgs.Empty));

        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(object), typeof(SfNumericTextBox), null);

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(object), typeof(SfNumericTextBox), null);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfNumericTextBox), 0d);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfNumericTextBox), Color.Default);

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public object Minimum
        {
            get => GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public object Maximum
        {
            get => GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public TextAlignment TextAlignment { get; set; }
        public int MaximumNumberDecimalDigits { get; set; }
        public bool AllowNull { get; set; }
        public string FormatString { get; set; }
        public ValueChangeMode ValueChangeMode { get; set; }
        public Parsers ParserMode { get; set; }

        public event EventHandler ValueChanged;
    }
}
