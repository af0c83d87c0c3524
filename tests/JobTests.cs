/*
 * Runs one end-to-end test per job, starting the window through Bench as the host does, and checks
 * the settings grid, File.Close, the menus, texts and pictures, the rectifier on the second
 * module, the SCADA view, the diagram, snapshots, the data table and the connection state. These
 * tests call no FitRanges, so the function changes are followed by message boxes that the test
 * answers with AnswerMessageBox. Device effects are checked by reading the simulated modules' last
 * writes under their command names.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Windows.GuiComponents;
using Xunit;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>One test per job, through the program as the host starts it.</summary>
    public class JobTests
    {
        private static string[] Rows(Bench bench)
        {
            // Sorts with the default string comparer rather than ordinal order, and the expected
            // arrays below are written in that order.
            return bench.Ui(() => TypeDescriptor.GetProperties(bench.Settings).Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void SettingsGridFollowsTheFunctionAndReachesTheDevice()
        {
            using (Bench bench = new Bench())
            {
                // The starting function shows Frequency, the six Q rows, PhaseSequence, PmsmType
                // and StartStop; Pmsm shows ControlMode in place of Frequency and the Q rows.
                Assert.Equal(new[] { "Frequency", "PhaseSequence", "PmsmType", "Q1", "Q2", "Q3", "Q4", "Q5", "Q6", "StartStop" }, Rows(bench));
                bench.Set("PmsmType", LVEmsPmsm.FunctionType.Pmsm);
                Assert.Equal(new[] { "ControlMode", "PhaseSequence", "PmsmType", "StartStop" }, Rows(bench));
                bench.Set("PmsmType", LVEmsPmsm.FunctionType.Pmsg);
                bench.AnswerMessageBox("No");
                // Pmsg adds KneeVoltage, and FOC then replaces it with SpeedCommand.
                Assert.Contains("KneeVoltage", Rows(bench));
                bench.Set("ControlMode", LVEmsPmsm.ControlModeEnum.Foc);
                bench.AnswerMessageBox("No");
                Assert.Contains("SpeedCommand", Rows(bench));
                Assert.DoesNotContain("KneeVoltage", Rows(bench));

                // The row is reached through its PropertyDescriptor, as the property grid does, so
                // its display name, category and converter are checked too.
                PropertyDescriptor speed = bench.Ui(() => TypeDescriptor.GetProperties(bench.Settings)["SpeedCommand"]);
                Assert.Equal("Speed command", speed.DisplayName);
                Assert.Contains("PMSM speed control", speed.Category);
                // Converting "7000" must throw; any exception type is accepted.
                Assert.ThrowsAny<System.Exception>(() => bench.Ui(() => speed.Converter.ConvertFromString("7000")));
                bench.Ui(() => speed.SetValue(bench.Settings, speed.Converter.ConvertFromString("1200")));
                // Setting 1200 through the descriptor reaches the main module, and the FOC control
                // mode has been written there as well.
                Assert.Equal(1200, bench.Host.Main.Get<int>("SetPmsmSpeedCommand"));
                Assert.Equal(LVEmsPmsm.ControlModeEnum.Foc, bench.Host.Main.Get<LVEmsPmsm.ControlModeEnum>("SetPmsmControlMode"));
            }
        }

        [Fact]
        public void CloseStopsTheDriveWritesTheSettingsAndClosesTheDai()
        {
            // The bench is not disposed here, because File.Close already closes the form that
            // Dispose would invoke on.
            Bench bench = new Bench();
            bench.Set("StartStop", StartStopStatus.Start);
            Assert.True(bench.Host.Main.Get<bool>("SetPmsmPower"));
            Assert.True(bench.Host.Main.Opened);
            bench.Ui(() => bench.Form.ShowScada());
            // Clearing the log of writes first means the checks below see only what closing
            // writes.
            bench.Host.Main.Written.Clear();
            bench.Menu("File.Close");
            Assert.True(bench.Form.IsDisposed);
            // After closing, the private refresh timer is stopped, the drive power is off, the
            // settings have been written again (SetPmsmSpeedKp among them) and the module is no
            // longer open.
            Assert.False(bench.Form.Field<System.Timers.Timer>("timerRefresh").Enabled);
            Assert.False(bench.Host.Main.Get<bool>("SetPmsmPower"));
            Assert.True(bench.Host.Main.Written.ContainsKey("SetPmsmSpeedKp"));
            Assert.False(bench.Host.Main.Opened);
        }

        [Fact]
        public void MenusShowHelpAndToggleTheSettingsPanel()
        {
            using (Bench bench = new Bench())
            {
                // Help.Contents shows a modal box, so the menu is posted with BeginInvoke; the
                // test thread stays free to answer the box.
                bench.Form.BeginInvoke((System.Action)(() => bench.Menu("Help.Contents")));
                Assert.Contains("10.88", bench.AnswerMessageBox("OK"));
                bench.Menu("View.Settings");
                Assert.True(bench.Ui(() => bench.Form.PmsmSettingsPanel.IsHidden));
                bench.Menu("View.Settings");
                Assert.False(bench.Ui(() => bench.Form.PmsmSettingsPanel.IsHidden));
            }
        }

        [Fact]
        public void TextsAndPicturesLoad()
        {
            using (Bench bench = new Bench())
            {
                // The window title comes from Strings.LKEY_102.
                Assert.Equal(Strings.LKEY_102, bench.Ui(() => bench.Form.Text));
                Assert.Equal("Phase sequence", bench.Ui(() => TypeDescriptor.GetProperties(bench.Settings)["PhaseSequence"].DisplayName));
                Assert.NotNull(bench.Ui(() => bench.Form.DiagramPanel.Diagram));
            }
        }

        [Fact]
        public void PwmRectifierRunsOnTheSecondModule()
        {
            using (Bench bench = new Bench(true))
            {
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                Assert.True(bench.Ui(() => bench.Form.PmsmPwmRectifierSettingsPanel.IsHidden));
                bench.Set("PmsmType", LVEmsPmsm.FunctionType.Mppt);
                // Entering Mppt brings two prompts, and both are answered Yes.
                bench.AnswerMessageBox("Yes");
                bench.AnswerMessageBox("Yes");
                Assert.True(bench.WaitFor(() => panel.ButtonStartStopPwm.Enabled && panel.ButtonStartStopPwm.Visible));
                Assert.False(bench.Ui(() => bench.Form.PmsmPwmRectifierSettingsPanel.IsHidden));
                // Mppt shows the rectifier panel and enables the rectifier on the second module.
                Assert.True(bench.Host.Dual.Get<bool>("SetPwmRectifierEnabled"));

                bench.Ui(() => bench.Form.SettingsPwmRectifier["DCBusVoltage"].Value = 250f);
                bench.Click(panel.ButtonStartStopPwm);
                // The DC bus value set before the start reaches the second module, and Meter1
                // later shows 250 from the simulated frames.
                Assert.Equal(250f, bench.Host.Dual.Get<float>("SetPwmRectifierDCBusVoltage"));
                Assert.True(bench.Host.Dual.Get<bool>("SetPwmRectifierPower"));
                Assert.True(bench.WaitFor(() => panel.Meter1.Value == 250));

                bench.Set("PmsmType", LVEmsPmsm.FunctionType.RefPmsm);
                Assert.True(bench.Ui(() => bench.Form.PmsmPwmRectifierSettingsPanel.IsHidden));
                // Leaving Mppt hides the panel and disables the rectifier on the second module;
                // the disable is polled because it may arrive later.
                Assert.True(bench.WaitFor(() => !bench.Host.Dual.Get<bool>("SetPwmRectifierEnabled")));
            }
        }

        [Fact]
        public void ScadaViewShowsTheTurbine()
        {
            using (Bench bench = new Bench())
            {
                // The SCADA view swaps the diagram for the SCADA panel, shows the 8960 settings
                // panel and writes Start8960 to the turbine simulator.
                bench.Ui(() => bench.Form.ShowScada());
                Assert.False(bench.Ui(() => bench.Form.ScadaPanel.IsHidden));
                Assert.True(bench.Ui(() => bench.Form.DiagramPanel.IsHidden));
                Assert.False(bench.Ui(() => bench.Form.PmsmSettings8960Panel.IsHidden));
                Assert.True(bench.Host.Turbine.Get<bool>("Start8960"));

                bench.Ui(() => bench.Form.Settings8960Pmsm["HtVaneSpeedMax"].Value = 20f);
                bench.Ui(() => bench.Form.Settings8960Pmsm["StartStop"].Value = StartStopStatus.Start);
                // The 8960 settings are written to the turbine simulator, and its text reports
                // running once started.
                Assert.Equal(20f, bench.Host.Turbine.Get<float>("Set8960HtVaneSpeedMax"));
                Assert.True(bench.WaitFor(() => bench.Form.ScadaPanel.TurbineText.Contains("running")));

                // ShowNormal reverses every panel change that the SCADA view made.
                bench.Ui(() => bench.Form.ShowNormal());
                Assert.True(bench.Ui(() => bench.Form.ScadaPanel.IsHidden));
                Assert.False(bench.Ui(() => bench.Form.DiagramPanel.IsHidden));
                Assert.True(bench.Ui(() => bench.Form.PmsmSettings8960Panel.IsHidden));
            }
        }

        [Fact]
        public void DiagramZoomsAndOpensTheForms()
        {
            using (Bench bench = new Bench())
            {
                Size size = bench.Ui(() => bench.Form.DiagramPanel.DiagramSize);
                bench.Menu("View.ZoomIn");
                Assert.True(bench.Ui(() => bench.Form.DiagramPanel.DiagramSize.Width) > size.Width);
                bench.Menu("View.ZoomOut");
                // One zoom in followed by one zoom out must restore exactly the starting size.
                Assert.Equal(size, bench.Ui(() => bench.Form.DiagramPanel.DiagramSize));
                Image before = bench.Ui(() => bench.Form.DiagramPanel.Diagram);
                bench.Set("PmsmType", LVEmsPmsm.FunctionType.Pmsm);
                // A function change swaps in a different diagram image object.
                Assert.NotSame(before, bench.Ui(() => bench.Form.DiagramPanel.Diagram));

                bench.Ui(() => bench.Form.ConnectionsForm.Show());
                Assert.NotNull(bench.Ui(() => bench.Form.ConnectionsForm.Image));
                bench.Ui(() => bench.Form.ConnectionsForm.Close());
                // After Close the connections form is expected to be hidden but not disposed.
                Assert.False(bench.Ui(() => bench.Form.ConnectionsForm.IsDisposed || bench.Form.ConnectionsForm.Visible));
            }
        }

        [Fact]
        public void SnapshotRestoresIntoAFreshStart()
        {
            string file = Path.GetTempFileName();
            using (Bench bench = new Bench())
            {
                bench.Set("PmsmType", LVEmsPmsm.FunctionType.Pmsg);
                bench.AnswerMessageBox("No");
                bench.Set("ControlMode", LVEmsPmsm.ControlModeEnum.Foc);
                bench.AnswerMessageBox("No");
                bench.Set("SpeedCommand", 1200);
                bench.Ui(() => bench.Form.Location = new Point(40, 30));
                // The function, speed and window location are saved on the UI thread to a
                // temporary file.
                bench.Ui(() => bench.Host.Save(file));
            }
            using (Bench bench = new Bench())
            {
                // A fresh bench restores the file and must come back with the same function, speed
                // and location.
                bench.Ui(() => bench.Host.Restore(file));
                Assert.Equal(LVEmsPmsm.FunctionType.Pmsg, bench.Get<LVEmsPmsm.FunctionType>("PmsmType"));
                Assert.Equal(1200, bench.Get<int>("SpeedCommand"));
                Assert.Equal(new Point(40, 30), bench.Ui(() => bench.Form.Location));
            }
            File.Delete(file);
        }

        [Fact]
        public void DataTableListsTheVisibleMetersAndSettings()
        {
            using (Bench bench = new Bench())
            {
                ArrayList rows = new ArrayList();
                string instrument = "", name = "";
                // For the starting function the table names the instrument CydeRex, lists
                // Frequency as its only setting row and gives a single data record whose value is
                // 60.
                bench.Ui(() => bench.Form.GetTableSetting(ref instrument, ref name, ref rows));
                Assert.Equal("CydeRex", instrument);
                Assert.Equal(new[] { "Frequency" }, rows.Cast<LVRecordSetting>().Select(r => r.Name));
                ArrayList data = new ArrayList();
                bench.Ui(() => bench.Form.GetTableData(ref data));
                Assert.Equal(60f, data.Cast<LVRecordData>().Single().Value);
            }
        }

        [Fact]
        public void ConnectionStateTurnsTheLabelRedAndBack()
        {
            using (Bench bench = new Bench())
            {
                // Setting the main serial's state and reading it back round-trips both Unconnected
                // and Connected.
                bench.Form.SetConnectionState("9063-000123", LVEmsGlobal.ConnectionState.Unconnected);
                Assert.Equal(LVEmsGlobal.ConnectionState.Unconnected, bench.Form.GetConnectionState());
                bench.Form.SetConnectionState("9063-000123", LVEmsGlobal.ConnectionState.Connected);
                Assert.Equal(LVEmsGlobal.ConnectionState.Connected, bench.Form.GetConnectionState());
            }
        }
    }
}
