/*
 * Keeps the PWM rectifier parameters of the second 9063 module as validated, translated settings
 * and pushes each change to that module. A change to any of the ten listed properties reaches
 * OnSettingsChanged, which passes the property's name to WriteSetting. WriteSetting looks up the
 * module's controller by module9063Index and calls the matching setter. WriteAllSettings sends
 * everything at once. A separate one-second timer, started by StartTimerRange, checks the module's
 * input ranges on the module form's thread; it locks or unlocks StartStop and the start button,
 * and asks the user once whether the host should set the ranges.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;

using RaltaLia.Settings;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
    /// <summary>
    /// Settings of the PWM rectifier run by the second 9063 module (PMSG). Every change is
    /// written to that module; without a second module (index -1) nothing is sent.
    /// </summary>
    public class CydeRexPwmRectifierSettings : Setting
    {
        /// <summary>
        /// Group numbers passed as the second argument of each Translation attribute; every
        /// property of one group shares the same value.
        /// </summary>
        public const int PwmRectifierOrder = 3;
        public const int PwmRectifierInverterOrder = 2;
        public const int DCBusVoltageControlOrder = 1;

        private StartStopStatus startStop = StartStopStatus.Stop;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierOrder, "FctSettingsPwmRectifier", "StartStopPwm", "")]
        [ReadOnly(false)]
        [DefaultValue(StartStopStatus.Stop)]
        public StartStopStatus StartStop
        {
            set { startStop = value; }
            get { return startStop; }
        }

        /// <summary>
        /// The Validation attribute limits this to -5 to 5, shown with two decimals.
        /// </summary>
        private float reactiveCurrentCommand = 0;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), -5f, 5f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierOrder, "FctSettingsPwmRectifier", "ReactiveCurrentCommand", "")]
        [ReadOnly(false)]
        [DefaultValue(0f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ReactiveCurrentCommand
        {
            set { reactiveCurrentCommand = value; }
            get { return reactiveCurrentCommand; }
        }

        /// <summary>
        /// Whole degrees from -90 to 90; sent to the module as an int.
        /// </summary>
        private int phaseAjuster = 0;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Validation(typeof(int), -90, 90, "0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierOrder, "FctSettingsPwmRectifier", "PhaseAjuster", "")]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [StepAttribute(5, 1)]
        public int PhaseAjuster
        {
            set { phaseAjuster = value; }
            get { return phaseAjuster; }
        }

        /// <summary>
        /// The proportional gains accept 0.01 to 100, while the integral gains below may be 0, up
        /// to 200.
        /// </summary>
        private float activeCurrentKp = 0.5f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.01f, 100f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierInverterOrder, "FctPWMRectifierInverter", "ActiveCurrentKp", "")]
        [ReadOnly(false)]
        [DefaultValue(0.5f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ActiveCurrentKp
        {
            set { activeCurrentKp = value; }
            get { return activeCurrentKp; }
        }

        private float activeCurrentKi = 0.05f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 200f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierInverterOrder, "FctPWMRectifierInverter", "ActiveCurrentKi", "")]
        [ReadOnly(false)]
        [DefaultValue(0.05f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ActiveCurrentKi
        {
            set { activeCurrentKi = value; }
            get { return activeCurrentKi; }
        }

        private float reactiveCurrentKp = 0.5f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.01f, 100f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierInverterOrder, "FctPWMRectifierInverter", "ReactiveCurrentKp", "")]
        [ReadOnly(false)]
        [DefaultValue(0.5f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ReactiveCurrentKp
        {
            set { reactiveCurrentKp = value; }
            get { return reactiveCurrentKp; }
        }

        private float reactiveCurrentKi = 0.05f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 200f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", PwmRectifierInverterOrder, "FctPWMRectifierInverter", "ReactiveCurrentKi", "")]
        [ReadOnly(false)]
        [DefaultValue(0.05f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ReactiveCurrentKi
        {
            set { reactiveCurrentKi = value; }
            get { return reactiveCurrentKi; }
        }

        /// <summary>
        /// The DC bus command accepts 0 to 400, with one decimal, and starts at 300.
        /// </summary>
        private float dcBusVoltage = 300;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 400f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", DCBusVoltageControlOrder, "FctDCBusVoltageControl", "DCBusVoltageCommand", "")]
        [ReadOnly(false)]
        [DefaultValue(300f)]
        [StepAttribute(10f, 1f)]
        public float DCBusVoltage
        {
            set { dcBusVoltage = value; }
            get { return dcBusVoltage; }
        }

        private float controllerKp = 0.5f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.01f, 100f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", DCBusVoltageControlOrder, "FctDCBusVoltageControl", "ControllerKp", "")]
        [ReadOnly(false)]
        [DefaultValue(0.5f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ControllerKp
        {
            set { controllerKp = value; }
            get { return controllerKp; }
        }

        private float controllerKi = 0.1f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 200f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", DCBusVoltageControlOrder, "FctDCBusVoltageControl", "ControllerKi", "")]
        [ReadOnly(false)]
        [DefaultValue(0.1f)]
        [StepAttribute(0.1f, 0.01f)]
        public float ControllerKi
        {
            set { controllerKi = value; }
            get { return controllerKi; }
        }

        public CydeRexPwmRectifierSettings()
        {
            // The names must match the property names, since WriteSetting switches on the changed
            // setting's PropertyName. A new property needs both a subscription here and a case
            // there, or its changes are never sent.
            this["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ReactiveCurrentCommand"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["PhaseAjuster"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ActiveCurrentKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ActiveCurrentKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ReactiveCurrentKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ReactiveCurrentKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DCBusVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ControllerKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ControllerKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // A System.Timers.Timer raises Elapsed on a pool thread, which is why OnTimerRange
            // marshals itself to the form. It is only created here; nothing is checked until
            // StartTimerRange.
            rangeTimer = new System.Timers.Timer();
            rangeTimer.Elapsed += new ElapsedEventHandler(OnTimerRange);
            rangeTimer.Interval = 1000;
        }

        /// <summary>
        /// Only stores the index; nothing is resent, so a caller that wants the new module to have
        /// the values must call WriteAllSettings.
        /// </summary>
        public void SetModule9063Index(int index)
        {
            this.module9063Index = index;
        }

        /// <summary>
        /// Sends a setting to the second module. "PMSG" and "PMSM" switch the module's rectifier
        /// role on and off; the refreshes ask it for data only in that role.
        /// </summary>
        public override void WriteSetting(string name)
        {
            // The controller is looked up on every write, so a new index takes effect at the next
            // write. With no controller for the index, the call returns silently, and the mode
            // flag below is then left as it was.
            IEmsDaiController daiController = (IEmsDaiController)CydeRex.GetApp().Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);
            if (daiController == null)
            {
                return;
            }

            switch (name)
            {
                // These two names are not properties; callers pass them to switch the role.
                // pmsgMode remembers the last one sent, and the refresh cases depend on it.
                case "PMSG":
                case "PMSM":
                    pmsgMode = (name == "PMSG");
                    daiController.SetPwmRectifierEnabled(pmsgMode);
                    break;
                case "StartStop":
                    // Start powers the rectifier; any other status sends false.
                    daiController.SetPwmRectifierPower((StartStopStatus)this["StartStop"].Value == StartStopStatus.Start);
                    break;
                case "ReactiveCurrentCommand":
                    daiController.SetPwmRectifierReactiveCurrentCommand((float)this["ReactiveCurrentCommand"].Value);
                    break;
                case "PhaseAjuster":
                    daiController.SetPwmRectifierPhaseAdjuster((int)this["PhaseAjuster"].Value);
                    break;
                case "ActiveCurrentKp":
                    daiController.SetPwmRectifierActiveCurrentKp((float)this["ActiveCurrentKp"].Value);
                    break;
                case "ActiveCurrentKi":
                    daiController.SetPwmRectifierActiveCurrentKi((float)this["ActiveCurrentKi"].Value);
                    break;
                case "ReactiveCurrentKp":
                    daiController.SetPwmRectifierReactiveCurrentKp((float)this["ReactiveCurrentKp"].Value);
                    break;
                case "ReactiveCurrentKi":
                    daiController.SetPwmRectifierReactiveCurrentKi((float)this["ReactiveCurrentKi"].Value);
                    break;
                case "DCBusVoltage":
                    daiController.SetPwmRectifierDCBusVoltage((float)this["DCBusVoltage"].Value);
                    break;
                case "ControllerKp":
                    daiController.SetPwmRectifierControllerKp((float)this["ControllerKp"].Value);
                    break;
                case "ControllerKi":
                    daiController.SetPwmRectifierControllerKi((float)this["ControllerKi"].Value);
                    break;
                // Names that match no case, including these two outside PMSG mode, send nothing.
                case "Refresh":
                case "RefreshScadaMeters":
                    if (pmsgMode)
                    {
                        daiController.RefreshPmsm();
                    }
                    break;
            }
        }

        public override void WriteAllSettings()
        {
            WriteSetting("ReactiveCurrentCommand");
            WriteSetting("PhaseAjuster");
            WriteSetting("ActiveCurrentKp");
            WriteSetting("ActiveCurrentKi");
            WriteSetting("ReactiveCurrentKp");
            WriteSetting("ReactiveCurrentKi");
            WriteSetting("DCBusVoltage");
            WriteSetting("ControllerKp");
            WriteSetting("ControllerKi");
            // StartStop is written last, so when it is Start the module already holds every other
            // value. PMSG and PMSM are not written here, so the role stays as it was.
            WriteSetting("StartStop");
        }

        /// <summary>
        /// Starts the range check of the rectifier's module; its first tick may prompt.
        /// </summary>
        public void StartTimerRange()
        {
            // Makes the first tick that finds wrong ranges show the prompt; later ticks do not.
            fctChanged = true;
            rangeTimer.Start();
        }

        public void StopTimerRange()
        {
            // A tick already queued by BeginInvoke still runs, but it returns at the Enabled check
            // in OnTimerRange.
            rangeTimer.Stop();
        }

        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            // The property name becomes the key of WriteSetting's switch.
            WriteSetting(args.Setting.PropertyName);
        }

        /// <summary>
        /// Like CydeRexSettings.OnTimerRange, on the form's thread: while the second module's E4 is not 0-300 V or its
        /// I3 and I4 not +/-5 A, the rectifier is stopped and cannot be started, and after a
        /// start of the check the user is asked once whether the host should set the ranges.
        /// </summary>
        private void OnTimerRange(Object source, ElapsedEventArgs e)
        {
            CydeRex fApp = CydeRex.GetApp();
            CydeRexModuleForm pmsmForm = (CydeRexModuleForm)fApp.Module.ModuleForm;
            if (pmsmForm.InvokeRequired)
            {
                // The handler runs again on the form's thread with the same arguments, so
                // everything below touches the form and the settings only there.
                pmsmForm.BeginInvoke(new ElapsedEventHandler(OnTimerRange), source, e);
                return;
            }
            // A tick queued before StopTimerRange must not restart the timer below.
            if (!rangeTimer.Enabled)
                return;
            // The controller is fetched for the index current at this tick.
            IEmsDaiController daiController = (IEmsDaiController)fApp.Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);

            // The timer is held stopped during the check, so no ticks pile up while the modal
            // message box is open. It restarts at the end, but a tick that finds no controller
            // leaves it stopped until StartTimerRange is called again.
            rangeTimer.Stop();
            if (daiController == null)
            {
                return;
            }

            // Indexes 3, 2 and 3 are the inputs the summary calls E4, I3 and I4. All three must
            // match. For example, E4 at 0-300 V and I3 at +/-5 A, but I4 on another range, still
            // takes the locking branch.
            if (!((daiController.GetInputRangeSettingE(3) == LVEmsGlobal.InputRangeE.Range_0_300V)
                && (daiController.GetInputRangeSettingI(2) == LVEmsGlobal.InputRangeI.Range_PlusMinus_5A)
                && (daiController.GetInputRangeSettingI(3) == LVEmsGlobal.InputRangeI.Range_PlusMinus_5A)))
            {
                if ((StartStopStatus)this["StartStop"].Value != StartStopStatus.Stop)
                {
                    // Forcing Stop goes through the setting's Value, so the listener added in the
                    // constructor can send it to the module. It is skipped while the status is
                    // already Stop.
                    this["StartStop"].Value = StartStopStatus.Stop;
                }
                // The read-only flag and the disabled button lock both ways of starting; the else
                // branch lifts both once the ranges match.
                this["StartStop"].ReadOnly = true;
                pmsmForm.PmsmGraphicPanel.ButtonStartStopPwm.Enabled = false;
                if (fctChanged)
                {
                    // Cleared before the modal box, so this check start asks only once, whatever
                    // the answer.
                    fctChanged = false;
                    String message = Strings.WarningRangeE4HI3HI4H + "\n\n" + Strings.RangeChangingOption;
                    if (MessageBox.Show(pmsmForm, message, Strings.LKEY_120, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The host is asked to set the ranges of this rectifier's module, with the
                        // Module4 selection.
                        fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.Module4, this.module9063Index);
                    }
                }
            }
            else
            {
                this["StartStop"].ReadOnly = false;
                pmsmForm.PmsmGraphicPanel.ButtonStartStopPwm.Enabled = true;
            }

            // Also cleared when the ranges match, so a mismatch found on a later tick locks the
            // controls without asking until the next StartTimerRange.
            fctChanged = false;
            rangeTimer.Start();
        }

        private System.Timers.Timer rangeTimer;
        private bool fctChanged;
        /// <summary>
        /// False until "PMSG" is written, so the refreshes do nothing before then.
        /// </summary>
        private bool pmsgMode;
        /// <summary>
        /// With -1 until SetModule9063Index is called, every write and range check ends at the
        /// missing controller.
        /// </summary>
        private int module9063Index = -1;
    }
}
