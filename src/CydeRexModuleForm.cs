/*
 * Hosts the docking window for one motor-control module: a meter panel, diagram and scada
 * documents, three settings grids and a status strip, with menu and toolbar commands routed
 * through ProcessCommand. The constructor creates the settings objects and the meter panel. The
 * Load handler then resolves the 9063 controller by index, opens it, runs Initialize to build the
 * settings panels and switches to the normal view, so anything that touches those panels, the
 * diagram, the scada panel or the extra forms needs Load to have run first. Meter data come in
 * through the Update methods and go to the meter or scada panel according to scadaView, while a
 * 500 ms timer asks for fresh values by writing refresh commands into the settings objects.
 * Changes of PmsmType and StartStop decide whether the rectifier panel is shown and whether the
 * timer runs, and closing writes a Stop before the controller is closed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Timers;
using System.Windows.Forms;

using RaltaLia;
using RaltaLia.AcqInterfaces;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Localization;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;
using RaltaLia.Windows.GuiComponents;
using WeifenLuo.WinFormsUI.Docking;


namespace RaltaLia.Instruments.CydeRex
{
    /// <summary>
    /// Represents the view of the CydeRex module.
    /// </summary>
    public class CydeRexModuleForm : LVModuleForm, ITranslatableContainer
    {

        #region Variables

        /// <summary>
        /// Represents the graphic panel.
        /// </summary>
        protected CydeRexGraphicPanel pmsmGraphic;

        /// <summary>
        /// Represents the CydeRex settings panel.
        /// </summary>
        protected CydeRexSettingsPanel settingsPanel;

        /// <summary>
        /// Represents the CydeRex8960 settings panel.
        /// </summary>
        protected CydeRexSettings8960Panel settings8960Panel;

        /// <summary>
        /// Represents the CydeRex pwm settings panel.
        /// </summary>
        protected CydeRexPwmRectifierSettingsPanel settingsPwmRectifierPanel;

        /// <summary>
        /// Represents the CydeRex settings.
        /// </summary>
        private CydeRexSettings settings;

        /// <summary>
        /// Represents the CydeRex settings.
        /// </summary>
        private CydeRexSettings8960 settings8960;

        /// <summary>
        /// Represents the CydeRex settings.
        /// </summary>
        private CydeRexPwmRectifierSettings settingsPwmRectifier;

        /// <summary>
        /// Represents the connections form.
        /// </summary>
        private CydeRexConnectionsForm connectionsForm;

        /// <summary>
        /// Represents the controller form.
        /// </summary>
        private CydeRexControllerForm controllerForm;

        /// <summary>
        /// Represents the Pwm controller form.
        /// </summary>
        private CydeRexPwmControllerForm pwmControllerForm;

        /// <summary>
        /// Represents the schematic form.
        /// </summary>
        private CydeRexSchematicForm schematicForm;

        /// <summary>
        /// Represents the diagram panel.
        /// </summary>
        private CydeRexDiagramPanel diagramPanel;

        /// <summary>
        /// Represents the scada panel.
        /// </summary>
        private CydeRexScadaPanel scadaPanel;

        /// <summary>
        /// Represents the 9063 Module index.
        /// </summary>
        private int module9063Index;

        /// <summary>
        /// Represents the DockState of the CydeRex settings panel.
        /// </summary>
        private DockState settingsDockState = DockState.DockRight;

        /// <summary>
        /// Represents the DockState of the CydeRex pwm settings panel.
        /// </summary>
        private DockState settingsPwmRectifierDockState = DockState.Hidden;

        /// <summary>
        /// Represents the view of the CydeRex scada.
        /// </summary>
        private bool scadaView;

        /// <summary>
        /// Represents the serial number of module 9063
        /// </summary>
        private string serialNumber = "";

        /// <summary>
        /// Represents the serial number 2 of module 9063
        /// </summary>
        private string serialNumber2 = "";

        /// <summary>
        /// Represents the connection state of the module.
        /// </summary>
        private LVEmsGlobal.ConnectionState connectionState;

        /// <summary>
        /// Represents the refresh timer
        /// </summary>
        private System.Timers.Timer timerRefresh;

        /// <summary>
        /// Represents the delegates for thread-safe access to the connection state.
        /// </summary>
        public delegate LVEmsGlobal.ConnectionState GetConnectionStateThreadSafe();
        /// <summary>
        /// Its signature matches SetConnectionState, so a call that arrives off the UI thread can
        /// re-enter that method through Control.Invoke.
        /// </summary>
        public delegate void SetConnectionStateThreadSafe(string sn, LVEmsGlobal.ConnectionState state);

        /// <summary>
        /// Represents the 9063 module.
        /// </summary>
        private IEmsDaiController moduleEms;

        /// <summary>
        /// Represents the 9063 module dual.
        /// </summary>
        private IEmsDaiController moduleDualEms;
    #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the CydeRexModuleForm class.
        /// </summary>
        /// <param name="hParent">The handle of the parent.</param>
        public CydeRexModuleForm(IntPtr hParent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The three settings objects exist from construction on, so the event hookups below
            // and their property getters work before Load; the panels that display them are only
            // built in Initialize.
            settings = new CydeRexSettings();
            settings8960 = new CydeRexSettings8960();
            settingsPwmRectifier = new CydeRexPwmRectifierSettings();			
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, languageProvider);
            mainMenu.EnableItemEvents();
            // base.Initialize runs the LVModuleForm version, not the override below; the override
            // needs moduleEms and is called from OnLoad instead.
            base.Initialize();

            // Links this window to hParent through the GWW_HWNDPARENT slot; releaseParent undoes
            // this by writing a zero handle into the same slot.
            Win32.SetWindowLong(Handle, Win32.GWW_HWNDPARENT, hParent);

            // All three subscriptions share one handler, which picks its action by setting name,
            // so a StartStop change on either the main or the rectifier settings re-evaluates the
            // refresh timer.
            settings["PmsmType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            settings["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			settingsPwmRectifier["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

			// The meter panel is created here rather than in Load, so pmsmGraphic is set once the
			// constructor returns and Initialize can call Activate on it.
			pmsmGraphic= new CydeRexGraphicPanel();
			pmsmGraphic.DockAreas = DockAreas.Document;			
			pmsmGraphic.Show(dockPanelMeters, DockState.Document);

            // Timer to ask for meter data
            timerRefresh = new System.Timers.Timer();
            // 500 ms gives two refresh requests per second while the timer runs; it is only
            // started through StartContinuousRefresh.
            timerRefresh.Interval = 500;
            // No SynchronizingObject is set, so System.Timers.Timer raises Elapsed on a
            // thread-pool thread and OnRefreshTick runs off the UI thread.
            timerRefresh.Elapsed += new ElapsedEventHandler(OnRefreshTick);

            // Activation and deactivation each reposition the window through SetWindowPos in the
            // two handlers near the end.
            this.Activated += new System.EventHandler(CydeRexModuleForm_Activated);
            this.Deactivate += new EventHandler(CydeRexModuleForm_Deactivate); 
        }
        #endregion

        #region ITranslatableContainer Implementation

        /// <summary>
        /// After the base translation pass, the window caption is set again from the LKEY_102
        /// resource of Strings.
        /// </summary>
        public override void OnTranslate(object sender, EventArgs e)
        {
            base.OnTranslate(sender, e);

            Type resSource = typeof(Strings);
            LVThreadSafe.SetPropertyFromResKey(this, resSource, "LKEY_102", "Text", null);
        }
        /// <summary>
        /// Translation resources come from the assembly that holds this form, not from the calling
        /// assembly.
        /// </summary>
        public ResourceManager GetRessMgr()
        {
            return LVLanguage.GetTranslateResManager(Assembly.GetExecutingAssembly());
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the CydeRex settings panel.
        /// </summary>
        public CydeRexSettingsPanel PmsmSettingsPanel
        {
            // Null until Initialize runs from OnLoad; the same holds for the 8960 and rectifier
            // panel getters below.
            get { return settingsPanel; }
        }

        /// <summary>
        /// Gets the CydeRex settings 8960 panel.
        /// </summary>
        public CydeRexSettings8960Panel PmsmSettings8960Panel
        {
            get { return settings8960Panel; }
        }

		/// <summary>
		/// Gets the CydeRex pwm rectifier settings panel.
		/// </summary>
		public CydeRexPwmRectifierSettingsPanel PmsmPwmRectifierSettingsPanel
		{
			get { return settingsPwmRectifierPanel; }
		}

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public CydeRexSettings SettingsPmsm
        {
            get { return settings; }
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        public CydeRexSettings8960 Settings8960Pmsm
        {
            get { return settings8960; }
        }

		/// <summary>
		/// Gets the settings.
		/// </summary>
		public CydeRexPwmRectifierSettings SettingsPwmRectifier
		{
			get { return settingsPwmRectifier; }
		}

        /// <summary>
        /// Gets the graphic panel.
        /// </summary>
        public CydeRexGraphicPanel PmsmGraphicPanel
        {
            // Unlike the settings panels, this is already set by the constructor.
            get { return pmsmGraphic; }
        }

        /// <summary>
        /// Gets the connections form.
        /// </summary>
        public CydeRexConnectionsForm ConnectionsForm
        {
            // The connections, controller, pwm controller and schematic forms are only created at
            // the end of OnLoad and are null before it.
            get { return connectionsForm; }
        }

        /// <summary>
        /// Gets the controller form.
        /// </summary>
        public CydeRexControllerForm ControllerForm
        {
            get { return controllerForm; }
        }

        /// <summary>
        /// Gets the Pwm Controller form.
        /// </summary>
        public CydeRexPwmControllerForm PwmControllerForm
        {
            get { return pwmControllerForm; }
        }

        /// <summary>
        /// Gets the schematic form.
        /// </summary>
        public CydeRexSchematicForm SchematicForm
        {
            get { return schematicForm; }
        }

        /// <summary>
        /// Gets the diagram panel.
        /// </summary>
        public CydeRexDiagramPanel DiagramPanel
        {
            // The diagram and scada panels are created in OnLoad, before Initialize and ShowNormal
            // run.
            get { return diagramPanel; }
        }

        /// <summary>
        /// Gets the scada panel.
        /// </summary>
        public CydeRexScadaPanel ScadaPanel
        {
            get { return scadaPanel; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Release the parent module.
        /// </summary>
        public void releaseParent()
        {
            Win32.SetWindowLong(Handle, Win32.GWW_HWNDPARENT, (IntPtr)0);
        }

        /// <summary>
        /// returns the settings
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="instrumentName"></param>
        /// <param name="setting"></param>
        public void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting)
        {
            LVRecordSetting R = new LVRecordSetting();
            // The caller's list is cleared and refilled with one row for each visible meter and
            // then one for each visible setting. GetTableData uses the same order and the same
            // Visible checks, so row i here describes value i there; keep both methods in step
            // when adding rows.
            setting.Clear();
            // The instrument name is the runtime type name of the application object returned by
            // CydeRex.GetApp.
            instrument = CydeRex.GetApp().GetType().Name;
            instrumentName = Strings.LKEY_120;

			if (pmsmGraphic.Meter1.Visible)
            {
				// The row label joins meter name and description, so a meter named V1 described as
				// Voltage gives "V1: Voltage"; the unit is the meter's current single unit.
				R = new LVRecordSetting(instrument, pmsmGraphic.Meter1.MeterName + ": " + pmsmGraphic.Meter1.Description, pmsmGraphic.Meter1.Modes.CurrentUnits.CurrentSingleUnit, "");				
                setting.Add(R);
            }

			if (pmsmGraphic.Meter2.Visible)
            {
				R = new LVRecordSetting(instrument, pmsmGraphic.Meter2.MeterName + ": " + pmsmGraphic.Meter2.Description, pmsmGraphic.Meter2.Modes.CurrentUnits.CurrentSingleUnit, "");				
                setting.Add(R);
            }

			if (pmsmGraphic.Meter3.Visible)
            {
				R = new LVRecordSetting(instrument, pmsmGraphic.Meter3.MeterName + ": " + pmsmGraphic.Meter3.Description, pmsmGraphic.Meter3.Modes.CurrentUnits.CurrentSingleUnit, "");				
                setting.Add(R);
            }


            // Settings rows carry fixed unit strings: Hz for the two frequencies, % for the duty
            // cycle and s for the two ramps.
            if (settings["SwitchingFrequency"].Visible)
            {
                R = new LVRecordSetting(instrument, settings["SwitchingFrequency"].DisplayName, "Hz", "");
                setting.Add(R);
            }

            if (settings["DutyCycle"].Visible)
            {
                R = new LVRecordSetting(instrument, settings["DutyCycle"].DisplayName, "%", "");
                setting.Add(R);
            }


            if (settings["Frequency"].Visible)
            {
                R = new LVRecordSetting(instrument, settings["Frequency"].DisplayName, "Hz", "");
                setting.Add(R);
            }

            if (settings["AccRampPmsm"].Visible)
            {
                R = new LVRecordSetting(instrument, settings["AccRampPmsm"].DisplayName, "s", "");
                setting.Add(R);
            }

            if (settings["DecRampPmsm"].Visible)
            {
                R = new LVRecordSetting(instrument, settings["DecRampPmsm"].DisplayName, "s", "");
                setting.Add(R);
            }
        }
            

        /// <summary>
        /// Returns the data
        /// </summary>
        /// <param name="data"></param>
        public void GetTableData(ref ArrayList data)
        {
            // Values are turned into text here and parsed back to float in AddRecord; meters use
            // their Precision as the format string, and settings use plain ToString.
            data.Clear();

			if (pmsmGraphic.Meter1.Visible)
            {
                Meter meter = pmsmGraphic.Meter1;
                string format = meter.Precision;
                // With a Precision of "0.00" and a value of 3.14159, the text is "3.14", which
                // AddRecord stores as 3.14.
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (pmsmGraphic.Meter2.Visible)
			{
                Meter meter = pmsmGraphic.Meter2;
                string format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (pmsmGraphic.Meter3.Visible)
            {
                Meter meter = pmsmGraphic.Meter3;
                string format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (settings["SwitchingFrequency"].Visible)
            {
                AddRecord(ref data, settings["SwitchingFrequency"].DisplayName, settings["SwitchingFrequency"].Value.ToString());
            }

            if (settings["DutyCycle"].Visible)
            {
                AddRecord(ref data, settings["DutyCycle"].DisplayName, settings["DutyCycle"].Value.ToString());
            }

            if (settings["Frequency"].Visible)
            {
                AddRecord(ref data, settings["Frequency"].DisplayName, settings["Frequency"].Value.ToString());
            }

            if (settings["AccRampPmsm"].Visible)
            {
                AddRecord(ref data, settings["AccRampPmsm"].DisplayName, settings["AccRampPmsm"].Value.ToString());
            }

            if (settings["DecRampPmsm"].Visible)
            {
                AddRecord(ref data, settings["DecRampPmsm"].DisplayName, settings["DecRampPmsm"].Value.ToString());
            }
        }

        /// <summary>
        /// Gets called when byte are available from the module.
        /// </summary>
        /// <param name="data">The recieved bytes.</param>
        public void UpdateData(float[] data)
        {
            // scadaView chooses the receiver: in scada view the array goes to the scada panel,
            // otherwise to the meter panel with false as second argument, while UpdateDataPmsg
            // passes true.
            if (scadaView)
                scadaPanel.SetMeterData(data);
            else
                pmsmGraphic.SetMeterData(data, false);   
        }

         /// <summary>
        /// Gets called when byte are available from the module.
        /// </summary>
        /// <param name="data">The recieved bytes.</param>
        public void UpdateDataScada(float[] data)
        {
            // This and Update8960DataScada go straight to the scada panel whatever the current
            // view is.
            scadaPanel.SetMeterDataScada(data); 
        }

        /// <summary>
        /// Gets called when byte are available from the module.
        /// </summary>
        /// <param name="data">The recieved bytes.</param>
        public void Update8960DataScada(float[] data)
        {
            scadaPanel.SetMeter8960DataScada(data);
        }

		/// <summary>
		/// Gets called when byte are available from the module.
		/// </summary>
		/// <param name="data">The recieved bytes.</param>
		public void UpdateDataPmsg(float[] data)
		{
			pmsmGraphic.SetMeterData(data, true); 
		}

        public void OnMeterToolbarButton(string id)
        {
            // Toolbar buttons use the same command ids as the menu items, so both paths end in
            // ProcessCommand.
            ProcessCommand(id);
        }

        public void StopPmsm()
        {
            // Assigning Value raises the setting's SettingsChanged event, which reaches
            // OnSettingsChanged and re-evaluates the refresh timer.
            settings["StartStop"].Value = StartStopStatus.Stop;
        }

        public void ReconnectPmsm()
        {
            // FctChanged is set before the Stop is assigned, so it is already true when the
            // StartStop change event fires.
            SettingsPmsm.FctChanged = true;
            settings["StartStop"].Value = StartStopStatus.Stop;
        }

        public void AvailablePackages(int[] packages9063, int packages8960)
        {          
            SettingsPmsm.SetPackages(packages9063);
        }

        public void RaiseError(LVEmsGlobal.ErrorType error)
        {
            // Uses the controller resolved by the latest SetModule9063Index, OnLoad or OnClosing
            // call.
            moduleEms.SetErrorType9063(error);
        }

        public void SetModule9063DualIndex(int index)
        {
            CydeRexModule module = CydeRex.GetApp().Module;
            RaltaLia.AcqInterfaces.IFactory factory = module.AcqFactory;
         
            settingsPwmRectifier.SetModule9063Index(index);
            module.SetModule9063DualIndex(index);

            // The dual controller is resolved by index from the acquisition factory; an index of
            // -1 skips the serial number read below, but the index is still passed on and
            // UpdateStatusBar still runs.
            moduleDualEms = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), index);

            if (index != -1)
            {
                settingsPwmRectifierPanel.SetSerialNumber(moduleDualEms.GetModuleSerialNumber());
            }

            UpdateStatusBar();

            // In Mppt mode the normal threads are stopped, the PMSG threads are started, the
            // rectifier settings get "PMSG" and continuous refresh starts. In any other mode
            // refresh stops, the threads are swapped back and "PMSM" is written.
            if ((LVEmsPmsm.FunctionType)settings["PmsmType"].Value == LVEmsPmsm.FunctionType.Mppt)
            {
                module.StopThreads();
                module.StartThreadsPMSG();
                 settingsPwmRectifier.WriteSetting("PMSG");
                StartContinuousRefresh();
            }
            else
            {
                StopContinuousRefresh();
                module.StopThreadsPMSG();
                module.StartThreads();
                settingsPwmRectifier.WriteSetting("PMSM");
            }                
        }

        public void EnablePmsg(bool value)
        {
            settings.EnablePmsg(value);
        }

        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            // The network choice goes to the settings, the diagram and the connections form, and
            // the last two only exist after OnLoad; Refresh then repaints the form.
            settings.SetACNetwork(network);
            diagramPanel.SetACNetwork(network);
            connectionsForm.SetACNetwork(network);          

            this.Refresh();
        }

        public void SetModule9063Index(int index)
        {
            LVModule module = CydeRex.GetApp().Module;
            RaltaLia.AcqInterfaces.IFactory factory = module.AcqFactory;

            // moduleEms is replaced before UpdateStatusBar runs, because the status bar reads the
            // serial number from it. The index is also stored so that OnLoad and OnClosing can
            // resolve the same controller again.
            moduleEms = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), index);

            module9063Index = index;
            UpdateStatusBar();
            settings.SetModule9063Index(module9063Index);
            pmsmGraphic.SetModule9063Index(module9063Index);
        }

        public void SetConnectionState(string sn, LVEmsGlobal.ConnectionState state)
        {
            // A call from another thread is passed to the UI thread by a synchronous Invoke of
            // this same method, and then returns.
            if (this.InvokeRequired == true)
            {
                SetConnectionStateThreadSafe d = new SetConnectionStateThreadSafe(SetConnectionState);
                this.Invoke(d, new object[] { sn, state});
                return;
            }

            // The serial number picks which label pair to update. Only the first module's state is
            // stored in connectionState, which GetConnectionState returns, and an sn that matches
            // neither serial changes nothing.
            if (serialNumber == sn)
            {
                connectionState = state;
                if (connectionState == LVEmsGlobal.ConnectionState.Connected)
                {
                    toolStripStatusLabelConnectState.Text = Strings.StateConnected;
                    toolStripStatusLabelConnectState.ForeColor = Color.Black;
                }
                else
                {
                    toolStripStatusLabelConnectState.Text = Strings.StateUnconnected;
                    toolStripStatusLabelConnectState.ForeColor = Color.Red;
                }
            }

            // This is not an else branch: if both stored serial numbers are equal, one call
            // updates both label pairs.
            if (serialNumber2 == sn)
            {
                if (state == LVEmsGlobal.ConnectionState.Connected)
                {
                    toolStripStatusLabelConnectState2.Text = Strings.StateConnected;
                    toolStripStatusLabelConnectState2.ForeColor = Color.Black;
                }
                else
                {
                    toolStripStatusLabelConnectState2.Text = Strings.StateUnconnected;
                    toolStripStatusLabelConnectState2.ForeColor = Color.Red;
                }
            }       
        }

        public LVEmsGlobal.ConnectionState GetConnectionState()
        {
            // Invoke returns the delegate's result as object, hence the cast back to
            // ConnectionState.
            if (this.InvokeRequired == true)
                return (LVEmsGlobal.ConnectionState)this.Invoke(new GetConnectionStateThreadSafe(GetConnectionState), new object[] { });

            return connectionState;
        }

        public void SetModule8960Index(int index)
        {
            // The 8960 index goes to its settings object and to the scada panel, which must
            // already exist from OnLoad.
            settings8960.SetModule8960Index(index);
            scadaPanel.SetModule8960Index(index);
        }

        public void ShowScada()
        {
            // The normal-view document and the meter dock panel are hidden before the scada
            // document is shown.
            diagramPanel.Hide();
            dockPanelMeters.Hide();

            // Current dock states are saved before being overwritten so that ShowNormal can put
            // the panels back. The 8960 panel's state is not saved, because ShowNormal simply
            // hides it.
            settingsDockState = settingsPanel.DockState;
            settingsPanel.DockState = DockState.DockRightAutoHide;
            settingsPwmRectifierDockState = settingsPwmRectifierPanel.DockState;
            settingsPwmRectifierPanel.DockState = DockState.DockRightAutoHide;
                    settings8960Panel.DockState = DockState.DockRightAutoHide;

            settings8960Panel.Show();
            scadaPanel.Show(dockPanel, DockState.Document);

            // scadaView must be true before SelectStartOrStopMeter, since scada view always starts
            // continuous refresh, and timer ticks from then on write RefreshScadaMeters.
            this.scadaView = true;
            // The view change is written through the 8960 settings as ScadaView; ShowNormal writes
            // NormalView.
            settings8960.WriteSetting("ScadaView");
            SelectStartOrStopMeter();
        }

        public void ShowNormal()
        {
            scadaPanel.Hide();
          
            // OnLoad calls this once at start, so the saved dock states then still hold their
            // field defaults: DockRight for the settings panel and Hidden for the rectifier panel.
            diagramPanel.Show(dockPanel, DockState.Document);
            dockPanelMeters.Show();

            if (settingsPanel != null)
                settingsPanel.DockState = settingsDockState;

            if(this.settingsPwmRectifierPanel!=null)
                this.settingsPwmRectifierPanel.DockState = this.settingsPwmRectifierDockState;

            if (this.settings8960Panel != null)
                this.settings8960Panel.Hide();

            this.scadaView = false;
            // Meter layout is recomputed after the meter dock panel is visible again.
            pmsmGraphic.UpdateKnobsAndMetersPosition();
            settings8960.WriteSetting("NormalView");
            SelectStartOrStopMeter();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Releases the unmanaged resources used by the System.Windows.Forms.UserControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">TRUE to release both managed and unmanaged resources; FALSE to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the id and language providers created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets called when a module setting changes.
        /// </summary>
        /// <param name="sender">The module setting who announce the changes.</param>
        /// <param name="args">The setting event argument.</param>
        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            // Only PmsmType and StartStop are handled, matching the constructor's subscriptions;
            // any other name falls through with no action.
            switch (args.Setting.Name)
            {
                case "PmsmType":

                    // RefPmsm, Pmsm and Pmsg hide the rectifier panel, disable both refresh menu
                    // items and stop its range timer. Every other type, Mppt included, shows the
                    // panel, enables the menus, writes all rectifier settings and starts the range
                    // timer.
                    if ((LVEmsPmsm.FunctionType)settings["PmsmType"].Value == LVEmsPmsm.FunctionType.RefPmsm ||
                        (LVEmsPmsm.FunctionType)settings["PmsmType"].Value == LVEmsPmsm.FunctionType.Pmsm ||
                        (LVEmsPmsm.FunctionType)settings["PmsmType"].Value == LVEmsPmsm.FunctionType.Pmsg)
                    {
						this.settingsPwmRectifierPanel.Hide();
						this.viewRefreshMenu.Enabled = false;
						this.viewContinuousRefreshMenu.Enabled = false;
						this.settingsPwmRectifier.StopTimerRange();
                    }
					else
					{
						this.settingsPwmRectifierPanel.Show();
						this.viewRefreshMenu.Enabled = true;
						this.viewContinuousRefreshMenu.Enabled = true;
						SettingsPwmRectifier.WriteAllSettings();
						this.settingsPwmRectifier.StartTimerRange();
                    }
                    // Both branches end by re-evaluating the refresh timer, because the type alone
                    // can force continuous refresh.
                    SelectStartOrStopMeter();
                    break;

                case "StartStop":
                    SelectStartOrStopMeter();
                    break;
            }
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        protected override void Initialize()
        {
            Type resSource = typeof(Strings);

            // Needs moduleEms, which OnLoad resolves before calling this method, for the serial
            // number shown in the panel.
            settingsPanel = new CydeRexSettingsPanel();
			settingsPanel.SetSerialNumber(moduleEms.GetModuleSerialNumber());
			settingsPanel.DockAreas = DockAreas.Float | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight;
            settingsPanel.InitGrid(settings);
			settingsPanel.Show(dockPanel, DockState.DockRight);

            settings8960Panel = new CydeRexSettings8960Panel();
            languageProvider.SetTranslationID(settings8960Panel, "Settings8960Title");
            LVThreadSafe.SetPropertyFromResKey(settings8960Panel, resSource, "Settings8960Title", "Text", null);
            settings8960Panel.DockAreas = DockAreas.Float | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight;
            settings8960Panel.InitGrid(settings8960);
            // The 8960 and rectifier panels are docked below the main settings panel inside its
            // pane, each given half of the split, so the main panel has to be shown first.
            settings8960Panel.Show(settingsPanel.Pane, DockAlignment.Bottom, 0.5);

			settingsPwmRectifierPanel = new CydeRexPwmRectifierSettingsPanel();
			settingsPwmRectifierPanel.DockAreas = DockAreas.Float | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight;
			settingsPwmRectifierPanel.InitGrid(settingsPwmRectifier);
			settingsPwmRectifierPanel.Show(settingsPanel.Pane, DockAlignment.Bottom, 0.5);     

            // Fixed width for the right dock area that holds the settings panels.
            dockPanel.DockRightPortion = 380;	
			pmsmGraphic.Activate();
            // Setting RefPmsm fires OnSettingsChanged, which hides the rectifier panel. All
            // panels must therefore be created above this line.
            SettingsPmsm["PmsmType"].Value = LVEmsPmsm.FunctionType.RefPmsm;
            // WriteAllSettings runs after the type is set, so RefPmsm is among the values it
            // writes.
            SettingsPmsm.WriteAllSettings();
        }

        /// <summary>
        /// Gets called when a menu item is clicked.
        /// </summary>
        /// <param name="sender">The control who raise the event.</param>
        /// <param name="e">The parameters of the event.</param>
        protected override void OnMenuItemClick(object sender, EventArgs e)
        {
            // Menu events carry the id that idProvider gave the item in InitializeComponent, for
            // example "View.Refresh" for the F5 item.
            string id = ((LVModuleMenuEventArgs)e).Id;
            ProcessCommand(id);
        }

        /// <summary>
        /// Gets called when a menu popup.
        /// </summary>
        /// <param name="sender">The control who raise the event.</param>
        /// <param name="e">The parameters of the event.</param>
        protected override void OnMenuPopUp(object sender, EventArgs e)
        {
            string id = ((LVModuleMenuEventArgs)e).Id;
            switch (id)
            {
                case "View":
                    // Refreshes the check mark before the View menu opens; ShowPmsmSettingsPanel
                    // reads this mark to decide whether to show or hide the panel.
                    settingsMenu.Checked = !PmsmSettingsPanel.IsHidden;
                    break;
            }
        }

        #endregion

        #region Private methos

        /// <summary>
        /// Load order matters: moduleEms must be resolved before OpenPmsm and Initialize, the
        /// diagram and scada panels must exist before ShowNormal, and ShowNormal needs the settings
        /// panels that Initialize builds.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            LVModule module = CydeRex.GetApp().Module;
            RaltaLia.AcqInterfaces.IFactory factory = module.AcqFactory;
            // module9063Index is still 0 here unless SetModule9063Index ran before Load.
            moduleEms = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);
    
            diagramPanel = new CydeRexDiagramPanel();
            diagramPanel.DockAreas = DockAreas.Document;
            diagramPanel.Show(dockPanel, DockState.Document);

            // The scada panel is created but not shown; ShowScada docks it when needed.
            scadaPanel = new CydeRexScadaPanel();
            scadaPanel.DockAreas = DockAreas.Document;
            
            moduleEms.OpenPmsm();

            Initialize();
            ShowNormal();
            
            connectionsForm = new CydeRexConnectionsForm();
            controllerForm = new CydeRexControllerForm();
            pwmControllerForm = new CydeRexPwmControllerForm();
            schematicForm = new CydeRexSchematicForm();
        }

        /// <summary>
        /// Text that does not parse as a float is stored as 0 rather than failing: "12.5" gives
        /// 12.5 and "n/a" gives 0. Both ToString upstream and Convert.ToSingle use the current
        /// culture, so formatted values read back consistently.
        /// </summary>
        private void AddRecord(ref ArrayList data, string text, string obj)
        {
            string instrument = CydeRex.GetApp().GetType().Name;
            LVRecordData R = new LVRecordData();
            float val;
            try
            {
                val = Convert.ToSingle(obj);
            }
            catch
            {
                val = 0;
            }
            R = new LVRecordData(instrument, text, val);
            data.Add(R);
        }

        /// <summary>
        /// Gets called when the user tries to close the module.
        /// </summary>
        /// <param name="sender">The module form who raise the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            // The controller is resolved again from module9063Index so that the close below goes
            // to the module currently selected.
            LVModule module = CydeRex.GetApp().Module;
            RaltaLia.AcqInterfaces.IFactory factory = module.AcqFactory;
            moduleEms = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);

            // Activation and focus go to the parent window, using the handle returned by
            // GetWndParent, before the module shuts down.
            System.IntPtr pWndParent = CydeRex.GetApp().GetWndParent();
            Win32.SetActiveWindow(pWndParent.ToInt32());
            Win32.SetFocus(pWndParent.ToInt32());

            // A Stop is written, all settings are pushed and the refresh ends before ClosePmsm,
            // so the bench is stopped before the module is closed.
            settings["StartStop"].Value = StartStopStatus.Stop;
            settings.WriteAllSettings();
            timerRefresh.Stop();
            moduleEms.ClosePmsm();
        }

        /// <summary>
        /// In scada view all three settings objects get RefreshScadaMeters. Otherwise only the main
        /// and rectifier settings get Refresh, and the 8960 settings get nothing.
        /// </summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            if (scadaView)
            {
                settings.WriteSetting("RefreshScadaMeters");
                settings8960.WriteSetting("RefreshScadaMeters");
				settingsPwmRectifier.WriteSetting("RefreshScadaMeters");
            }
            else
            {
                settings.WriteSetting("Refresh"); 
				settingsPwmRectifier.WriteSetting("Refresh");
            }
        }

        /// <summary>
        /// Processes the specified command.
        /// </summary>
        /// <param name="id">The command to process.</param>
        private void ProcessCommand(string id)
        {
            // The ids match those given to the menu items by idProvider, plus any sent by the
            // meter toolbar through OnMeterToolbarButton.
            switch (id)
            {
                case "File.Close":
                    Close();
                    break;
                case "View.Settings":
                    // In Mppt mode the rectifier panel follows the main settings panel; both
                    // decisions read the same settingsMenu check mark.
                    ShowPmsmSettingsPanel();
                    if ((LVEmsPmsm.FunctionType)settings["PmsmType"].Value == LVEmsPmsm.FunctionType.Mppt)
                        ShowPmsmSettingsPwmRectifierPanel();
                   break;
                case "View.ZoomIn":
                    diagramPanel.ZoomIn();
                    break;
                case "View.ZoomOut":
                    diagramPanel.ZoomOut();
                    break;
                case "View.Refresh":
                    // A one-shot refresh first stops continuous refresh, then writes a single
                    // Refresh to the main and rectifier settings.
                    StopContinuousRefresh();

                    settings.WriteSetting("Refresh");
                    settingsPwmRectifier.WriteSetting("Refresh");
                    break;
                case "View.ContinuousRefresh":
                    // The menu check mark holds the toggle state; StartContinuousRefresh and
                    // StopContinuousRefresh keep it and the meter panel's button in step.
                    if (viewContinuousRefreshMenu.Checked)
                        StopContinuousRefresh();
                    else
                        StartContinuousRefresh();
                    break;
                case "Help.Contents":
					MessageBox.Show(Strings.LKEY_131, Strings.LKEY_130, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    // Unknown ids are only written to the trace output and are not shown to the
                    // user.
                    Trace.WriteLine("OnMenuItemClick - Id de menu invalide : " + id);
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the settings panel.
        /// </summary>
        private void ShowPmsmSettingsPanel()
        {
            // A checked mark means the panel is visible, so a click hides it, and an unchecked
            // mark shows it.
            if (!settingsMenu.Checked)
            {
                if (settingsPanel == null)
                    settingsPanel = new CydeRexSettingsPanel();
                else
                    settingsPanel.Show();
            }
            else
                settingsPanel.Hide();
        }

        /// <summary>
        /// Shows or hides the settings panel.
        /// </summary>
        private void ShowPmsmSettings8960Panel()
        {
            // The 8960 panel is only shown while scada view is active; in normal view an unchecked
            // menu leaves it as it is.
            if (!settingsMenu.Checked)
            {
                if (scadaView == true)
                {
                    if (settings8960Panel == null)
                        settings8960Panel = new CydeRexSettings8960Panel();
                    else
                        settings8960Panel.Show();
                }
            }
            else 
                settings8960Panel.Hide();
        }

		/// <summary>
		/// Shows or hides the pwm settings panel.
		/// </summary>
		private void ShowPmsmSettingsPwmRectifierPanel()
		{
			// Same toggle rule as ShowPmsmSettingsPanel, reading the same settingsMenu check mark.
			if (!settingsMenu.Checked)
			{
				if (settingsPwmRectifierPanel == null)
					settingsPwmRectifierPanel = new CydeRexPwmRectifierSettingsPanel();
				else
					settingsPwmRectifierPanel.Show();
			}
				
			else
				settingsPwmRectifierPanel.Hide();

            
		}
      
        /// <summary>
        /// Start Continuous Refresh.
        /// </summary>
        private void StartContinuousRefresh()
        {
            // Menu mark, toolbar button and timer are changed together so that ProcessCommand's
            // toggle reads the real timer state.
            viewContinuousRefreshMenu.Checked = true;
            pmsmGraphic.ContRefreshButton.Checked = true;
            timerRefresh.Start();
        }

        /// <summary>
        /// Stop Continuous Refresh
        /// </summary>
        private void StopContinuousRefresh()
        {
            // Stopping a timer that is already stopped has no effect, so this can be called
            // repeatedly.
            timerRefresh.Stop();
            viewContinuousRefreshMenu.Checked = false;
            pmsmGraphic.ContRefreshButton.Checked = false;
        }

        private void SelectStartOrStopMeter()
        {
            // Continuous refresh is forced in scada view and for the Pmsg and Mppt types, and
            // otherwise follows StartStop. For example, RefPmsm with Stop in normal view stops the
            // timer, while Mppt with Stop starts it.
            LVEmsPmsm.FunctionType type = (LVEmsPmsm.FunctionType)settings["PmsmType"].Value;
            StartStopStatus state = (StartStopStatus)settings["StartStop"].Value;

			if (scadaView || type == LVEmsPmsm.FunctionType.Pmsg || type == LVEmsPmsm.FunctionType.Mppt)
			{
				StartContinuousRefresh();
			}
			else if (state == StartStopStatus.Start)
				StartContinuousRefresh();          

            else
				StopContinuousRefresh();
        }

        private void UpdateStatusBar()
        {           
            LVEmsPmsm.FunctionType type = (LVEmsPmsm.FunctionType)settings["PmsmType"].Value;

            // The state labels are marked connected on every call; later SetConnectionState calls
            // match against the serial numbers stored here.
            serialNumber = moduleEms.GetModuleSerialNumber();
            toolStripStatusLabelSerialNumber.Text = Strings.SerialNumberPrefix + serialNumber;	
            toolStripStatusLabelConnectState.Text = Strings.StateConnected;	
            toolStripStatusLabelConnectState.ForeColor = Color.Black;
            
            // The second serial and state labels are filled only in Mppt mode, from moduleDualEms
            // set by SetModule9063DualIndex. In other modes the labels are cleared, but
            // serialNumber2 keeps its last value.
            if (type == LVEmsPmsm.FunctionType.Mppt)
            {
                serialNumber2 = moduleDualEms.GetModuleSerialNumber();
                toolStripStatusLabelSerialNumber2.Text = Strings.SerialNumberPrefix2 + serialNumber2;	
                toolStripStatusLabelConnectState2.Text = Strings.StateConnected;
                toolStripStatusLabelConnectState2.ForeColor = Color.Black;
            }
            else
            {
                toolStripStatusLabelSerialNumber2.Text = "";
                toolStripStatusLabelConnectState2.Text = "";
            }
        }
     
        private void CydeRexModuleForm_Activated(object sender, System.EventArgs e)
        {
            // Repositions the window with fixed SetWindowPos arguments each time the form becomes
            // active.
            Win32.SetWindowPos((uint)(int)this.Handle, -2, 50, 50, 0, 0, 67);
        }

        private void CydeRexModuleForm_Deactivate(object sender, EventArgs e)
        {           
            // On deactivation SetWindowPos is called twice, first with -1 and then with -2 as
            // second argument; the second call matches the Activated call.
            Win32.SetWindowPos((uint)(int)this.Handle, -1, 50, 50, 0, 0, 67);
            Win32.SetWindowPos((uint)(int)this.Handle, -2, 50, 50, 0, 0, 67);
       }

		/// <summary>
		/// Designer-built layout: File, View and Help menus whose ids feed ProcessCommand, a status
		/// strip with two serial and state label pairs, dockPanelMeters docked at the bottom and
		/// dockPanel filling the rest. It also hooks Closing to OnClosing and Load to OnLoad.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
			WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
			WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin2 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient4 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient8 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient5 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient10 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient11 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient12 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient6 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient13 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient14 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CydeRexModuleForm));
			this.mainMenu = new RaltaLia.Windows.Forms.LVModuleMenu();
			this.idProvider = new RaltaLia.Windows.Forms.LVIdPropertyProvider(this.components);
			this.fileCloseMenu = new System.Windows.Forms.MenuItem();
			this.settingsMenu = new System.Windows.Forms.MenuItem();
			this.contentsMenu = new System.Windows.Forms.MenuItem();
			this.viewMenu = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuZoomIn = new System.Windows.Forms.MenuItem();
			this.menuZoomOut = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.viewRefreshMenu = new System.Windows.Forms.MenuItem();
			this.viewContinuousRefreshMenu = new System.Windows.Forms.MenuItem();
			this.fileMenu = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelSerialNumber = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelConnectState = new System.Windows.Forms.ToolStripStatusLabel();
			this.dockPanelMeters = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.toolStripStatusLabelSerialNumber2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelConnectState2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.IdProvider = this.idProvider;
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileMenu,
            this.viewMenu,
            this.helpMenu});
			// 
			// fileCloseMenu
			// 
			this.idProvider.SetId(this.fileCloseMenu, "File.Close");
			this.fileCloseMenu.Index = 0;
			this.fileCloseMenu.Text = "&Close";
			this.languageProvider.SetTranslationID(this.fileCloseMenu, "LKEY_111");
			// 
			// settingsMenu
			// 
			this.settingsMenu.Checked = true;
			this.idProvider.SetId(this.settingsMenu, "View.Settings");
			this.settingsMenu.Index = 0;
			this.settingsMenu.Text = "&Settings";
			this.languageProvider.SetTranslationID(this.settingsMenu, "LKEY_113");
			// 
			// contentsMenu
			// 
			this.idProvider.SetId(this.contentsMenu, "Help.Contents");
			this.contentsMenu.Index = 0;
			this.contentsMenu.Text = "&Contents and Index...";
			this.languageProvider.SetTranslationID(this.contentsMenu, "LKEY_115");
			// 
			// viewMenu
			// 
			this.idProvider.SetId(this.viewMenu, "View");
			this.viewMenu.Index = 1;
			this.viewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.settingsMenu,
            this.menuItem3,
            this.menuZoomIn,
            this.menuZoomOut,
            this.menuItem4,
            this.viewRefreshMenu,
            this.viewContinuousRefreshMenu});
			this.viewMenu.Text = "&View";
			this.languageProvider.SetTranslationID(this.viewMenu, "LKEY_112");
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuZoomIn
			// 
			this.idProvider.SetId(this.menuZoomIn, "View.ZoomIn");
			this.menuZoomIn.Index = 2;
			this.menuZoomIn.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuZoomIn.Text = "Zoom-In";
			this.languageProvider.SetTranslationID(this.menuZoomIn, "MenuZoomIn");
			// 
			// menuZoomOut
			// 
			this.idProvider.SetId(this.menuZoomOut, "View.ZoomOut");
			this.menuZoomOut.Index = 3;
			this.menuZoomOut.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.menuZoomOut.Text = "Zoom-Out";
			this.languageProvider.SetTranslationID(this.menuZoomOut, "MenuZoomOut");
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "-";
			// 
			// viewRefreshMenu
			// 
			this.idProvider.SetId(this.viewRefreshMenu, "View.Refresh");
			this.viewRefreshMenu.Index = 5;
			this.viewRefreshMenu.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.viewRefreshMenu.Text = "&Refresh";
			this.languageProvider.SetTranslationID(this.viewRefreshMenu, "MenuRefresh");
			// 
			// viewContinuousRefreshMenu
			// 
			this.idProvider.SetId(this.viewContinuousRefreshMenu, "View.ContinuousRefresh");
			this.viewContinuousRefreshMenu.Index = 6;
			this.viewContinuousRefreshMenu.Shortcut = System.Windows.Forms.Shortcut.F6;
			this.viewContinuousRefreshMenu.Text = "&Continuous Refresh";
			this.languageProvider.SetTranslationID(this.viewContinuousRefreshMenu, "MenuContinuousRefresh");
			// 
			// fileMenu
			// 
			this.fileMenu.Index = 0;
			this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileCloseMenu});
			this.fileMenu.Text = "&File";
			this.languageProvider.SetTranslationID(this.fileMenu, "LKEY_110");
			// 
			// helpMenu
			// 
			this.helpMenu.Index = 2;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.contentsMenu});
			this.helpMenu.Text = "&Help";
			this.languageProvider.SetTranslationID(this.helpMenu, "LKEY_114");
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelSerialNumber,
            this.toolStripStatusLabelConnectState,
            this.toolStripStatusLabelSerialNumber2,
            this.toolStripStatusLabelConnectState2});
			this.statusStrip.Location = new System.Drawing.Point(0, 648);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(854, 22);
			this.statusStrip.TabIndex = 2;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabelSerialNumber
			// 
			this.toolStripStatusLabelSerialNumber.Name = "toolStripStatusLabelSerialNumber";
			this.toolStripStatusLabelSerialNumber.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabelSerialNumber.Text = "toolStripStatusLabel1";
			// 
			// toolStripStatusLabelConnectState
			// 
			this.toolStripStatusLabelConnectState.Name = "toolStripStatusLabelConnectState";
			this.toolStripStatusLabelConnectState.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabelConnectState.Text = "toolStripStatusLabel1";
			// 
			// dockPanelMeters
			// 
			this.dockPanelMeters.ActiveAutoHideContent = null;
			this.dockPanelMeters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.dockPanelMeters.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dockPanelMeters.DockBackColor = System.Drawing.SystemColors.Control;
			this.dockPanelMeters.DockTabStatusDocument = false;
			this.dockPanelMeters.DockTabStatusToolWindow = false;
			this.dockPanelMeters.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
			this.dockPanelMeters.Location = new System.Drawing.Point(0, 458);
			this.dockPanelMeters.Name = "dockPanelMeters";
			this.dockPanelMeters.Size = new System.Drawing.Size(854, 190);
			dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
			tabGradient1.EndColor = System.Drawing.SystemColors.Control;
			tabGradient1.StartColor = System.Drawing.SystemColors.Control;
			tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin1.TabGradient = tabGradient1;
			dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
			tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
			dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
			tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
			dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
			tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
			tabGradient5.EndColor = System.Drawing.SystemColors.Control;
			tabGradient5.StartColor = System.Drawing.SystemColors.Control;
			tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
			dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
			tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
			tabGradient7.EndColor = System.Drawing.Color.Transparent;
			tabGradient7.StartColor = System.Drawing.Color.Transparent;
			tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
			dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
			dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
			this.dockPanelMeters.Skin = dockPanelSkin1;
			this.dockPanelMeters.TabIndex = 3;
			// 
			// dockPanel
			// 
			this.dockPanel.ActiveAutoHideContent = null;
			this.dockPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
			this.dockPanel.DockTabStatusDocument = false;
			this.dockPanel.DockTabStatusToolWindow = false;
			this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
			this.dockPanel.Location = new System.Drawing.Point(0, 0);
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.Size = new System.Drawing.Size(854, 458);
			dockPanelGradient4.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient4.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin2.DockStripGradient = dockPanelGradient4;
			tabGradient8.EndColor = System.Drawing.SystemColors.Control;
			tabGradient8.StartColor = System.Drawing.SystemColors.Control;
			tabGradient8.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin2.TabGradient = tabGradient8;
			dockPanelSkin2.AutoHideStripSkin = autoHideStripSkin2;
			tabGradient9.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient9.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient9.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient2.ActiveTabGradient = tabGradient9;
			dockPanelGradient5.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient5.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient2.DockStripGradient = dockPanelGradient5;
			tabGradient10.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient10.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient10.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient2.InactiveTabGradient = tabGradient10;
			dockPaneStripSkin2.DocumentGradient = dockPaneStripGradient2;
			tabGradient11.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient11.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient11.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient11.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient2.ActiveCaptionGradient = tabGradient11;
			tabGradient12.EndColor = System.Drawing.SystemColors.Control;
			tabGradient12.StartColor = System.Drawing.SystemColors.Control;
			tabGradient12.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient2.ActiveTabGradient = tabGradient12;
			dockPanelGradient6.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient6.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient2.DockStripGradient = dockPanelGradient6;
			tabGradient13.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient13.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient13.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient13.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient2.InactiveCaptionGradient = tabGradient13;
			tabGradient14.EndColor = System.Drawing.Color.Transparent;
			tabGradient14.StartColor = System.Drawing.Color.Transparent;
			tabGradient14.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient2.InactiveTabGradient = tabGradient14;
			dockPaneStripSkin2.ToolWindowGradient = dockPaneStripToolWindowGradient2;
			dockPanelSkin2.DockPaneStripSkin = dockPaneStripSkin2;
			this.dockPanel.Skin = dockPanelSkin2;
			this.dockPanel.TabIndex = 4;
			// 
			// toolStripStatusLabelSerialNumber2
			// 
			this.toolStripStatusLabelSerialNumber2.Name = "toolStripStatusLabelSerialNumber2";
			this.toolStripStatusLabelSerialNumber2.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabelSerialNumber2.Text = "toolStripStatusLabel1";
			// 
			// toolStripStatusLabelConnectState2
			// 
			this.toolStripStatusLabelConnectState2.Name = "toolStripStatusLabelConnectState2";
			this.toolStripStatusLabelConnectState2.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabelConnectState2.Text = "toolStripStatusLabel2";
			// 
			// CydeRexModuleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(854, 670);
			this.Controls.Add(this.dockPanel);
			this.Controls.Add(this.dockPanelMeters);
			this.Controls.Add(this.statusStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(16, 415);
			this.Name = "CydeRexModuleForm";
			this.mHelpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.Text = "BLDC Motor/PMSM Control";
			this.languageProvider.SetTranslationID(this, "LKEY_120");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Menus

        /// <summary>
        /// The main menu.
        /// </summary>
		private LVModuleMenu mainMenu;
		/// <summary>
        /// The file menu.
		/// </summary>
		private MenuItem fileMenu;
		/// <summary>
        /// The file close menu.
		/// </summary>
		private MenuItem fileCloseMenu;
		/// <summary>
        /// The view menu.
		/// </summary>
		private MenuItem viewMenu;
		/// <summary>
        /// The help menu.
		/// </summary>
		private MenuItem helpMenu;
		/// <summary>
        /// The contents menu.
		/// </summary>
		private MenuItem contentsMenu;
		/// <summary>
        /// The settings menu.
		/// </summary>
		private MenuItem settingsMenu;
        /// <summary>
        /// The id provider.
        /// </summary>
        private LVIdPropertyProvider idProvider;
        /// <summary>
        /// The language provider.
        /// </summary>
		private LVLanguagePropertyProvider languageProvider;
        /// <summary>
        /// Both refresh items are enabled only for types other than RefPmsm, Pmsm and Pmsg, as set
        /// in OnSettingsChanged.
        /// </summary>
        private MenuItem viewRefreshMenu;
        private MenuItem viewContinuousRefreshMenu;
        /// <summary>
        /// Required designer variable.
        /// </summary>

		private System.ComponentModel.IContainer components;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel toolStripStatusLabelSerialNumber;
        /// <summary>
        /// Bottom dock area that holds the meter panel; ShowScada hides it and ShowNormal shows it
        /// again.
        /// </summary>
        private DockPanel dockPanelMeters;
        /// <summary>
        /// Main dock area for the diagram or scada document and for the settings panels.
        /// </summary>
        private DockPanel dockPanel;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuZoomIn;
		private System.Windows.Forms.MenuItem menuZoomOut;
		private System.Windows.Forms.MenuItem menuItem4;
	    private ToolStripStatusLabel toolStripStatusLabelConnectState;
        /// <summary>
        /// Second label pair, filled only for the dual module in Mppt mode.
        /// </summary>
        private ToolStripStatusLabel toolStripStatusLabelSerialNumber2;
        private ToolStripStatusLabel toolStripStatusLabelConnectState2;
		#endregion
    }
}
