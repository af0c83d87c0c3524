/*
 * Bottom-docked control panel for a motor drive module that shows knobs, start/stop toggles and a
 * group of digital meters, and keeps them in step with the module form's PMSM and PWM rectifier
 * settings. OnLoad fetches the module form from the running app and subscribes OnSettingsChanged
 * to several settings, so every method that reads moduleForm needs Load to have run first. Control
 * flows both ways: knob and button handlers write setting values, and setting-change events push
 * values back into the controls without raising the events those handlers listen to, so the two
 * sides do not loop. Which knob, label text and meters appear is chosen each time from PmsmType
 * and ControlMode. SetMeterData can be called from any thread and converts raw readings into the
 * per-meter caches that the DisplayMeter methods show.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Instruments.CydeRex.Properties;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Resources;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.Acq;
using RaltaLia.Localization;


namespace RaltaLia.Instruments.CydeRex
{
    /// <summary>
    /// CydeRexGraphicPanel. This panel allows to :
    /// Control the PmsmType from the firstKnobButton.
    /// </summary>
    public class CydeRexGraphicPanel : DockContent, ITranslatableContainer
    {
        /// <summary>
        /// Cached display values per meter, one slot per meter mode. DisplayMeterN indexes these by
        /// the meter's current mode, so a mode index above 3 would throw IndexOutOfRangeException.
        /// SetMeterData only fills slot 0, and UpdateMeters resets each shown meter to mode 0 to
        /// match.
        /// </summary>
        float[] meter1Data = new float[4];
        float[] meter2Data = new float[4];
        float[] meter3Data = new float[4];
        float[] meter4Data = new float[4];

        /// <summary>
        /// LVPanel's constructor
        /// </summary>
        public CydeRexGraphicPanel()
        {
            // InitializeComponent must run first because it creates languageProvider, which is
            // then registered in the language manager under this panel as key.
            InitializeComponent();
            //Add language provider to the language manager collection.
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, languageProvider);
        }

        /// <summary>
        /// Returns the translation resource manager for the assembly that contains this panel, as
        /// resolved by LVLanguage.
        /// </summary>
        public ResourceManager GetRessMgr()
        {
            return LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly());
        }

        #region Accessors

        /// <summary>
        /// Provide access to the first knob button's group box.
        /// </summary>
        public LVGroupBox FirstKnobGrpBox
        {
            get { return firstKnobGrpBox; }
        }

        /// <summary>
        /// Provide access to the second knob button's group box.
        /// </summary>
        public LVGroupBox SecondKnobGrpBox
        {
            get { return secondKnobGrpBox; }
        }

        /// <summary>
        /// Provide access to first knob button's group box text.
        /// (thread safe).
        /// </summary>
        public string FirstKnobGrpBoxText
        {
            set { firstKnobGrpBox.SetText(value); }
        }

        /// <summary>
        /// Provide access to second knob button's group box text.
        /// (thread safe).
        /// </summary>
        public string SecondKnobGrpBoxText
        {
            set { secondKnobGrpBox.SetText(value); }
        }

        /// <summary>
        /// Provide access to the first knob button.
        /// </summary>
        public LVKnobBtn FirstKnobButton
        {
            get { return firstKnobButton; }
        }

        /// <summary>
        /// Provide access to the second knob button.
        /// </summary>
        public LVKnobBtn SecondKnobButton
        {
            get { return secondKnobButton; }
        }

        /// <summary>
        /// Provide access to the start/stop button.
        /// </summary>
        public LVCheckBox ButtonStartStop
        {
            get { return buttonStartStop; }
        }

        /// <summary>
        /// Provide access to the PWM start/stop button.
        /// </summary>
        public LVCheckBox ButtonStartStopPwm
        {
            get { return buttonStartStopPwm; }
        }

        /// <summary>
        /// Provide the ability to set start stop
        /// label text (thread safe). 
        /// </summary>
        public string StartStopLabelText
        {
            set { labelStartStop.SetText(value); }
        }

        /// <summary>
        /// Provide access to the meters group
        /// box. 
        /// </summary>
        public LVGroupBox MetersGroupBox
        {
            get { return metersGroupBox; }
        }

        public Meter Meter1
        {
            get { return meter1; }
        }
        public Meter Meter2
        {
            get { return meter2; }
        }
        public Meter Meter3
        {
            get { return meter3; }
        }

        /// <summary>
        /// Provide access to the refreshButton
        /// </summary>
        public CheckBox RefreshButton
        {
            get { return refreshButton; }
        }

        /// <summary>
        /// Provide access to the contRefreshButton
        /// </summary>
        public CheckBox ContRefreshButton
        {
            get { return contRefreshButton; }
        }

        #endregion

        #region P/U

        /// <summary>
        /// Virtual hook that returns at once in this class; a derived panel can override it to
        /// react to acquisition data.
        /// </summary>
        public virtual void UpdateData(LVAcqData inputData)
        {
            return;
        }

        /// <summary>
        /// Same signature as SetMeterData so Invoke can re-enter that method on the UI thread.
        /// </summary>
        private delegate void SetMeterDataDelegate(float[] data, bool pmsg);

        /// <summary>
        /// Expects at least four entries in data for Pmsg in Foc and at least one for
        /// Mppt. Other function types and control modes leave the meters untouched.
        /// </summary>
        public void SetMeterData(float[] data, bool pmsg)
        {
            LVEmsPmsm.FunctionType type = (LVEmsPmsm.FunctionType)moduleForm.SettingsPmsm["PmsmType"].Value;
            LVEmsPmsm.ControlModeEnum mode = (LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value;

            // Called from a non-UI thread, the call is marshalled with Invoke, which blocks the
            // caller until the UI thread has finished; the return stops the body from also running
            // on the calling thread.
            if (InvokeRequired)
            {
                SetMeterDataDelegate d = new SetMeterDataDelegate(SetMeterData);
                object[] args = new object[2] { data, pmsg };
                Invoke(d, args);
                return;
            }

            switch (type)
            {
                case LVEmsPmsm.FunctionType.Pmsg:
                    if (mode == LVEmsPmsm.ControlModeEnum.Foc)
                    {
                        // A nonzero data[0] while the drive is not stopped forces StartStop to
                        // Stop and shows the EncoderErrors text in a modal box owned by the module
                        // form. Because the status is Stop afterwards, later readings with a
                        // nonzero data[0] do not show the box again until the drive is restarted.
                        // Writing StartStop also fires OnSettingsChanged, which unchecks
                        // buttonStartStop.
                        if ((data[0] != 0) && (((StartStopStatus)moduleForm.SettingsPmsm["StartStop"].Value != StartStopStatus.Stop)))
                        {
                            moduleForm.SettingsPmsm["StartStop"].Value = StartStopStatus.Stop;
                            string message = Strings.EncoderErrors;

                            MessageBox.Show(moduleForm, message, Strings.LKEY_120, MessageBoxButtons.OK);
                        }

                        // Speed reading arrives with an offset of 6000. Example: raw 7500 displays
                        // as 1500.
                        meter1Data[0] = data[1] - 6000;
                        // Maps the raw 0..65535 range linearly onto -40..40 and then divides by
                        // the square root of 2. Example: raw 65535 gives 40 and then about 28.28;
                        // raw 32767.5 gives 0.
                        meter2Data[0] = (data[2] / 65535.0f * 80.0f - 40.0f) / (float)Math.Sqrt(2);
                        meter3Data[0] = (data[3] / 65535.0f * 80.0f - 40.0f) / (float)Math.Sqrt(2);

                        DisplayMeter1();
                        DisplayMeter2();
                        DisplayMeter3();
                    }
                    break;

                case LVEmsPmsm.FunctionType.Mppt:
                    if (pmsg)
                    {
                        // Mppt readings arrive in data[0] with an offset of 8000 and a scale of
                        // one tenth. Example: raw 9000 displays as 100. Only calls with pmsg set
                        // update the meter.
                        meter1Data[0] = (data[0] - 8000) / 10;
                        DisplayMeter1();
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the PWM start/stop toggle and its label only for Mppt; the other listed types hide
        /// them, and any unlisted type leaves their visibility unchanged.
        /// UpdateKnobsAndMetersPosition reads buttonStartStopPwm.Visible, so it should run after
        /// this method.
        /// </summary>
        public void UpdateStartStopPwm()
        {
            LVEmsPmsm.FunctionType type = (LVEmsPmsm.FunctionType)moduleForm.SettingsPmsm["PmsmType"].Value;
            switch (type)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                case LVEmsPmsm.FunctionType.Pmsm:
                case LVEmsPmsm.FunctionType.Pmsg:
                    buttonStartStopPwm.Visible = false;
                    labelStartStopPwm.Visible = false;

                    break;

                case LVEmsPmsm.FunctionType.Mppt:
                    buttonStartStopPwm.Visible = true;
                    labelStartStopPwm.Visible = true;

                    break;
            }
        }

        public void UpdateFirstKnobSetting()
        {
            LVEmsPmsm.FunctionType type = (LVEmsPmsm.FunctionType)moduleForm.SettingsPmsm["PmsmType"].Value;
            Type stringsType = typeof(Strings);

            // Resets the knob to a 0..100 range before the switch, so branches that only set the
            // value (Pmsm in VfOpenLoop) inherit these limits. Branches that leave the box
            // hidden still leave these defaults in place.
            firstKnobGrpBox.Hide();
            firstKnobButton.MinValue = 0;
            firstKnobButton.MinText = "0";
            firstKnobButton.MaxValue = 100;
            firstKnobButton.MaxText = "100";
            firstKnobButton.FineStep = 1;
            switch (type)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                    // Range, end labels and current value all come from the Frequency setting's
                    // Up, Bottom and Value. SetValueNoEvent keeps OnFirstKnobButtonMovement from
                    // writing the value straight back.
                    firstKnobButton.MaxValue = (float)moduleForm.SettingsPmsm["Frequency"].Up;
                    firstKnobButton.MinValue = (float)moduleForm.SettingsPmsm["Frequency"].Bottom;

                    firstKnobButton.MaxText = (moduleForm.SettingsPmsm["Frequency"].Up.ToString());
                    firstKnobButton.MinText = (moduleForm.SettingsPmsm["Frequency"].Bottom.ToString());
                    firstKnobButton.SetValueNoEvent((float)moduleForm.SettingsPmsm["Frequency"].Value);

                    firstKnobGrpBox.SetPropertyFromResKey(stringsType, "Frequency", "Text");
                    firstKnobGrpBox.Show();
                    break;

                case LVEmsPmsm.FunctionType.Pmsm:
                    if ((LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value == LVEmsPmsm.ControlModeEnum.VfOpenLoop)
                    {
                        // DutyCycle is shown within the 0..100 default range set above. Any other
                        // control mode for Pmsm leaves the box hidden.
                        firstKnobButton.SetValueNoEvent((int)moduleForm.SettingsPmsm["DutyCycle"].Value);

                        firstKnobGrpBox.SetPropertyFromResKey(stringsType, "LKEY_105", "Text");
                        firstKnobGrpBox.Show();
                    }
                    break;

                case LVEmsPmsm.FunctionType.Pmsg:
                    if ((LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value == LVEmsPmsm.ControlModeEnum.Vf)
                    {
                        firstKnobButton.MaxValue = (float)moduleForm.SettingsPmsm["Frequency"].Up;
                        firstKnobButton.MinValue = (float)moduleForm.SettingsPmsm["Frequency"].Bottom;

                        firstKnobButton.MaxText = (moduleForm.SettingsPmsm["Frequency"].Up.ToString());
                        firstKnobButton.MinText = (moduleForm.SettingsPmsm["Frequency"].Bottom.ToString());
                        firstKnobButton.SetValueNoEvent((float)moduleForm.SettingsPmsm["Frequency"].Value);

                        firstKnobGrpBox.SetPropertyFromResKey(stringsType, "Frequency", "Text");
                        firstKnobGrpBox.Show();
                    }
                    else if ((LVEmsPmsm.CommandInputEnum)moduleForm.SettingsPmsm["CommandInput"].Value == LVEmsPmsm.CommandInputEnum.Software)
                    {
                        // Bounds are cast to int, so fractional limits are truncated, and the end
                        // labels are built from those truncated knob values rather than from the
                        // setting.
                        firstKnobButton.MaxValue = ((int)moduleForm.SettingsPmsm["SpeedCommand"].Up);
                        firstKnobButton.MinValue = ((int)moduleForm.SettingsPmsm["SpeedCommand"].Bottom);

                        firstKnobButton.MaxText = firstKnobButton.MaxValue.ToString();
                        firstKnobButton.MinText = firstKnobButton.MinValue.ToString();
                        firstKnobButton.SetValueNoEvent((int)moduleForm.SettingsPmsm["SpeedCommand"].Value);

                        firstKnobGrpBox.SetPropertyFromResKey(stringsType, "SpeedCommand", "Text");
                        firstKnobGrpBox.Show();
                    }
                    break;

                case LVEmsPmsm.FunctionType.Mppt:
                    // Only the Manual tracker exposes the SpeedCommand knob; other trackers leave
                    // the box hidden with the 0..100 defaults.
                    if ((LVEmsPmsm.MPPTrackerEnum)moduleForm.SettingsPmsm["MPPTracker"].Value == LVEmsPmsm.MPPTrackerEnum.Manual)
                    {
                        firstKnobButton.MaxValue = ((int)moduleForm.SettingsPmsm["SpeedCommand"].Up);
                        firstKnobButton.MinValue = ((int)moduleForm.SettingsPmsm["SpeedCommand"].Bottom);

                        firstKnobButton.MaxText = firstKnobButton.MaxValue.ToString();
                        firstKnobButton.MinText = firstKnobButton.MinValue.ToString();
                        firstKnobButton.SetValueNoEvent((int)moduleForm.SettingsPmsm["SpeedCommand"].Value);

                        firstKnobGrpBox.SetPropertyFromResKey(stringsType, "SpeedCommand", "Text");
                        firstKnobGrpBox.Show();
                    }
                    break;
            }
        }

        /// <summary>
        /// Hides the second knob in every case and resets its range to 0..120, replacing the
        /// designer's 100..20000 range. Its value is left as it is, and
        /// UpdateKnobsAndMetersPosition then skips the hidden box.
        /// </summary>
        public void UpdateSecondKnobSetting()
        {
            secondKnobGrpBox.Hide();
            secondKnobButton.MinValue = 0;
            secondKnobButton.MinText = "0";
            secondKnobButton.MaxValue = 120;
            secondKnobButton.MaxText = "120";
        }

        /// <summary>
        /// Lays controls out left to right from x = 12, adding 111 for each visible knob box and 70
        /// for each start/stop pair; the first box keeps its designer position. Example: first knob
        /// shown, second hidden, PWM hidden gives left 123, label at 117, button at 131, then
        /// meters at 193. WinForms reports Visible as false while the panel itself is hidden, so
        /// this gives the intended layout only once the panel is shown.
        /// </summary>
        public void UpdateKnobsAndMetersPosition()
        {
            int left = 12;

            if (firstKnobGrpBox.Visible)
                left += 111;

            if (secondKnobGrpBox.Visible)
            {
                secondKnobGrpBox.Left = left;
                left += 111;
            }

            labelStartStop.Left = left - 6;
            buttonStartStop.Left = left + 8;
            left += 70;

            if (buttonStartStopPwm.Visible)
            {
                labelStartStopPwm.Left = left - 6;
                buttonStartStopPwm.Left = left + 8;
                left += 70;
            }
            
            metersGroupBox.Left = left;
        }

        /// <summary>
        /// Base translation runs first; UpdateText and UpdateMeters then re-apply the texts and
        /// meter descriptions that depend on PmsmType and ControlMode, so those win over whatever
        /// the base pass set.
        /// </summary>
        public override void OnTranslate(object paramSender, EventArgs paramEvent)
        {
            base.OnTranslate(paramSender, paramEvent);
            UpdateText();
            UpdateMeters();
        }

        public void SetModule9063Index(int index)
        {
            module9063Index = index;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// moduleForm is assigned here, not in the constructor, because the app's main form is read
        /// at load time. Both knobs are seeded without events: the second from SwitchingFrequency
        /// and the first from Frequency, whatever the type. UpdateFirstKnobSetting later replaces
        /// the first knob's value for types that use another setting.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            moduleForm = (CydeRexModuleForm)CydeRex.GetApp().MainForm;
            secondKnobButton.SetValueNoEvent((int)moduleForm.SettingsPmsm["SwitchingFrequency"].Value);
            firstKnobButton.SetValueNoEvent((float)moduleForm.SettingsPmsm["Frequency"].Value);


            // Setup event handlers.
            moduleForm.SettingsPmsm["PmsmType"].SettingsChanged += OnSettingsChanged;
            moduleForm.SettingsPmsm["ControlMode"].SettingsChanged += OnSettingsChanged;
            moduleForm.SettingsPmsm["DutyCycle"].SettingsChanged += OnSettingsChanged;
            moduleForm.SettingsPmsm["Frequency"].SettingsChanged += OnSettingsChanged;
            moduleForm.SettingsPmsm["SpeedCommand"].SettingsChanged += OnSettingsChanged;
            moduleForm.SettingsPmsm["StartStop"].SettingsChanged += OnSettingsChanged;
            moduleForm.SettingsPwmRectifier["StartStop"].SettingsChanged += OnSettingsChanged;

            UpdateMeters();
        }

        /// <summary>
        /// Writes the knob value into the setting that matches the type and mode. The int casts
        /// truncate, so 42.7 becomes 42. Pmsm in any mode other than VfOpenLoop writes nothing,
        /// Mppt writes SpeedCommand whatever the tracker, and any unlisted type falls back to
        /// DutyCycle.
        /// </summary>
        private void OnFirstKnobButtonMovement(KnobButtonEventArgs e)
        {
            switch ((LVEmsPmsm.FunctionType)moduleForm.SettingsPmsm["PmsmType"].Value)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                    moduleForm.SettingsPmsm["Frequency"].Value = (float)firstKnobButton.Value;
                    break;

                case LVEmsPmsm.FunctionType.Pmsm:
                    if ((LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value == LVEmsPmsm.ControlModeEnum.VfOpenLoop)
                    {
                        moduleForm.SettingsPmsm["DutyCycle"].Value = (int)firstKnobButton.Value;
                    }
                    break;

                case LVEmsPmsm.FunctionType.Pmsg:
                    if ((LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value == LVEmsPmsm.ControlModeEnum.Vf)
                    {
                        moduleForm.SettingsPmsm["Frequency"].Value = (float)firstKnobButton.Value;
                    }
                    else
                    {
                        moduleForm.SettingsPmsm["SpeedCommand"].Value = (int)firstKnobButton.Value;
                    }
                    break;

                case LVEmsPmsm.FunctionType.Mppt:
                    moduleForm.SettingsPmsm["SpeedCommand"].Value = (int)firstKnobButton.Value;
                    break;

                default:
                    moduleForm.SettingsPmsm["DutyCycle"].Value = (int)firstKnobButton.Value;
                    break;
            }
        }

        private void OnSecondKnobButtonMovement(KnobButtonEventArgs e)
        {
            moduleForm.SettingsPmsm["DutyCycle"].Value = (float)secondKnobButton.Value;
        }

        /// <summary>
        /// Toggles on the setting, not on the checkbox: any status other than Start becomes Start,
        /// and Start becomes Stop. buttonStartStop.Checked is then synced in OnSettingsChanged
        /// through the StartStop subscription made in OnLoad.
        /// </summary>
        private void OnButtonStartStop(object sender, EventArgs e)
        {
            if ((StartStopStatus)moduleForm.SettingsPmsm["StartStop"].Value != StartStopStatus.Start)
            {
                moduleForm.SettingsPmsm["StartStop"].Value = StartStopStatus.Start;
            }
            else
            {
                moduleForm.SettingsPmsm["StartStop"].Value = StartStopStatus.Stop;
            }
        }

        /// <summary>
        /// Same toggle as OnButtonStartStop, applied to the PWM rectifier's StartStop setting,
        /// which drives buttonStartStopPwm.Checked through OnSettingsChanged.
        /// </summary>
        private void OnButtonStartStopPwm(object sender, EventArgs e)
        {
            if ((StartStopStatus)moduleForm.SettingsPwmRectifier["StartStop"].Value != StartStopStatus.Start)
            {
                moduleForm.SettingsPwmRectifier["StartStop"].Value = StartStopStatus.Start;
            }
            else
            {
                moduleForm.SettingsPwmRectifier["StartStop"].Value = StartStopStatus.Stop;
            }
        }

        private void OnButtonShowConnections(object sender, EventArgs e)
        {
            moduleForm.ConnectionsForm.Show();
        }

        /// <summary>
        /// Both setting sets contain a StartStop setting, so the sender's exact runtime type
        /// decides which one changed; with GetType() == typeof, a sender of a derived settings type
        /// matches neither branch. A PmsmType change rebuilds texts, meters and the SCADA button
        /// and notifies the app, while a ControlMode change rebuilds only the meters and notifies
        /// the app. DutyCycle, Frequency and SpeedCommand each push their value into the first knob
        /// without raising ValueChanged, so the knob does not write the value back.
        /// </summary>
        private void OnSettingsChanged(Object obj, SettingEventArgs args)
        {
            CydeRex app = CydeRex.GetApp();

            if (obj.GetType() == typeof(CydeRexSettings))
            {
                switch (args.Setting.Name)
                {
                    case "PmsmType":
                        UpdateText();
                        UpdateMeters();
                        UpdateScadaButton();
                        app.SendSettingsForDataTableChanged();
                        break;

                    case "ControlMode":
                        UpdateMeters();
                        app.SendSettingsForDataTableChanged();
                        break;

                    case "DutyCycle":
                        firstKnobButton.SetValueNoEvent((int)moduleForm.SettingsPmsm["DutyCycle"].Value);
                        break;

                    case "Frequency":
                        firstKnobButton.SetValueNoEvent((float)moduleForm.SettingsPmsm["Frequency"].Value);
                        break;

                    case "SpeedCommand":
                        firstKnobButton.SetValueNoEvent((int)moduleForm.SettingsPmsm["SpeedCommand"].Value);
                        break;

                    case "StartStop":
                        buttonStartStop.Checked = ((StartStopStatus)moduleForm.SettingsPmsm["StartStop"].Value == StartStopStatus.Start);
                        break;
                }
            }
            else if(obj.GetType() == typeof(CydeRexPwmRectifierSettings))
            {
                switch (args.Setting.Name)
                {
                    case "StartStop":
                        buttonStartStopPwm.Checked = ((StartStopStatus)moduleForm.SettingsPwmRectifier["StartStop"].Value == StartStopStatus.Start);
                        break;
                }
            }
        }

        /// <summary>
        /// Forwards the button's Tag, "View.Refresh" in the designer, to the module form, then
        /// unchecks it so the toggle acts as a one-shot push button. OnContRefreshClick leaves its
        /// toggle checked, so it shows whether continuous refresh is on.
        /// </summary>
        private void OnRefreshClick(object sender, EventArgs e)
        {
            moduleForm.OnMeterToolbarButton((string)((CheckBox)sender).Tag);
            refreshButton.Checked = false;
        }

        private void OnContRefreshClick(object sender, EventArgs e)
        {
            moduleForm.OnMeterToolbarButton((string)((CheckBox)sender).Tag);
        }

        /// <summary>
        /// A meter's settings change can select another mode, so each of these four handlers
        /// redisplays its meter from the cached slot for the new mode.
        /// </summary>
        private void OnMeter1SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter1();
        }

        private void OnMeter2SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter2();
        }

        private void OnMeter3SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter3();
        }

        private void OnMeter4SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter4();
        }

        /// <summary>
        /// Picks the cached value for the meter's current mode index. Each of the four DisplayMeter
        /// methods works this way on its own meter and array.
        /// </summary>
        private void DisplayMeter1()
        {
            meter1.Value = meter1Data[meter1.Modes.GetCurrentModeInt()];
        }

        private void DisplayMeter2()
        {
            meter2.Value = meter2Data[meter2.Modes.GetCurrentModeInt()];
        }

        private void DisplayMeter3()
        {
            meter3.Value = meter3Data[meter3.Modes.GetCurrentModeInt()];
        }

        private void DisplayMeter4()
        {
            meter4.Value = meter4Data[meter4.Modes.GetCurrentModeInt()];
        }

        /// <summary>
        /// Both forms are switched to SCADA view before ShowScada is called, so they open in that
        /// view.
        /// </summary>
        private void OnButtonShowScadaClick(object sender, EventArgs e)
        {
            moduleForm.ConnectionsForm.ScadaView = true;
            moduleForm.SchematicForm.ScadaView = true;
            moduleForm.ShowScada();
        }

        #endregion

        #region Member methods

        /// <summary>
        /// Hides the group and all four meters first, so every type other than Pmsg in Foc and Mppt
        /// ends with no meters shown. Group widths match the meters laid out at x = 6, 129 and 252,
        /// each 117 wide: three meters end at 369, hence 375; one meter ends at 123, hence 130.
        /// Each shown meter is reset to mode 0, the slot SetMeterData fills, and UpdateMode is
        /// called after the index is set.
        /// </summary>
        private void UpdateMeters()
        {
            Type stringsType = typeof(Strings);
            LVEmsPmsm.ControlModeEnum controlMode = (LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value;

            metersGroupBox.Visible = false;
            meter1.Visible = false;
            meter2.Visible = false;
            meter3.Visible = false;
            meter4.Visible = false;

            switch ((LVEmsPmsm.FunctionType)moduleForm.SettingsPmsm["PmsmType"].Value)
            {
                case LVEmsPmsm.FunctionType.Pmsg:
                    if (controlMode == LVEmsPmsm.ControlModeEnum.Foc)
                    {

                        metersGroupBox.Width = 375;
                        metersGroupBox.Height = 170;
                        metersGroupBox.Visible = true;

                        meter1.MeterType = new LVMeterType("nRefLimited", 0,
                                                            new CydeRexSpeedFunction());
                        meter1.Precision = "#0";
                        meter1.SetPropertyFromResKey(stringsType, "nRefLimited", "Description");
                        meter1.Modes.CurrentModeIndex = 0;
                        meter1.UpdateMode();
                        meter1.Visible = true;

                        meter2.MeterType = new LVMeterType("IRef", 0,
                                                            new CydeRexCurrentFunction(CurrentModeSel.DC));
                        meter2.Precision = "#0.00";
                        meter2.SetPropertyFromResKey(stringsType, "IRef", "Description");
                        meter2.Modes.CurrentModeIndex = 0;
                        meter2.UpdateMode();
                        meter2.Visible = true;

                        meter3.MeterType = new LVMeterType("IRefLimited", 0,
                                                            new CydeRexCurrentFunction(CurrentModeSel.DC));
                        meter3.Precision = "#0.00";
                        meter3.SetPropertyFromResKey(stringsType, "IRefLimited", "Description");
                        meter3.Modes.CurrentModeIndex = 0;
                        meter3.UpdateMode();
                        meter3.Visible = true;

                    }
                    break;

                case LVEmsPmsm.FunctionType.Mppt:
                    metersGroupBox.Width = 130;
                    metersGroupBox.Height = 170;
                    metersGroupBox.Visible = true;

                    meter1.MeterType = new LVMeterType("DCBusVoltage", 0,
                                                        new CydeRexVoltageFunction(VoltageModeSel.DC));
                    meter1.Precision = "#0";
                    meter1.SetPropertyFromResKey(stringsType, "DCBusVoltage", "Description");
                    meter1.Modes.CurrentModeIndex = 0;
                    meter1.UpdateMode();
                    meter1.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Update the Scada button visibility.
        /// </summary>
        private void UpdateScadaButton()
        {
            buttonShowScada.Visible = false;
        }

        /// <summary>
        /// Update the button's and LVGroupBox's texts.
        /// </summary>
        private void UpdateText()
        {
            Type stringsType = typeof(Strings);
            LVEmsPmsm.FunctionType type = (LVEmsPmsm.FunctionType)moduleForm.SettingsPmsm["PmsmType"].Value;
            LVEmsPmsm.ControlModeEnum mode = (LVEmsPmsm.ControlModeEnum)moduleForm.SettingsPmsm["ControlMode"].Value;
            metersGroupBox.SetPropertyFromResKey(stringsType, "Meters", "Text");
            labelStartStopPwm.SetPropertyFromResKey(stringsType, "StartStopPwm", "Text");

            switch (type)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                    labelStartStop.SetPropertyFromResKey(stringsType, "StartStop", "Text");
                    firstKnobGrpBox.SetPropertyFromResKey(stringsType, "Frequency", "Text");
                    break;

                case LVEmsPmsm.FunctionType.Pmsm:
                    labelStartStop.SetPropertyFromResKey(stringsType, "StartStop", "Text");
                    firstKnobGrpBox.SetPropertyFromResKey(stringsType, "LKEY_105", "Text");
                    break;

                case LVEmsPmsm.FunctionType.Pmsg:
                    labelStartStop.SetPropertyFromResKey(stringsType, "StartStop", "Text");
                    if (mode == LVEmsPmsm.ControlModeEnum.Vf)
                    {
                        firstKnobGrpBox.SetPropertyFromResKey(stringsType, "Frequency", "Text");
                    }
                    else
                    {
                        firstKnobGrpBox.SetPropertyFromResKey(stringsType, "SpeedCommand", "Text");
                    }
                    break;

                case LVEmsPmsm.FunctionType.Mppt:
                    labelStartStop.SetPropertyFromResKey(stringsType, "StartStopPmsg", "Text");
                    break;
            }
            secondKnobGrpBox.SetPropertyFromResKey(stringsType, "LKEY_104", "Text");
            buttonShowScada.SetPropertyFromResKey(stringsType, "ShowScadaView", "Text");
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup: creates the controls, wires the knob ValueChanged, button Click, meter
        /// MeterSettingChanged and Load events, and sets starting ranges and positions. At run time
        /// UpdateMeters, the knob update methods and UpdateKnobsAndMetersPosition replace the meter
        /// types, knob ranges and positions set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CydeRexGraphicPanel));
            this.languageProvider = new LVLanguagePropertyProvider(this.components);
            this.metersGroupBox = new LVGroupBox();
            this.meter4 = new Meter();
            this.meter3 = new Meter();
            this.meter2 = new Meter();
            this.meter1 = new Meter();
            this.contRefreshButton = new LVCheckBox();
            this.refreshButton = new LVCheckBox();
            this.firstKnobButton = new LVKnobBtn();
            this.firstKnobGrpBox = new LVGroupBox();
            this.secondKnobGrpBox = new LVGroupBox();
            this.secondKnobButton = new LVKnobBtn();
            this.buttonStartStop = new LVCheckBox();
            this.labelStartStop = new LVLabel();
            this.labelStartStopPwm = new LVLabel();
            this.buttonStartStopPwm = new LVCheckBox();
            this.buttonShowScada = new System.Windows.Forms.Button();
            this.metersGroupBox.SuspendLayout();
            this.firstKnobGrpBox.SuspendLayout();
            this.secondKnobGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // metersGroupBox
            // 
            this.metersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metersGroupBox.Controls.Add(this.meter4);
            this.metersGroupBox.Controls.Add(this.meter3);
            this.metersGroupBox.Controls.Add(this.meter2);
            this.metersGroupBox.Controls.Add(this.meter1);
            this.metersGroupBox.Controls.Add(this.contRefreshButton);
            this.metersGroupBox.Controls.Add(this.refreshButton);
            this.metersGroupBox.Location = new System.Drawing.Point(323, 6);
            this.metersGroupBox.Name = "metersGroupBox";
            this.metersGroupBox.Size = new System.Drawing.Size(441, 170);
            this.metersGroupBox.TabIndex = 11;
            this.metersGroupBox.TabStop = false;
            this.metersGroupBox.UseCompatibleTextRendering = true;
            // 
            // meter4
            // 
            this.meter4.Active = true;
            this.meter4.AllowDrop = true;
            this.meter4.AnalogRange = default(Meter.Range);
            this.meter4.AnalogValue = 0D;
            this.meter4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter4.Clipping = false;
            this.meter4.Description = "PQS1 (E1,I1)";
            this.meter4.DigitalValMax = 9999D;
            this.meter4.DigitalValMin = -9999D;
            this.meter4.DisplayState = default(DisplayState);
            this.meter4.DisplayType = DeviceType.DIGITAL;
            this.meter4.IsEditable = true;
            this.meter4.IsMeteringEms = false;
            this.meter4.Location = new System.Drawing.Point(375, 50);
            this.meter4.MeterFunction = "lvButton1";
            this.meter4.MeterName = "P4";
            this.meter4.MeterType = null;
            this.meter4.Name = "meter4";
            this.meter4.Precision = "#0.0";
            this.meter4.Size = new System.Drawing.Size(117, 109);
            this.meter4.TabIndex = 5;
            this.meter4.Value = 0D;
            this.meter4.MeterSettingChanged += new Meter.MeterSettingChangedHandler(this.OnMeter4SettingsChanged);
            // 
            // meter3
            // 
            this.meter3.Active = true;
            this.meter3.AllowDrop = true;
            this.meter3.AnalogRange = default(Meter.Range);
            this.meter3.AnalogValue = 0D;
            this.meter3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter3.Clipping = false;
            this.meter3.Description = "PQS1 (E1,I1)";
            this.meter3.DigitalValMax = 9999D;
            this.meter3.DigitalValMin = -9999D;
            this.meter3.DisplayState = default(DisplayState);
            this.meter3.DisplayType = DeviceType.DIGITAL;
            this.meter3.IsEditable = true;
            this.meter3.IsMeteringEms = false;
            this.meter3.Location = new System.Drawing.Point(252, 50);
            this.meter3.MeterFunction = "lvButton1";
            this.meter3.MeterName = "P3";
            this.meter3.MeterType = null;
            this.meter3.Name = "meter3";
            this.meter3.Precision = "#0.0";
            this.meter3.Size = new System.Drawing.Size(117, 109);
            this.meter3.TabIndex = 4;
            this.meter3.Value = 0D;
            this.meter3.MeterSettingChanged += new Meter.MeterSettingChangedHandler(this.OnMeter3SettingsChanged);
            // 
            // meter2
            // 
            this.meter2.Active = true;
            this.meter2.AllowDrop = true;
            this.meter2.AnalogRange = default(Meter.Range);
            this.meter2.AnalogValue = 0D;
            this.meter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter2.Clipping = false;
            this.meter2.Description = "PQS1 (E1,I1)";
            this.meter2.DigitalValMax = 9999D;
            this.meter2.DigitalValMin = -9999D;
            this.meter2.DisplayState = default(DisplayState);
            this.meter2.DisplayType = DeviceType.DIGITAL;
            this.meter2.IsEditable = true;
            this.meter2.IsMeteringEms = false;
            this.meter2.Location = new System.Drawing.Point(129, 50);
            this.meter2.MeterFunction = "lvButton1";
            this.meter2.MeterName = "P2";
            this.meter2.MeterType = null;
            this.meter2.Name = "meter2";
            this.meter2.Precision = "#0.0";
            this.meter2.Size = new System.Drawing.Size(117, 109);
            this.meter2.TabIndex = 3;
            this.meter2.Value = 0D;
            this.meter2.MeterSettingChanged += new Meter.MeterSettingChangedHandler(this.OnMeter2SettingsChanged);
            // 
            // meter1
            // 
            this.meter1.Active = true;
            this.meter1.AllowDrop = true;
            this.meter1.AnalogRange = default(Meter.Range);
            this.meter1.AnalogValue = 0D;
            this.meter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter1.Clipping = false;
            this.meter1.Description = "PQS1 (E1,I1)";
            this.meter1.DigitalValMax = 9999D;
            this.meter1.DigitalValMin = -9999D;
            this.meter1.DisplayState = default(DisplayState);
            this.meter1.DisplayType = DeviceType.DIGITAL;
            this.meter1.IsEditable = true;
            this.meter1.IsMeteringEms = false;
            this.meter1.Location = new System.Drawing.Point(6, 50);
            this.meter1.MeterFunction = "lvButton1";
            this.meter1.MeterName = "P1";
            this.meter1.MeterType = null;
            this.meter1.Name = "meter1";
            this.meter1.Precision = "#0.0";
            this.meter1.Size = new System.Drawing.Size(117, 109);
            this.meter1.TabIndex = 2;
            this.meter1.Value = 0D;
            this.meter1.MeterSettingChanged += new Meter.MeterSettingChangedHandler(this.OnMeter1SettingsChanged);
            // 
            // contRefreshButton
            // 
            this.contRefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.contRefreshButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.contRefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("contRefreshButton.Image")));
            this.contRefreshButton.Location = new System.Drawing.Point(30, 20);
            this.contRefreshButton.Margin = new System.Windows.Forms.Padding(0);
            this.contRefreshButton.Name = "contRefreshButton";
            this.contRefreshButton.Size = new System.Drawing.Size(24, 23);
            this.contRefreshButton.TabIndex = 1;
            this.contRefreshButton.Tag = "View.ContinuousRefresh";
            this.contRefreshButton.UseVisualStyleBackColor = true;
            this.contRefreshButton.Click += new System.EventHandler(this.OnContRefreshClick);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshButton.Image")));
            this.refreshButton.Location = new System.Drawing.Point(6, 20);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(0);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(24, 23);
            this.refreshButton.TabIndex = 0;
            this.refreshButton.Tag = "View.Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // firstKnobButton
            // 
            this.firstKnobButton.DragType = default(DragType);
            this.firstKnobButton.FineStep = 1F;
            this.firstKnobButton.Invert = false;
            this.firstKnobButton.Location = new System.Drawing.Point(6, 28);
            this.firstKnobButton.MaxAngle = 330F;
            this.firstKnobButton.MaxText = "100";
            this.firstKnobButton.MaxValue = 100F;
            this.firstKnobButton.MinAngle = 30F;
            this.firstKnobButton.MinText = "0";
            this.firstKnobButton.MinValue = 0F;
            this.firstKnobButton.Name = "firstKnobButton";
            this.firstKnobButton.Radius = 50F;
            this.firstKnobButton.ShowArrows = true;
            this.firstKnobButton.Size = new System.Drawing.Size(95, 136);
            this.firstKnobButton.TabIndex = 3;
            this.firstKnobButton.TextFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firstKnobButton.ThickMarkDegre = 30F;
            this.firstKnobButton.ThickMarkVisible = true;
            this.firstKnobButton.Value = 50F;
            this.firstKnobButton.ValueChanged += new KnobButtonChanged(this.OnFirstKnobButtonMovement);
            // 
            // firstKnobGrpBox
            // 
            this.firstKnobGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.firstKnobGrpBox.Controls.Add(this.firstKnobButton);
            this.firstKnobGrpBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.firstKnobGrpBox.Location = new System.Drawing.Point(12, 6);
            this.firstKnobGrpBox.Name = "firstKnobGrpBox";
            this.firstKnobGrpBox.Size = new System.Drawing.Size(105, 170);
            this.firstKnobGrpBox.TabIndex = 5;
            this.firstKnobGrpBox.TabStop = false;
            this.firstKnobGrpBox.Text = "Duty Cycle";
            // 
            // secondKnobGrpBox
            // 
            this.secondKnobGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.secondKnobGrpBox.Controls.Add(this.secondKnobButton);
            this.secondKnobGrpBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.secondKnobGrpBox.Location = new System.Drawing.Point(123, 6);
            this.secondKnobGrpBox.Name = "secondKnobGrpBox";
            this.secondKnobGrpBox.Size = new System.Drawing.Size(105, 170);
            this.secondKnobGrpBox.TabIndex = 6;
            this.secondKnobGrpBox.TabStop = false;
            this.secondKnobGrpBox.Text = "Switching Frequency";
            // 
            // secondKnobButton
            // 
            this.secondKnobButton.DragType = default(DragType);
            this.secondKnobButton.FineStep = 100F;
            this.secondKnobButton.ForeColor = System.Drawing.Color.White;
            this.secondKnobButton.Invert = false;
            this.secondKnobButton.Location = new System.Drawing.Point(6, 28);
            this.secondKnobButton.MaxAngle = 330F;
            this.secondKnobButton.MaxText = "20000";
            this.secondKnobButton.MaxValue = 20000F;
            this.secondKnobButton.MinAngle = 30F;
            this.secondKnobButton.MinText = "100";
            this.secondKnobButton.MinValue = 100F;
            this.secondKnobButton.Name = "secondKnobButton";
            this.secondKnobButton.Radius = 50F;
            this.secondKnobButton.ShowArrows = true;
            this.mHelpProvider.SetShowHelp(this.secondKnobButton, false);
            this.secondKnobButton.Size = new System.Drawing.Size(95, 136);
            this.secondKnobButton.TabIndex = 3;
            this.secondKnobButton.TextFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.secondKnobButton.ThickMarkDegre = 30F;
            this.secondKnobButton.ThickMarkVisible = true;
            this.secondKnobButton.Value = 10000F;
            this.secondKnobButton.ValueChanged += new KnobButtonChanged(this.OnSecondKnobButtonMovement);
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStartStop.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonStartStop.Location = new System.Drawing.Point(255, 62);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(41, 41);
            this.buttonStartStop.TabIndex = 8;
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler(this.OnButtonStartStop);
            // 
            // labelStartStop
            // 
            this.labelStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelStartStop.Location = new System.Drawing.Point(243, 31);
            this.labelStartStop.Name = "labelStartStop";
            this.labelStartStop.Size = new System.Drawing.Size(67, 26);
            this.labelStartStop.TabIndex = 10;
            this.labelStartStop.Text = "Start/Stop";
            this.labelStartStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelStartStopPwm
            // 
            this.labelStartStopPwm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelStartStopPwm.Location = new System.Drawing.Point(974, 31);
            this.labelStartStopPwm.Name = "labelStartStopPwm";
            this.labelStartStopPwm.Size = new System.Drawing.Size(67, 26);
            this.labelStartStopPwm.TabIndex = 14;
            this.labelStartStopPwm.Text = "Start/Stop";
            this.labelStartStopPwm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // buttonStartStopPwm
            // 
            this.buttonStartStopPwm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStartStopPwm.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonStartStopPwm.Location = new System.Drawing.Point(986, 62);
            this.buttonStartStopPwm.Name = "buttonStartStopPwm";
            this.buttonStartStopPwm.Size = new System.Drawing.Size(41, 41);
            this.buttonStartStopPwm.TabIndex = 13;
            this.buttonStartStopPwm.UseVisualStyleBackColor = true;
            this.buttonStartStopPwm.Click += new System.EventHandler(this.OnButtonStartStopPwm);
            // 
            // buttonShowScada
            // 
            this.buttonShowScada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowScada.AutoSize = true;
            this.buttonShowScada.Location = new System.Drawing.Point(1004, 153);
            this.buttonShowScada.Name = "buttonShowScada";
            this.buttonShowScada.Size = new System.Drawing.Size(125, 23);
            this.buttonShowScada.TabIndex = 19;
            this.buttonShowScada.Text = "SCADA";
            this.buttonShowScada.UseVisualStyleBackColor = true;
            this.buttonShowScada.Click += new System.EventHandler(this.OnButtonShowScadaClick);
            // 
            // CydeRexGraphicPanel
            // 
            this.AllowEndUserDocking = false;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1141, 186);
            this.CloseButton = false;
            this.ControlBox = false;
            this.Controls.Add(this.buttonShowScada);
            this.Controls.Add(this.labelStartStopPwm);
            this.Controls.Add(this.buttonStartStopPwm);
            this.Controls.Add(this.metersGroupBox);
            this.Controls.Add(this.labelStartStop);
            this.Controls.Add(this.buttonStartStop);
            this.Controls.Add(this.secondKnobGrpBox);
            this.Controls.Add(this.firstKnobGrpBox);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CydeRexGraphicPanel";
            this.mHelpProvider.SetShowHelp(this, true);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OnLoad);
            this.metersGroupBox.ResumeLayout(false);
            this.firstKnobGrpBox.ResumeLayout(false);
            this.secondKnobGrpBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Member controls

        /// <summary>
        /// Registered with the language manager in the constructor, keyed by this panel.
        /// </summary>
        private LVLanguagePropertyProvider languageProvider;
        private LVKnobBtn firstKnobButton;
        private LVGroupBox firstKnobGrpBox;
        private LVGroupBox secondKnobGrpBox;
        private LVKnobBtn secondKnobButton;
        private LVCheckBox buttonStartStop;
        private System.ComponentModel.IContainer components;
        private LVLabel labelStartStop;
        private LVGroupBox metersGroupBox;
        private LVCheckBox contRefreshButton;
        private LVCheckBox refreshButton;
        /// <summary>
        /// Null until OnLoad runs; every settings read and write in this panel goes through it.
        /// </summary>
        private CydeRexModuleForm moduleForm;
        private Meter meter1;
        private Meter meter2;
        private Meter meter3;
        private Meter meter4;
        private LVLabel labelStartStopPwm;
        private LVCheckBox buttonStartStopPwm;
        private System.Windows.Forms.Button buttonShowScada;

        /// <summary>
        /// Set only through SetModule9063Index.
        /// </summary>
        private int module9063Index;
    #endregion
    }
}
