/*
 * Drives the survey module through a scripted phone host and checks both what the screen shows and
 * what the app stores. The helpers either type stations through the input page or put a survey
 * straight into the app's SurveyCollection on the UI thread, which skips the computation that
 * leaving the input page runs. The tests then check the minimum-curvature results in each unit,
 * with rates per 30 m or per 100 ft. They also cover the two-survey limit, the card text, the edit
 * and delete flows, and the plot and table pages built from the selected survey.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using PhoneHost;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xunit;

namespace DordaVel.Tests
{
    public class SurveysTests
    {
        // The worked example: MD, inclination, azimuth of four stations.
        static readonly double[][] Stations = { new[] { 1000.0, 0, 0 }, new[] { 1030.0, 3, 45 }, new[] { 1060.0, 6, 45 }, new[] { 1090.0, 9, 50 } };

        /// <summary>
        /// Every test here starts from this screen, with a quiet period shorter than the host's
        /// default.
        /// </summary>
        static Phone StartAtSurveys()
        {
            var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(150) };
            phone.Start();
            phone.Run("tap Surveys");
            return phone;
        }

        /// <summary>
        /// Casts the host's App to the app class to reach the live collection the module lists; the
        /// tests both read it and add to it.
        /// </summary>
        static ObservableCollection<SurveysDescription> Surveys(Phone phone) => ((App)phone.App).SurveyCollection;

        // Stores a survey as the input page leaves it before its results are computed.
        static void Store(Phone phone, string name, string unit, params double[][] stations)
        {
            // The collection is changed on the UI thread, so the views bound to it are notified
            // there; the lambda returns a dummy 0 to fit the value-returning OnUiThread used
            // throughout these tests.
            phone.OnUiThread(() =>
            {
                // Only the name, unit and raw stations are set, so TVD, DLS and the card's summary
                // fields keep their defaults until the survey is edited and saved again.
                var survey = new SurveysDescription { SurveyName = name, SurveyUnit = unit };
                foreach (var s in stations)
                    survey.SurveyList.Add(new Survey { Depth = s[0], Inc = s[1], Azi = s[2] });
                Surveys(phone).Add(survey);
                return 0;
            });
        }

        // Adds the given number of rows on the input page and types the four stations into the first four.
        static void EnterStations(Phone phone, int rows)
        {
            // Rows beyond the fourth stay blank, so a caller can test removing one.
            for (int i = 0; i < rows; i++)
                phone.Run("tap ADD SURVEY");
            // The rows' fields share names: the first is addressed without a suffix and later ones
            // as name#2, name#3 and so on, so row 1 gets "" and row 4 gets "#4".
            for (int row = 1; row <= 4; row++)
            {
                string n = row == 1 ? "" : "#" + row;
                phone.Run("set DepthEntry" + n + " " + Stations[row - 1][0]);
                phone.Run("set IncEntry" + n + " " + Stations[row - 1][1]);
                phone.Run("set AziEntry" + n + " " + Stations[row - 1][2]);
            }
        }

        [Fact]
        public void AddOpensTheInputPageAndAThirdSurveyIsRefused()
        {
            // Both the white add icon and the ADD SURVEY button open the input page, and backing
            // out of it untouched stores nothing.
            using var phone = StartAtSurveys();

            Assert.Contains("== SurveyInput ==", phone.Run("tap AddWhite"));
            phone.Run("back");
            Assert.Contains("== SurveyInput ==", phone.Run("tap ADD SURVEY"));
            phone.Run("back");
            Assert.Empty(Surveys(phone));

            // Two stored surveys reach the limit, so a third add only shows the toast and leaves
            // the module page and the count as they were.
            Store(phone, "A", "feet", Stations);
            Store(phone, "B", "feet", Stations);
            var screen = phone.Run("tap AddWhite");
            Assert.Contains("[toast] Limited Version - Max 2 entries", screen);
            Assert.Contains("== SurveyModule ==", screen);
            Assert.Equal(2, Surveys(phone).Count);
        }

        [Fact]
        public void EnteredStationsAreSavedWithMinimumCurvaturePer30m()
        {
            using var phone = StartAtSurveys();
            phone.Run("tap AddWhite");
            // The units button starts at feet and this tap switches the input to meters, as the
            // saved unit below confirms.
            phone.Run("tap Units (feet)");
            phone.Run("set SurveyName Well B");
            // Five rows are added and the blank fifth is removed, which leaves exactly the four
            // typed stations.
            EnterStations(phone, 5);
            phone.Run("tap Remove#5");

            // A depth of 1050, below the third station's 1060, marks that row red; raising it to
            // 1100 turns it black again.
            phone.Run("set DepthEntry#4 1050");
            var rows = (ObservableCollection<Survey>)((ListView)phone.CurrentPage.FindByName("SurveyListView")).ItemsSource;
            Assert.Equal(Color.Red, rows[3].ColorCheck);
            // The last course is 40 m, so the rates are scaled to 30 m: 9° - 6° over 40 m is 2.25°/30m.
            phone.Run("set DepthEntry#4 1100");
            Assert.Equal(Color.Black, rows[3].ColorCheck);
            // Leaving the input page computes the results and saves the survey.
            phone.Run("back");

            var survey = Surveys(phone).Single();
            Assert.Equal("meters", survey.SurveyUnit);
            var last = survey.SurveyList.Last();
            Assert.Equal(99.544, last.TVD, 3);
            Assert.Equal(5.710, last.TotalNorth, 3);
            Assert.Equal(6.095, last.TotalEast, 3);
            Assert.Equal(2.3006, last.DLS, 4);
            Assert.Equal(2.25, last.Build, 6);
            Assert.Equal(3.75, last.Walk, 6);
            // From 0° to 3° at azimuth 45 over exactly 30 m the dogleg is 3°, so the rate is about
            // 3 per 30 m.
            Assert.Equal(3.0001, survey.SurveyList[1].DLS, 4);
        }

        [Fact]
        public void CardShowsTheSurveyAndFeetRatesArePer100ft()
        {
            using var phone = StartAtSurveys();
            // Well B goes in uncomputed and with no date, so its card shows 0 stations, zero
            // depths in meters and 01.01.01.
            Store(phone, "Well B", "meters", Stations);
            phone.Run("tap ADD SURVEY");
            phone.Run("set SurveyName Well A");
            phone.Run("set datePicker 2026-12-01");
            EnterStations(phone, 4);

            // Each card shows its own survey's unit.
            var screen = phone.Run("back");
            Assert.Contains("*Well A | 01.12.26 |  # Surveys:  | 4 | Depth | Start: | 1000 feet | End: | 1090 feet | Inc | Start: | 0° | End: | 9° | Azi | Start: | 0° | End: | 50°", screen);
            Assert.Contains("*Well B | 01.01.01 |  # Surveys:  | 0 | Depth | Start: | 0 meters | End: | 0 meters", screen);
            var list = Surveys(phone).Last().SurveyList;
            // In feet the same 30-unit course gives rates per 100: 3° over 30 ft is 10°/100ft of
            // dogleg and build, and the azimuth's move from 0 to 45 gives 150°/100ft of walk.
            Assert.Equal(10.0002, list[1].DLS, 4);
            Assert.Equal(10.0, list[1].Build, 6);
            Assert.Equal(150.0, list[1].Walk, 6);
            // The last course's 3.0674° dogleg over 30 ft scales to 10.2247 per 100 ft, the same
            // angle the edit test finds per 30 m.
            Assert.Equal(10.2247, list[3].DLS, 4);
        }

        [Fact]
        public void EditReopensTheStationsInTheirUnitAndRecomputes()
        {
            using var phone = StartAtSurveys();
            // A fifth station repeats 1090 m at 10°, which makes a course of zero length.
            Store(phone, "Well B", "meters", Stations.Concat(new[] { new[] { 1090.0, 10, 50 } }).ToArray());
            phone.Run("tap Well B");

            // Edit on a stored meters survey sets the input page to meters and fills one row per
            // station.
            var screen = phone.Run("tap Edit");
            Assert.Contains("*(Units (meters))", screen);
            Assert.Contains("[DepthEntry#4] = 1090 | [IncEntry#4] = 9 | [AziEntry#4] = 50", screen);
            phone.Run("back");

            // Leaving the page computes the results for the stored stations, including the station
            // count shown on the card.
            var list = Surveys(phone).Single().SurveyList;
            Assert.Equal(3.0674, list[3].DLS, 4);
            Assert.Equal(89.631, list[3].TVD, 3);
            // The zero-length last course reports a build of 0 rather than dividing by its zero
            // length.
            Assert.Equal(0, list[4].Build);
            Assert.Equal(5, Surveys(phone).Single().TotalSurveyStations);

            // With the first station removed and a depth above the one before it, no row keeps old figures.
            phone.Run("tap Edit");
            // Remove with no suffix takes the first row, so the rows become 1030, 1060, 1090,
            // 1090; the third is then set to 1050, below the row before it.
            phone.Run("tap Remove");
            phone.Run("set DepthEntry#3 1050");
            phone.Run("back");
            // The list was fetched before this edit, so these checks rely on the save updating
            // that same collection; the new first station is the origin, and the 30 m course from
            // 3° to 6° gives 29.904 m of TVD.
            Assert.Equal(29.904, list[1].TVD, 3);
            Assert.Equal(3.0001, list[1].DLS, 4);
            // The origin row, the row with the out-of-order depth and the row after it all read
            // zero in every computed field.
            foreach (var row in new[] { list[0], list[2], list[3] })
                Assert.Equal(new double[6], new[] { row.TVD, row.DLS, row.Build, row.Walk, row.TotalNorth, row.TotalEast });
        }

        [Fact]
        public void StationsOnOneLineGiveAStraightCourse()
        {
            using var phone = StartAtSurveys();
            // At 8° and the same azimuth the dogleg's cosine comes out just above 1.
            Store(phone, "Well C", "feet", new[] { 1000.0, 8, 45 }, new[] { 1100.0, 8, 45 });
            // The survey is stored uncomputed, so tapping its card, then Edit and back, is what
            // runs the computation.
            phone.Run("tap Well C");
            phone.Run("tap Edit");
            phone.Run("back");

            var last = Surveys(phone).Single().SurveyList.Last();
            // With no bend the course is a straight line: 100 × cos 8° = 99.027 ft of TVD and 100
            // × sin 8° × cos 45° = 9.841 ft north, with a DLS of 0.
            Assert.Equal(99.027, last.TVD, 3);
            Assert.Equal(9.841, last.TotalNorth, 3);
            Assert.Equal(0, last.DLS, 3);
        }

        [Fact]
        public void DeleteAsksFirstAndThePlotKeepsItsSurvey()
        {
            using var phone = StartAtSurveys();
            Store(phone, "Well A", "feet", Stations);
            Store(phone, "Well B", "meters", Stations);
            // Well B is the open card when the plot page is entered.
            phone.Run("tap Well B");
            phone.Run("tap Plot");
            // Coming back, the open card's Edit opens its own survey.
            phone.Run("back");
            phone.Run("tap Surveys");
            Assert.Contains("[SurveyName] = Well B", phone.Run("tap Edit"));
            phone.Run("back");
            phone.Run("tap Well A");

            // Delete asks first, and answering No leaves both surveys in place.
            Assert.Contains("Do you really want to delete?", phone.Run("tap Delete"));
            phone.Run("tap No");
            Assert.Equal(2, Surveys(phone).Count);
            phone.Run("tap Delete");
            var screen = phone.Run("tap Yes");
            Assert.DoesNotContain("Well A", screen);
            Assert.Equal("Well B", Surveys(phone).Single().SurveyName);
            // After Well A is deleted, Well B moves to the first place in the list, and the
            // inclination plot still shows Well B.
            var plot = phone.Run("tap Inclination");
            Assert.Contains("== SurveysIncPlot ==", plot);
            Assert.Contains("Well B", plot);
        }

        [Fact]
        public void PlotTilesShowTheChosenSurveyAndTheTable()
        {
            using var phone = StartAtSurveys();
            Store(phone, "Well B", "meters", Stations);
            phone.Run("tap Well B");
            // Edit then back computes the stored survey's results, so the plots and table have
            // figures.
            phone.Run("tap Edit");
            phone.Run("back");
            // A new survey left empty puts the input page back to feet; the captions follow the plotted survey.
            phone.Run("tap AddWhite");
            phone.Run("back");
            phone.Run("tap Plot");

            // The captions use meters and per-30m rates from the plotted survey, even though the
            // input page was reset to feet.
            var table = phone.Run("tap Table");
            Assert.Contains("MD (m) | Inc (°) | Azi (°) | TVD (m) | Dogleg (°/30m) | North (m) | East (m) | Build (°/30m) | Walk (°/30m)", table);
            // Picks the table line whose first cell is 1090 and parses each cell invariantly;
            // double.Parse's default styles accept the spaces around the separators.
            var last = table.Split('\n').Single(l => l.StartsWith("1090 |")).Split('|').Select(c => double.Parse(c, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // Build 3 and walk 5 come from 9° - 6° and 50° - 45° over the last 30 m; the other
            // figures are 89.631, 3.0674, 4.837 and 5.126 rounded for display.
            Assert.Equal(new[] { 1090, 9, 50, 89.6, 3.07, 4.84, 5.13, 3, 5 }, last);
            phone.Run("back");

            (string tile, string series, double min, double max)[] plots =
            {
                ("Inclination", "Depth: (0, 1000) (3, 1030) (6, 1060) (9, 1090)", -10, 19),
                ("Azimuth", "Depth: (0, 1000) (45, 1030) (45, 1060) (50, 1090)", -10, 60),
                ("Dogleg", "Depth: (0, 1000) (3, 1030) (3, 1060) (3.067, 1090)", -10, 13),
                ("Build", "Depth: (0, 1000) (3, 1030) (3, 1060) (3, 1090)", -10, 13),
                ("Walk", "Depth: (0, 1000) (45, 1030) (0, 1060) (5, 1090)", -10, 55),
                ("Plan View", "TotalNorth: (0, 0) (0.555, 0.555) (2.219, 2.219) (5.126, 4.837)", double.NaN, double.NaN),
            };
            // Each expected series lists its points with the primary-axis value first: on the
            // depth plots that is the value and then the depth, and on the plan view it is east
            // and then north, as the table's 5.13 and 4.84 show. The plan view's NaN bounds skip
            // the axis checks.
            foreach (var plot in plots)
            {
                Assert.Contains(plot.series, phone.Run("tap " + plot.tile));
                // The chart is looked up on the UI thread among the current page's descendants,
                // and exactly one must be present.
                var chart = phone.OnUiThread(() => ((IElementController)phone.CurrentPage).Descendants().OfType<SfChart>().Single());
                // On the depth plots the primary axis runs from -10 to 10 past the largest value,
                // so 9° of inclination gives 19 and 50° of azimuth gives 60; the depth axis starts
                // at the first station's 1000.
                if (!double.IsNaN(plot.min))
                {
                    Assert.Equal(plot.min, ((NumericalAxis)chart.PrimaryAxis).Minimum);
                    Assert.Equal(plot.max, ((NumericalAxis)chart.PrimaryAxis).Maximum);
                    Assert.Equal(1000, ((NumericalAxis)chart.SecondaryAxis).Minimum);
                }
                phone.Run("back");
            }
        }
    }
}
