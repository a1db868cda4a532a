/*
 * Stores one dull grading record as string fields plus a date, and tells listeners such as data
 * bindings whenever a field is assigned. Each public property reads and writes a private
 * auto-property, then calls OnPropertyChanged with its own name to raise PropertyChanged. The
 * constructor stamps the record with the current local time through the Date setter.
 */
using System.ComponentModel;
using System;
using Xamarin.Forms;

namespace DordaVel
{
    public class FixedGradingDescription : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until a subscriber attaches, and OnPropertyChanged checks for that before
        /// raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The backing storage is a private auto-property rather than a plain field, and only the
        /// public property below reads or writes it.
        /// </summary>
        string _wellName { get; set; } 
        public string WellName {
            get
            {
                return _wellName;
            }
            set
            {
                _wellName = value;
                // The name passed here must match the property name exactly, because listeners
                // look the property up by that string. The event fires on every assignment, even
                // when the value is unchanged.
                OnPropertyChanged("WellName");
            }
        }

        string _rigName { get; set; }
        public string RigName {
            get
            {
                return _rigName;
            }
            set
            {
                _rigName = value;
                OnPropertyChanged("RigName");
            }
        }

        string _manufacturer { get; set; }
        public string Manufacturer {
            get
            {
                return _manufacturer;
            }
            set
            {
                _manufacturer = value;
                OnPropertyChanged("Manufacturer");
            }
        }

        string _bitSize { get; set; }
        public string BitSize {
            get
            {
                return _bitSize;
            }
            set
            {
                _bitSize = value;
                OnPropertyChanged("BitSize");
            }
        }

        string _model { get; set; }
        public string Model {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                OnPropertyChanged("Model");
            }
        }

        string _innerRows { get; set; }
        public string InnerRows
        {
            set
            {
                _innerRows = value;
                OnPropertyChanged("InnerRows");
            }
            get
            {
                return _innerRows;
            }
        }

        string _outerRows { get; set; }
        public string OuterRows
        {
            set
            {
                _outerRows = value;
                OnPropertyChanged("OuterRows");
            }
            get
            {
                return _outerRows;
            }
        }

        string _dullChar { get; set; }
        public string DullChar
        {
            set
            {
                _dullChar = value;
                OnPropertyChanged("DullChar");
            }
            get
            {
                return _dullChar;
            }
        }

        string _location { get; set; }
        public string Location
        {
            set
            {
                _location = value;
                OnPropertyChanged("Location");
            }
            get
            {
                return _location;
            }
        }

        string _bearingsSeals { get; set; }
        public string BearingsSeals
        {
            set
            {
                _bearingsSeals = value;
                OnPropertyChanged("BearingsSeals");
            }
            get
            {
                return _bearingsSeals;
            }
        }

        string _gauge { get; set; }
        public string Gauge
        {
            set
            {
                _gauge = value;
                OnPropertyChanged("Gauge");
            }
            get
            {
                return _gauge;
            }
        }

        string _otherDullChar { get; set; }
        public string OtherDullChar
        {
            set
            {
                _otherDullChar = value;
                OnPropertyChanged("OtherDullChar");
            }
            get
            {
                return _otherDullChar;
            }
        }

        string _reasonPulled { get; set; }
        public string ReasonPulled
        {
            
            set
            {
                _reasonPulled = value;
                OnPropertyChanged("ReasonPulled");
            }
            get
            {
                return _reasonPulled;
            }
        }


        /// <summary>
        /// Unlike the other members this is a DateTime value type, so it is never null and holds
        /// DateTime.MinValue until the constructor assigns it.
        /// </summary>
        DateTime _Date { get; set; }
        public DateTime Date
        {
            set
            {
                _Date = value;
                OnPropertyChanged("Date");
            }
            get
            {
                return _Date;
            }
        }
        public FixedGradingDescription()
        {
            // Going through the setter raises PropertyChanged for Date, but no handler can be
            // attached yet inside the constructor, so no listener receives it. DateTime.Now gives
            // local time, not UTC.
            Date = DateTime.Now;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot cause a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            // Listeners receive this instance as the sender, so they can read the new value from
            // the named property.
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
