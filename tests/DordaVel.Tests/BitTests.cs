using System;
using System.Linq;
using DordaVel;
using PhoneHost;
using Xunit;

namespace DordaVel.Tests
{
    public class BitTests
    {
        static Phone OpenBitMenu()
        {
            var phone = new Phone();
            phone.Start();
            phone.Run("tap Bit Calculations");
            return phone;
        }

        [Fact]
        public void NozzleVelocityComputesChartsAndTakesTheNozzleListTFA()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Nozzle Velocity");
            phone.Run("set FlowEntryTextBox 400");
            Assert.Contains("256.66", phone.Run("set TFAEntryTextBox 0.5"));

            // Each chart point's velocity is that of its own flow and TFA.
            Assert.Contains("Velocity: (", phone.Run("tap Chart"));
            var point = phone.OnUiThread(() => ((BitNozzleVelocMainPage)phone.CurrentPage).chartData.VelocityResults[0]);
            Assert.Equal(point.XAxis / (3.117 * point.YYAxis), point.YAxis, 1);

            phone.Run("tap Calculate");
            phone.Run("tap ▶");
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 3 12");
            phone.Run("tap OK");
            var screen = phone.Run("tap BackArrow24");
            Assert.Contains("[TFAEntryTextBox] = 0.331", screen);
            Assert.Contains("387.7", screen);
        }

        [Fact]
        public void ImpactForceFromMudWeightFlowAndTFA()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Impact Force");
            phone.Run("set FlowEntryTextBox 400");
            phone.Run("set MWEntryTextBox 10");
            Assert.Contains("531.38", phone.Run("set TFAEntryTextBox 0.5"));
            Assert.Contains("Impact Force: (", phone.Run("tap Chart"));
        }

        [Fact]
        public void PowerPerAreaFromHoleSizeFlowMudWeightAndTFA()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Power/Area");
            phone.Run("set HoleSizeEntryTextBox 8.5");
            phone.Run("set FlowEntryTextBox 400");
            phone.Run("set MWEntryTextBox 10");
            Assert.Contains("2.42", phone.Run("set TFAEntryTextBox 0.5"));
            Assert.Contains("Power/Area: (", phone.Run("tap Chart"));
        }

        [Fact]
        public void PressureLossFromMudWeightFlowAndTFA()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Pressure Loss");
            phone.Run("set FlowEntryTextBox 400");
            phone.Run("set MWEntryTextBox 10");
            Assert.Contains("589.43", phone.Run("set TFAEntryTextBox 0.5"));
            Assert.Contains("Pressure Loss: (", phone.Run("tap Chart"));
        }

        [Fact]
        public void NozzlesToTFAShowsInvalidPastTheLimit()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap TFA");
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 3 12");
            Assert.Contains("0.331", phone.Run("tap OK"));
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 10 32");
            Assert.Contains("Invalid", phone.Run("tap OK"));
            phone.Run("tap DeleteCircle");
            Assert.Contains("7.854", phone.Run("tap Yes"));
        }

        [Fact]
        public void StoredNozzlesAndResultsFollowTheMetricUnits()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap TFA");
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 3 12");
            phone.Run("tap OK");
            phone.Run("tap BackArrow24");
            ((App)phone.App).drillingUnits.SetUnitSet(1);

            var screen = phone.Run("tap TFA");
            Assert.Contains("9.525", screen);
            Assert.Contains("213.767", screen);
            phone.Run("tap BackArrow24");
            phone.Run("tap Nozzle Velocity");
            phone.Run("set FlowEntryTextBox 1.5");
            Assert.Contains("83.33", phone.Run("set TFAEntryTextBox 300"));
        }

        [Fact]
        public void ReverseTFAFindsTheNearestNozzlesOrNoSolution()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Reverse TFA");
            phone.Run("set NozzleQuantityTextBox 3");
            var screen = phone.Run("set TargetTFATextBox 0.4");
            Assert.Contains("0.41", screen);
            Assert.Contains("Size: | 13 | /32in | Quantity: | 2", screen);
            Assert.Contains("Size: | 14 | /32in | Quantity: | 1", screen);

            // Three nozzles of the largest size, 20/32 in, give 0.92 in^2.
            Assert.Contains("No Solution", phone.Run("set TargetTFATextBox 1"));
        }
    }
}
