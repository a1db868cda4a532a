/*
 * Models one survey station as a bindable object. Each public property reads and writes a private
 * auto-property behind it, and every setter calls OnPropertyChanged with the property's own name
 * so a bound view refreshes. The constructor fills in display defaults before any listener can
 * attach. SurveysDescription keeps these objects in its SurveyList collection.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace DordaVel
{
    public class Survey: INotifyPropertyChanged
    {
        #region Properites

        // event
        public event PropertyChangedEventHandler PropertyChanged;

        // index
        private double _index { set; get; }
        /// <summary>
        /// Each setter stores the new value and notifies even when it equals the old one, so
        /// assigning 3.0 over 3.0 still raises PropertyChanged for Index.
        /// </summary>
        public double Index
        {
            get { return _index; }
            set { _index = value; OnPropertyChanged("Index"); }
        }

        // depth
        private double _depth { set; get; }
        public double Depth
        {
            get { return _depth; }
            set { _depth = value;OnPropertyChanged("Depth"); }
        }

        // Inc
        private double _inc { set; get; }
        public double Inc
        {
            get { return _inc; }
            set { _inc = value; OnPropertyChanged("Inc"); }
        }

        // Azi
        private double _azi { set; get; }
        public double Azi
        {
            get { return _azi; }
            set { _azi = value; OnPropertyChanged("Azi"); }
        }

        // build up
        private double _build { set; get; }
        public double Build
        {
            get { return _build; }
            set { _build = value; OnPropertyChanged("Build"); }
        }

        // walk
        private double _walk { set; get; }
        public double Walk
        {
            get { return _walk; }
            set { _walk = value; OnPropertyChanged("Walk"); }
        }

        // dls
        private double _dls { set; get; }
        public double DLS
        {
            get { return _dls; }
            set { _dls = value; OnPropertyChanged("DLS"); }
        }

        // total east
        private double _totalEast { set; get; }
        public double TotalEast
        {
            get { return _totalEast; }
            set { _totalEast = value; OnPropertyChanged("TotalEast"); }
        }

        // totalc north
        private double _totalNorth { set; get; }
        public double TotalNorth
        {
            get { return _totalNorth; }
            set { _totalNorth = value; OnPropertyChanged("TotalNorth"); }
        }
  
        // TVD
        private double _TVD { set; get; }
        public double TVD
        {
            get { return _TVD; }
            set { _TVD = value; OnPropertyChanged("TVD"); }
        }

        // mrio head font size
        private double _miroFontSize { set; get; }
        /// <summary>
        /// Holds a font size for display, not survey data; its default comes from the platform in
        /// the constructor.
        /// </summary>
        public double MiroFontSize
        {
            get { return _miroFontSize; }
            set { _miroFontSize = value; OnPropertyChanged("MiroFontSize"); }
        }

        // color to be used in check box for thiss survey
        private Color _colorCheck { set; get; }
        public Color ColorCheck
        {
            get { return _colorCheck; }
            set { _colorCheck = value; OnPropertyChanged("ColorCheck"); }
        }
        #endregion


        #region Constructor

        // constructor
        public Survey()
        {
            // GetNamedSize returns the platform's size for NamedSize.Small as used by a Label, so
            // this default can differ between devices.
            MiroFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            ColorCheck = Color.Black;
            // These assignments run before any handler can subscribe, so the null check in
            // OnPropertyChanged means they raise no events; the three values simply start at zero.
            Walk = 0;
            Build = 0;
            DLS = 0;
        }
        #endregion

        #region Notification

        // on propery changed event raiser
        public void OnPropertyChanged(string name)
        {
            // Public so outside code can raise a notification for any name; the string must match
            // a property name exactly for a binding to pick it up, and with no subscribers the
            // null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
