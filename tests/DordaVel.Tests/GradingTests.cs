/*
 * Seeds App's fixed or roller grading list, opens the grading page from the Bit Calculations menu,
 * and checks adding, editing, deleting and reporting gradings. The checks read the screen text and
 * the list counts. Report tests point the DRILLING_STUDIO_STORAGE variable at a folder of their
 * own through Storage; one reads the written .xlsx back with ClosedXML.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DordaVel;
using PhoneHost;
using Xunit;

namespace DordaVel.Tests
{
    /// <summary>
    /// Bit dull grading: the fixed cutter and roller cone grading pages, opened from the
    /// Bit Calculations menu's tiles.
    /// </summary>
    public class GradingTests
    {
        // Starts the app and opens a grading tile ("Fixed Grading" or "Roller Grading"), after
        // putting the given gradings in the tile's list. The grading pages wait no delays.
        static Phone Open(string tile, params FixedGradingDescription[] gradings)
        {
            // The grading pages wait no delays, so 200 ms of quiet is enough.
            var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(200) };
            phone.Start();
            // The lists are filled on the UI thread before the tile is tapped, so the page shows
            // the seeded rows when it opens.
            phone.OnUiThread(() =>
            {
                var app = (App)phone.App;
                foreach (var grading in gradings)
                    (tile == "Fixed Grading" ? app.fixedGradingList : app.rollerGradingList).Add(grading);
                return 0;
            });
            phone.Run("tap Bit Calculations");
            phone.Run("tap " + tile);
            return phone;
        }

        /// <summary>
        /// Fills every field, so the report rows and the edit page's pickers all have known values;
        /// the date shows on the list as day.month.two-digit year.
        /// </summary>
        static FixedGradingDescription Grading(string well) => new FixedGradingDescription
        {
            WellName = well, RigName = "Rig 7", BitSize = "8.5", Manufacturer = "Maker", Model = "M65",
            Date = new DateTime(2024, 3, 5), InnerRows = "1", OuterRows = "2", DullChar = "WT", Location = "A",
            BearingsSeals = "X", Gauge = "I", OtherDullChar = "BT", ReasonPulled = "TD"
        };

        // The app's files go to a folder of the test's own; Dispose puts the variable back and
        // removes the folder.
        sealed class Storage : IDisposable
        {
            /// <summary>
            /// Field initializers run before the constructor body, so this holds the value from
            /// before the test changes it.
            /// </summary>
            readonly string previous = Environment.GetEnvironmentVariable("DRILLING_STUDIO_STORAGE");
            /// <summary>
            /// The "N" format gives the GUID without dashes, making each test's folder unique.
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "GradingTests-" + Guid.NewGuid().ToString("N"));

            public Storage() => Environment.SetEnvironmentVariable("DRILLING_STUDIO_STORAGE", Folder);

            public void Dispose()
            {
                // Setting the saved value back also removes the variable when it was not set
                // before, since a null value deletes it.
                Environment.SetEnvironmentVariable("DRILLING_STUDIO_STORAGE", previous);
                // The folder is only there if the app wrote into it.
                if (Directory.Exists(Folder))
                    Directory.Delete(Folder, true);
            }
        }

        /// <summary>
        /// Reads a list's count on the UI thread; false means the fixed list, true the roller list.
        /// </summary>
        static int Count(Phone phone, bool roller) =>
            phone.OnUiThread(() => (roller ? ((App)phone.App).rollerGradingList : ((App)phone.App).fixedGradingList).Count);

        [Fact]
        public void AddSavesEntriesAndChosenCodes()
        {
            using (var phone = Open("Fixed Grading", Grading("W1")))
            {
                phone.Run("tap ADD REPORT");
                phone.Run("set WellName W/1:A");
                // The date picker takes year-month-day text.
                phone.Run("set datePicker 2024-03-05");
                phone.Run("tap Inner Rows");
                phone.Run("set InnerRowsPicker 3");
                phone.Run("tap OK");
                phone.Run("set ReasonPulledPicker PR");
                string screen = phone.Run("back");
                // Appended; the well name lost the characters a file name can't hold.
                Assert.Equal(2, Count(phone, false));
                // Fields left untouched show their placeholder text in the row, the spelling
                // "Manufactuer" included, while the chosen codes, 3, X and PR, appear.
                Assert.Contains("W1A | Rig Name | Bit Size | Manufactuer | Model | 05.03.24 | Dull Grading | 1 | 2 | 3 | 4 | 5 | 6 | 7 | 8 | 3 | X | PR", screen);
            }
        }

        [Fact]
        public void BlankFieldsBecomeDefaults()
        {
            using (var phone = Open("Fixed Grading"))
            {
                phone.Run("tap ADD REPORT");
                // The well name is set to whitespace only, which counts as blank.
                phone.Run("set WellName  ");
                string screen = phone.Run("back");
                // A blank well name turns into "Well Name", and the date defaults to today.
                Assert.Contains("Well Name | Rig Name | Bit Size | Manufactuer | Model | " + DateTime.Now.ToString("dd.MM.yy"), screen);
            }
        }

        [Fact]
        public void EditReplacesGrading()
        {
            using (var phone = Open("Fixed Grading", Grading("W1")))
            {
                string input = phone.Run("tap W1");
                // Tapping a row opens its input page with the stored date and codes already in the
                // pickers.
                Assert.Contains("[datePicker] = 2024-03-05", input);
                Assert.Contains("[DullLabelPicker] = WT", input);
                phone.Run("set Model M99");
                string screen = phone.Run("back");
                // The count stays 1: editing replaces the row instead of adding one.
                Assert.Equal(1, Count(phone, false));
                Assert.Contains("W1 | Rig 7 | 8.5 | Maker | M99 | 05.03.24", screen);
            }
        }

        [Fact]
        public void DeleteAsksThenRemoves()
        {
            using (var phone = Open("Fixed Grading", Grading("W1"), Grading("W2")))
            {
                // Swiping a row shows its Delete and Report actions.
                phone.Run("swipe W1");
                Assert.Contains("Do you really want to delete?", phone.Run("tap Delete"));
                phone.Run("tap Yes");
                // Screen reads the current page without doing anything.
                Assert.DoesNotContain("W1 |", phone.Screen());
                Assert.Equal(1, Count(phone, false));
            }
        }

        [Fact]
        public void ReportWritesWorkbookAndOpensMail()
        {
            // Storage is disposed at the end of the method, after the phone, so the workbook below
            // is read while the folder still exists.
            using var storage = new Storage();
            using (var phone = Open("Fixed Grading", Grading("W1")))
            {
                phone.Run("swipe W1");
                string output = phone.Run("tap Report");
                Assert.Contains("[toast] Generating Report", output);
                Assert.Contains("[mail] Subject: W1 Fixed Bit Grading Report", output);
            }
            // The report is saved as Documents/<well name>.xlsx in the storage folder.
            using (var workbook = new XLWorkbook(Path.Combine(storage.Folder, "Documents", "W1.xlsx")))
            {
                var sheet = workbook.Worksheet(1);
                Assert.Equal("Fixed Bit Grading Report", sheet.Cell(1, 1).GetString());
                // Rows 2 to 15 hold one label in column A and its value in column B for each of
                // the 14 fields.
                string[] rows = Enumerable.Range(2, 14).Select(r => sheet.Cell(r, 1).GetString() + "=" + sheet.Cell(r, 2).GetString()).ToArray();
                Assert.Equal(new[] { "Well Name=W1", "Rig Name=Rig 7", "Bit Size=8.5", "Manufacturer=Maker", "Model=M65", "Date=05.03.24",
                    "Inner Rows=1", "Outer Rows=2", "Dull Char=WT", "Location=A", "Bearings/Seals=X", "Gauge=I", "Other Dull Char=BT", "Reason Pulled=TD" }, rows);
            }
        }

        [Fact]
        public void RollerGradingChoosesBearingCodeAndReports()
        {
            using var storage = new Storage();
            using (var phone = Open("Roller Grading"))
            {
                phone.Run("tap ADD REPORT");
                phone.Run("set WellName R1");
                phone.Run("tap Bearings/Seals");
                phone.Run("set BearingsPicker E");
                phone.Run("tap OK");
                Assert.Contains("R1 | Rig Name | Bit Size | Manufactuer | Model | " + DateTime.Now.ToString("dd.MM.yy") + " | Dull Grading | 1 | 2 | 3 | 4 | 5 | 6 | 7 | 8 | E", phone.Run("back"));
                // The fixed list stays empty, so the new grading went to the roller list.
                Assert.Equal(0, Count(phone, false));
                phone.Run("swipe R1");
                Assert.Contains("[mail] Subject: R1 Roller Cone Bit Grading Report", phone.Run("tap Report"));
                // The roller report is saved under the well name like the fixed one.
                Assert.True(File.Exists(Path.Combine(storage.Folder, "Documents", "R1.xlsx")));
            }
        }
    }
}
