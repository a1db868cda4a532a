/*
 * Describes one named group of surveys and holds its Survey rows in SurveyList, next to summary
 * values such as start and end depth, inclination and azimuth, plus the unit, date and a chart
 * icon name. Like Survey, every public property wraps a private auto-property and raises
 * PropertyChanged with its own name on each assignment. The constructor creates an empty list and
 * sets defaults. Within this class the summary values are not computed from the rows; they change
 * only when assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DordaVel
{
    public class SurveysDescription : INotifyPropertyChanged
    {
        #region Properites

        // to hold the list of the survey that belong to the same survey
        // it has the same name or call on it is belongs to
        private ObservableCollection<Survey> _surveyList;
        /// <summary>
        /// Assigning a new collection raises PropertyChanged for SurveyList, while adding or
        /// removing rows is reported only through the collection's own CollectionChanged event, not
        /// through this class.
        /// </summary>
        public ObservableCollection<Survey> SurveyList
        {
            get { return _surveyList; }
            set { _surveyList = value; OnPropertyChanged("SurveyList"); }
        }

        // date
        private DateTime _date { set; get; }
        /// <summary>
        /// The constructor never sets this, so it stays at DateTime.MinValue until assigned;
        /// SurveyName likewise starts as null.
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value;OnPropertyChanged("Date"); }
        }

        // Survey Name
        private string _surveyName { set; get; }
        public string SurveyName
        {
            get { return _surveyName; }
            set { _surveyName = value;OnPropertyChanged("SurveyName"); }
        }

        // survey unit
        private string _surveyUnit { set; get; }
        public string SurveyUnit
        {
            get { return _surveyUnit; }
            set { _surveyUnit = value;OnPropertyChanged("SurveyUnit"); }
        }

        // height of mwd tool from rotary table
        private double _height { set; get; }
        public double Height
        {
            get { return _height; }
            set { _height = value;OnPropertyChanged("Height"); }
        }

        // total survey station
        private double _totalSurveyStations { set; get; }
        /// <summary>
        /// Stored as a double; it is not linked to SurveyList and changes only when assigned.
        /// </summary>
        public double TotalSurveyStations
        {
            get { return _totalSurveyStations; }
            set { _totalSurveyStations = value; OnPropertyChanged("TotalSurveyStations"); }
        }

        // start depth
        private double _startDepth { set; get; }
        public double StartDepth
        {
            get { return _startDepth; }
            set { _startDepth = value;OnPropertyChanged("StartDepth"); }
        }

        // end depth
        private double _endDepth { set; get; }
        public double EndDepth
        {
            get { return _endDepth; }
            set { _endDepth = value;OnPropertyChanged("EndDepth"); }
        }

        // start inclination
        private double _startInc { set; get; }
        public double StartInc
        {
            get { return _startInc; }
            set { _startInc = value;OnPropertyChanged("StartInc"); }
        }

        // end inclination
        private double _endInc { set; get; }
        public double EndInc
        {
            get { return _endInc; }
            set { _endInc = value;OnPropertyChanged("EndInc"); }
        }

        // start azimuth
        private double _startAzi { set; get; }
        public double StartAzi
        {
            get { return _startAzi; }
            set { _startAzi = value;OnPropertyChanged("StartAzi"); }
        }

        // end azimuth
        private double _endAzi { set; get; }
        public double EndAzi
        {
            get { return _endAzi; }
            set { _endAzi = value;OnPropertyChanged("EndAzi"); }
        }

        // for surveys graphic view icon
        private string _chartIcon { set; get; }
        public string ChartIcon
        {
            get { return _chartIcon; }
            set { _chartIcon = value;OnPropertyChanged("ChartIcon"); }
        }

        #endregion

        #region Constructor

        // constructore
        public SurveysDescription()
        {
            // default values
            SurveyList = new ObservableCollection<Survey>();
            Height = 0;
            

            // Must come after the list is created, since reading Count on a null SurveyList would
            // throw; the new list is empty, so this stores 0 and keeps that value as rows are
            // added later.
            TotalSurveyStations = SurveyList.Count;

            // A file name string for the chart icon, and the default unit text; both can be
            // replaced by assignment.
            ChartIcon = "Chart.png";
            SurveyUnit = "feet";
        }
        #endregion

        #region Notifications
        // declaration
        public event PropertyChangedEventHandler PropertyChanged;

        // on propery changed evente raéiser
        public void OnPropertyChanged(string name)
        {
            // Same raiser as in Survey; with no handlers attached, as during the constructor, the
            // call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
