/*
 * Lets the user pick each quantity's unit from a picker two-way bound to app.drillingUnits, or
 * reset them all at once with the Imperial and Metric buttons. Each picker keeps its bound
 * property name in StyleId and is listed in pickers, so OnUnitSet can rebind every one after
 * SetUnitSet changes the whole set.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// Chooses the unit of each quantity, one at a time or as a whole set; the pages read the
    /// choice from the app's DrillingUnits.
    /// </summary>
    public class UnitSelectionPage : ContentPage
    {
        readonly App app = (App)Application.Current;
        readonly List<Picker> pickers = new List<Picker>();

        public UnitSelectionPage()
        {
            Title = "Unit Sets";
            // Every picker inherits this context, so each binding path is a property name of
            // drillingUnits.
            BindingContext = app.drillingUnits;

            var sets = new StackLayout { Orientation = StackOrientation.Horizontal };
            var imperial = new Button { Text = "Imperial" };
            // The buttons pass 0 for Imperial and 1 for Metric to SetUnitSet.
            imperial.Clicked += (s, e) => OnUnitSet(0);
            var metric = new Button { Text = "Metric" };
            metric.Clicked += (s, e) => OnUnitSet(1);
            sets.Children.Add(imperial);
            sets.Children.Add(metric);

            var layout = new StackLayout { Padding = new Thickness(10) };
            layout.Children.Add(sets);
            var units = app.drillingUnits;
            // nameof keeps each path string matched to its DrillingUnits property.
            AddPicker(layout, "Flow Rate", nameof(units.FlowRateUnit), units.FlowUnitsArray);
            AddPicker(layout, "Area", nameof(units.AreaUnit), units.AreaUnitsArray);
            AddPicker(layout, "Velocity", nameof(units.VelocityUnit), units.VelocityUnitsArray);
            AddPicker(layout, "Nozzle Size", nameof(units.NozzleSizeUnit), units.NozzleSizeUnitsArray);
            AddPicker(layout, "Hole Size", nameof(units.HoleSizeUnit), units.HoleSizeUnitsArray);
            AddPicker(layout, "Mud Weight", nameof(units.MudWeightUnit), units.MudWeightUnitsArray);
            AddPicker(layout, "Pressure", nameof(units.PressureUnit), units.PressureUnitsArray);
            AddPicker(layout, "Power/Area", nameof(units.PowerUnit), units.PowerUnitsArray);
            AddPicker(layout, "Impact Force", nameof(units.ImpactUnit), units.ImpactUnitsArray);
            AddPicker(layout, "Length", nameof(units.LengthUnit), units.LengthUnitsArray);
            AddPicker(layout, "Depth", nameof(units.DepthUnit), units.DepthUnitsArray);
            AddPicker(layout, "Volume", nameof(units.VolumeUnit), units.VolumeUnitsArray);

            Content = new ScrollView { Content = layout };
        }

        void AddPicker(StackLayout layout, string caption, string unitProperty, string[] choices)
        {
            // StyleId holds the binding path so that OnUnitSet can rebuild the binding later.
            var picker = new Picker { StyleId = unitProperty, Title = caption, ItemsSource = choices };
            // TwoWay writes a picked unit back into drillingUnits, where the other pages read it.
            picker.SetBinding(Picker.SelectedItemProperty, unitProperty, BindingMode.TwoWay);
            pickers.Add(picker);
            layout.Children.Add(new Label { Text = caption });
            layout.Children.Add(picker);
        }

        void OnUnitSet(int set)
        {
            app.drillingUnits.SetUnitSet(set);
            // DrillingUnits raises no change events, so the pickers read the new units again.
            foreach (var picker in pickers)
            {
                picker.SetBinding(Picker.SelectedItemProperty, picker.StyleId, BindingMode.TwoWay);
            }
        }
    }
}
