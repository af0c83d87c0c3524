/*
 * Xunit test that sets the Pmsm type and control mode on a Bench, answers Yes to a prompt after
 * each, then sets the first knob to 1500, starts, and checks the StartStop setting and the first
 * meter.
 */
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using Xunit;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Pmsg FOC at 1500 r/min, the range prompts answered Yes, Start and F5:
        /// the speed meter shows what the device measured.
        /// </summary>
        [Fact]
        public void SpeedCommandReachesTheSpeedMeter()
        {
            // The using block disposes the Bench at its end, even when an assertion throws.
            using (Bench bench = new Bench())
            {
                Assert.Equal("9063-000123", bench.Host.Main.SerialNumber);
                bench.Set("PmsmType", LVEmsPmsm.FunctionType.Pmsg);
                bench.AnswerMessageBox("Yes");
                bench.Set("ControlMode", LVEmsPmsm.ControlModeEnum.Foc);
                bench.AnswerMessageBox("Yes");
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                // Start is clicked only after WaitFor reports the button enabled, and a false
                // result fails the test here.
                Assert.True(bench.WaitFor(() => panel.ButtonStartStop.Enabled));

                bench.Ui(() => panel.FirstKnobButton.Value = 1500);
                bench.Click(panel.ButtonStartStop);
                bench.Menu("View.Refresh");

                Assert.Equal(StartStopStatus.Start, bench.Get<StartStopStatus>("StartStop"));
                Assert.True(bench.WaitFor(() => panel.Meter1.Value == 1500));
            }
        }
    }
}
