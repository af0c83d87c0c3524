/*
 * Copies PMSM drive settings, PWM rectifier settings and the main window's position and size
 * between the two settings collections and a CydeRexSerializable object, in both directions. The
 * constructor taking the object by ref fills it from the settings for saving. The other
 * constructor pushes a loaded object back into the settings and the form. Loading is moved onto
 * the form's UI thread and done under a lock on the PMSM settings, while saving reads everything
 * on the calling thread. Start/stop state is written out on save but reset to Stop on load.
 */
using RaltaLia.Settings;
using RaltaLia.LVDacEms.LVEmsCommon;
using System.Windows.Forms;

namespace RaltaLia.Instruments.CydeRex
{
    public class CydeRexHelper
    {
        /// <summary>
        /// Save direction: fills pmsmSerialize from the current settings and window geometry. The
        /// object is passed by ref, so the writes land in the caller's variable even if
        /// CydeRexSerializable is a value type.
        /// </summary>
        public CydeRexHelper(ref CydeRexSerializable pmsmSerialize, CydeRexSettings settings, CydeRexPwmRectifierSettings settingsPwmRectifier)
        {
            AssignSettingsToValues(settings, settingsPwmRectifier, ref pmsmSerialize);
        }
        /// <summary>
        /// Load direction. When run off the UI thread it returns before any value is applied,
        /// because AssignValuesToSettings only queues itself with BeginInvoke.
        /// </summary>
        public CydeRexHelper(CydeRexSerializable pmsmDeserialize, CydeRexSettings settings, CydeRexPwmRectifierSettings settingsPwmRectifier)
        {
            AssignValuesToSettings(settings, settingsPwmRectifier, pmsmDeserialize);
        }

        /// <summary>
        /// Matches the signature of AssignValuesToSettings so the method group can be cast to it,
        /// giving BeginInvoke the concrete delegate type it needs.
        /// </summary>
        private delegate void MethodInvoker_AssignValuesToSettings(CydeRexSettings settings, CydeRexPwmRectifierSettings settingsPwmRectifier, CydeRexSerializable pmsmDeserialize);

        public void AssignValuesToSettings(CydeRexSettings settings, CydeRexPwmRectifierSettings settingsPwmRectifier, CydeRexSerializable pmsmDeserialize)
        {
            // Form and settings are changed only on the thread that owns the main form. From any
            // other thread the method is queued with the same three arguments and runs again on
            // the UI thread, where InvokeRequired is false.
            if (((CydeRexModuleForm)CydeRex.GetApp().MainForm).InvokeRequired)
            {
                ((CydeRexModuleForm)CydeRex.GetApp().MainForm).BeginInvoke((MethodInvoker_AssignValuesToSettings)this.AssignValuesToSettings, new object[] { settings, settingsPwmRectifier, pmsmDeserialize });
                // Without this return the body would also run on the calling thread; BeginInvoke
                // does not wait for the queued call.
                return;
            }

            CydeRexModuleForm moduleForm = (CydeRexModuleForm)CydeRex.GetApp().MainForm;

            moduleForm.Location = pmsmDeserialize.WindowLocation;
            moduleForm.Size = pmsmDeserialize.WindowSize;

            // The lock is on settings alone, and the rectifier values below are written while
            // holding it too. Other code sees all these writes as one step only if it also locks
            // settings.
            lock (settings)
            {
                // Each stored value is cast to the type its setting holds: an enum for selections,
                // int for whole numbers, float for gains and setpoints. Keys must match the
                // registered names exactly, e.g. "PMSMId" for the property PmsmId.
                settings["PmsmType"].Value = (LVEmsPmsm.FunctionType)pmsmDeserialize.PmsmType;
                settings["ControlMode"].Value = (LVEmsPmsm.ControlModeEnum)pmsmDeserialize.ControlMode;
                settings["SwitchingFrequency"].Value = (int)pmsmDeserialize.SwitchingFrequency;
                settings["PhaseSequence"].Value = (LVEmsPmsm.PhaseSequenceEnum)pmsmDeserialize.PhaseSequence;
                settings["DutyCycle"].Value = (int)pmsmDeserialize.DutyCycle;
                settings["Frequency"].Value = (float)pmsmDeserialize.Frequency;
                settings["KneeVoltage"].Value = (int)pmsmDeserialize.KneeVoltage;
                settings["KneeFrequency"].Value = (float)pmsmDeserialize.KneeFrequency;
                settings["BoostVoltage"].Value = (int)pmsmDeserialize.BoostVoltage;
                settings["ModulationType"].Value = (LVEmsPmsm.ModulationTypeEnum)pmsmDeserialize.ModulationType;
                settings["AccRampPmsm"].Value = (float)pmsmDeserialize.AccRampPmsm;
                settings["DecRampPmsm"].Value = (float)pmsmDeserialize.DecRampPmsm;
                // Start/stop is not restored from the file. It is always set to Stop, whatever was
                // saved, so a loaded configuration begins stopped.
                settings["StartStop"].Value = StartStopStatus.Stop;
                settings["MPPTracker"].Value = (LVEmsPmsm.MPPTrackerEnum)pmsmDeserialize.MPPTracker;
                settings["CommandInput"].Value = (LVEmsPmsm.CommandInputEnum)pmsmDeserialize.CommandInput;
                settings["SpeedCommand"].Value = (int)pmsmDeserialize.SpeedCommand;
                settings["SpeedKp"].Value = (float)pmsmDeserialize.SpeedKp;
                settings["SpeedKi"].Value = (float)pmsmDeserialize.SpeedKi;
                settings["PMSMId"].Value = (float)pmsmDeserialize.PmsmId;
                settings["PMSMIq"].Value = (float)pmsmDeserialize.PmsmIq;
                settings["FluxKp"].Value = (float)pmsmDeserialize.FluxKp;
                settings["FluxKi"].Value = (float)pmsmDeserialize.FluxKi;
                settings["TorqueKp"].Value = (float)pmsmDeserialize.TorqueKp;
                settings["TorqueKi"].Value = (float)pmsmDeserialize.TorqueKi;
                settings["Q1"].Value = (LVEmsPmsm.QState)pmsmDeserialize.Q1;
                settings["Q2"].Value = (LVEmsPmsm.QState)pmsmDeserialize.Q2;
                settings["Q3"].Value = (LVEmsPmsm.QState)pmsmDeserialize.Q3;
                settings["Q4"].Value = (LVEmsPmsm.QState)pmsmDeserialize.Q4;
                settings["Q5"].Value = (LVEmsPmsm.QState)pmsmDeserialize.Q5;
                settings["Q6"].Value = (LVEmsPmsm.QState)pmsmDeserialize.Q6;
                
                
                // Rectifier values come from the same object but go to the separate rectifier
                // collection; "PhaseAjuster" must keep the spelling that both the key and the
                // property use.
                settingsPwmRectifier["ReactiveCurrentCommand"].Value = (float)pmsmDeserialize.ReactiveCurrentCommand;
                settingsPwmRectifier["PhaseAjuster"].Value = (int)pmsmDeserialize.PhaseAjuster;
                settingsPwmRectifier["ActiveCurrentKp"].Value = (float)pmsmDeserialize.ActiveCurrentKp;
                settingsPwmRectifier["ActiveCurrentKi"].Value = (float)pmsmDeserialize.ActiveCurrentKi;
                settingsPwmRectifier["ReactiveCurrentKp"].Value = (float)pmsmDeserialize.ReactiveCurrentKp;
                settingsPwmRectifier["ReactiveCurrentKi"].Value = (float)pmsmDeserialize.ReactiveCurrentKi;
                settingsPwmRectifier["DCBusVoltage"].Value = (float)pmsmDeserialize.DCBusVoltage;
                settingsPwmRectifier["ControllerKp"].Value = (float)pmsmDeserialize.ControllerKp;
                settingsPwmRectifier["ControllerKi"].Value = (float)pmsmDeserialize.ControllerKi;
                // Likewise forced to Stop instead of restoring StartStopPWMRectifier.
                settingsPwmRectifier["StartStop"].Value = StartStopStatus.Stop;
            }
        }
        
        /// <summary>
        /// Reads every setting into the serializable object. It has no InvokeRequired check and
        /// takes no lock, so it reads the form and settings on whatever thread calls it.
        /// </summary>
        public void AssignSettingsToValues(CydeRexSettings settings, CydeRexPwmRectifierSettings settingsPwmRectifier, ref CydeRexSerializable pmsmSerialize)
        {
            CydeRexModuleForm moduleForm = (CydeRexModuleForm)CydeRex.GetApp().MainForm;

            // Enum settings are stored as ints, the inverse of the casts in
            // AssignValuesToSettings. A field must be written here and read there for a save and
            // load round trip to keep it.
            pmsmSerialize.PmsmType = (int)settings["PmsmType"].Value;
            pmsmSerialize.ControlMode = (int)settings["ControlMode"].Value;
            pmsmSerialize.SwitchingFrequency = (int)settings["SwitchingFrequency"].Value;
            pmsmSerialize.PhaseSequence = (int)settings["PhaseSequence"].Value;
            pmsmSerialize.DutyCycle = (int)settings["DutyCycle"].Value;
            pmsmSerialize.Frequency = (float)settings["Frequency"].Value;
            pmsmSerialize.KneeVoltage = (int)settings["KneeVoltage"].Value;
            pmsmSerialize.KneeFrequency = (float)settings["KneeFrequency"].Value;
            pmsmSerialize.BoostVoltage = (int)settings["BoostVoltage"].Value;
            pmsmSerialize.ModulationType = (int)settings["ModulationType"].Value;
            pmsmSerialize.AccRampPmsm = (float)settings["AccRampPmsm"].Value;
            pmsmSerialize.DecRampPmsm = (float)settings["DecRampPmsm"].Value;
            pmsmSerialize.StartStop = (int)settings["StartStop"].Value;
            pmsmSerialize.MPPTracker = (int)settings["MPPTracker"].Value;
            pmsmSerialize.CommandInput = (int)settings["CommandInput"].Value;
            pmsmSerialize.SpeedCommand = (int)settings["SpeedCommand"].Value;
            pmsmSerialize.SpeedKp = (float)settings["SpeedKp"].Value;
            pmsmSerialize.SpeedKi = (float)settings["SpeedKi"].Value;
            pmsmSerialize.PmsmId = (float)settings["PMSMId"].Value;
            pmsmSerialize.PmsmIq = (float)settings["PMSMIq"].Value;
            pmsmSerialize.FluxKp = (float)settings["FluxKp"].Value;
            pmsmSerialize.FluxKi = (float)settings["FluxKi"].Value;
            pmsmSerialize.TorqueKp = (float)settings["TorqueKp"].Value;
            pmsmSerialize.TorqueKi = (float)settings["TorqueKi"].Value;
            pmsmSerialize.Q1 = (int)settings["Q1"].Value;
            pmsmSerialize.Q2 = (int)settings["Q2"].Value;
            pmsmSerialize.Q3 = (int)settings["Q3"].Value;
            pmsmSerialize.Q4 = (int)settings["Q4"].Value;
            pmsmSerialize.Q5 = (int)settings["Q5"].Value;
            pmsmSerialize.Q6 = (int)settings["Q6"].Value;
            pmsmSerialize.StartStop = (int)settings["StartStop"].Value;

            pmsmSerialize.ReactiveCurrentCommand = (float)settingsPwmRectifier["ReactiveCurrentCommand"].Value;
            pmsmSerialize.PhaseAjuster = (int)settingsPwmRectifier["PhaseAjuster"].Value;
            pmsmSerialize.ActiveCurrentKp = (float)settingsPwmRectifier["ActiveCurrentKp"].Value;
            pmsmSerialize.ActiveCurrentKi = (float)settingsPwmRectifier["ActiveCurrentKi"].Value;
            pmsmSerialize.ReactiveCurrentKp = (float)settingsPwmRectifier["ReactiveCurrentKp"].Value;
            pmsmSerialize.ReactiveCurrentKi = (float)settingsPwmRectifier["ReactiveCurrentKi"].Value;
            pmsmSerialize.DCBusVoltage = (float)settingsPwmRectifier["DCBusVoltage"].Value;
            pmsmSerialize.ControllerKp = (float)settingsPwmRectifier["ControllerKp"].Value;
            pmsmSerialize.ControllerKi = (float)settingsPwmRectifier["ControllerKi"].Value;
            pmsmSerialize.StartStopPWMRectifier = (int)settingsPwmRectifier["StartStop"].Value;
            
            // The window geometry saved here is what AssignValuesToSettings applies to the form on
            // load.
            pmsmSerialize.WindowLocation = moduleForm.Location;
            pmsmSerialize.WindowSize = moduleForm.Size;
        }
    }
}
