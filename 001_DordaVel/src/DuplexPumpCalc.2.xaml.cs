using Xamarin.Forms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.SfChart.XForms;

namespace DordaVel
{
    public partial class DuplexPumpCalc : ContentPage
    {
        SfNumericTextBox LinerDiameterTextBox;
        SfNumericTextBox RodDiameterTextBox;
        SfNumericTextBox StrokeLengthTextBox;
        SfNumericTextBox PumpEfficiencyTextBox;
        Label LinerDiameterText;
        Label RodDiameterText;
        Label StrokeLengthText;
        Label PumpOutputTextBox;
        SfRadioButton LinerDiameterRadial;
        SfRadioButton RodDiameterRadial;
        SfRadioButton StrokeLengthRadial;
        SfRadioButton PumpEfficiencyRadial;
        SfRadioButton PumpOutputRadial;
        StackLayout stackTabView;
        SplineSeries ChartSeries;

        /// <summary>
        /// Builds the page in code: the inputs tab (liner, rod, stroke, efficiency, the output per
        /// stroke and the parameter to plot) and the plot tab.
        /// </summary>
        private void InitializeComponent()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            var inputs = new StackLayout { BackgroundColor = Color.WhiteSmoke };

            LinerDiameterText = PumpOutputLayout.CreateCaption("Liner Diameter");
            LinerDiameterTextBox = PumpOutputLayout.CreateBox(0);
            LinerDiameterTextBox.ValueChanged += Handle_ValueCompleted;
            PumpOutputLayout.AddRow(inputs, LinerDiameterText, LinerDiameterTextBox, PumpOutputLayout.CreateUnit("units.LengthUnit"));

            RodDiameterText = PumpOutputLayout.CreateCaption("Rod Diameter");
            RodDiameterTextBox = PumpOutputLayout.CreateBox(0);
            RodDiameterTextBox.ValueChanged += Handle_ValueCompleted;
            PumpOutputLayout.AddRow(inputs, RodDiameterText, RodDiameterTextBox, PumpOutputLayout.CreateUnit("units.LengthUnit"));

            StrokeLengthText = PumpOutputLayout.CreateCaption("Stroke Length");
            StrokeLengthTextBox = PumpOutputLayout.CreateBox(0);
            StrokeLengthTextBox.ValueChanged += Handle_ValueCompleted;
            PumpOutputLayout.AddRow(inputs, StrokeLengthText, StrokeLengthTextBox, PumpOutputLayout.CreateUnit("units.LengthUnit"));

            PumpEfficiencyTextBox = PumpOutputLayout.CreateBox(100);
            PumpEfficiencyTextBox.Maximum = 100;
            PumpEfficiencyTextBox.ValueChanged += Handle_ValueCompleted;
            PumpOutputLayout.AddRow(inputs, PumpOutputLayout.CreateCaption("Pump Efficiency"), PumpEfficiencyTextBox, new Label { Text = "%", TextColor = Color.DarkGray, VerticalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center });

            PumpOutputTextBox = new Label { Text = "0", TextColor = Color.DarkGreen, FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), HorizontalTextAlignment = TextAlignment.Center };
            PumpOutputLayout.AddRow(inputs, PumpOutputLayout.CreateCaption("Pump Output"), PumpOutputTextBox, PumpOutputLayout.CreateUnit("units.VolumeUnit", "{0}/stroke"));

            var radios = new StackLayout { Margin = new Thickness(10, 5, 10, 10), Padding = new Thickness(5), BackgroundColor = Color.White };
            radios.Children.Add(PumpOutputLayout.CreateCaption("Plot"));
            var plotSelection = new SfRadioGroupKey();
            LinerDiameterRadial = PumpOutputLayout.AddRadio(radios, "Liner", plotSelection, RadioButton_StateChanged);
            RodDiameterRadial = PumpOutputLayout.AddRadio(radios, "Rod", plotSelection, RadioButton_StateChanged);
            StrokeLengthRadial = PumpOutputLayout.AddRadio(radios, "Stroke", plotSelection, RadioButton_StateChanged);
            PumpEfficiencyRadial = PumpOutputLayout.AddRadio(radios, "Efficiency", plotSelection, RadioButton_StateChanged);
            PumpOutputRadial = PumpOutputLayout.AddRadio(radios, "None", plotSelection, RadioButton_StateChanged);
            PumpOutputRadial.IsChecked = true;
            inputs.Children.Add(radios);

            stackTabView = PumpOutputLayout.CreatePlot("Duplex Pump Output", out ChartSeries);
            Content = PumpOutputLayout.CreatePage("Duplex Pump", OnTapBackArrow, OnTapDeleteBin, PumpOutputLayout.CreateTabs(inputs, stackTabView, Handle_SelectionChanged));
        }
    }
}
