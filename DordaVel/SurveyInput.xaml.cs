/*
 * Lets the user build or edit one survey, a list of stations with depth, inclination and azimuth,
 * and turns it into per-station and summary figures. The constructor picks the list: a fresh local
 * collection for a new survey, or the stored list of the survey at the given index in the app's
 * SurveyCollection. After that, the newEntryGlobal flag steers the later methods to that same
 * list. Rows are added, deleted and renumbered in place, and any row not deeper than the one above
 * it is marked red. When the page disappears, the survey is stored or updated, and CalculateDogLeg
 * writes build, walk, dogleg severity, north, east and TVD onto each station by the minimum
 * curvature method.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfNumericTextBox.XForms;
using System.Collections.ObjectModel;
using System.Linq;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyInput : ContentPage
    {
        /// <summary>
        /// Rows of a survey that is not yet stored. OnDisappearing hands this same collection to a
        /// new entry in app.SurveyCollection, and only if it holds at least one row.
        /// </summary>
        private ObservableCollection<Survey> _newSurveyList { get; set; }

        /// <summary>
        /// Chooses which list the delete, renumber, recolor and save steps work on: the local list
        /// when true, or the stored survey at SelectedIndexGlobal when false.
        /// </summary>
        bool newEntryGlobal { get; set; }
        /// <summary>
        /// Position of the edited survey in app.SurveyCollection. It is set to -1 for a new survey,
        /// and OnTappedAddReport tests for that value.
        /// </summary>
        int SelectedIndexGlobal { get; set; }
        /// <summary>
        /// Static, so the last selected row index set by SurveySelectedList is kept beyond this
        /// page instance.
        /// </summary>
        public static int SurveySelectedIndexGlobal { get; set; }
        App app = (App)Application.Current;

        public SurveyInput(bool newEntry, int SelectedIndex)
        {
            InitializeComponent();
            _newSurveyList = new ObservableCollection<Survey>();
            newEntryGlobal = newEntry;
            SelectedIndexGlobal = SelectedIndex;


            if (newEntry)
            {
                SurveyListView.ItemsSource = _newSurveyList;
                SelectedIndexGlobal = -1;
                // The length unit is kept on the app object, where the toggle, OnDisappearing and
                // CalculateDogLeg all read it, so a new survey starts in feet.
                app.drillingUnits.LengthSurveyUnit = "feet";
            }
            else
            {
                SurveyListView.ItemsSource = app.SurveyCollection[SelectedIndex].SurveyList;
                SurveyName.Text = app.SurveyCollection[SelectedIndex].SurveyName;
                datePicker.Date = app.SurveyCollection[SelectedIndex].Date;
                // Restores the unit the survey was saved with, so labels and later calculations
                // start from it.
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedIndex].SurveyUnit;
            }


        }

        /// <summary>
        /// Flips the unit between feet and meters, and any value other than "feet" flips to feet.
        /// Only the unit and labels change; entered depths stay as typed and are read in the new
        /// unit.
        /// </summary>
        void OnTappedChangeUnits(object sender, EventArgs e)
        {
            if (app.drillingUnits.LengthSurveyUnit == "feet")
            {
                app.drillingUnits.LengthSurveyUnit = "meters";
                UnitsChangeButton.Text = "Units (meters)";
                DepthSurvey.Text = "meters";
            }
            else
            {
                app.drillingUnits.LengthSurveyUnit = "feet";
                UnitsChangeButton.Text = "Units (feet)";
                DepthSurvey.Text = "feet";
            }
        }

        void OnTappedAddReport(object sender, EventArgs e)
        {
            if (SelectedIndexGlobal == -1)
            {
                // A new row starts at depth, inclination and azimuth 0. Renumbering then gives it
                // the next Index.
                _newSurveyList.Add(new Survey() { Depth = 0, Inc = 0, Azi = 0 });
                CalculateIndexNumber();
            }
            else
            {
                app.SurveyCollection[SelectedIndexGlobal].SurveyList.Add(new Survey() { Depth = 0, Inc = 0, Azi = 0 });
                CalculateIndexNumber();
            }

        }

        void OnClickedDeleteEntry(object sender, EventArgs e)
        {
            // Each row's delete button is bound to that row's Survey, so its BindingContext is the
            // item to remove.
            var item = (sender as Button).BindingContext as Survey;

            if (newEntryGlobal)
            {
                _newSurveyList.Remove(item);
                CalculateIndexNumber();
            }
            else
            {
                app.SurveyCollection[SelectedIndexGlobal].SurveyList.Remove(item);
                CalculateIndexNumber();
            }
        }

        /// <summary>
        /// Numbers rows 1, 2, 3… in list order. For example, deleting the second of three rows
        /// leaves the others numbered 1 and 2.
        /// </summary>
        void CalculateIndexNumber()
        {
            if (newEntryGlobal)
            {
                int index = 1;
                foreach (Survey p in _newSurveyList)
                {
                    p.Index = index;
                    index = index + 1;
                }
            }
            else
            {
                int index = 1;
                foreach (Survey p in app.SurveyCollection[SelectedIndexGlobal].SurveyList)
                {
                    p.Index = index;
                    index = index + 1;
                }
            }
        }

        void SurveySelectedList(object sender, SelectedItemChangedEventArgs e)
        {
            if (e != null)
                SurveySelectedIndexGlobal = e.SelectedItemIndex;
        }


        /// <summary>
        /// Recolors after a value is entered, so a depth that breaks ascending order turns red at
        /// once.
        /// </summary>
        void Handle_ValueCompleted(object sender, EventArgs args)
        {
            SetColorDepths();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (newEntryGlobal)
            {
                if (_newSurveyList.Count > 0)
                {
                    // The new entry is appended and filled through Last(), and it receives the
                    // very collection the list view was showing.
                    app.SurveyCollection.Add(new SurveysDescription());
                    app.SurveyCollection.Last().SurveyList = _newSurveyList;

                    // Only a null name gets the default text; an empty name is stored as it is.
                    if (SurveyName.Text == null)
                    {
                        app.SurveyCollection.Last().SurveyName = "Survey Name";
                    }
                    else
                    {
                        app.SurveyCollection.Last().SurveyName = SurveyName.Text;
                    }

                    app.SurveyCollection.Last().Date = datePicker.Date;
                    app.SurveyCollection.Last().SurveyUnit = app.drillingUnits.LengthSurveyUnit;
                    // Start and end figures come from the first and last rows in list order, not
                    // from the smallest and largest depth.
                    app.SurveyCollection.Last().StartDepth = app.SurveyCollection.Last().SurveyList.First().Depth;
                    app.SurveyCollection.Last().EndDepth = app.SurveyCollection.Last().SurveyList.Last().Depth;
                    app.SurveyCollection.Last().StartInc = app.SurveyCollection.Last().SurveyList.First().Inc;
                    app.SurveyCollection.Last().EndInc = app.SurveyCollection.Last().SurveyList.Last().Inc;
                    app.SurveyCollection.Last().StartAzi = app.SurveyCollection.Last().SurveyList.First().Azi;
                    app.SurveyCollection.Last().EndAzi = app.SurveyCollection.Last().SurveyList.Last().Azi;
                    app.SurveyCollection.Last().TotalSurveyStations = app.SurveyCollection.Last().SurveyList.Count();
                    // The entry just appended sits at Count - 1.
                    CalculateDogLeg(app.SurveyCollection.Count() - 1);



                }
            }
            else
            {
                if (SurveyName.Text == null)
                {
                    app.SurveyCollection[SelectedIndexGlobal].SurveyName = "Survey Name";
                }
                else
                {
                    app.SurveyCollection[SelectedIndexGlobal].SurveyName = SurveyName.Text;
                }

                app.SurveyCollection[SelectedIndexGlobal].Date = datePicker.Date;
                app.SurveyCollection[SelectedIndexGlobal].SurveyUnit = app.drillingUnits.LengthSurveyUnit;

                // First() and Last() throw on an empty list, so an emptied survey takes the zero
                // branch instead.
                if (app.SurveyCollection[SelectedIndexGlobal].SurveyList.Count() > 0)
                {
                    app.SurveyCollection[SelectedIndexGlobal].StartDepth = app.SurveyCollection[SelectedIndexGlobal].SurveyList.First().Depth;
                    app.SurveyCollection[SelectedIndexGlobal].EndDepth = app.SurveyCollection[SelectedIndexGlobal].SurveyList.Last().Depth;
                    app.SurveyCollection[SelectedIndexGlobal].StartInc = app.SurveyCollection[SelectedIndexGlobal].SurveyList.First().Inc;
                    app.SurveyCollection[SelectedIndexGlobal].EndInc = app.SurveyCollection[SelectedIndexGlobal].SurveyList.Last().Inc;
                    app.SurveyCollection[SelectedIndexGlobal].StartAzi = app.SurveyCollection[SelectedIndexGlobal].SurveyList.First().Azi;
                    app.SurveyCollection[SelectedIndexGlobal].EndAzi = app.SurveyCollection[SelectedIndexGlobal].SurveyList.Last().Azi;
                    app.SurveyCollection[SelectedIndexGlobal].TotalSurveyStations = app.SurveyCollection[SelectedIndexGlobal].SurveyList.Count();
                    CalculateDogLeg(SelectedIndexGlobal);

                }
                else
                {
                    app.SurveyCollection[SelectedIndexGlobal].StartDepth = 0;
                    app.SurveyCollection[SelectedIndexGlobal].EndDepth = 0;
                    app.SurveyCollection[SelectedIndexGlobal].StartInc = 0;
                    app.SurveyCollection[SelectedIndexGlobal].EndInc = 0;
                    app.SurveyCollection[SelectedIndexGlobal].StartAzi = 0;
                    app.SurveyCollection[SelectedIndexGlobal].EndAzi = 0;
                    app.SurveyCollection[SelectedIndexGlobal].TotalSurveyStations = 0;

                }
            }
        }

        void CalculateDogLeg(int surveyIndex)
        {


            double Deg2Rad = 0.017453292519943295; //Conversion Factor

            double buildRate, walkRate, rf, east, north, tvd;
            double dogleg;
            // Stays 1 for feet, so the rates below come out per 100 ft. Any unit text other than
            // "meters" is handled as feet.
            double depthScale = 1;

            if (app.drillingUnits.LengthSurveyUnit == "meters")
            {
                // Depth is scaled so that the rates per 100 below come out in degrees per 30 m.
                // Example: 3° over 30 m is 3 / 100 × 100 = 3°/30 m. North, east and TVD stay in
                // the entered unit.
                depthScale = 100.0 / 30.0;
            }

            // Results are written onto these Survey objects themselves, which are the rows the
            // list view shows.
            var surveys = app.SurveyCollection[surveyIndex].SurveyList;

            // Every row starts from 0, so a row that is not computed below shows no old figures.
            foreach (var station in surveys)
            {
                station.Build = station.Walk = station.DLS = station.TotalEast = station.TotalNorth = station.TVD = 0;
            }

            // Station 0 is the starting point (all 0), and each pass adds onto the values the
            // previous pass stored. This is why stations must be processed in list order.
            for (int i = 0; i < surveys.Count() - 1; i++)
            {
                // Each pass covers the interval from current to next, and its results go onto
                // next, so station 0 keeps its zeros.
                var current = surveys[i];
                var next = surveys[i + 1];

                // Stops at the first station not deeper than the one before it. Stations beyond
                // that point show 0.
                if (current.Depth >= next.Depth)
                {
                    // This leaves the whole method, not just the loop, so intervals already done
                    // keep their values. Equal depths would also make the rate denominators below
                    // zero.
                    return;
                }

                //Calculating dogleg angle
                dogleg = Math.Sin(Deg2Rad * current.Inc) * Math.Sin(Deg2Rad * next.Inc) *
                    Math.Cos(Deg2Rad * (next.Azi - current.Azi));

                // This is the cosine of the angle between the two hole directions. Example: Inc 0°
                // to Inc 90° gives sin0·sin90·cos + cos0·cos90 = 0, so acos gives π/2, which is
                // 90°.
                dogleg = dogleg + Math.Cos(Deg2Rad * current.Inc) * Math.Cos(Deg2Rad * next.Inc);

                // The 0.000001 rad offset keeps dogleg above zero, so the ratio factor below never
                // divides by zero when two stations share inclination and azimuth. At dogleg =
                // 0.000001, (2/dogleg)·tan(dogleg/2) ≈ 1.0, which is the straight-line limit. Rounding
                // can put the cosine just above 1 for such stations, so it is held at 1.
                dogleg = 0.000001 + Math.Acos(Math.Min(dogleg, 1));

                //Ratio factor
                rf = (2 / dogleg) * Math.Tan(dogleg / 2);

                //Northing
                north = (next.Depth - current.Depth) *
                    ((Math.Sin(next.Inc * Deg2Rad) * Math.Cos(next.Azi * Deg2Rad) +
                    Math.Sin(current.Inc * Deg2Rad) * Math.Cos(current.Azi * Deg2Rad)) / 2.0 * rf) + current.TotalNorth;

                //Easting
                east = (next.Depth - current.Depth) *
                    ((Math.Sin(next.Inc * Deg2Rad) * Math.Sin(next.Azi * Deg2Rad) +
                    Math.Sin(current.Inc * Deg2Rad) * Math.Sin(current.Azi * Deg2Rad)) / 2.0 * rf) + current.TotalEast;

                //Calculate Build Rate
                buildRate = (next.Inc - current.Inc) / (next.Depth * depthScale - current.Depth * depthScale);

                // Scales the rate per foot to a rate per 100 ft (per 30 m in meters).
                buildRate = buildRate * 100;

                //Calculate Walk Rate

                walkRate = (next.Azi - current.Azi) / (next.Depth * depthScale - current.Depth * depthScale);

                // Walk is the raw azimuth difference per depth. Example in feet: azimuth 10° to
                // 40° over 100 ft gives 30/100 × 100 = 30° per 100 ft.
                walkRate = walkRate * 100;

                //Dogleg in degrees
                dogleg = dogleg / Deg2Rad;

                //True vertical depth
                tvd = (next.Depth - current.Depth) *
                    (Math.Cos(next.Inc * Deg2Rad) + Math.Cos(current.Inc * Deg2Rad)) / 2.0 * rf + current.TVD;

                next.Build = buildRate;
                next.Walk = walkRate;
                // DLS is the interval's dogleg angle, including the small offset added above, per
                // 100 ft (per 30 m in meters).
                next.DLS = dogleg / (next.Depth * depthScale - current.Depth * depthScale) * 100;
                // East, north and TVD are running totals from station 0. The next pass reads them
                // back as current.Total… and current.TVD.
                next.TotalEast = east;
                next.TotalNorth = north;
                // Example: two vertical stations at 0 and 100 give dogleg ≈ 0.000001 and rf ≈ 1,
                // so north = east = 0 and TVD = 100·(1+1)/2·1 = 100.
                next.TVD = tvd;

            }

        }

        /// <summary>
        /// Runs after the constructor, so labels show the unit the constructor chose.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            UnitsChangeButton.Text = "Units (" + app.drillingUnits.LengthSurveyUnit + ")";
            DepthSurvey.Text = app.drillingUnits.LengthSurveyUnit;
            SetColorDepths();

        }

        /// <summary>
        /// Uses the same "not deeper than the previous row" test that stops CalculateDogLeg, so red
        /// rows mark where the computed figures end. The first row is never colored because the
        /// loop starts at i + 1.
        /// </summary>
        void SetColorDepths()
        {
            if (newEntryGlobal)
            {
                if (_newSurveyList != null)
                {
                    for (int i = 0; i < _newSurveyList.Count() - 1; i++)
                    {
                        if (_newSurveyList[i + 1].Depth <= _newSurveyList[i].Depth)
                        {
                            _newSurveyList[i + 1].ColorCheck = Color.Red;
                        }
                        else
                        {
                            _newSurveyList[i + 1].ColorCheck = Color.Black;
                        }

                    }
                }
            }
            else
            {
                for (int i = 0; i < app.SurveyCollection[SelectedIndexGlobal].SurveyList.Count() - 1; i++)
                {
                    if (app.SurveyCollection[SelectedIndexGlobal].SurveyList[i + 1].Depth <= app.SurveyCollection[SelectedIndexGlobal].SurveyList[i].Depth)
                    {
                        app.SurveyCollection[SelectedIndexGlobal].SurveyList[i + 1].ColorCheck = Color.Red;
                    }
                    else
                    {
                        app.SurveyCollection[SelectedIndexGlobal].SurveyList[i + 1].ColorCheck = Color.Black;
                    }

                }
            }


        }


        /// <summary>
        /// Popping the page raises OnDisappearing, which is where the survey gets stored or
        /// updated.
        /// </summary>
        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await Navigation.PopAsync();
        }

    }



}
