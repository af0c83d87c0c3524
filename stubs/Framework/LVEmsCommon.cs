// Stand-in for the host framework's RaltaLia.LVDacEms.LVEmsCommon: the enums and the DAI
// controller interface, with the members the module calls (see README).
using System;

namespace RaltaLia.LVDacEms.LVEmsCommon
{
    /// <summary>Enums of the PMSM function of the 9063 DAI.</summary>
    public static class LVEmsPmsm
    {
        public enum FunctionType { RefPmsm, Pmsm, Pmsg, Mppt }
        public enum ControlModeEnum { VfPwm, VfOpenLoop, Vf, Foc }
        public enum PhaseSequenceEnum { ABC, CBA, Forward, Reverse, Bypass }
        public enum ModulationTypeEnum { Sinusoidal }
        public enum MPPTrackerEnum { Speed, Manual }
        public enum CommandInputEnum { Software, ExternalAnalog, ExternalDigital }
        public enum QState { Off, SwitchTop, NoChange, NoPwm, Pwm }
    }

    /// <summary>Enums of the 8960 turbine module.</summary>
    public static class LVEms8960
    {
        public enum HydraulicTurbineType { Francis }
        public enum Power { FirmwareOff, FirmwareOn }
    }

    /// <summary>Enums shared by every DAI module.</summary>
    public static class LVEmsGlobal
    {
        public enum ACNetwork { Net50Hz, Net60Hz }
        public enum ConnectionState { Unconnected, Connected }
        public enum EncoderEnum { None, Q2048 }
        public enum ErrorType { NoError, InfoPmsm1ToPmsg, InfoPmsgToPmsm1, NormalView, ScadaView }
        public enum InputRangeE { Range_0_600V, Range_0_300V }
        public enum InputRangeI { Range_PlusMinus_40A, Range_PlusMinus_5A }
        public enum RangeSelection { Module4, OnlyEncPmsg }
    }

    /// <summary>
    /// The packages a 9063 module holds. The host gives the package ids; PMSM is package 1.
    /// </summary>
    public class Module9063Packages
    {
        public const int PmsmPackageId = 1;

        /// <summary>The functions the PMSM package brings.</summary>
        public static readonly object[] PmsmPack = new object[]
        {
            LVEmsPmsm.FunctionType.RefPmsm, LVEmsPmsm.FunctionType.Pmsm,
            LVEmsPmsm.FunctionType.Pmsg, LVEmsPmsm.FunctionType.Mppt
        };

        public Module9063Packages(int[] packages)
        {
            PmsmActive = packages != null && Array.IndexOf(packages, PmsmPackageId) >= 0;
        }

        public bool PmsmActive { get; private set; }
    }

    /// <summary>A data-acquisition interface module (9063 or 8960), as the module drives it.</summary>
    public interface IEmsDaiController
    {
        string GetModuleSerialNumber();
        void OpenPmsm();
        void ClosePmsm();
        void SetErrorType9063(LVEmsGlobal.ErrorType error);
        LVEmsGlobal.InputRangeE GetInputRangeSettingE(int input);
        LVEmsGlobal.InputRangeI GetInputRangeSettingI(int input);
        LVEmsGlobal.EncoderEnum GetEncoderPPR();

        void SetPmsmType(LVEmsPmsm.FunctionType type);
        void SetPmsmControlMode(LVEmsPmsm.ControlModeEnum mode);
        void SetPmsmSwitchingFrequency(float value);
        void SetPmsmPhaseSequence(LVEmsPmsm.PhaseSequenceEnum value);
        void SetPmsmDutyCycle(float value);
        void SetPmsmFrequency(float value);
        void SetPmsmKneeVoltage(float value);
        void SetPmsmKneeFrequency(float value);
        void SetPmsmBoostVoltage(float value);
        void SetPmsmModulationType(LVEmsPmsm.ModulationTypeEnum value);
        void SetPmsmAccelerationRamp(float value);
        void SetPmsmDecelerationRamp(float value);
        void SetPmsmPower(bool on);
        void SetPmsmMPPTracker(LVEmsPmsm.MPPTrackerEnum value);
        void SetPmsmCommandInput(LVEmsPmsm.CommandInputEnum value);
        void SetPmsmSpeedCommand(int value);
        void SetPmsmSpeedKp(float value);
        void SetPmsmSpeedKi(float value);
        void SetPmsmId(float value);
        void SetPmsmIq(float value);
        void SetPmsmFluxKp(float value);
        void SetPmsmFluxKi(float value);
        void SetPmsmTorqueKp(float value);
        void SetPmsmTorqueKi(float value);
        void SetPmsmOutput1P(LVEmsPmsm.QState value);
        void SetPmsmOutput1N(LVEmsPmsm.QState value);
        void SetPmsmOutput2P(LVEmsPmsm.QState value);
        void SetPmsmOutput2N(LVEmsPmsm.QState value);
        void SetPmsmOutput3P(LVEmsPmsm.QState value);
        void SetPmsmOutput3N(LVEmsPmsm.QState value);
        void RefreshPmsm();

        void SetPwmRectifierEnabled(bool pmsg);
        void SetPwmRectifierReactiveCurrentCommand(float value);
        void SetPwmRectifierPhaseAdjuster(int value);
        void SetPwmRectifierActiveCurrentKp(float value);
        void SetPwmRectifierActiveCurrentKi(float value);
        void SetPwmRectifierReactiveCurrentKp(float value);
        void SetPwmRectifierReactiveCurrentKi(float value);
        void SetPwmRectifierDCBusVoltage(float value);
        void SetPwmRectifierControllerKp(float value);
        void SetPwmRectifierControllerKi(float value);
        void SetPwmRectifierPower(bool on);

        void Start8960();
        void Set8960LoadType(int value);
        void Set8960ControlMode(int value);
        void Set8960HtType(LVEms8960.HydraulicTurbineType value);
        void Set8960HtInertia(float value);
        void Set8960HtVaneSpeedMax(float value);
        void Set8960OpStatus(int value);
        void StartInFirmware(LVEms8960.Power power);
        void Refresh8960();

        /// <summary>
        /// The next data frame the module produced (after a refresh), or null when none came
        /// within the timeout.
        /// </summary>
        byte[] ReadData(int timeoutMs);
    }
}
