/*
 * Tests how the 8960 turbine settings and the save-and-restore helper behave, driven through a
 * Bench that holds the form and simulated devices. Each change runs on the form's thread inside
 * bench.Ui. The test then reads back what a device received, through its Get calls and its Written
 * map. The helper test first fills a snapshot through the ref constructor and overwrites every
 * field with other values. It then restores from the test thread and waits on the form's thread
 * before reading the values back.
 */
using System;
using System.Drawing;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEmsPmsm;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>The 8960 turbine settings' writes and view errors, and CydeRexHelper's save and restore.</summary>
    public class Settings8960AndHelperTests
    {
        /// <summary>
        /// Each setting is checked on the simulated turbine right after it is written. StartStop
        /// drives two device values at once: Start gives Set8960OpStatus 1 with FirmwareOn, and
        /// Stop gives 0 with FirmwareOff.
        /// </summary>
        [Fact]
        public void TurbineSettingsReachThe8960()
        {
            // Disposing the bench closes the form and devices even when an assertion fails
            // partway.
            using (Bench bench = new Bench())
            {
                CydeRexSettings8960 turbine = bench.Form.Settings8960Pmsm;
                var device = bench.Host.Turbine;
                // The write runs on the form's thread, while the assertion reads the device
                // directly from the test thread.
                bench.Ui(() => turbine["HtType"].Value = LVEms8960.HydraulicTurbineType.Francis);
                Assert.Equal(LVEms8960.HydraulicTurbineType.Francis, device.Get<LVEms8960.HydraulicTurbineType>("Set8960HtType"));
                bench.Ui(() => turbine["HtInertia"].Value = 0.5f);
                Assert.Equal(0.5f, device.Get<float>("Set8960HtInertia"));

                bench.Ui(() => turbine["StartStop"].Value = StartStopStatus.Start);
                Assert.Equal(1, device.Get<int>("Set8960OpStatus"));
                Assert.Equal(LVEms8960.Power.FirmwareOn, device.Get<LVEms8960.Power>("StartInFirmware"));
                bench.Ui(() => turbine["StartStop"].Value = StartStopStatus.Stop);
                Assert.Equal(0, device.Get<int>("Set8960OpStatus"));
                Assert.Equal(LVEms8960.Power.FirmwareOff, device.Get<LVEms8960.Power>("StartInFirmware"));

                // Writing them all sends the turbine parameters, never the run state.
                device.Written.Clear();
                // Written was cleared just before, so only keys sent by WriteAllSettings are
                // counted. The ordinal SortedSet makes the check independent of write order and
                // repeats. That is why the expected keys are listed in ordinal order, and none of
                // them is a run-state key.
                bench.Ui(() => turbine.WriteAllSettings());
                Assert.Equal(new[] { "Set8960HtInertia", "Set8960HtType", "Set8960HtVaneSpeedMax" }, new System.Collections.Generic.SortedSet<string>(device.Written.Keys, StringComparer.Ordinal));
            }
        }

        /// <summary>The SCADA view starts the 8960 with the current turbine values; both views report to the main module.</summary>
        [Fact]
        public void ViewSwitchesStartThe8960AndReportToTheMainModule()
        {
            using (Bench bench = new Bench())
            {
                CydeRexSettings8960 turbine = bench.Form.Settings8960Pmsm;
                var device = bench.Host.Turbine;
                // These non-default values are set before the switch, so the checks below show
                // that ScadaView sends the current turbine values and not defaults.
                bench.Ui(() => turbine["HtInertia"].Value = 0.4f);
                bench.Ui(() => turbine["HtVaneSpeedMax"].Value = 30f);
                // Clearing here means the HtType key checked below can only come from the view
                // switch.
                device.Written.Clear();

                // A ScadaView write starts the 8960 and sends load type 12 and control mode 2
                // alongside the turbine values. It also sets the main module's LastError to
                // ScadaView.
                bench.Ui(() => turbine.WriteSetting("ScadaView"));
                Assert.True(device.Get<bool>("Start8960"));
                Assert.Equal(12, device.Get<int>("Set8960LoadType"));
                Assert.Equal(2, device.Get<int>("Set8960ControlMode"));
                Assert.Equal(0.4f, device.Get<float>("Set8960HtInertia"));
                Assert.Equal(30f, device.Get<float>("Set8960HtVaneSpeedMax"));
                Assert.True(device.Written.ContainsKey("Set8960HtType"));
                Assert.Equal(LVEmsGlobal.ErrorType.ScadaView, bench.Host.Main.LastError);

                device.Written.Clear();
                // NormalView only reports to the main module; the empty Written map shows the
                // turbine gets no write at all.
                bench.Ui(() => turbine.WriteSetting("NormalView"));
                Assert.Equal(LVEmsGlobal.ErrorType.NormalView, bench.Host.Main.LastError);
                Assert.Empty(device.Written);
            }
        }

        /// <summary>
        /// A snapshot of non-default values restored over changed ones gives every value back,
        /// with both run states Stop; a restore from another thread runs on the form's thread.
        /// </summary>
        [Fact]
        public void HelperRoundTripsEveryField()
        {
            // Each row gives a setting name, the value the snapshot must hold, and another value
            // written over it before the restore.
            var saved = new (string name, object value, object other)[]
            {
                ("PmsmType", FunctionType.Pmsm, FunctionType.RefPmsm),
                ("ControlMode", ControlModeEnum.VfOpenLoop, ControlModeEnum.VfPwm),
                ("SwitchingFrequency", 10000, 15000),
                ("PhaseSequence", PhaseSequenceEnum.Reverse, PhaseSequenceEnum.CBA),
                ("DutyCycle", 35, 45),
                ("Frequency", 123.5f, 99f),
                ("KneeVoltage", 80, 70),
                ("KneeFrequency", 150f, 120f),
                ("BoostVoltage", 15, 10),
                ("ModulationType", ModulationTypeEnum.Sinusoidal, ModulationTypeEnum.Sinusoidal),
                ("AccRampPmsm", 2.5f, 4f),
                ("DecRampPmsm", 3.5f, 5f),
                ("MPPTracker", MPPTrackerEnum.Manual, MPPTrackerEnum.Speed),
                ("CommandInput", CommandInputEnum.ExternalAnalog, CommandInputEnum.Software),
                ("SpeedCommand", 1234, 2345),
                ("SpeedKp", 12.5f, 20f),
                ("SpeedKi", 3.25f, 4f),
                ("PMSMId", 1.5f, 2f),
                ("PMSMIq", 2.5f, 1f),
                ("FluxKp", 0.3f, 0.6f),
                ("FluxKi", 0.4f, 0.8f),
                ("TorqueKp", 0.6f, 0.9f),
                ("TorqueKi", 0.7f, 0.2f),
                ("Q1", QState.Off, QState.NoPwm),
                ("Q2", QState.NoChange, QState.Off),
                ("Q3", QState.NoPwm, QState.Pwm),
                ("Q4", QState.Pwm, QState.NoChange),
                ("Q5", QState.Off, QState.Pwm),
                ("Q6", QState.NoChange, QState.NoPwm),
            };
            // Same shape as above, but applied to the PWM rectifier settings rather than the main
            // settings.
            var rectifierSaved = new (string name, object value, object other)[]
            {
                ("ReactiveCurrentCommand", 1.25f, -1f),
                ("PhaseAjuster", 30, -20),
                ("ActiveCurrentKp", 0.75f, 1.5f),
                ("ActiveCurrentKi", 0.15f, 0.3f),
                ("ReactiveCurrentKp", 0.85f, 1.2f),
                ("ReactiveCurrentKi", 0.25f, 0.5f),
                ("DCBusVoltage", 250f, 350f),
                ("ControllerKp", 0.65f, 0.9f),
                ("ControllerKi", 0.35f, 0.45f),
            };
            using (Bench bench = new Bench())
            {
                CydeRexSettings settings = bench.Settings;
                CydeRexPwmRectifierSettings rectifier = bench.Form.SettingsPwmRectifier;
                // Writes one column of both tables in a single form-thread call, and also moves
                // and resizes the form. The two columns use different geometry, so the restore of
                // position and size shows in the checks.
                void Apply(bool other)
                {
                    bench.Ui(() =>
                    {
                        foreach (var s in saved)
                            settings[s.name].Value = other ? s.other : s.value;
                        foreach (var s in rectifierSaved)
                            rectifier[s.name].Value = other ? s.other : s.value;
                        // Both run states are Start in either column, so the Stop seen after the
                        // restore comes from the restore itself.
                        settings["StartStop"].Value = StartStopStatus.Start;
                        rectifier["StartStop"].Value = StartStopStatus.Start;
                        bench.Form.Location = other ? new Point(5, 6) : new Point(40, 30);
                        bench.Form.Size = other ? new Size(700, 500) : new Size(900, 650);
                    });
                }

                Apply(false);
                CydeRexSerializable snapshot = new CydeRexSerializable();
                // The ref constructor fills the snapshot from both settings objects; the run
                // states are kept as ints, as the next two asserts check.
                bench.Ui(() => new CydeRexHelper(ref snapshot, settings, rectifier));
                Assert.Equal((int)StartStopStatus.Start, snapshot.StartStop);
                Assert.Equal((int)StartStopStatus.Start, snapshot.StartStopPWMRectifier);
                // Overwrites every field, the run states and the geometry, so each value checked
                // below must come back from the snapshot.
                Apply(true);

                // Called from the test thread rather than inside bench.Ui, to cover the case where
                // the restore has to reach the form's thread by itself.
                new CydeRexHelper(snapshot, settings, rectifier);
                // An empty round trip through the form's thread, so the restore's work there is
                // finished before anything is read.
                bench.Ui(() => { });
                foreach (var s in saved)
                    Assert.Equal(s.value, bench.Ui(() => settings[s.name].Value));
                foreach (var s in rectifierSaved)
                    Assert.Equal(s.value, bench.Ui(() => rectifier[s.name].Value));
                // The snapshot held Start for both run states, yet both come back as Stop.
                Assert.Equal(StartStopStatus.Stop, bench.Get<StartStopStatus>("StartStop"));
                Assert.Equal(StartStopStatus.Stop, bench.Ui(() => rectifier["StartStop"].Value));
                Assert.Equal(new Point(40, 30), bench.Ui(() => bench.Form.Location));
                Assert.Equal(new Size(900, 650), bench.Ui(() => bench.Form.Size));
            }
        }
    }
}
