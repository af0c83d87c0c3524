/*
 * Checks the graphic panel: which setting and device command the first knob writes under each
 * function and control mode, how SetMeterData scales raw device values onto the meters, how an
 * encoder error stops the drive, and how the drive and rectifier start/stop buttons follow and
 * change their settings. Values sent to a simulated module are read back with Get under the
 * command name. Mppt is entered through SetNoBox, so panel changes after it are polled with
 * WaitFor.
 */
using System;
using System.Threading;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.Settings;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEmsPmsm;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>The rules of CydeRexGraphicPanel: the knob, the meters, the start/stop buttons.</summary>
    public class GraphicPanelTests
    {
        [Fact]
        public void FirstKnobWritesTheSettingOfTheFunction()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                // Sets the knob on the UI thread, as a user's turn would.
                void Turn(float value) => bench.Ui(() => panel.FirstKnobButton.Value = value);
                bool Shown() => bench.Ui(() => panel.FirstKnobGrpBox.Visible);

                Turn(150);
                // Under the starting function the knob drives Frequency, and the value reaches the
                // main module as SetPmsmFrequency.
                Assert.Equal(150f, bench.Get<float>("Frequency"));
                Assert.Equal(150f, bench.Host.Main.Get<float>("SetPmsmFrequency"));

                // Pmsm with PWM has no knob: a turn writes nothing.
                bench.Set("PmsmType", FunctionType.Pmsm);
                Assert.False(Shown());
                Turn(30);
                Assert.Equal(0, bench.Get<int>("DutyCycle"));
                // Switching to VfOpenLoop shows the knob, which now drives DutyCycle as an
                // integer, while Frequency keeps the 150 from before.
                bench.Set("ControlMode", ControlModeEnum.VfOpenLoop);
                Assert.True(Shown());
                Turn(40);
                Assert.Equal(40, bench.Get<int>("DutyCycle"));
                Assert.Equal(40f, bench.Host.Main.Get<float>("SetPmsmDutyCycle"));
                Assert.Equal(150f, bench.Get<float>("Frequency"));

                // Pmsg sends the knob to Frequency again.
                bench.Set("PmsmType", FunctionType.Pmsg);
                Turn(80);
                Assert.Equal(80f, bench.Get<float>("Frequency"));
                Assert.Equal(80f, bench.Host.Main.Get<float>("SetPmsmFrequency"));

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                // In Mppt the knob stays hidden until MPPTracker is Manual; it then drives
                // SpeedCommand.
                Assert.False(Shown());
                bench.Set("MPPTracker", MPPTrackerEnum.Manual);
                Assert.True(Shown());
                Turn(2500);
                Assert.Equal(2500, bench.Get<int>("SpeedCommand"));
                Assert.Equal(2500, bench.Host.Main.Get<int>("SetPmsmSpeedCommand"));
                // And back: the setting moves the knob.
                bench.Set("SpeedCommand", 1200);
                Assert.Equal(1200f, bench.Ui(() => panel.FirstKnobButton.Value));
            }
        }

        /// <summary>
        /// Pmsg FOC shows speed (data[1] - 6000) and two currents (raw 16 bits over -40..40 A
        /// peak, as RMS); Mppt shows the DC bus, (data[0] - 8000) / 10, from the PMSG path only.
        /// </summary>
        [Fact]
        public void MetersScaleTheDeviceData()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                bench.Set("PmsmType", FunctionType.Pmsg);
                bench.Set("ControlMode", ControlModeEnum.Foc);
                // Set and read in one go on the UI thread, between two device frames.
                double[] shown = bench.Ui(() =>
                {
                    // With data[1] = 4500, speed is 4500 - 6000 = -1500; 65535 is the +40 A peak
                    // end and 0 is the -40 A end, shown as RMS values of about ±28.284.
                    panel.SetMeterData(new float[] { 0, 4500, 65535, 0 }, false);
                    return new[] { panel.Meter1.Value, panel.Meter2.Value, panel.Meter3.Value };
                });
                Assert.Equal(-1500, shown[0]);
                // The RMS currents are compared to three decimal places.
                Assert.Equal(40 / Math.Sqrt(2), shown[1], 3);
                Assert.Equal(-40 / Math.Sqrt(2), shown[2], 3);

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                double bus = bench.Ui(() =>
                {
                    panel.SetMeterData(new float[] { 9000, 0, 0, 0 }, true);
                    // The frame passed with true gives (9000 - 8000) / 10 = 100; the later frame
                    // with false would give (12000 - 8000) / 10 = 400, so Meter1 showing 100 means
                    // that it ignores that frame.
                    panel.SetMeterData(new float[] { 12000, 0, 0, 0 }, false);
                    return panel.Meter1.Value;
                });
                Assert.Equal(100, bus);
            }
        }

        /// <summary>An encoder error flag while running stops the drive and says so, once.</summary>
        [Fact]
        public void EncoderErrorWhileRunningStopsTheDrive()
        {
            // Only the main module is needed; the error flag is raised on its simulator after the
            // drive has started in Pmsg FOC.
            using (Bench bench = new Bench())
            {
                bench.Host.Main.FitRanges();
                bench.Set("PmsmType", FunctionType.Pmsg);
                bench.Set("ControlMode", ControlModeEnum.Foc);
                bench.Set("StartStop", StartStopStatus.Start);
                bench.Host.Main.EncoderError = true;

                // AnswerMessageBox returns the caption, a newline and then the message, so
                // StartsWith checks the caption and Contains checks the message.
                string box = bench.AnswerMessageBox("OK");
                Assert.StartsWith(Strings.LKEY_120, box);
                Assert.Contains(Strings.EncoderErrors, box);
                // The error sets StartStop to Stop, writes the power off to the device and
                // unchecks the drive button.
                Assert.Equal(StartStopStatus.Stop, bench.Get<StartStopStatus>("StartStop"));
                Assert.False(bench.Host.Main.Get<bool>("SetPmsmPower"));
                Assert.False(bench.Ui(() => bench.Form.PmsmGraphicPanel.ButtonStartStop.Checked));

                // Stopped, the flag in the next frames raises nothing more.
                Thread.Sleep(1500);
                Assert.True(bench.NoMessageBox());
            }
        }

        [Fact]
        public void StartStopButtonsToggleBothWays()
        {
            // A second module is needed for the rectifier button in Mppt.
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                bool Drive() => bench.Ui(() => panel.ButtonStartStop.Checked);

                // Each click toggles StartStop, the SetPmsmPower write and the button's checked
                // state together.
                bench.Click(panel.ButtonStartStop);
                Assert.Equal(StartStopStatus.Start, bench.Get<StartStopStatus>("StartStop"));
                Assert.True(bench.Host.Main.Get<bool>("SetPmsmPower"));
                Assert.True(Drive());
                bench.Click(panel.ButtonStartStop);
                Assert.Equal(StartStopStatus.Stop, bench.Get<StartStopStatus>("StartStop"));
                Assert.False(bench.Host.Main.Get<bool>("SetPmsmPower"));
                Assert.False(Drive());
                // The button follows the setting too.
                bench.Set("StartStop", StartStopStatus.Start);
                Assert.True(Drive());
                // The drive is stopped again before the Mppt part, so only the rectifier is
                // switched there.
                bench.Set("StartStop", StartStopStatus.Stop);

                // The rectifier button is hidden outside Mppt.
                Assert.False(bench.Ui(() => panel.ButtonStartStopPwm.Visible));
                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                Assert.True(bench.WaitFor(() => panel.ButtonStartStopPwm.Visible && panel.ButtonStartStopPwm.Enabled));
                CydeRexPwmRectifierSettings rectifier = bench.Form.SettingsPwmRectifier;
                // The rectifier button toggles the StartStop of the separate rectifier settings
                // object and SetPwmRectifierPower on the second module, not on the main one.
                bench.Click(panel.ButtonStartStopPwm);
                Assert.Equal(StartStopStatus.Start, bench.Ui(() => rectifier["StartStop"].Value));
                Assert.True(bench.Host.Dual.Get<bool>("SetPwmRectifierPower"));
                Assert.True(bench.Ui(() => panel.ButtonStartStopPwm.Checked));
                bench.Click(panel.ButtonStartStopPwm);
                Assert.Equal(StartStopStatus.Stop, bench.Ui(() => rectifier["StartStop"].Value));
                Assert.False(bench.Host.Dual.Get<bool>("SetPwmRectifierPower"));
                Assert.False(bench.Ui(() => panel.ButtonStartStopPwm.Checked));
            }
        }
    }
}
