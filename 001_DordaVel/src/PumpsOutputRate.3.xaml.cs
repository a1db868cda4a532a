using System;
using System.Collections.Generic;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PumpsOutputRate : ContentPage
	{
		public PumpsOutputRate ()
		{
            InitializeComponent();
            this.PumpingRateUnitsLabel.Text = $"{CommonData.PressureAndPumpUnits.PumpingRateUnits} :";
            var ChartDataPoints = new List<PumpDataPoints>();

            // Steps in tenths of MaxSPM, e.g. MaxSPM 120 gives a step of 12 and rows 0, 12, 24 …
            // 120.
            for (double i = 0; i <= CommonData.MyDrillingData.MaxSPM; i = i + CommonData.MyDrillingData.MaxSPM / 10)
            {
                // Pump rates are computed from the unrounded i. Only the stored SPM is rounded, so
                // a rate belongs to the exact step, not the displayed SPM.
                ChartDataPoints.Add(new PumpDataPoints
                {
                    SPM = Math.Round(i),
                    PumpOne = Math.Round(CommonData.MyDrillingData.PumpOne(i), 2),
                    PumpTwo = Math.Round(CommonData.MyDrillingData.PumpTwo(i), 2),
                    PumpThree = Math.Round(CommonData.MyDrillingData.PumpThree(i), 2),
                    PumpFour = Math.Round(CommonData.MyDrillingData.PumpFour(i), 2),
                    TotalPumpOutput = Math.Round(CommonData.MyDrillingData.TotalSPM(i), 2),
                });
            }
            // The same list feeds the grid and all five chart series, so each table row matches
            // one point on every curve.
            this.dataGrid.ItemsSource = ChartDataPoints;

            // N0 and N2 match the rounding applied when the rows were built.
            this.SPMColumn.Format = "N0";
            this.TotalColumn.Format = "N2";
            this.PumpOneColumn.Format = "N2";
            this.PumpTwoColumn.Format = "N2";
            this.PumpThreeColumn.Format = "N2";
            this.PumpFourColumn.Format = "N2";
           this.stackTabView.BindingContext = CommonData.MyDrillingData;
            this.ChartSeries1.ItemsSource = ChartDataPoints;
            this.ChartSeries2.ItemsSource = ChartDataPoints;    
            this.ChartSeries3.ItemsSource = ChartDataPoints;
            this.ChartSeries4.ItemsSource = ChartDataPoints;
            this.ChartSeries5.ItemsSource = ChartDataPoints;
        }
	}
}
