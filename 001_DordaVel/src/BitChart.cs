using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DordaVel
{
    /// <summary>
    /// The chart work of the impact, pressure loss and power pages, done as the nozzle velocity
    /// page does its own: one point per nozzle combination, flow and TFA rising together, and the
    /// fit of those points to the entered flow and TFA. Every value is in the user's units; result
    /// gives the page's Y from a flow and a TFA.
    /// </summary>
    public static class BitChart
    {
        public static void ComputePlotResults(ObservableCollection<DataPoint> chartData, double maximumFlow, double areaConversion, Func<double, double, double> result)
        {
            // Every TFA of 1 to 10 nozzles of 1/32 to 32/32 in, smallest first.
            List<double> areaList = new List<double>();
            for (int i = 1; i < 11; i++)
            {
                for (int j = 1; j < 33; j++)
                {
                    areaList.Add((j / 32.0) * (j / 32.0) * i * Math.PI / 4);
                }
            }
            areaList = areaList.Distinct().OrderBy(x => x).ToList();

            // As on the velocity page, the eight smallest areas are dropped and every third
            // combination is kept.
            for (int i = 8; i < areaList.Count; i += 3)
            {
                double flow = Math.Round(maximumFlow * i / areaList.Count, 5);
                double tfa = Math.Round(areaList[i] / areaConversion, 5);
                chartData.Add(new DataPoint(flow, result(flow, tfa), tfa));
            }
        }

        /// <summary>
        /// Shifts every point's flow and TFA so the middle point lands on the entered ones, computes
        /// each Y again and drops the points that fall below zero.
        /// </summary>
        public static void FitDataToPoint(ObservableCollection<DataPoint> chartData, double flow, double tfa, Func<double, double, double> result)
        {
            int midPoint = chartData.Count / 2;
            if (midPoint == 0)
            {
                return;
            }
            double differenceFlow = flow - chartData[midPoint].XAxis;
            double differenceTFA = tfa - chartData[midPoint].YYAxis;
            foreach (var point in chartData)
            {
                point.XAxis = point.XAxis + differenceFlow;
                point.YYAxis = point.YYAxis + differenceTFA;
                point.YAxis = result(point.XAxis, point.YYAxis);
            }
            for (int k = chartData.Count - 1; k >= 0; k--)
            {
                if (chartData[k].XAxis < 0 || chartData[k].YAxis < 0 || chartData[k].YYAxis <= 0)
                {
                    chartData.RemoveAt(k);
                }
            }
        }

        /// <summary>
        /// The Y axis interval the velocity page picks from the first point after a fit.
        /// </summary>
        public static double IntervalTicks(double y)
        {
            if (y > 1000000) return 100000;
            if (y > 100000) return 10000;
            if (y > 50000) return 5000;
            if (y > 10000) return 1000;
            if (y > 1000) return 100;
            if (y > 50) return 5;
            return 2;
        }
    }
}
