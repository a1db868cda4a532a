// Stand-in for Syncfusion's check box and radio button (assembly Syncfusion.Buttons.XForms,
// namespace Syncfusion.XForms.Buttons): views that hold a bindable IsChecked and raise
// StateChanged when it changes. Checking a radio button unchecks the others of its group: the
// radio buttons sharing its GroupKey or, without a key, its radio button siblings.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class StateChangedEventArgs : EventArgs
    {
    }

    public class ToggleButton : View
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(ToggleButton), false, BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((ToggleButton)b).OnIsCheckedChanged((bool?)n));

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ToggleButton), Color.Default);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ToggleButton), default(Thickness));

        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Text { get; set; }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        protected virtual void OnIsCheckedChanged(bool? isChecked)
        {
            StateChanged?.Invoke(this, new StateChangedEventArgs());
        }
    }

    public class SfCheckBox : ToggleButton
    {
        public double CornerRadius { get; set; }
        public Color CheckedColor { get; set; }
        public Color UncheckedColor { get; set; }
    }

    public class SfRadioGroupKey
    {
        internal readonly List<SfRadioButton> Buttons = new List<SfRadioButton>();
    }

    public class SfRadioButton : ToggleButton
    {
        SfRadioGroupKey groupKey;

        public SfRadioGroupKey GroupKey
        {
            get => groupKey;
            set
            {
                groupKey?.Buttons.Remove(this);
                groupKey = value;
                groupKey?.Buttons.Add(this);
            }
        }

        protected override void OnIsCheckedChanged(bool? isChecked)
        {
            if (isChecked == true)
            {
                IEnumerable<object> group = groupKey != null ? groupKey.Buttons : (IEnumerable<object>)(Parent as Layout<View>)?.Children;
                foreach (object other in group ?? new object[0])
                {
                    if (other != this && other is SfRadioButton radio && radio.groupKey == groupKey)
                        radio.IsChecked = false;
                }
            }
            base.OnIsCheckedChanged(isChecked);
        }
    }
}
