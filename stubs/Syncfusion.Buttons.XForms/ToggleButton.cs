// Stand-in for Syncfusion's check box and radio button (assembly Syncfusion.Buttons.XForms,
// namespace Syncfusion.XForms.Buttons): views that hold a bindable IsChecked and raise
// StateChanged when it changes. Checking a radio button unchecks the others sharing its GroupKey.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// The event arguments carry nothing in this stub, unlike Syncfusion's, which report the new
    /// IsChecked state; handlers must read IsChecked from the sender.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
    }

    public class ToggleButton : View
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool?), typeof(ToggleButton), false,
                propertyChanged: (b, o, n) => ((ToggleButton)b).OnIsCheckedChanged((bool?)n));

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create("TextColor", typeof(Color), typeof(ToggleButton), Color.Default);

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(ToggleButton), default(Thickness));

        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public string Text { get; set; }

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
            set
            {
                groupKey?.Buttons.Remove(this);
                groupKey = value;
                groupKey?.Buttons.Add(this);
            }
        }

        protected override void OnIsCheckedChanged(bool? isChecked)
        {
            if (isChecked == true && groupKey != null)
            {
                foreach (SfRadioButton other in groupKey.Buttons)
                {
                    if (other != this)
                        other.IsChecked = false;
                }
            }
            base.OnIsCheckedChanged(isChecked);
        }
    }
}
