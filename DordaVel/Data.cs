/*
 * Binding models for the result charts. DataPoint holds one x value and two y values and raises
 * PropertyChanged on each assignment. ChartData groups seven observable collections of points, one
 * per result series. They are created empty so views can bind before any results are added.
 * ChartSettings holds a minimum, interval and maximum for each of the flow, TFA, velocity,
 * pressure drop, impact and power axes. Its constructor picks these presets by comparing each
 * current unit in app.drillingUnits with entries of that unit's array. The ranges are chosen only
 * at construction, so a later unit change is not reflected until a new ChartSettings is created.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DordaVel
{
    public class DataPoint : INotifyPropertyChanged
    {
        // Event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The backing store is a private auto-property rather than a field; only the public XAxis
        /// setter raises the change notification.
        /// </summary>
        private double _xAxis { get; set; }

        public double XAxis
        {
            get { return _xAxis; }
            set
            {
                _xAxis = value;
                // Raised on every assignment, even when the value is unchanged; the string must
                // match the property name exactly or bound chart views will not refresh.
                OnPropertyChanged("XAxis");
            }
        }

        private double _yAxis { get; set; }

        public double YAxis
        {
            get { return _yAxis; }
            set
            {
                _yAxis = value;
                OnPropertyChanged("YAxis");
            }
        }

        private double _yyAxis { get; set; }

        public double YYAxis
        {
            get { return _yyAxis; }
            set
            {
                _yyAxis = value;
                OnPropertyChanged("YYAxis");
            }
        }


        /// <summary>
        /// Assigns through the public setters, so each assignment raises PropertyChanged, but no
        /// handler can be attached yet during construction.
        /// </summary>
        public DataPoint(double _xAxis, double _yAxis, double _yyAxis)
        {
            XAxis = _xAxis;
            YAxis = _yAxis;
            YYAxis = _yyAxis;
        }

        /// <summary>
        /// When no handler is attached, nothing is raised and the setter just stores the value.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The collections notify bound charts when points are added or removed. Assigning a new
    /// collection to a property sends no notification, because ChartData does not implement
    /// INotifyPropertyChanged.
    /// </summary>
    public class ChartData
    {
        public ObservableCollection<DataPoint> VelocityResults { get; set; }
        public ObservableCollection<DataPoint> PressureDropResults { get; set; }
        public ObservableCollection<DataPoint> ImpactForceResults { get; set; }
        public ObservableCollection<DataPoint> PowerResults { get; set; }
        public ObservableCollection<DataPoint> DuplexPumpResults { get; set; }
        public ObservableCollection<DataPoint> AnnPressurePipeBPResults { get; set; }
        public ObservableCollection<DataPoint> CasingLineHydraulics { get; set; }

        public ChartData()
        {
            VelocityResults = new ObservableCollection<DataPoint>();
            PressureDropResults = new ObservableCollection<DataPoint>();
            ImpactForceResults = new ObservableCollection<DataPoint>();
            PowerResults = new ObservableCollection<DataPoint>();
            DuplexPumpResults = new ObservableCollection<DataPoint>();
            AnnPressurePipeBPResults = new ObservableCollection<DataPoint>();
            CasingLineHydraulics = new ObservableCollection<DataPoint>();
        }
    }

    public class ChartSettings : INotifyPropertyChanged
    {
        // Event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Read in the constructor to choose axis ranges, so App and its drillingUnits must exist
        /// before a ChartSettings is built.
        /// </summary>
        private App app = (App)Application.Current;

        /// <summary>
        /// Every axis follows the same triple of minimum, interval and maximum; each public setter
        /// stores the value and raises PropertyChanged with its own property name.
        /// </summary>
        private double _intervalTicksFlow { get; set; }

        public double intervalTicksFlow
        {
            get { return _intervalTicksFlow; }
            set
            {
                _intervalTicksFlow = value;
                OnPropertyChanged("intervalTicksFlow");
            }
        }

        private double _minimumTicksFlow { get; set; }

        public double minimumTicksFlow
        {
            get { return _minimumTicksFlow; }
            set
            {
                _minimumTicksFlow = value;
                OnPropertyChanged("minimumTicksFlow");
            }
        }

        private double _maximumTicksFlow { get; set; }

        public double maximumTicksFlow
        {
            get { return _maximumTicksFlow; }
            set
            {
                _maximumTicksFlow = value;
                OnPropertyChanged("maximumTicksFlow");
            }
        }

        private double _intervalTicksVelocity { get; set; }

        public double intervalTicksVelocity
        {
            get { return _intervalTicksVelocity; }
            set
            {
                _intervalTicksVelocity = value;
                OnPropertyChanged("intervalTicksVelocity");
            }
        }

        private double _minimumTicksVelocity { get; set; }

        public double minimumTicksVelocity
        {
            get { return _minimumTicksVelocity; }
            set
            {
                _minimumTicksVelocity = value;
                OnPropertyChanged("minimumTicksVelocity");
            }
        }

        private double _maximumTicksVelocity { get; set; }

        public double maximumTicksVelocity
        {
            get { return _maximumTicksVelocity; }
            set
            {
                _maximumTicksVelocity = value;
                OnPropertyChanged("maximumTicksVelocity");
            }
        }

        private double _intervalTicksTFA { get; set; }

        public double intervalTicksTFA
        {
            get { return _intervalTicksTFA; }
            set
            {
                _intervalTicksTFA = value;
                OnPropertyChanged("intervalTicksTFA");
            }
        }

        private double _minimumTicksTFA { get; set; }

        public double minimumTicksTFA
        {
            get { return _minimumTicksTFA; }
            set
            {
                _minimumTicksTFA = value;
                OnPropertyChanged("minimumTicksTFA");
            }
        }

        private double _maximumTicksTFA { get; set; }

        public double maximumTicksTFA
        {
            get { return _maximumTicksTFA; }
            set
            {
                _maximumTicksTFA = value;
                OnPropertyChanged("maximumTicksTFA");
            }
        }

        private double _minimumTicksPressureDrop { get; set; }

        public double minimumTicksPressureDrop
        {
            get { return _minimumTicksPressureDrop; }
            set
            {
                _minimumTicksPressureDrop = value;
                OnPropertyChanged("minimumTicksPressureDrop");
            }
        }

        private double _intervalTicksPressureDrop { get; set; }

        public double intervalTicksPressureDrop
        {
            get { return _intervalTicksPressureDrop; }
            set
            {
                _intervalTicksPressureDrop = value;
                OnPropertyChanged("intervalTicksPressureDrop");
            }
        }

        private double _maximumTicksPressureDrop { get; set; }

        public double maximumTicksPressureDrop
        {
            get { return _maximumTicksPressureDrop; }
            set
            {
                _maximumTicksPressureDrop = value;
                OnPropertyChanged("maximumTicksPressureDrop");
            }
        }

        private double _minimumTicksImpact { get; set; }

        public double minimumTicksImpact
        {
            get { return _minimumTicksImpact; }
            set
            {
                _minimumTicksImpact = value;
                OnPropertyChanged("minimumTicksImpact");
            }
        }

        private double _intervalTicksImpact { get; set; }

        public double intervalTicksImpact
        {
            get { return _intervalTicksImpact; }
            set
            {
                _intervalTicksImpact = value;
                OnPropertyChanged("intervalTicksImpact");
            }
        }

        private double _maximumTicksImpact { get; set; }

        public double maximumTicksImpact
        {
            get { return _maximumTicksImpact; }
            set
            {
                _maximumTicksImpact = value;
                OnPropertyChanged("maximumTicksImpact");
            }
        }

        private double _minimumTicksPower { get; set; }

        public double minimumTicksPower
        {
            get { return _minimumTicksPower; }
            set
            {
                _minimumTicksPower = value;
                OnPropertyChanged("minimumTicksPower");
            }
        }

        private double _intervalTicksPower { get; set; }

        public double intervalTicksPower
        {
            get { return _intervalTicksPower; }
            set
            {
                _intervalTicksPower = value;
                OnPropertyChanged("intervalTicksPower");
            }
        }

        private double _maximumTicksPower { get; set; }

        public double maximumTicksPower
        {
            get { return _maximumTicksPower; }
            set
            {
                _maximumTicksPower = value;
                OnPropertyChanged("maximumTicksPower");
            }
        }


        /// <summary>
        /// Zeroing every axis first is what an axis keeps when its unit matches none of the array
        /// entries checked below; each assignment also raises PropertyChanged, though nothing is
        /// subscribed yet.
        /// </summary>
        public ChartSettings()
        {
            intervalTicksFlow = 0;
            minimumTicksFlow = 0;
            minimumTicksFlow = 0;
            maximumTicksFlow = 0;

            intervalTicksTFA = 0;
            minimumTicksTFA = 0;
            maximumTicksTFA = 0;

            intervalTicksVelocity = 0;
            minimumTicksVelocity = 0;
            maximumTicksVelocity = 0;

            intervalTicksPressureDrop = 0;
            minimumTicksPressureDrop = 0;
            maximumTicksPressureDrop = 0;

            intervalTicksImpact = 0;
            minimumTicksImpact = 0;
            maximumTicksImpact = 0;

            intervalTicksPower = 0;
            minimumTicksPower = 0;
            maximumTicksPower = 0;

            // Only the first three flow units are checked. Example: the first unit gives ticks at
            // 0, 100, up to 2000, which is 21 labels. The second unit's 500 step stops its last
            // tick at 7500, below the 7600 maximum.
            if(app.drillingUnits.FlowRateUnit == app.drillingUnits.FlowUnitsArray[0])
            {
                intervalTicksFlow = 100;
                minimumTicksFlow = 0;
                maximumTicksFlow = 2000;
            }
            else if (app.drillingUnits.FlowRateUnit == app.drillingUnits.FlowUnitsArray[1])
            {
                intervalTicksFlow = 500;
                minimumTicksFlow = 0;
                maximumTicksFlow = 7600;
            }
            else if (app.drillingUnits.FlowRateUnit == app.drillingUnits.FlowUnitsArray[2])
            {
                intervalTicksFlow = 1;
                minimumTicksFlow = 0;
                maximumTicksFlow = 7;
            }

            // Only two area units are checked; with the second unit, ticks fall at 0, 1000, up to
            // 5000, and the axis runs on to 5500.
            if(app.drillingUnits.AreaUnit == app.drillingUnits.AreaUnitsArray[0])
            {
                // 0 to 8 in steps of 0.5 gives 17 tick marks.
                intervalTicksTFA = 0.5;
                minimumTicksTFA = 0;
                maximumTicksTFA = 8;
            }
            else if(app.drillingUnits.AreaUnit == app.drillingUnits.AreaUnitsArray[1])
            {
                intervalTicksTFA = 1000;
                minimumTicksTFA = 0;
                maximumTicksTFA = 5500;
            }

            // The first velocity unit gives 13 intervals of 100 up to 1300; the second gives 8
            // intervals of 50 up to 400.
            if (app.drillingUnits.VelocityUnit == app.drillingUnits.VelocityUnitsArray[0])
            {
                intervalTicksVelocity = 100;
                minimumTicksVelocity = 0;
                maximumTicksVelocity = 1300;
            }
            else if (app.drillingUnits.VelocityUnit == app.drillingUnits.VelocityUnitsArray[1])
            {
                intervalTicksVelocity = 50;
                minimumTicksVelocity = 0;
                maximumTicksVelocity = 400;
            }

            // The first pressure unit gives 10 intervals of 10000 up to 100000; the second gives
            // 50 intervals of 100 up to 5000.
            if (app.drillingUnits.PressureUnit == app.drillingUnits.PressureUnitsArray[0])
            {
                intervalTicksPressureDrop = 10000;
                minimumTicksPressureDrop = 0;
                maximumTicksPressureDrop = 100000;
            }
            else if (app.drillingUnits.PressureUnit == app.drillingUnits.PressureUnitsArray[1])
            {
                intervalTicksPressureDrop = 100;
                minimumTicksPressureDrop = 0;
                maximumTicksPressureDrop = 5000;
            }

            // Power ranges differ by a factor of ten between the two checked units: 0 to 10000 by
            // 1000, or 0 to 100000 by 10000. Each gives 10 intervals.
            if (app.drillingUnits.PowerUnit == app.drillingUnits.PowerUnitsArray[0])
            {
                intervalTicksPower = 1000;
                minimumTicksPower = 0;
                maximumTicksPower = 10000;
            }
            else if (app.drillingUnits.PowerUnit == app.drillingUnits.PowerUnitsArray[1])
            {
                intervalTicksPower = 10000;
                minimumTicksPower = 0;
                maximumTicksPower = 100000;
            }

            // Both impact branches set the same 0 to 100000 range in steps of 10000, so the axis
            // looks the same for either of the first two units; any other unit leaves it at zero.
            if (app.drillingUnits.ImpactUnit == app.drillingUnits.ImpactUnitsArray[0])
            {
                intervalTicksImpact = 10000;
                minimumTicksImpact = 0;
                maximumTicksImpact = 100000;
            }
            else if (app.drillingUnits.ImpactUnit == app.drillingUnits.ImpactUnitsArray[1])
            {
                intervalTicksImpact = 10000;
                minimumTicksImpact = 0;
                maximumTicksImpact = 100000;
            }
        }

        /// <summary>
        /// Same notification helper as in DataPoint: when no handler is attached, a setter only
        /// stores its value.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
