/*
 * Exposes the run state and three hydraulic turbine values as property-grid settings, with
 * validation ranges, step sizes and translation keys, and sends them to an EMS controller. The
 * constructor hooks OnSettingsChanged to four modifiers, so editing one calls WriteSetting with
 * that property's name. WriteSetting gets the controller from the module's acquisition factory by
 * module8960Index, so SetModule8960Index should be called before any write. It then sends the
 * matching command. The view names NormalView and ScadaView end by raising a view code through the
 * module form's RaiseError.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using RaltaLia;
using RaltaLia.Settings;
using RaltaLia.Acq;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.CydeRex
{
	public class CydeRexSettings8960 : Setting
	{
		public CydeRexSettings8960()
		{
            // The indexer keys must match the property names, because WriteSetting switches on the
            // name passed by OnSettingsChanged.
            this["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["HtType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["HtVaneSpeedMax"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["HtInertia"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
        }

		//Fonctionnal Settings

        private StartStopStatus startStop = StartStopStatus.Stop;
        [Browsable(true),
        ReadOnly(false), TypeConverter(typeof(EnumerationConverter)),
        DefaultValue(StartStopStatus.Stop),
        Localizable(true),Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", 5, "FunctionSettings8960", "LKEY_129", "")]
        public StartStopStatus StartStop
        {
            get
            {
                return this.startStop;
            }
            set
            {
                this.startStop = value;
            }
        }

		// HT Type
        private LVEms8960.HydraulicTurbineType htType = LVEms8960.HydraulicTurbineType.Francis;
        [Browsable(true),
        ReadOnly(false), TypeConverter(typeof(EnumerationConverter)),
        DefaultValue(LVEms8960.HydraulicTurbineType.Francis),
        Localizable(true), Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", 5, "FunctionSettings8960", "SettingHtTurbineTypeName", "SettingHtTurbineTypeDesc")]
        public LVEms8960.HydraulicTurbineType HtType 
		{
            get
            {
                return this.htType;
            }
            set
            {
                this.htType = value;
            }
        } 

		// HT VaneSpeeMax
        private float htVaneSpeedMax = 10.0F;
        /// <summary>
        /// Values outside 0 to 100 fail validation and are shown with one decimal. Step gives the
        /// increments used when the value is stepped.
        /// </summary>
        [Browsable(true),
        ReadOnly(false),Validation(typeof(float),0.0F,100.0F,"0.0",false), Step(1.0F, 0.1F),
        TypeConverter(typeof(FloatTypeConverter)),
        DefaultValue(10.0F),
        Localizable(true), Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", 5, "FunctionSettings8960", "SettingHtVaneSpeedMaxName", "SettingHtVaneSpeedMaxDesc")]
        public float HtVaneSpeedMax
        {
            get
            {
                return this.htVaneSpeedMax;
            }
            set
            {
                this.htVaneSpeedMax = value;
            }
        } 

		// Hydraulic Turbine inertia
        private float htInertia = 0.20F;
        /// <summary>
        /// The valid range is 0.005 to 1.000, shown with three decimals.
        /// </summary>
        [Browsable(true),
        ReadOnly(false), Validation(typeof(float), 0.005F, 1.000F, "0.000", false), Step(0.005F, 0.01F),
        TypeConverter(typeof(FloatTypeConverter)),
        DefaultValue(0.20F),
        Localizable(true), Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", 5, "FunctionSettings8960", "SettingHtInertiaName", "SettingHtInertiaDesc")]
        public float HtInertia
        {
            get
            {
                return this.htInertia;
            }
            set
            {
                this.htInertia = value;
            }
        } 


        /// <summary>
        /// The controller is looked up again on every call, not cached. A name that matches no case
        /// sends nothing and raises nothing.
        /// </summary>
        public override void WriteSetting(string name)
        {
            CydeRexModule module = CydeRex.GetApp().Module;
            CydeRexModuleForm moduleForm = (CydeRexModuleForm) module.ModuleForm;

            AcqInterfaces.IFactory factory = module.AcqFactory;
            // Until SetModule8960Index is called, the index is 0.
            LVDacEms.LVEmsCommon.IEmsDaiController controller = (LVDacEms.LVEmsCommon.IEmsDaiController)factory.GetMultiInstanceOf(typeof(LVDacEms.LVEmsCommon.IEmsDaiController), this.module8960Index);
            LVDacEms.LVEmsCommon.LVEmsGlobal.ErrorType error = LVDacEms.LVEmsCommon.LVEmsGlobal.ErrorType.NoError;
            switch (name)
            {
                case "StartStop":
                {
                    // The run state is sent as the integer value of the enum, before the firmware
                    // is switched.
                    controller.Set8960OpStatus((int)base["StartStop"].Value);

                    // Start switches the firmware on, and any other value switches it off.
                    if ((StartStopStatus)base["StartStop"].Value == StartStopStatus.Start)
                    {
                        controller.StartInFirmware(LVDacEms.LVEmsCommon.LVEms8960.Power.FirmwareOn);
                    }
                    else
                    {
                        controller.StartInFirmware(LVDacEms.LVEmsCommon.LVEms8960.Power.FirmwareOff);
                    }
                }
                break;
                case "HtType":
                {
                    controller.Set8960HtType((LVDacEms.LVEmsCommon.LVEms8960.HydraulicTurbineType)base["HtType"].Value);
                }
                break;
                case "HtVaneSpeedMax":
                {
                    // This case reads the backing field directly, while the other cases read the
                    // value through the modifier.
                    controller.Set8960HtVaneSpeedMax(this.htVaneSpeedMax);
                }
                break;
                case "HtInertia":
                {
                    controller.Set8960HtInertia((float)base["HtInertia"].Value);
                }
                break;
                // NormalView sends nothing to the controller. It only sets the code that is raised
                // below.
                case "NormalView":
                {
                    error = LVDacEms.LVEmsCommon.LVEmsGlobal.ErrorType.NormalView;
                }
                break;
                case "ScadaView":
                {
                    // Entering the SCADA view starts the unit, sets load type and control mode,
                    // sends all three turbine values again, and refreshes before the view code is
                    // raised.
                    controller.Start8960();
                    controller.Set8960LoadType(12);
                    controller.Set8960ControlMode(2);
                    controller.Set8960HtType((LVDacEms.LVEmsCommon.LVEms8960.HydraulicTurbineType)base["HtType"].Value);
                    controller.Set8960HtInertia((float)base["HtInertia"].Value);
                    controller.Set8960HtVaneSpeedMax((float)base["HtVaneSpeedMax"].Value);
                    controller.Refresh8960();
                    error = LVDacEms.LVEmsCommon.LVEmsGlobal.ErrorType.ScadaView;
                }
                break;
                case "RefreshScadaMeters":
                {
					controller.Refresh8960();
                }
                break;
            }


            // Only the two view cases change error, so plain value writes never call RaiseError.
            if (error != LVDacEms.LVEmsCommon.LVEmsGlobal.ErrorType.NoError)
                moduleForm.RaiseError(error);
        }

        /// <summary>
        /// Sends the three turbine values in this order. StartStop is left out, so the run state
        /// changes only through its change event or a direct WriteSetting call.
        /// </summary>
        public override void WriteAllSettings()
        {
			WriteSetting("HtType");
			WriteSetting("HtVaneSpeedMax");
			WriteSetting("HtInertia");
		}

		//Ancillary settings
		public enum OutputFrequencyEnum
		{
			[Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", "Freq50")]
				Freq50 = 50,
			[Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", "Freq60")]
				Freq60 = 60
		}
        /// <summary>
        /// This local enum is not used by GetACNetwork or SetACNetwork, which use the LVEmsGlobal
        /// type. Note that 60 Hz is 0 here.
        /// </summary>
        public enum ACNetwork
        {
            Net_60Hz = 0,
            Net_50Hz = 1,
        }
        public void SetPackages(int[] package)
        {}
        /// <summary>
        /// Returns the enum's default value until SetACNetwork is called.
        /// </summary>
        public LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork GetACNetwork()
        {
            return acNetwork;
        }
        public void SetACNetwork(LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork networkFreq)
        {
            this.acNetwork = networkFreq;
        }
        public void SetModule8960Index(int index)
        {
            this.module8960Index = index;
        }
        /// <summary>
        /// The name of the changed modifier selects the case in WriteSetting.
        /// </summary>
        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
			WriteSetting(args.Setting.PropertyName);
		}

		//private variables
        LVEmsGlobal.ACNetwork acNetwork;
        /// <summary>
        /// This is the instance index passed to the factory's multi-instance lookup.
        /// </summary>
        int module8960Index;

        /// <summary>
        /// Update modifiers available
        /// </summary>
        private void UpdateInterface()
        {
            //hydraulic turbine modifier
            base["HtType"].Visible = true;
            // All three turbine modifiers are made visible together. None of them depends on the
            // turbine type.
            base["HtVaneSpeedMax"].Visible = true;
            base["HtInertia"].Visible = true;
        }
    }
}
