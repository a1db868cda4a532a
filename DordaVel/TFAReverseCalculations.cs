using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace DordaVel
{
    // This class stores the results of the numerical calculations.
    public class TFAReverseCalculations
    {
        public IList<PossibleSolutions> NumericalSolutions { get; set; }
        public IList<Nozzle> NearestNozzle { get; set; }

        // This is the TFA closest to the actual answer of TFA specified by the user
        public double NearestNozzleTFA { get; set; }

        // Just to make sure we ALWAYS have a numerical solutions list that is NOT null
        public TFAReverseCalculations()
        {
            NumericalSolutions = new List<PossibleSolutions>(); // Initiate the list for possible solutions.
            NearestNozzle = new List<Nozzle>();
            NearestNozzleTFA = 0;
        }

    }

    // This class will hold each individual numerical calculations and a computed TFA, this will be later added to the NumericalSolutions list
    public class PossibleSolutions
    {
        public double solutionTFA { get; set; }
        public string solutionType { get; set; } // This indicates whether it is same size or not
        public IList<Nozzle> SolutionSequences { get; set; } // This details the specific nozzle sequence and number of nozzle.

        // Just to make sure we ALWAYS have a solution sequence list that is NOT null.
        // This will contain an instance of Nozzle class
        public PossibleSolutions()
        {
            SolutionSequences = new List<Nozzle>();
            // solutionType is not set here and starts as null.
            solutionTFA = 0;
        }

    }

    /// <summary>
    /// Every setter raises PropertyChanged, even when the new value equals the old one, so bound
    /// screens refresh on each assignment.
    /// </summary>
    public class Nozzle : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private double _nozzleSize { get; set; }
        public double NozzleSize
        {
            get { return _nozzleSize; }
            set
            {
                _nozzleSize = value;
                // The name passed must match the property name exactly, or bindings to it will not
                // refresh.
                OnPropertyChanged("NozzleSize");
            }
        }
        private double _nozzleQuantity { get; set; }
        public double NozzleQuantity
        {
            get { return _nozzleQuantity; }
            set
            {
                _nozzleQuantity = value;
                OnPropertyChanged("NozzleQuantity");
            }
        }

        //This is a constructor, will run when class is initialized
        public Nozzle()
        {
            // No handler can be attached during construction, so these assignments notify no one.
            NozzleSize = 0;
            NozzleQuantity = 0;
        }
        protected void OnPropertyChanged(string propertyName)
        {
            // If there are any listener for the "PropertyChanged" event, send the info over.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
