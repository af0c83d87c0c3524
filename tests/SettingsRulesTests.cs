/*
 * Tests the rules of CydeRexSettings through a Bench: which grid rows show, the allowed enum
 * values, display names and categories, limits, resets on a function change, the switch-leg rule,
 * the Mppt refusal, the start lock and the range check. A change goes in through bench.Set, or
 * through SetNoBox or Post where a message box matters. The result is read back on the form's
 * thread, or from the main module's Get, which shows what reached the device. Several tests fit
 * the module ranges first so that later function changes proceed without a range prompt. The order
 * of Set calls matters, since each check depends on the function and mode left by the steps before
 * it.
 */
using System.Linq;
using System.Threading;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;
using RaltaLia.LVDacEms.LVEmsCommon;
using Xunit;
using static RaltaLia.LVDacEms.LVEmsCommon.LVEmsPmsm;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>The rules of CydeRexSettings: what the grid shows and allows per function and mode, and what reaches the device.</summary>
    public class SettingsRulesTests
    {
        /// <summary>
        /// The six switch settings, used wherever one check applies to all of them.
        /// </summary>
        private static readonly string[] Qs = { "Q1", "Q2", "Q3", "Q4", "Q5", "Q6" };

        /// <summary>
        /// The expected row lists are written in ordinal order and grow or shrink with the
        /// function, control mode, command input and tracker.
        /// </summary>
        [Fact]
        public void GridRowsFollowModeCommandInputAndTracker()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                bench.Set("PmsmType", FunctionType.Pmsm);
                bench.Set("ControlMode", ControlModeEnum.VfOpenLoop);
                // Pmsm in VfOpenLoop shows only the ramps, duty cycle, switching frequency, phase
                // sequence and the function controls; there are no Frequency or knee rows.
                bench.AssertRows(new[] { "AccRampPmsm", "ControlMode", "DecRampPmsm", "DutyCycle", "PhaseSequence", "PmsmType", "StartStop", "SwitchingFrequency" });

                bench.Set("PmsmType", FunctionType.Pmsg);
                // Switching to Pmsg adds BoostVoltage, Frequency, the two knee values and
                // ModulationType.
                bench.AssertRows(new[] { "AccRampPmsm", "BoostVoltage", "ControlMode", "DecRampPmsm", "Frequency", "KneeFrequency", "KneeVoltage", "ModulationType", "PhaseSequence", "PmsmType", "StartStop", "SwitchingFrequency" });

                string[] foc = { "AccRampPmsm", "CommandInput", "ControlMode", "DecRampPmsm", "FluxKi", "FluxKp", "PMSMId", "PMSMIq", "PhaseSequence", "PmsmType", "SpeedCommand", "SpeedKi", "SpeedKp", "StartStop", "SwitchingFrequency", "TorqueKi", "TorqueKp" };
                bench.Set("ControlMode", ControlModeEnum.Foc);
                bench.AssertRows(foc);
                bench.Set("CommandInput", CommandInputEnum.ExternalAnalog);
                // With an external analog command input, the speed command row drops out of the
                // FOC list.
                bench.AssertRows(foc.Where(n => n != "SpeedCommand"));

                // Mppt hides the speed command while tracking, whatever the command input.
                string[] mppt = { "FluxKi", "FluxKp", "MPPTracker", "PMSMId", "PMSMIq", "PhaseSequence", "PmsmType", "SpeedCommand", "SpeedKi", "SpeedKp", "StartStop", "SwitchingFrequency", "TorqueKi", "TorqueKp" };
                // Mppt has no ramps, CommandInput or ControlMode rows, but adds MPPTracker. The
                // speed command shows only once the tracker is Manual.
                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                bench.AssertRows(mppt.Where(n => n != "SpeedCommand"));
                bench.Set("MPPTracker", MPPTrackerEnum.Manual);
                bench.AssertRows(mppt);
            }
        }

        [Fact]
        public void AllowedValuesFollowFunctionAndMode()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                // AllowedEnumValues is read on the form's thread, and Assert.Equal compares the
                // arrays in order, so the order of the allowed values is part of the rule.
                object[] Allowed(string name) => bench.Ui(() => bench.Settings[name].AllowedEnumValues);
                void AllQs(params object[] states)
                {
                    foreach (string q in Qs)
                        Assert.Equal(states, Allowed(q));
                }

                // Before any function is chosen, the phase sequence offers ABC and CBA, and each
                // switch offers Off, SwitchTop and NoPwm.
                Assert.Equal(new object[] { PhaseSequenceEnum.ABC, PhaseSequenceEnum.CBA }, Allowed("PhaseSequence"));
                AllQs(QState.Off, QState.SwitchTop, QState.NoPwm);
                // The function list depends on AvailablePackages: an empty package array leaves
                // PmsmType with no allowed values, while the array { 1 } offers all four
                // functions.
                bench.Ui(() => bench.Form.AvailablePackages(new int[0], 0));
                Assert.Empty(Allowed("PmsmType"));
                bench.Ui(() => bench.Form.AvailablePackages(new[] { 1 }, 0));
                Assert.Equal(new object[] { FunctionType.RefPmsm, FunctionType.Pmsm, FunctionType.Pmsg, FunctionType.Mppt }, Allowed("PmsmType"));

                bench.Set("PmsmType", FunctionType.Pmsm);
                Assert.Equal(new object[] { ControlModeEnum.VfPwm, ControlModeEnum.VfOpenLoop }, Allowed("ControlMode"));
                Assert.Equal(new object[] { PhaseSequenceEnum.Forward, PhaseSequenceEnum.Reverse }, Allowed("PhaseSequence"));
                AllQs(QState.Off, QState.SwitchTop, QState.NoPwm);
                bench.Set("ControlMode", ControlModeEnum.VfOpenLoop);
                // Under Pmsm, VfOpenLoop swaps NoPwm for Pwm in every switch's list.
                AllQs(QState.Off, QState.SwitchTop, QState.Pwm);

                bench.Set("PmsmType", FunctionType.Pmsg);
                Assert.Equal(new object[] { ControlModeEnum.Vf, ControlModeEnum.Foc }, Allowed("ControlMode"));
                Assert.Equal(new object[] { PhaseSequenceEnum.Forward, PhaseSequenceEnum.Reverse }, Allowed("PhaseSequence"));
                // Pmsg offers Vf and Foc as modes and NoChange as the third switch state. Foc then
                // adds Bypass to the phase sequence, and Mppt keeps it.
                AllQs(QState.Off, QState.SwitchTop, QState.NoChange);
                bench.Set("ControlMode", ControlModeEnum.Foc);
                Assert.Equal(new object[] { PhaseSequenceEnum.Forward, PhaseSequenceEnum.Reverse, PhaseSequenceEnum.Bypass }, Allowed("PhaseSequence"));

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                Assert.Equal(new object[] { PhaseSequenceEnum.Forward, PhaseSequenceEnum.Reverse, PhaseSequenceEnum.Bypass }, Allowed("PhaseSequence"));
            }
        }

        [Fact]
        public void CategoriesAndNamesFollowFunctionAndMode()
        {
            using (Bench bench = new Bench(true))
            {
                bench.Host.Main.FitRanges();
                bench.Host.Dual.FitRanges();
                CydeRexSettings s = bench.Settings;
                // Both helpers read on the form's thread, since the names and categories are
                // recomputed there on each function or mode change.
                string Name(string name) => bench.Ui(() => s[name].DisplayName);
                string Category(string name) => bench.Ui(() => s.Category(name));
                string[] foc = { "PMSMId", "PMSMIq", "FluxKp", "FluxKi", "TorqueKp", "TorqueKi" };

                bench.Set("PmsmType", FunctionType.Pmsm);
                // Under Pmsm, PhaseSequence is shown as direction of rotation; under RefPmsm, as
                // checked at the end, it goes back to the phase sequence name.
                Assert.Equal(Strings.DirectionOfRotation, Name("PhaseSequence"));
                Assert.Equal(Strings.AccRampPmsm, Name("AccRampPmsm"));

                bench.Set("PmsmType", FunctionType.Pmsg);
                // The ramp names follow the mode: Vf names under Pmsg V/f, and Foc names with a
                // speed-control category once the mode is FOC. Under Mppt they return to the Pmsm
                // name and the default category.
                Assert.Equal(Strings.AccRampVf, Name("AccRampPmsm"));
                Assert.Equal(Strings.DecRampVf, Name("DecRampPmsm"));
                Assert.Equal(Strings.LKEY_125, Category("AccRampPmsm"));

                bench.Set("ControlMode", ControlModeEnum.Foc);
                Assert.Equal(Strings.AccRampFoc, Name("AccRampPmsm"));
                Assert.Equal(Strings.DecRampFoc, Name("DecRampPmsm"));
                Assert.Equal(Strings.FctPmsmSpeedControl, Category("AccRampPmsm"));
                Assert.Equal(Strings.FctPmsmSpeedControl, Category("DecRampPmsm"));
                Assert.All(Qs, q => Assert.Equal(Strings.FctPmsmPwmInverter, Category(q)));

                bench.SetNoBox("PmsmType", FunctionType.Mppt);
                // Mppt moves the switches, the speed rows and the FOC rows into the Pmsg
                // categories, where Pmsg FOC had left the switches in the Pmsm inverter category.
                Assert.All(Qs, q => Assert.Equal(Strings.FctPmsgPwmInverter, Category(q)));
                Assert.All(new[] { "SpeedCommand", "SpeedKp", "SpeedKi" }, n => Assert.Equal(Strings.FctPmsgSpeedControl, Category(n)));
                Assert.All(foc, n => Assert.Equal(Strings.FctPmsgFieldOrientedControl, Category(n)));
                Assert.Equal(Strings.LKEY_125, Category("AccRampPmsm"));
                Assert.Equal(Strings.AccRampPmsm, Name("AccRampPmsm"));

                // Earlier moves do not stick: each change starts from the default categories.
                bench.Set("PmsmType", FunctionType.Pmsm);
                // After Mppt, switching back to Pmsm puts the switches, the speed command and the
                // FOC rows back in their Pmsm or default categories.
                Assert.All(Qs, q => Assert.Equal(Strings.LKEY_125, Category(q)));
                Assert.Equal(Strings.FctPmsmSpeedControl, Category("SpeedCommand"));
                Assert.All(foc, n => Assert.Equal(Strings.FctPmsmFieldOrientedControl, Category(n)));
                bench.Set("PmsmType", FunctionType.RefPmsm);
                Assert.Equal(Strings.PhaseSequence, Name("PhaseSequence"));
            }
        }

        [Fact]
        public void LimitsFollowFunctionAndBypass()
        {
            using (Bench bench = new Bench())
            {
                bench.Host.Main.FitRanges();
                CydeRexSettings s = bench.Settings;
                // The graphic panel's first knob has to follow the Frequency and SpeedCommand
                // limits, so each limit is checked on both.
                LVKnobBtn knob = bench.Form.PmsmGraphicPanel.FirstKnobButton;
                // With the ranges fitted, Frequency tops out at 400; Pmsg lowers it to 300, and
                // RefPmsm restores 400 at the end.
                Assert.Equal(400f, bench.Ui(() => s["Frequency"].Up));
                Assert.Equal(400f, bench.Ui(() => knob.MaxValue));

                bench.Set("PmsmType", FunctionType.Pmsg);
                Assert.Equal(300f, bench.Ui(() => s["Frequency"].Up));
                Assert.Equal(300f, bench.Ui(() => knob.MaxValue));
                // In V/f the phase sequence leaves the speed limits alone.
                bench.Set("PhaseSequence", PhaseSequenceEnum.Bypass);
                Assert.Equal(0, bench.Ui(() => s["SpeedCommand"].Bottom));

                bench.Set("ControlMode", ControlModeEnum.Foc);
                bench.Set("CommandInput", CommandInputEnum.ExternalAnalog);
                bench.Set("PhaseSequence", PhaseSequenceEnum.Bypass);
                // In FOC, Bypass turns an ExternalAnalog command input into ExternalDigital and
                // swaps the allowed values; going back to Forward restores ExternalAnalog.
                Assert.Equal(CommandInputEnum.ExternalDigital, bench.Get<CommandInputEnum>("CommandInput"));
                Assert.Equal(new object[] { CommandInputEnum.Software, CommandInputEnum.ExternalDigital }, bench.Ui(() => s["CommandInput"].AllowedEnumValues));
                bench.Set("PhaseSequence", PhaseSequenceEnum.Forward);
                Assert.Equal(CommandInputEnum.ExternalAnalog, bench.Get<CommandInputEnum>("CommandInput"));
                Assert.Equal(new object[] { CommandInputEnum.Software, CommandInputEnum.ExternalAnalog }, bench.Ui(() => s["CommandInput"].AllowedEnumValues));

                bench.Set("CommandInput", CommandInputEnum.Software);
                bench.Set("PhaseSequence", PhaseSequenceEnum.Bypass);
                // With a Software input, Bypass opens the speed command to the range -6000 to
                // 6000, and the knob's minimum follows.
                Assert.Equal(-6000, bench.Ui(() => s["SpeedCommand"].Bottom));
                Assert.Equal(6000, bench.Ui(() => s["SpeedCommand"].Up));
                Assert.Equal(-6000f, bench.Ui(() => knob.MinValue));
                bench.Set("SpeedCommand", -3000);
                Assert.Equal(-3000, bench.Host.Main.Get<int>("SetPmsmSpeedCommand"));
                // Reverse raises the bottom limit back to 0. The -3000 set before is pulled to 0
                // in the setting, on the device and in the knob's minimum.
                bench.Set("PhaseSequence", PhaseSequenceEnum.Reverse);
                Assert.Equal(0, bench.Ui(() => s["SpeedCommand"].Bottom));
                Assert.Equal(0, bench.Get<int>("SpeedCommand"));
                Assert.Equal(0, bench.Host.Main.Get<int>("SetPmsmSpeedCommand"));
                Assert.Equal(0f, bench.Ui(() => knob.MinValue));

                bench.Set("PmsmType", FunctionType.RefPmsm);
                Assert.Equal(400f, bench.Ui(() => s["Frequency"].Up));
            }
        }

        [Fact]
        public void FunctionChangesResetTheValues()
        {
            using (Bench bench = new Bench())
            {
                bench.Host.Main.FitRanges();
                void Q(QState state) => Assert.All(Qs, q => Assert.Equal(state, bench.Get<QState>(q)));
                // A running drive with a non-default frequency shows what a function change resets
                // and what it keeps.
                bench.Set("Frequency", 120f);
                bench.Set("StartStop", StartStopStatus.Start);

                bench.Set("PmsmType", FunctionType.Pmsm);
                // Choosing Pmsm stops the drive, turns device power off and sets Forward.
                // Frequency keeps its 120, and the switches go to NoPwm.
                Assert.Equal(StartStopStatus.Stop, bench.Get<StartStopStatus>("StartStop"));
                Assert.False(bench.Host.Main.Get<bool>("SetPmsmPower"));
                Assert.Equal(PhaseSequenceEnum.Forward, bench.Get<PhaseSequenceEnum>("PhaseSequence"));
                Assert.Equal(120f, bench.Get<float>("Frequency"));
                Q(QState.NoPwm);
                bench.Set("ControlMode", ControlModeEnum.VfOpenLoop);
                Q(QState.Pwm);
                // The switch value also reaches the device, checked here on one output.
                Assert.Equal(QState.Pwm, bench.Host.Main.Get<QState>("SetPmsmOutput3N"));

                bench.Set("SwitchingFrequency", 10000);
                bench.Set("PmsmType", FunctionType.Pmsg);
                // Pmsg resets the switching frequency from 10000 to 20000, sets the frequency to
                // 60 and the switches to NoChange.
                Assert.Equal(20000, bench.Get<int>("SwitchingFrequency"));
                Assert.Equal(60f, bench.Get<float>("Frequency"));
                Q(QState.NoChange);

                // FOC keeps the frequency.
                bench.Set("Frequency", 200f);
                bench.Set("ControlMode", ControlModeEnum.Foc);
                Assert.Equal(200f, bench.Get<float>("Frequency"));

                bench.Set("PmsmType", FunctionType.RefPmsm);
                // RefPmsm sets ABC, sends 60 as the device frequency and puts the switches back to
                // NoPwm, both in the settings and on the outputs.
                Assert.Equal(PhaseSequenceEnum.ABC, bench.Get<PhaseSequenceEnum>("PhaseSequence"));
                Assert.Equal(60f, bench.Host.Main.Get<float>("SetPmsmFrequency"));
                Q(QState.NoPwm);
                Assert.Equal(QState.NoPwm, bench.Host.Main.Get<QState>("SetPmsmOutput1P"));
            }
        }

        /// <summary>
        /// A leg is refused when one switch is SwitchTop and the other is not Off: the box comes,
        /// the partner is forced Off, and the device gets the partner's Off before the new value.
        /// </summary>
        [Theory]
        [InlineData("Q1", "Q4", "SetPmsmOutput1P", "SetPmsmOutput1N")]
        [InlineData("Q2", "Q5", "SetPmsmOutput2P", "SetPmsmOutput2N")]
        [InlineData("Q3", "Q6", "SetPmsmOutput3P", "SetPmsmOutput3N")]
        public void LegRuleForcesThePartnerOff(string top, string bottom, string topOutput, string bottomOutput)
        {
            // Worked case: in the fifth step the top switch goes NoPwm while the bottom is
            // SwitchTop, so a box comes and the bottom is forced Off. The third step raises no box
            // because neither switch is SwitchTop. The sixth raises none because the partner is
            // already Off.
            var steps = new[]
            {
                // set the top or the bottom switch, to value; box expected; then top, bottom
                (top: true, value: QState.SwitchTop, box: true, topAfter: QState.SwitchTop, bottomAfter: QState.Off),
                (top: false, value: QState.NoPwm, box: true, topAfter: QState.Off, bottomAfter: QState.NoPwm),
                (top: true, value: QState.NoPwm, box: false, topAfter: QState.NoPwm, bottomAfter: QState.NoPwm),
                (top: false, value: QState.SwitchTop, box: true, topAfter: QState.Off, bottomAfter: QState.SwitchTop),
                (top: true, value: QState.NoPwm, box: true, topAfter: QState.NoPwm, bottomAfter: QState.Off),
                (top: true, value: QState.SwitchTop, box: false, topAfter: QState.SwitchTop, bottomAfter: QState.Off),
            };
            using (Bench bench = new Bench())
            {
                try
                {
                    foreach (var step in steps)
                    {
                        // Post is used so the test thread stays free to answer any box the change
                        // raises.
                        bench.Post(step.top ? top : bottom, step.value);
                        if (step.box)
                            Assert.Contains(Strings.MessageQOff, bench.AnswerMessageBox("OK"));
                        else
                            Assert.True(bench.NoMessageBox(), "no box when " + (step.top ? top : bottom) + " goes " + step.value);
                        // Both switches are checked in the settings and on the device outputs
                        // after every step.
                        Assert.Equal(step.topAfter, bench.Get<QState>(top));
                        Assert.Equal(step.bottomAfter, bench.Get<QState>(bottom));
                        Assert.Equal(step.topAfter, bench.Host.Main.Get<QState>(topOutput));
                        Assert.Equal(step.bottomAfter, bench.Host.Main.Get<QState>(bottomOutput));
                    }
                }
                finally
                {
                    // A leg left half on would raise a box when the bench closes.
                    bench.Post(top, QState.Off);
                    // Both switches are left Off; this NoMessageBox call only lets the change
                    // settle, and its result is not asserted.
                    bench.Post(bottom, QState.Off);
                    bench.NoMessageBox();
                }
            }
        }

        [Fact]
        public void MpptWithoutASecondModuleIsRefused()
        {
            using (Bench bench = new Bench())
            {
                // The function starts as Pmsm, so the fall back to RefPmsm below is shown to be
                // more than keeping the previous value.
                bench.Set("PmsmType", FunctionType.Pmsm);
                LVEmsGlobal.ErrorType before = bench.Host.Main.LastError;
                bench.Post("PmsmType", FunctionType.Mppt);
                string box = bench.AnswerMessageBox("OK");
                // No second module was prepared here, so choosing Mppt brings a box whose text
                // starts with LKEY_102 and carries the no-module message.
                Assert.Contains(Strings.MsgNoModuleAvailableForPMSG, box);
                Assert.StartsWith(Strings.LKEY_102, box);

                Assert.Equal(FunctionType.RefPmsm, bench.Get<FunctionType>("PmsmType"));
                Assert.Equal(FunctionType.RefPmsm, bench.Host.Main.Get<FunctionType>("SetPmsmType"));
                // Mppt never reached the device, so no switch to PMSG was reported.
                Assert.Equal(before, bench.Host.Main.LastError);
                // After the refusal, the RefPmsm layout is back: the Frequency row shows and the
                // PWM rectifier panel stays hidden.
                Assert.Contains("Frequency", bench.Rows());
                Assert.True(bench.Ui(() => bench.Form.PmsmPwmRectifierSettingsPanel.IsHidden));
            }
        }

        [Fact]
        public void StartLocksSettingsThatMustNotChangeWhileRunning()
        {
            using (Bench bench = new Bench())
            {
                bench.Host.Main.FitRanges();
                bool ReadOnly(string name) => bench.Ui(() => bench.Settings[name].ReadOnly);

                // While running, SwitchingFrequency and PhaseSequence are read-only;
                // ModulationType is locked only under Pmsg, and Stop unlocks all three.
                bench.Set("StartStop", StartStopStatus.Start);
                Assert.True(ReadOnly("SwitchingFrequency"));
                Assert.True(ReadOnly("PhaseSequence"));
                Assert.False(ReadOnly("ModulationType"));
                bench.Set("StartStop", StartStopStatus.Stop);
                Assert.False(ReadOnly("SwitchingFrequency"));
                Assert.False(ReadOnly("PhaseSequence"));

                bench.Set("PmsmType", FunctionType.Pmsg);
                bench.Set("StartStop", StartStopStatus.Start);
                Assert.True(ReadOnly("ModulationType"));
                bench.Set("StartStop", StartStopStatus.Stop);
                Assert.False(ReadOnly("ModulationType"));
            }
        }

        /// <summary>
        /// Pmsg and Mppt need the encoder (and in FOC the E4, I3, I4 ranges): until they fit, start
        /// is locked; the prompt's Yes asks the host for them, No leaves start locked.
        /// </summary>
        [Fact]
        public void RangeCheckLocksStartUntilTheRangesFit()
        {
            using (Bench bench = new Bench())
            {
                CydeRexGraphicPanel panel = bench.Form.PmsmGraphicPanel;
                // Start counts as locked only when the panel button is disabled and the StartStop
                // setting is read-only together.
                bool Locked() => bench.Ui(() => !panel.ButtonStartStop.Enabled && bench.Settings["StartStop"].ReadOnly);
                // Notifications is read under its lock, the same one taken when it is cleared
                // below.
                bool Requested() { lock (bench.Host.Notifications) return bench.Host.Notifications.Contains("RangeUpdateNeeded"); }

                bench.Set("PmsmType", FunctionType.Pmsg);
                // The check and its prompt run on the form's thread, which owns the controls.
                System.Windows.Forms.Form box = null;
                // WaitFor polls until the box exists. InvokeRequired is false when asked from the
                // form's thread, which shows the box belongs to that thread.
                Assert.True(bench.WaitFor(() => (box = Bench.TopMessageBox()) != null));
                Assert.False(bench.Ui(() => box.InvokeRequired));
                Assert.Contains(Strings.WarningEncoder2048, bench.AnswerMessageBox("No"));
                Assert.True(Locked());
                // After a No and a 1.5 second wait, start is still locked, no second prompt
                // appears and no range update was requested.
                Thread.Sleep(1500);
                Assert.True(bench.NoMessageBox());
                Assert.True(Locked());
                Assert.False(Requested());

                bench.Set("ControlMode", ControlModeEnum.Foc);
                // FOC asks for more ranges, so a different warning comes. Yes sends
                // RangeUpdateNeeded to the host, and start unlocks once the ranges fit.
                Assert.Contains(Strings.WarningRangeE4HI3HI4HEncoder2048, bench.AnswerMessageBox("Yes"));
                Assert.True(Requested());
                Assert.True(bench.WaitFor(() => panel.ButtonStartStop.Enabled && !bench.Settings["StartStop"].ReadOnly));

                // Ranges lost while running: the drive stops and start locks, without a new prompt.
                bench.Set("StartStop", StartStopStatus.Start);
                // Changing one current range on the main module while running is enough to stop
                // the drive, turn device power off and lock start, with no box.
                bench.Host.Main.RangesI[3] = LVEmsGlobal.InputRangeI.Range_PlusMinus_40A;
                Assert.True(bench.WaitFor(Locked));
                Assert.Equal(StartStopStatus.Stop, bench.Get<StartStopStatus>("StartStop"));
                Assert.False(bench.Host.Main.Get<bool>("SetPmsmPower"));
                Assert.True(bench.NoMessageBox());

                // With the DAI closed the request goes to the host without asking.
                bench.Ui(() => bench.Settings.SetDAIClosed());
                lock (bench.Host.Notifications)
                    bench.Host.Notifications.Clear();
                bench.Host.Main.Encoder = LVEmsGlobal.EncoderEnum.None;
                bench.Set("ControlMode", ControlModeEnum.Vf);
                Assert.True(bench.WaitFor(() => Requested() && !Locked()));
                Assert.True(bench.NoMessageBox());
            }
        }
    }
}
