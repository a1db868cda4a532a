using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// What the impact force, pressure loss and power per area pages share: the values their
    /// bindings read, the back arrow, the nozzle list, and the result, chart and fit of one formula
    /// of flow and TFA, done as the nozzle velocity page does its own. Each page keeps its inputs
    /// on app and names them, its formula, its ChartData list, its Y axis interval and its nozzle
    /// list page.
    /// </summary>
    public abstract class BitHydraulicsPage : ContentPage
    {
        public bool IsBusy { get; set; }

        public DrillingUnits units { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartPoint { get; set; }
        public bool fitDataToPointPressed { get; set; }

        protected App app = (App)Application.Current;
        readonly double defaultIntervalTicks;

        protected BitHydraulicsPage()
        {
            // The page uses the app-wide units, so unit choices made elsewhere apply here.
            units = app.drillingUnits;
            flowPickerSettings = new FlowPickerSettings();
            mwPickerSettings = new MWPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();
            chartData = new ChartData();
            chartPoint = new ChartData();
            // Tab 0 puts the result axis back to this interval; IntervalTicks reads chartSettings only.
            defaultIntervalTicks = IntervalTicks;

            BindingContext = this;
        }

        /// <summary>The flow and TFA kept on app, in the user's units.</summary>
        protected abstract double Flow { get; }
        protected abstract double TFA { get; }
        /// <summary>
        /// The page's entries, each with the value on app it shows and sets; the result waits
        /// until none is zero.
        /// </summary>
        protected abstract (SfNumericTextBox entry, Func<double> get, Action<double> set)[] Inputs { get; }
        protected abstract ObservableCollection<NozzleDB> NozzleList { get; }
        /// <summary>The result in the user's unit from a flow in gpm and a TFA in in^2.</summary>
        protected abstract double Result(double flowRate, double area);
        /// <summary>The page's list in a ChartData.</summary>
        protected abstract ObservableCollection<DataPoint> Results(ChartData data);
        /// <summary>The interval of the result axis.</summary>
        protected abstract double IntervalTicks { get; set; }
        protected abstract Label ResultLabel { get; }
        protected abstract Button FitButton { get; }
        /// <summary>The nozzle list page that stores its total as the page's TFA on app.</summary>
        protected abstract Page NozzleInput();

        /// <summary>
        /// Bit pressure loss in psi from ppg, gpm and in^2, with a nozzle coefficient of 0.95.
        /// </summary>
        protected static double BitPressureLoss(double mudWeight, double flowRate, double area)
        {
            return mudWeight * flowRate * flowRate / (10858 * area * area);
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap while a task runs is dropped, so one tap pushes or pops one page.
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                await awaitableTask();
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(() => Navigation.PopAsync());
        }

        protected async void OnTapNozzleCalculator(object sender, EventArgs e)
        {
            // OnAppearing shows the TFA the nozzle list stores.
            await RunIsBusyTaskAsync(() => Navigation.PushAsync(NozzleInput()));
        }

        bool InputsSet => Inputs.All(input => input.get() != 0);

        /// <summary>
        /// Stores the entry's value on app and computes again.
        /// </summary>
        protected void OnEntryChanged(object sender, EventArgs e)
        {
            var input = Inputs.First(i => i.entry == sender);
            input.set(Convert.ToDouble(input.entry.Value));
            ComputeResult();
        }

        /// <summary>
        /// Clears the inputs kept on app, the entries, the result, the nozzle list and the chart.
        /// </summary>
        protected void OnTapDeleteBin(object sender, EventArgs e)
        {
            foreach (var input in Inputs)
            {
                input.set(0);
                input.entry.Value = 0;
            }
            NozzleList.Clear();

            ResultLabel.Text = "0";
            Results(chartData).Clear();
            Results(chartPoint).Clear();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The values on app may have changed on the nozzle list page.
            foreach (var input in Inputs)
                input.entry.Value = Math.Round(input.get(), 3);

            ComputeResult();
        }

        double UserResult(double flow, double tfa)
        {
            return Result(flow * units.FlowRateToImperial[units.FlowRateUnit], tfa * units.AreaToImperial[units.AreaUnit]);
        }

        /// <summary>
        /// Skips the computation while any input is zero, so the result keeps its last value.
        /// </summary>
        protected void ComputeResult()
        {
            if (InputsSet)
            {
                Results(chartPoint).Clear();
                double result = UserResult(Flow, TFA);

                ResultLabel.Text = Math.Round(result, 2).ToString();
                Results(chartPoint).Add(new DataPoint(Flow, result, TFA));
            }
        }

        /// <summary>
        /// Shifts every point's flow and TFA so the middle point lands on the entered ones, computes
        /// each result again, drops the points that fall below zero and sets the axes from the
        /// first point left, as the velocity page does.
        /// </summary>
        protected void OnClickedFitDataToPoint(object sender, EventArgs e)
        {
            // One fit per visit to the chart tab: tab 0 rebuilds the data and enables the button.
            if (fitDataToPointPressed)
                return;

            fitDataToPointPressed = true;
            FitButton.IsEnabled = false;

            var points = Results(chartData);
            int midPoint = points.Count / 2;
            if (midPoint == 0)
                return;

            double differenceFlow = Flow - points[midPoint].XAxis;
            double differenceTFA = TFA - points[midPoint].YYAxis;
            foreach (var point in points)
            {
                point.XAxis = point.XAxis + differenceFlow;
                point.YYAxis = point.YYAxis + differenceTFA;
                point.YAxis = UserResult(point.XAxis, point.YYAxis);
            }
            for (int k = points.Count - 1; k >= 0; k--)
            {
                if (points[k].XAxis < 0 || points[k].YAxis < 0 || points[k].YYAxis <= 0)
                    points.RemoveAt(k);
            }

            double y = points[0].YAxis;
            IntervalTicks = y > 1000000 ? 100000 : y > 100000 ? 10000 : y > 50000 ? 5000 : y > 10000 ? 1000 : y > 1000 ? 100 : y > 50 ? 5 : 2;
            chartSettings.minimumTicksFlow = Math.Floor(points[0].XAxis);
        }

        /// <summary>
        /// Tab 0 clears the chart and its axes; tab 1 fills it with a point per nozzle combination,
        /// flow and TFA rising together.
        /// </summary>
        protected void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            if (e.Index == 0)
            {
                Results(chartData).Clear();
                IntervalTicks = defaultIntervalTicks;
                chartSettings.minimumTicksFlow = 0;
                fitDataToPointPressed = false;
                FitButton.IsEnabled = true;
            }

            if (e.Index == 1 && InputsSet)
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

                // As on the velocity page, the eight smallest areas are dropped; every third
                // combination is kept.
                for (int i = 8; i < areaList.Count; i += 3)
                {
                    double flow = Math.Round(chartSettings.maximumTicksFlow * i / areaList.Count, 5);
                    double tfa = Math.Round(areaList[i] / units.AreaToImperial[units.AreaUnit], 5);
                    Results(chartData).Add(new DataPoint(flow, UserResult(flow, tfa), tfa));
                }
            }
        }
    }
}
