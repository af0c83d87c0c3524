/*
 * Drives the module window through Bench and checks how form-level behaviour follows the PmsmType
 * function, the start/stop state and the view: the continuous-refresh checkbox, the rectifier
 * panel and refresh menus, the refresh commands, and the second module's status labels. Tests that
 * reach Mppt use a second simulated module, and they call FitRanges on both modules so that no
 * range prompt appears. Mppt is always entered through SetNoBox, so the test fails instead of
 * blocking if a box comes; state that it changes is then polled with WaitFor.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEmsPmsm;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>The rules of CydeRexModuleForm: continuous refresh, the rectifier panel, menu commands, the status bar.</summary>
    public class FormRulesTests
    {
        /// <summary>Continuous refresh runs in Pmsg and Mppt whatever the start state, elsewhere only while started, always in SCADA view.</summary>
        [Fact]
        public void ContinuousRefreshFollowsFunctionStartStateAndView()
        {
            // A second module is needed because the Mppt step uses it.
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                CheckBox cont = bench.Form.PmsmGraphicPanel.ContRefreshButton;
                bool On() => bench.Ui(() => cont.Checked);
                // Starts and then stops the drive through the setting, checking the checkbox after
                // each step against the expected value.
                void StartThenStop(bool whileStarted, bool afterStop)
                {
                    bench.Set("StartStop", StartStopStatus.Start);
                    Assert.Equal(whileStarted, On());
                    bench.Set("StartStop", StartStopStatus.Stop);
                    Assert.Equal(afterStop, On());
                }

                // The starting function leaves refresh off and turns it on only while the drive
                // runs.
                Assert.False(On());
                StartThenStop(true, false);

                // Pmsg turns refresh on at once and keeps it on after a stop.
                bench.Set("PmsmType", FunctionType.Pmsg);
                Assert.True(On());
                StartThenStop(true, true);

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                // SetNoBox only posts the change, so the checkbox may update after the call
                // returns; WaitFor polls it on the UI thread.
                Assert.True(bench.WaitFor(() => cont.Checked));
                StartThenStop(true, true);

                bench.Set("PmsmType", FunctionType.Pmsm);
                // Leaving Mppt for Pmsm turns refresh off again before the SCADA check, so only
                // the view can turn it back on.
                Assert.True(bench.WaitFor(() => !cont.Checked));
                // The SCADA view forces refresh on, and it stays on through a stop; ShowNormal
                // turns it off again.
                bench.Ui(() => bench.Form.ShowScada());
                Assert.True(On());
                StartThenStop(true, true);
                bench.Ui(() => bench.Form.ShowNormal());
                Assert.False(On());
            }
        }

        /// <summary>Only Mppt shows the rectifier panel, enables the refresh menus and sends the rectifier settings.</summary>
        [Fact]
        public void RectifierPanelAndMenusFollowTheFunction()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                // The panel and both menu items are read on the UI thread; the menu items are
                // private fields, reached through the Field helper.
                bool Hidden() => bench.Ui(() => bench.Form.PmsmPwmRectifierSettingsPanel.IsHidden);
                bool MenusOn() => bench.Ui(() => bench.Form.Field<MenuItem>("viewRefreshMenu").Enabled && bench.Form.Field<MenuItem>("viewContinuousRefreshMenu").Enabled);

                bench.Set("PmsmType", FunctionType.Pmsg);
                Assert.True(Hidden());
                Assert.False(MenusOn());
                // In Pmsg nothing has been written to the second module's rectifier DC bus.
                Assert.False(bench.Host.Dual.Written.ContainsKey("SetPwmRectifierDCBusVoltage"));

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                Assert.False(Hidden());
                Assert.True(MenusOn());
                // Each of the ten rectifier settings must have been written to the second module
                // under the SetPwmRectifier prefix; the name is passed as the assertion message,
                // so a failure names the missing write.
                foreach (string write in new[] { "ReactiveCurrentCommand", "PhaseAdjuster", "ActiveCurrentKp", "ActiveCurrentKi", "ReactiveCurrentKp", "ReactiveCurrentKi", "DCBusVoltage", "ControllerKp", "ControllerKi", "Power" })
                    Assert.True(bench.Host.Dual.Written.ContainsKey("SetPwmRectifier" + write), write);

                // View > Settings toggles the rectifier panel with the settings panel in Mppt.
                bench.Menu("View.Settings");
                // In Mppt the first View.Settings hides both the settings panel and the rectifier
                // panel, and the second shows the rectifier panel again.
                Assert.True(bench.Ui(() => bench.Form.PmsmSettingsPanel.IsHidden));
                Assert.True(Hidden());
                bench.Menu("View.Settings");
                Assert.False(Hidden());

                bench.Set("PmsmType", FunctionType.Pmsm);
                // Pmsm hides the rectifier panel and disables the refresh menus again.
                Assert.True(Hidden());
                Assert.False(MenusOn());
            }
        }

        /// <summary>
        /// View.Refresh ends continuous refresh and asks the device once; View.ContinuousRefresh
        /// toggles it; an unknown id changes nothing.
        /// </summary>
        [Fact]
        public void RefreshCommandsStopToggleAndRefresh()
        {
            // Only the main module is needed, because Pmsg runs on it alone.
            using (Bench bench = new Bench())
            {
                bench.Host.Main.FitRanges();
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                bool On() => bench.Ui(() => panel.ContRefreshButton.Checked);
                bench.Set("PmsmType", FunctionType.Pmsg);
                bench.Set("ControlMode", ControlModeEnum.Foc);
                bench.Set("SpeedCommand", 1500);
                bench.Set("StartStop", StartStopStatus.Start);
                // Meter1 reaches the commanded 1500 only through frames that continuous refresh
                // brings in.
                Assert.True(bench.WaitFor(() => panel.Meter1.Value == 1500));

                bench.Menu("View.Refresh");
                // View.Refresh unchecks continuous refresh.
                Assert.False(On());
                Thread.Sleep(700);
                bench.Set("SpeedCommand", 2000);
                // The two waits give a continuous refresh, if it were still running, time to show
                // the new command; Meter1 still showing 1500 proves that polling stopped.
                Thread.Sleep(1200);
                Assert.Equal(1500, bench.Ui(() => panel.Meter1.Value));
                bench.Click(panel.RefreshButton);
                // A click on the refresh button fetches one frame, which brings in 2000, and the
                // button does not stay checked.
                Assert.True(bench.WaitFor(() => panel.Meter1.Value == 2000));
                Assert.False(bench.Ui(() => panel.RefreshButton.Checked));

                bench.Menu("View.ContinuousRefresh");
                Assert.True(On());
                // The toolbar handler is called directly with an id that has no command; the
                // checkbox must stay on.
                bench.Ui(() => bench.Form.OnMeterToolbarButton("View.Unknown"));
                Assert.True(On());
                bench.Click(panel.ContRefreshButton);
                Assert.False(On());
                // Ending continuous refresh with the checkbox leaves the drive running.
                Assert.Equal(StartStopStatus.Start, bench.Get<StartStopStatus>("StartStop"));
            }
        }

        /// <summary>The status bar shows the second module's serial number only in Mppt.</summary>
        [Fact]
        public void StatusBarShowsTheSecondModuleOnlyInMppt()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                // The status labels are private fields; Label is called only inside Ui or WaitFor,
                // so they are always read on the UI thread.
                ToolStripStatusLabel Label(string name) => bench.Form.Field<ToolStripStatusLabel>("toolStripStatusLabel" + name);
                string Text(string name) => bench.Ui(() => Label(name).Text);

                Assert.Equal(Strings.SerialNumberPrefix + "9063-000123", Text("SerialNumber"));
                Assert.Equal(Strings.StateConnected, Text("ConnectState"));
                // Outside Mppt, both labels for the second module are empty.
                Assert.Equal("", Text("SerialNumber2"));
                Assert.Equal("", Text("ConnectState2"));

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                // The second serial uses its own prefix, SerialNumberPrefix2.
                Assert.True(bench.WaitFor(() => Label("SerialNumber2").Text == Strings.SerialNumberPrefix2 + "9063-000456"));
                Assert.Equal(Strings.StateConnected, Text("ConnectState2"));

                // The second module's state changes its own label only.
                bench.Form.SetConnectionState("9063-000456", LVEmsGlobal.ConnectionState.Unconnected);
                // The changed label also turns red, and GetConnectionState keeps reporting the
                // main module as Connected.
                Assert.Equal(Strings.StateUnconnected, Text("ConnectState2"));
                Assert.Equal(Color.Red, bench.Ui(() => Label("ConnectState2").ForeColor));
                Assert.Equal(Strings.StateConnected, Text("ConnectState"));
                Assert.Equal(LVEmsGlobal.ConnectionState.Connected, bench.Form.GetConnectionState());

                bench.Set("PmsmType", FunctionType.RefPmsm);
                // Leaving Mppt clears both of the second module's labels, while the main serial
                // label stays as it was.
                Assert.True(bench.WaitFor(() => Label("SerialNumber2").Text == "" && Label("ConnectState2").Text == ""));
                Assert.Equal(Strings.SerialNumberPrefix + "9063-000123", Text("SerialNumber"));
            }
        }
    }
}
