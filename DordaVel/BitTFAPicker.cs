using System;
using System.Collections.ObjectModel;

namespace DordaVel
{
    /// <summary>
    /// The columns of the nozzle picker: quantity, then size in 32nds of an inch or in mm. The mm
    /// sizes are rounded as the pages round a converted size, so each is a key of
    /// DrillingUnits.MetricToImperial.
    /// </summary>
    public class BitTFAPicker
    {
        public ObservableCollection<object> NozzleImperial { get; set; } = new ObservableCollection<object>();
        public ObservableCollection<object> NozzleMetric { get; set; } = new ObservableCollection<object>();
        public ObservableCollection<string> Headers { get; set; } = new ObservableCollection<string> { "Qty", "Size" };
        public string HeaderText { get; set; } = "Add Nozzle";

        public BitTFAPicker()
        {
            var quantities = new ObservableCollection<object>();
            var sizesImperial = new ObservableCollection<object>();
            var sizesMetric = new ObservableCollection<object>();
            for (int i = 1; i <= 10; i++)
            {
                quantities.Add(i);
            }
            for (int n = 7; n <= 32; n++)
            {
                sizesImperial.Add(n);
                sizesMetric.Add(Math.Round(((float)n / 32) / 0.039370078740157, 3));
            }
            NozzleImperial.Add(quantities);
            NozzleImperial.Add(sizesImperial);
            NozzleMetric.Add(quantities);
            NozzleMetric.Add(sizesMetric);
        }
    }
}
