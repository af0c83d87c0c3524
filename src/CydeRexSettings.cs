/*
 * Holds the editable settings of the function selected by PmsmType, sends each changed value to a
 * DAI controller, and keeps the settings grid consistent with the selected function and control
 * mode. The constructor routes every setting's change event to OnSettingsChanged. That handler
 * first calls WriteSetting for the changed setting. For function, mode, tracker or command-input
 * changes it then runs UpdateInitValue, UpdateCategories, UpdateDisplayName, UpdateAllowedValue
 * and UpdateInterface, in that order. A one-second timer, started for some functions and modes,
 * runs OnTimerRange on the UI thread. Each tick re-checks input ranges and the encoder, locks or
 * unlocks start, and requests a range update once after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RaltaLia.Settings;
using RaltaLia.LVDacEms.LVEmsCommon;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.Localization;

namespace RaltaLia.Instruments.CydeRex
{
    /// <summary>
    /// Every method here reaches a setting through the base class's string indexer, as
    /// this["Name"]. That indexer returns an object exposing Value, Up, Bottom, Visible, ReadOnly
    /// and AllowedEnumValues. The strings must match the property names exactly (AccRampPmsm, not
    /// the field name accelerationRamp), and the compiler does not check them. Values come back
    /// boxed, so each read must unbox to the exact stored type.
    /// </summary>
    public class CydeRexSettings : Setting
    {
        /// <summary>
        /// The underlying values equal the numbers in the member names, 50 and 60, so a cast to int
        /// yields that number directly. The Translation attributes give each member its display
        /// text from the Strings resource.
        /// </summary>
        public enum OutputFrequencyEnum
        {
            [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", "Freq50")]
            Freq50 = 50,
            [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", "Freq60")]
            Freq60 = 60
        }



        /// <summary>
        /// Explicit ordinals put Net_60Hz at 0 and Net_50Hz at 1. This nested type is separate from
        /// LVEmsGlobal.ACNetwork, which is the type the acNetwork field and its getter and setter
        /// use.
        /// </summary>
        public enum ACNetwork
        {
            Net_60Hz = 0, Net_50Hz = 1
        }

        /// <summary>
        /// These six values are the category order numbers. They are passed both to the Translation
        /// attributes below and to ChangeCategory in UpdateCategories. Every setting placed in one
        /// group shares one value, so editing a constant moves the whole group in both places at
        /// once.
        /// </summary>
        public const int FunctionSelectionOrder = 6;
        public const int FunctionSettingsOrder = 5;
        public const int MPPTrackerOrder = 4;
        public const int SpeedControlOrder = 3;
        public const int FieldOrientedControlOrder = 2;
        public const int PWMInverterOrder = 1;



        #region Function Selection

        /// <summary>
        /// Backing field for PmsmType, starting at RefPmsm. UpdateInterface switches on this field
        /// directly rather than through this["PmsmType"].Value, so the property setter must keep
        /// storing into it.
        /// </summary>
        private LVEmsPmsm.FunctionType pmsmType = LVEmsPmsm.FunctionType.RefPmsm;
        /// <summary>
        /// The same attribute set repeats on each property. Translation carries the resource name,
        /// the category order constant, the category key and the display-name key. The category key
        /// and order match the arguments later passed to ChangeCategory, and these give the
        /// starting grid placement until UpdateCategories moves a setting. DefaultValue should
        /// match the field initializer so that the property grid's default and reset handling agree
        /// with the real starting value.
        /// </summary>
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSelectionOrder, "LKEY_124", "LKEY_123", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.FunctionType.RefPmsm)]
        public LVEmsPmsm.FunctionType PmsmType
        {
            // Like every setter in this class, it stores the value without checking it. Bounds
            // live only in the Validation attributes and in the Up and Bottom of the setting
            // objects, which OnSettingsChanged and UpdateInitValue change at run time.
            set { pmsmType = value; }
            get { return pmsmType; }
        }

        #endregion

        #region Function Settings

        /// <summary>
        /// Starts at VfPwm, one of the two modes UpdateAllowedValue offers for Pmsm. When the
        /// function changes, OnSettingsChanged forces VfPwm for Pmsm and Vf for Pmsg, so this
        /// default mostly matters before the first function change.
        /// </summary>
        private LVEmsPmsm.ControlModeEnum controlMode = LVEmsPmsm.ControlModeEnum.VfPwm;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "ControlMode", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.ControlModeEnum.VfPwm)]
        public LVEmsPmsm.ControlModeEnum ControlMode
        {
            set { controlMode = value; }
            get { return controlMode; }
        }



        /// <summary>
        /// The Validation attribute lists 400 and 20000, and the default sits at the upper value.
        /// UpdateInitValue puts it back to 20000 on every function or mode change. WriteSetting
        /// sends it as a float after first unboxing it as int.
        /// </summary>
        private int swFrequency = 20000;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Validation(typeof(int), 400, 20000, "0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "LKEY_104", "")]
        [ReadOnly(false)]
        [DefaultValue(20000)]
        [StepAttribute(100, 1)]
        public int SwitchingFrequency
        {
            set { swFrequency = value; }
            get { return swFrequency; }
        }



        /// <summary>
        /// ABC is the starting value and belongs to the RefPmsm list, ABC or CBA. The other
        /// functions are offered Forward and Reverse, plus Bypass for Pmsg under Foc and for Mppt.
        /// UpdateInitValue therefore resets this setting to Forward first and to ABC only for
        /// RefPmsm.
        /// </summary>
        private LVEmsPmsm.PhaseSequenceEnum phaseSequence = LVEmsPmsm.PhaseSequenceEnum.ABC;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "DirectionOfRotation", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.PhaseSequenceEnum.ABC)]
        public LVEmsPmsm.PhaseSequenceEnum PhaseSequence
        {
            set { phaseSequence = value; }
            get { return phaseSequence; }
        }



        /// <summary>
        /// Listed in 0 to 100 with steps of 5. UpdateInterface shows it only for Pmsm in VfOpenLoop
        /// mode. WriteSetting sends it as a float after unboxing it as int.
        /// </summary>
        private int dutyCycle = 0;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Validation(typeof(int), 0, 100, "0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "LKEY_105", "")]
        [ReadOnly(false)]
        [DefaultValue(0)]
        [StepAttribute(5, 1)]
        public int DutyCycle
        {
            set { dutyCycle = value; }
            get { return dutyCycle; }
        }



        /// <summary>
        /// Stored as float, so WriteSetting can unbox it in one step. The Validation span of 0 to
        /// 400 matches the Up and Bottom restored for RefPmsm. Selecting Pmsg lowers Up to 300, so
        /// 60, the default and the value UpdateInitValue restores, fits both ranges.
        /// </summary>
        private float frequency = 60;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 400f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "Frequency", "")]
        [ReadOnly(false)]
        [DefaultValue(60f)]
        [StepAttribute(10f, 1f)]
        public float Frequency
        {
           set { frequency = value; }
           get { return frequency; }
        }



        /// <summary>
        /// Listed in 0 to 100 and shown only for Pmsg in Vf mode, together with KneeFrequency,
        /// BoostVoltage, Frequency and ModulationType.
        /// </summary>
        private int kneeVoltage = 100;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Validation(typeof(int), 0, 100, "0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "KneeVoltage", "")]
        [ReadOnly(false)]
        [DefaultValue(100)]
        [StepAttribute(5, 1)]
        public int KneeVoltage
        {
            set { kneeVoltage = value; }
            get { return kneeVoltage; }
        }



        /// <summary>
        /// The default of 300 equals the upper value listed in its Validation attribute. It is also
        /// the Frequency ceiling that Pmsg sets, so the default knee point sits at the top of that
        /// range.
        /// </summary>
        private float kneeFrequency = 300;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 1f, 300f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "KneeFrequency", "")]
        [ReadOnly(false)]
        [DefaultValue(300f)]
        [StepAttribute(5f, 1f)]
        public float KneeFrequency
        {
            set { kneeFrequency = value; }
            get { return kneeFrequency; }
        }



        /// <summary>
        /// The default of 20 lies within the listed 0 to 25 and moves in steps of 5, the same step
        /// as KneeVoltage.
        /// </summary>
        private int boostVoltage = 20;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Validation(typeof(int), 0, 25, "0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "BoostVoltage", "")]
        [ReadOnly(false)]
        [DefaultValue(20)]
        [StepAttribute(5, 1)]
        public int BoostVoltage
        {
            set { boostVoltage = value; }
            get { return boostVoltage; }
        }



        /// <summary>
        /// Under Pmsg in Vf mode, UpdateReadOnly locks this setting while StartStop is Start. In
        /// other modes its ReadOnly flag is left as it is.
        /// </summary>
        private LVEmsPmsm.ModulationTypeEnum modulationType = LVEmsPmsm.ModulationTypeEnum.Sinusoidal;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "ModulationType", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.ModulationTypeEnum.Sinusoidal)]
        public LVEmsPmsm.ModulationTypeEnum ModulationType
        {
            set { modulationType = value; }
            get { return modulationType; }
        }



        /// <summary>
        /// Shown only for Mppt. When it is Manual, UpdateInterface also shows SpeedCommand. A
        /// change here re-runs the panel, category, name, allowed-value and visibility updates.
        /// </summary>
        private LVEmsPmsm.MPPTrackerEnum mppTracker = LVEmsPmsm.MPPTrackerEnum.Speed;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", MPPTrackerOrder, "FctMPPTracker", "MPPTracker", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.MPPTrackerEnum.Speed)]
        public LVEmsPmsm.MPPTrackerEnum MPPTracker
        {
            set { mppTracker = value; }
            get { return mppTracker; }
        }



        /// <summary>
        /// Under Pmsg with Foc, Software makes SpeedCommand visible and any external choice hides
        /// it. The second allowed choice is ExternalDigital when PhaseSequence is Bypass and
        /// ExternalAnalog otherwise, as set by OnSettingsChanged and UpdateAllowedValue.
        /// </summary>
        private LVEmsPmsm.CommandInputEnum commandInput = LVEmsPmsm.CommandInputEnum.Software;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", SpeedControlOrder, "FctPmsmSpeedControl", "CommandInput", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.CommandInputEnum.Software)]
        public LVEmsPmsm.CommandInputEnum CommandInput
        {
            set { commandInput = value; }
            get { return commandInput; }
        }



        /// <summary>
        /// The attribute lists 0 to 6000, but selecting Bypass widens Bottom to -6000 at run time,
        /// and leaving Bypass restores Bottom to 0 and clamps negative values. WriteSetting sends
        /// it as int, keeping the sign.
        /// </summary>
        private int speedCommand = 1000;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(IntTypeConverter))]
        [Validation(typeof(int), 0, 6000, "0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", SpeedControlOrder, "FctPmsmSpeedControl", "SpeedCommand", "")]
        [ReadOnly(false)]
        [DefaultValue(1000)]
        [StepAttribute(10, 1)]
        public int SpeedCommand
        {
            set { speedCommand = value; }
            get { return speedCommand; }
        }



        /// <summary>
        /// The field name differs from the property name, so all indexer calls must use
        /// AccRampPmsm. The shown label changes with function and mode in UpdateDisplayName, and
        /// under Pmsg with Foc the setting moves to the speed-control category.
        /// </summary>
        private float accelerationRamp = 0;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 100f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "AccRampPmsm", "")]
        [ReadOnly(false)]
        [DefaultValue(0f)]
        [StepAttribute(1f, 0.1f)]
        public float AccRampPmsm
        {
            set { accelerationRamp = value; }
            get { return accelerationRamp; }
        }



        /// <summary>
        /// Mirrors AccRampPmsm in every way: range, step, relabelling in UpdateDisplayName, and the
        /// category move under Pmsg with Foc.
        /// </summary>
        private float decelerationRamp = 0;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 100f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "DecRampPmsm", "")]
        [ReadOnly(false)]
        [DefaultValue(0f)]
        [StepAttribute(1f, 0.1f)]
        public float DecRampPmsm
        {
            set { decelerationRamp = value; }
            get { return decelerationRamp; }
        }


        /// <summary>
        /// Each proportional gain here and in the flux and torque pairs is listed with a lower
        /// value of 0.01. Each integral gain is listed down to 0. All six gains are shown only for
        /// Pmsg with Foc and for Mppt.
        /// </summary>
        private float speedKp = 25;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.01f, 100f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", SpeedControlOrder, "FctPmsmSpeedControl", "FocSpeedKp", "")]
        [ReadOnly(false)]
        [DefaultValue(25f)]
        [StepAttribute(0.1f, 0.01f)]
        public float SpeedKp
        {
            set { speedKp = value; }
            get { return speedKp; }
        }



        /// <summary>
        /// The integral gain's listed span, 0 to 200, is wider than the proportional gain's, 0.01
        /// to 100. Both use the same steps, 0.1 and 0.01.
        /// </summary>
        private float speedKi = 2;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.00f, 200f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", SpeedControlOrder, "FctPmsmSpeedControl", "FocSpeedKi", "")]
        [ReadOnly(false)]
        [DefaultValue(2f)]
        [StepAttribute(0.1f, 0.01f)]
        public float SpeedKi
        {
            set { speedKi = value; }
            get { return speedKi; }
        }



        /// <summary>
        /// Listed in 0 to 5 and starting at 0. Like PMSMIq it is placed in the
        /// field-oriented-control group, whose category name changes when the function is Mppt.
        /// </summary>
        private float pmsmId = 0;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 5f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FieldOrientedControlOrder, "FctPmsmFieldOrientedControl", "FocIdCurrent", "")]
        [ReadOnly(false)]
        [DefaultValue(0f)]
        [StepAttribute(1f, 0.1f)]
        public float PMSMId
        {
            set { pmsmId = value; }
            get { return pmsmId; }
        }



        /// <summary>
        /// Starts at 3 inside its listed 0 to 3.5, a narrower span than PMSMId's 0 to 5.
        /// </summary>
        private float pmsmIq = 3;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 3.5f, "0.0", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FieldOrientedControlOrder, "FctPmsmFieldOrientedControl", "FocIqCurrent", "")]
        [ReadOnly(false)]
        [DefaultValue(3f)]
        [StepAttribute(1f, 0.1f)]
        public float PMSMIq
        {
            set { pmsmIq = value; }
            get { return pmsmIq; }
        }



        /// <summary>
        /// Flux gains start at 0.1 and 0.05. They are written to the controller only when they
        /// change or when WriteAllSettings runs.
        /// </summary>
        private float fluxKp = 0.1f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.01f, 100f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FieldOrientedControlOrder, "FctPmsmFieldOrientedControl", "FocFluxKp", "")]
        [ReadOnly(false)]
        [DefaultValue(0.1f)]
        [StepAttribute(0.1f, 0.01f)]
        public float FluxKp
        {
            set { fluxKp = value; }
            get { return fluxKp; }
        }



        private float fluxKi = 0.05f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 200f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FieldOrientedControlOrder, "FctPmsmFieldOrientedControl", "FocFluxKi", "")]
        [ReadOnly(false)]
        [DefaultValue(0.05f)]
        [StepAttribute(0.1f, 0.01f)]
        public float FluxKi
        {
            set { fluxKi = value; }
            get { return fluxKi; }
        }



        /// <summary>
        /// Torque gains start at 0.2 and 0.05, and their ranges and steps match the flux gains.
        /// </summary>
        private float torqueKp = 0.2f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0.01f, 100f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FieldOrientedControlOrder, "FctPmsmFieldOrientedControl", "FocTorqueKp", "")]
        [ReadOnly(false)]
        [DefaultValue(0.2f)]
        [StepAttribute(0.1f, 0.01f)]
        public float TorqueKp
        {
            set { torqueKp = value; }
            get { return torqueKp; }
        }



        private float torqueKi = 0.05f;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(FloatTypeConverter))]
        [Validation(typeof(float), 0f, 200f, "0.00", false)]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FieldOrientedControlOrder, "FctPmsmFieldOrientedControl", "FocTorqueKi", "")]
        [ReadOnly(false)]
        [DefaultValue(0.05f)]
        [StepAttribute(0.1f, 0.01f)]
        public float TorqueKi
        {
            set { torqueKi = value; }
            get { return torqueKi; }
        }



        /// <summary>
        /// Q1 to Q6 are handled in pairs: Q1 with Q4, Q2 with Q5, and Q3 with Q6. WriteSetting
        /// checks each pair together and sends Q1 to Q3 to the P outputs and Q4 to Q6 to the N
        /// outputs. The Off default is replaced by UpdateInitValue with NoChange, NoPwm or Pwm,
        /// depending on the function and mode.
        /// </summary>
        private LVEmsPmsm.QState q1 = LVEmsPmsm.QState.Off;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "SettingQ1", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.QState.Off)]
        public LVEmsPmsm.QState Q1
        {
            set { q1 = value; }
            get { return q1; }
        }



        /// <summary>
        /// Paired with Q5 in WriteSetting's check, and sent to output 2P.
        /// </summary>
        private LVEmsPmsm.QState q2 = LVEmsPmsm.QState.Off;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "SettingQ2", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.QState.Off)]
        public LVEmsPmsm.QState Q2
        {
            set { q2 = value; }
            get { return q2; }
        }



        /// <summary>
        /// Paired with Q6 in WriteSetting's check, and sent to output 3P.
        /// </summary>
        private LVEmsPmsm.QState q3 = LVEmsPmsm.QState.Off;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "SettingQ3", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.QState.Off)]
        public LVEmsPmsm.QState Q3
        {
            set { q3 = value; }
            get { return q3; }
        }



        /// <summary>
        /// Paired with Q1 in WriteSetting's check, and sent to output 1N.
        /// </summary>
        private LVEmsPmsm.QState q4 = LVEmsPmsm.QState.Off;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "SettingQ4", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.QState.Off)]
        public LVEmsPmsm.QState Q4
        {
            set { q4 = value; }
            get { return q4; }
        }



        /// <summary>
        /// Paired with Q2 in WriteSetting's check, and sent to output 2N.
        /// </summary>
        private LVEmsPmsm.QState q5 = LVEmsPmsm.QState.Off;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "SettingQ5", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.QState.Off)]
        public LVEmsPmsm.QState Q5
        {
            set { q5 = value; }
            get { return q5; }
        }



        /// <summary>
        /// Paired with Q3 in WriteSetting's check, and sent to output 3N.
        /// </summary>
        private LVEmsPmsm.QState q6 = LVEmsPmsm.QState.Off;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "SettingQ6", "")]
        [ReadOnly(false)]
        [DefaultValue(LVEmsPmsm.QState.Off)]
        public LVEmsPmsm.QState Q6
        {
            set { q6 = value; }
            get { return q6; }
        }


        /// <summary>
        /// WriteSetting sends true only for Start. UpdateInitValue resets it to Stop on every
        /// function or mode change. OnTimerRange forces it to Stop and makes it read-only whenever
        /// the checks for the current function fail.
        /// </summary>
        private StartStopStatus startStop = StartStopStatus.Stop;
        [Localizable(true)]
        [Browsable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Translation("RaltaLia.Instruments.CydeRex.Resources.Translation.Strings", FunctionSettingsOrder, "LKEY_125", "LKEY_129", "")]
        [ReadOnly(false)]
        [DefaultValue(StartStopStatus.Stop)]
        public StartStopStatus StartStop
        {
            set { startStop = value; }
            get { return startStop; }
        }


        #endregion


        /// <summary>
        /// This write-only property lets outside code set the flag that makes OnTimerRange show or
        /// send its range request once on its next failing tick.
        /// </summary>
        public bool FctChanged
        {
            set { fctChanged = value; }
        }


        /**
         * @brief Constructor.
         */
        public CydeRexSettings()
        {
            // Every setting that needs to reach the controller gets the same handler, which
            // dispatches on the property name. A setting left out here is not written when edited,
            // although WriteAllSettings would still send it.
            this["PmsmType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["ControlMode"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SwitchingFrequency"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["PhaseSequence"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DutyCycle"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Frequency"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["KneeVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["KneeFrequency"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["BoostVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["ModulationType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AccRampPmsm"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["DecRampPmsm"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["MPPTracker"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["CommandInput"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpeedCommand"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpeedKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["SpeedKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["PMSMId"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["PMSMIq"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["FluxKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["FluxKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TorqueKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["TorqueKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Q1"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Q2"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Q3"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Q4"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Q5"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["Q6"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Created with a 1000 ms interval but not started. OnSettingsChanged starts it for
            // ControlMode changes and for the Pmsg and Mppt functions. Its Elapsed event fires on
            // a thread-pool thread, which is why OnTimerRange marshals itself to the UI thread.
            rangeTimer = new System.Timers.Timer();
            rangeTimer.Elapsed += new ElapsedEventHandler(OnTimerRange);
            rangeTimer.Interval = 1000;
        }



        /**
         * @brief Send the new setting value to the resource.
         * @param name the name of the setting to send to the resources.
         */
        public override void WriteSetting(string name)
        {
            // The module, form and factory are looked up on every call rather than cached, so this
            // method depends on the application's module and form already existing when a setting
            // changes.
            CydeRexModule pmsmModule = CydeRex.GetApp().Module;

            CydeRexModuleForm pmsmForm = (CydeRexModuleForm)pmsmModule.ModuleForm;

            RaltaLia.AcqInterfaces.IFactory factory = pmsmModule.AcqFactory;

            // The controller instance is chosen by module9063Index. That index is 0 until
            // SetModule9063Index is called, so writes made earlier go to instance 0.
            IEmsDaiController daiController = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);

            // Only the PmsmType case sets this. It is raised on the form after the switch, so any
            // other setting leaves it at NoError and nothing is raised.
            LVEmsGlobal.ErrorType error = LVEmsGlobal.ErrorType.NoError;

            switch (name)
            {
                // After the type is sent, selecting Mppt reports InfoPmsm1ToPmsg and remembers
                // this in lastTypePmsg. Any later non-Mppt type reports InfoPmsgToPmsm1 once and
                // clears the flag. For example, RefPmsm then Mppt then Pmsm gives one message of
                // each kind, while RefPmsm then Pmsm gives none.
                case "PmsmType":
                    daiController.SetPmsmType((LVEmsPmsm.FunctionType)this["PmsmType"].Value);
                    if ((LVEmsPmsm.FunctionType)this["PmsmType"].Value == LVEmsPmsm.FunctionType.Mppt)
                    {
                        error = LVEmsGlobal.ErrorType.InfoPmsm1ToPmsg;
                        lastTypePmsg = true;
                    }
                    else
                    {
                        if (lastTypePmsg)
                        {
                            error = LVEmsGlobal.ErrorType.InfoPmsgToPmsm1;
                        }
                        lastTypePmsg = false;
                    }
                    break;
                case "ControlMode":
                    daiController.SetPmsmControlMode((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value);
                    break;
                case "SwitchingFrequency":
                    // Value holds a boxed int. A direct (float) unbox would throw
                    // InvalidCastException, so the int unbox comes first and the conversion to
                    // float follows. DutyCycle, KneeVoltage and BoostVoltage use the same double
                    // cast.
                    daiController.SetPmsmSwitchingFrequency((float)(int)this["SwitchingFrequency"].Value);
                    break;
                case "PhaseSequence":
                    daiController.SetPmsmPhaseSequence((LVEmsPmsm.PhaseSequenceEnum)this["PhaseSequence"].Value);
                    break;
                case "DutyCycle":
                    daiController.SetPmsmDutyCycle((float)(int)this["DutyCycle"].Value);
                    break;
                case "Frequency":
                    // Frequency is stored as float, so a single unbox is correct here, as for the
                    // ramps and gains.
                    daiController.SetPmsmFrequency((float)this["Frequency"].Value);
                    break;
                case "KneeVoltage":
                    daiController.SetPmsmKneeVoltage((float)(int)this["KneeVoltage"].Value);
                    break;
                case "KneeFrequency":
                    daiController.SetPmsmKneeFrequency((float)this["KneeFrequency"].Value);
                    break;
                case "BoostVoltage":
                    daiController.SetPmsmBoostVoltage((float)(int)this["BoostVoltage"].Value);
                    break;
                case "ModulationType":
                    daiController.SetPmsmModulationType((LVEmsPmsm.ModulationTypeEnum)this["ModulationType"].Value);
                    break;
                case "AccRampPmsm":
                    daiController.SetPmsmAccelerationRamp((float)this["AccRampPmsm"].Value);
                    break;
                case "DecRampPmsm":
                    daiController.SetPmsmDecelerationRamp((float)this["DecRampPmsm"].Value);
                    break;
                case "StartStop":
                    // The controller takes a bool, so Start maps to true and Stop to false.
                    daiController.SetPmsmPower((StartStopStatus)this["StartStop"].Value == StartStopStatus.Start);
                    break;
                case "MPPTracker":
                    daiController.SetPmsmMPPTracker((LVEmsPmsm.MPPTrackerEnum)this["MPPTracker"].Value);
                    break;
                case "CommandInput":
                    daiController.SetPmsmCommandInput((LVEmsPmsm.CommandInputEnum)this["CommandInput"].Value);
                    break;
                case "SpeedCommand":
                    // Sent as int, and it can be negative when PhaseSequence is Bypass, because
                    // Bottom is then -6000.
                    daiController.SetPmsmSpeedCommand((int)this["SpeedCommand"].Value);
                    break;
                case "SpeedKp":
                    daiController.SetPmsmSpeedKp((float)this["SpeedKp"].Value);
                    break;
                case "SpeedKi":
                    daiController.SetPmsmSpeedKi((float)this["SpeedKi"].Value);
                    break;
                case "PMSMId":
                    daiController.SetPmsmId((float)this["PMSMId"].Value);
                    break;
                case "PMSMIq":
                    daiController.SetPmsmIq((float)this["PMSMIq"].Value);
                    break;
                case "FluxKp":
                    daiController.SetPmsmFluxKp((float)this["FluxKp"].Value);
                    break;
                case "FluxKi":
                    daiController.SetPmsmFluxKi((float)this["FluxKi"].Value);
                    break;
                case "TorqueKp":
                    daiController.SetPmsmTorqueKp((float)this["TorqueKp"].Value);
                    break;
                case "TorqueKi":
                    daiController.SetPmsmTorqueKi((float)this["TorqueKi"].Value);
                    break;
                case "Q1":
                    // Because && binds tighter than ||, this reads as (Q1 not Off and Q4
                    // SwitchTop) or (Q1 SwitchTop and Q4 not Off). Example: Q1 SwitchTop with Q4
                    // Pwm matches the second clause, so the user is warned, Q4 becomes Off, and
                    // then Q1 is sent. Q1 Off with Q4 SwitchTop matches neither clause, and
                    // nothing changes. The five other Q cases repeat this check with their own
                    // partner.
                    if ((LVEmsPmsm.QState)this["Q1"].Value != LVEmsPmsm.QState.Off &&
                        (LVEmsPmsm.QState)this["Q4"].Value == LVEmsPmsm.QState.SwitchTop ||
                        (LVEmsPmsm.QState)this["Q1"].Value == LVEmsPmsm.QState.SwitchTop &&
                        (LVEmsPmsm.QState)this["Q4"].Value != LVEmsPmsm.QState.Off)
                    {
                        MessageBox.Show(Strings.MessageQOff);
                        // Force a Control Q1N to Off
                        this["Q4"].Value = LVEmsPmsm.QState.Off;
                    }

                    // Only this output is sent in this case. The partner's new value is stored in
                    // its setting but is not written to the controller by this call.
                    daiController.SetPmsmOutput1P((LVEmsPmsm.QState)this["Q1"].Value);
                    break;
                case "Q4":
                    if ((LVEmsPmsm.QState)this["Q4"].Value != LVEmsPmsm.QState.Off &&
                        (LVEmsPmsm.QState)this["Q1"].Value == LVEmsPmsm.QState.SwitchTop ||
                        (LVEmsPmsm.QState)this["Q4"].Value == LVEmsPmsm.QState.SwitchTop &&
                        (LVEmsPmsm.QState)this["Q1"].Value != LVEmsPmsm.QState.Off)
                    {
                        MessageBox.Show(Strings.MessageQOff);
                        // Force a Control Q1P to Off
                        this["Q1"].Value = LVEmsPmsm.QState.Off;
                    }
                    daiController.SetPmsmOutput1N((LVEmsPmsm.QState)this["Q4"].Value);
                    break;
                case "Q2":
                    if ((LVEmsPmsm.QState)this["Q2"].Value != LVEmsPmsm.QState.Off &&
                        (LVEmsPmsm.QState)this["Q5"].Value == LVEmsPmsm.QState.SwitchTop ||
                        (LVEmsPmsm.QState)this["Q2"].Value == LVEmsPmsm.QState.SwitchTop &&
                        (LVEmsPmsm.QState)this["Q5"].Value != LVEmsPmsm.QState.Off)
                    {
                        MessageBox.Show(Strings.MessageQOff);
                        // Force a Control Q2N to Off
                        this["Q5"].Value = LVEmsPmsm.QState.Off;
                    }
                    daiController.SetPmsmOutput2P((LVEmsPmsm.QState)this["Q2"].Value);
                    break;
                case "Q5":
                    if ((LVEmsPmsm.QState)this["Q5"].Value != LVEmsPmsm.QState.Off &&
                        (LVEmsPmsm.QState)this["Q2"].Value == LVEmsPmsm.QState.SwitchTop ||
                        (LVEmsPmsm.QState)this["Q5"].Value == LVEmsPmsm.QState.SwitchTop &&
                        (LVEmsPmsm.QState)this["Q2"].Value != LVEmsPmsm.QState.Off)
                    {
                        MessageBox.Show(Strings.MessageQOff);
                        // Force a Control Q2P to Off
                        this["Q2"].Value = LVEmsPmsm.QState.Off;
                    }
                    daiController.SetPmsmOutput2N((LVEmsPmsm.QState)this["Q5"].Value);
                    break;
                case "Q3":
                    if ((LVEmsPmsm.QState)this["Q3"].Value != LVEmsPmsm.QState.Off &&
                        (LVEmsPmsm.QState)this["Q6"].Value == LVEmsPmsm.QState.SwitchTop ||
                        (LVEmsPmsm.QState)this["Q3"].Value == LVEmsPmsm.QState.SwitchTop &&
                        (LVEmsPmsm.QState)this["Q6"].Value != LVEmsPmsm.QState.Off)
                    {
                        MessageBox.Show(Strings.MessageQOff);
                        // Force a Control Q3N to Off
                        this["Q6"].Value = LVEmsPmsm.QState.Off;
                    }
                    daiController.SetPmsmOutput3P((LVEmsPmsm.QState)this["Q3"].Value);
                    break;
                case "Q6":
                    if ((LVEmsPmsm.QState)this["Q6"].Value != LVEmsPmsm.QState.Off &&
                        (LVEmsPmsm.QState)this["Q3"].Value == LVEmsPmsm.QState.SwitchTop ||
                        (LVEmsPmsm.QState)this["Q6"].Value == LVEmsPmsm.QState.SwitchTop &&
                        (LVEmsPmsm.QState)this["Q3"].Value != LVEmsPmsm.QState.Off)
                    {
                        MessageBox.Show(Strings.MessageQOff);
                        // Force a Control Q3P to Off
                        this["Q3"].Value = LVEmsPmsm.QState.Off;
                    }
                    daiController.SetPmsmOutput3N((LVEmsPmsm.QState)this["Q6"].Value);
                    break;
                // Refresh is not a property name, so it comes only from callers that pass the
                // string directly. Any unknown name falls to the default and sends nothing.
                case "Refresh":
                    daiController.RefreshPmsm();
                    break;
                default:
                    break;
            }

            // Raised after the switch so that the type is already sent to the controller before
            // the form reports the transition.
            if (error != LVEmsGlobal.ErrorType.NoError)
            {
                pmsmForm.RaiseError(error);
            }
        }



        /**
         * @brief Send all the settings to the resource.
         */
        public override void WriteAllSettings()
        {
            // Sends each value in turn through WriteSetting, so the per-setting conversions and
            // the Q pair checks apply here too. PmsmType is not in the list, so the function type
            // and its transition messages are not sent from here. Q1 to Q3 are written before Q4
            // to Q6, so a conflicting pair is resolved by the check in the first member's case.
            WriteSetting("ControlMode");
            WriteSetting("SwitchingFrequency");
            WriteSetting("PhaseSequence");
            WriteSetting("DutyCycle");
            WriteSetting("Frequency");
            WriteSetting("KneeVoltage");
            WriteSetting("KneeFrequency");
            WriteSetting("BoostVoltage");
            WriteSetting("ModulationType");
            WriteSetting("AccRampPmsm");
            WriteSetting("DecRampPmsm");
            WriteSetting("StartStop");
            WriteSetting("MPPTracker");
            WriteSetting("CommandInput");
            WriteSetting("SpeedCommand");
            WriteSetting("SpeedKp");
            WriteSetting("SpeedKi");
            WriteSetting("PMSMId");
            WriteSetting("PMSMIq");
            WriteSetting("FluxKp");
            WriteSetting("FluxKi");
            WriteSetting("TorqueKp");
            WriteSetting("TorqueKi");
            WriteSetting("Q1");
            WriteSetting("Q2");
            WriteSetting("Q3");
            WriteSetting("Q4");
            WriteSetting("Q5");
            WriteSetting("Q6");
        }

        /// <summary>
        /// Rebuilds the PmsmType choice list from a package array. If the PMSM package is active,
        /// the list holds PmsmPack's entries, and otherwise it is an empty array.
        /// </summary>
        public void SetPackages(int[] package)
        {
            int numberAvailable = 0;
            Module9063Packages p = new Module9063Packages(package);
            if (p.PmsmActive)
            {
                // Counts the entries before the array is allocated so that the array has exactly
                // that size. For example, an active PMSM package with four entries gives a
                // four-slot array, and an inactive one gives length 0.
                numberAvailable = numberAvailable + Module9063Packages.PmsmPack.Length;
            }
            this["PmsmType"].AllowedEnumValues = new object[numberAvailable];
            
            int i = 0;
            if (p.PmsmActive)
            {
                // The copy fills the freshly allocated array from position i, which starts at 0.
                // The running offset would let further packages append after this one.
                Module9063Packages.PmsmPack.CopyTo((object[])this["PmsmType"].AllowedEnumValues, i);
                i += Module9063Packages.PmsmPack.Length;
            }
            
            if (p.PmsmActive)
            {
                // The value is reset only when choices exist. With an empty list the previous
                // value stays.
                this["PmsmType"].Value = LVEmsPmsm.FunctionType.RefPmsm;
            }
        }

        /// <summary>
        /// Read by OnSettingsChanged. When this is false, selecting Mppt is refused and the type
        /// reverts to RefPmsm.
        /// </summary>
        public void EnablePmsg(bool value)
        {
            pmsgEnabled = value;
        }

        /// <summary>
        /// Returns whatever SetACNetwork last stored. Before that call it is the enum's default
        /// value.
        /// </summary>
        public LVEmsGlobal.ACNetwork GetACNetwork()
        {
            return acNetwork;
        }

        public void SetACNetwork(LVEmsGlobal.ACNetwork networkFreq)
        {
            this.acNetwork = networkFreq;
        }

        /// <summary>
        /// Selects which controller instance WriteSetting and OnTimerRange use. It also decides
        /// whether a later SetDAIOpened call counts as this module.
        /// </summary>
        public void SetModule9063Index(int index)
        {
            this.module9063Index = index;
        }

        /// <summary>
        /// The flag is true only when the opened module is this one. For example, with an index of
        /// 1, SetDAIOpened(0) clears it and SetDAIOpened(1) sets it. OnTimerRange uses it to decide
        /// whether to ask before requesting a range change.
        /// </summary>
        public void SetDAIOpened(int moduleIndex)
        {
            daiOpened = (moduleIndex == this.module9063Index);
        }

        /// <summary>
        /// Clears the flag whatever module closed, so OnTimerRange then sends range requests
        /// without asking.
        /// </summary>
        public void SetDAIClosed()
        {
            daiOpened = false;
        }


        #region Private Methods

        /**
         * @brief Update the display names of the settings.
         */
        public void UpdateDisplayName()
        {
            // The four labels are reset to their base text first, so each function only overrides
            // what differs and no label from a previous function is left behind. Pmsm and Mppt
            // keep the base labels. Pmsg in a mode other than Foc or Vf also keeps them.
            this["DutyCycle"].SetDisplayName(Strings.LKEY_105);
            this["AccRampPmsm"].SetDisplayName(Strings.AccRampPmsm);
            this["DecRampPmsm"].SetDisplayName(Strings.DecRampPmsm);
            this["PhaseSequence"].SetDisplayName(Strings.DirectionOfRotation);
            switch ((LVEmsPmsm.FunctionType)this["PmsmType"].Value)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                    {
                        this["PhaseSequence"].SetDisplayName(Strings.PhaseSequence);
                        break;
                    }
                case LVEmsPmsm.FunctionType.Pmsg:
                    {
                        switch ((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value)
                        {
                            case LVEmsPmsm.ControlModeEnum.Foc:
                                {
                                    this["AccRampPmsm"].SetDisplayName(Strings.AccRampFoc);
                                    this["DecRampPmsm"].SetDisplayName(Strings.DecRampFoc);
                                    break;
                                }
                            case LVEmsPmsm.ControlModeEnum.Vf:
                                {
                                    this["AccRampPmsm"].SetDisplayName(Strings.AccRampVf);
                                    this["DecRampPmsm"].SetDisplayName(Strings.DecRampVf);
                                    break;
                                }
                        }
                        break;
                    }
                case LVEmsPmsm.FunctionType.Pmsm:
                case LVEmsPmsm.FunctionType.Mppt:
                    {
                        break;
                    }
            }
        }



        /// <summary>
        /// Each setting change is written to the controller first. Then dependent settings, ranges,
        /// labels, choice lists and visibility are adjusted for the property that changed. Several
        /// branches assign other settings' values, which can raise further change events through
        /// the same handler.
        /// </summary>
        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            CydeRexModule pmsmModule = CydeRex.GetApp().Module;
            CydeRexModuleForm pmsmForm = (CydeRexModuleForm)pmsmModule.ModuleForm;

            // Captured on entry, before any of the adjustments below. The PhaseSequence branch
            // tests these values to decide whether Bypass applies.
            LVEmsPmsm.FunctionType oldType = (LVEmsPmsm.FunctionType)this["PmsmType"].Value;
            LVEmsPmsm.ControlModeEnum oldControl = (LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value;

            // Refusing Mppt when it is disabled resets the type to RefPmsm and returns before
            // WriteSetting, so the refused type is not sent by this call.
            if ((args.Setting.PropertyName == "PmsmType") && ((LVEmsPmsm.FunctionType)this["PmsmType"].Value == LVEmsPmsm.FunctionType.Mppt)
                        && (!pmsgEnabled))
            {
                MessageBox.Show(Strings.MsgNoModuleAvailableForPMSG, Strings.LKEY_102);
                this["PmsmType"].Value = LVEmsPmsm.FunctionType.RefPmsm;
                return;
            }
            else
            {
                WriteSetting(args.Setting.PropertyName);
            }
                

            switch (args.Setting.PropertyName)
            {
                // A mode change starts the range timer and sets fctChanged, so the next tick can
                // prompt for ranges. UpdateInitValue then resets values for the new mode before
                // the categories, names, choice lists and visibility follow it.
                case "ControlMode":
                    {
                        this.rangeTimer.Start();

                        this.fctChanged = true;
                        UpdateInitValue();
                        UpdateCategories();
                        UpdateDisplayName();
                        UpdateAllowedValue();
                        UpdateInterface();
                        break;
                    }
                case "PhaseSequence":
                    {
                        // Bypass handling applies only to Pmsg under Foc and to Mppt. In other
                        // cases a phase-sequence change just writes the value.
                        if ((oldType == LVEmsPmsm.FunctionType.Pmsg && oldControl == LVEmsPmsm.ControlModeEnum.Foc)
                            || oldType == LVEmsPmsm.FunctionType.Mppt)
                        {
                            if ((LVEmsPmsm.PhaseSequenceEnum)this["PhaseSequence"].Value == LVEmsPmsm.PhaseSequenceEnum.Bypass)
                            {
                                // Bypass allows negative speed: the range becomes -6000 to 6000,
                                // and the external input is digital. Any non-Software command
                                // input is moved to ExternalDigital so that the value stays inside
                                // the new choice list.
                                this["SpeedCommand"].Up = 6000;
                                this["SpeedCommand"].Bottom = -6000;
                                this["CommandInput"].AllowedEnumValues = new object[]
                                {
                                    LVEmsPmsm.CommandInputEnum.Software,
                                    LVEmsPmsm.CommandInputEnum.ExternalDigital
                                };
                                if ((LVEmsPmsm.CommandInputEnum)this["CommandInput"].Value != LVEmsPmsm.CommandInputEnum.Software)
                                {
                                    this["CommandInput"].Value = LVEmsPmsm.CommandInputEnum.ExternalDigital;
                                }
                            }
                            else
                            {
                                // Leaving Bypass restores 0 to 6000 and clamps a negative speed.
                                // For example, -1500 becomes 0. The external input switches to
                                // ExternalAnalog in the same way.
                                this["SpeedCommand"].Up = 6000;
                                this["SpeedCommand"].Bottom = 0;
                                if ((int)this["SpeedCommand"].Value < 0)
                                {
                                    this["SpeedCommand"].Value = 0;
                                }
                                this["CommandInput"].AllowedEnumValues = new object[]
                                {
                                    LVEmsPmsm.CommandInputEnum.Software,
                                    LVEmsPmsm.CommandInputEnum.ExternalAnalog
                                };
                                if ((LVEmsPmsm.CommandInputEnum)this["CommandInput"].Value != LVEmsPmsm.CommandInputEnum.Software)
                                {
                                    this["CommandInput"].Value = LVEmsPmsm.CommandInputEnum.ExternalAnalog;
                                }
                            }
                            // The first knob on the graphic panel is refreshed after its range or
                            // choice list may have changed.
                            pmsmForm.PmsmGraphicPanel.UpdateFirstKnobSetting();
                        }
                        break;
                    }
                // For these settings, writing to the controller, done above, is all the handler
                // does.
                case "SwitchingFrequency":
                case "DutyCycle":
                case "Frequency":
                case "KneeVoltage":
                case "KneeFrequency":
                case "BoostVoltage":
                case "ModulationType":
                case "AccRampPmsm":
                case "DecRampPmsm":
                case "SpeedCommand":
                case "Q1":
                case "Q4":
                case "Q2":
                case "Q5":
                case "Q3":
                case "Q6":
                    {
                        break;
                    }

                // Start and Stop change which settings may be edited, so only the read-only flags
                // are recomputed.
                case "StartStop":
                    {
                        UpdateReadOnly();
                        break;
                    }
                // The panel knobs are refreshed before the settings chain, and UpdateInterface
                // refreshes them again at the end. Unlike a function or mode change, values are
                // not reset to their initial state here.
                case "MPPTracker":
                    {
                        pmsmForm.PmsmGraphicPanel.UpdateFirstKnobSetting();
                        pmsmForm.PmsmGraphicPanel.UpdateKnobsAndMetersPosition();
                        UpdateCategories();
                        UpdateDisplayName();
                        UpdateAllowedValue();
                        UpdateInterface();
                        break;
                    }
                case "CommandInput":
                    {
                        pmsmForm.PmsmGraphicPanel.UpdateFirstKnobSetting();
                        pmsmForm.PmsmGraphicPanel.UpdateKnobsAndMetersPosition();
                        UpdateCategories();
                        UpdateDisplayName();
                        UpdateAllowedValue();
                        UpdateInterface();
                        break;
                    }
                case "PmsmType":
                    {
                        // The timer is stopped first and restarted below only for Pmsg and Mppt.
                        // RefPmsm and Pmsm therefore leave it stopped, and a tick already queued
                        // for the UI thread is dropped by the Enabled check in OnTimerRange.
                        this.rangeTimer.Stop();

                        this.fctChanged = true;

                        switch ((LVEmsPmsm.FunctionType)this["PmsmType"].Value)
                        {
                            case LVEmsPmsm.FunctionType.RefPmsm:
                                {
                                    this["Frequency"].Up = 400f;
                                    this["Frequency"].Bottom = 0f;
                                    break;
                                }
                            case LVEmsPmsm.FunctionType.Pmsm:
                                {
                                    // Assigning ControlMode here can raise its own change event
                                    // and run the ControlMode branch of this handler, including
                                    // restarting the timer.
                                    this["ControlMode"].Value = LVEmsPmsm.ControlModeEnum.VfPwm;
                                    break;
                                }
                            case LVEmsPmsm.FunctionType.Pmsg:
                                {
                                    // Pmsg starts in Vf with the frequency range narrowed to 0 to
                                    // 300. The timer is restarted so that the encoder check runs
                                    // for the new function.
                                    this["ControlMode"].Value = LVEmsPmsm.ControlModeEnum.Vf;
                                    this["Frequency"].Up = 300f;
                                    this["Frequency"].Bottom = 0f;
                                    this.rangeTimer.Start();

                                    break;
                                }
                            case LVEmsPmsm.FunctionType.Mppt:
                                {
                                    this.rangeTimer.Start();
                                    break;
                                }
                        }

                        // UpdateInitValue runs after the function-specific changes above, so it
                        // sees the mode forced there. UpdateAllowedValue runs after it, so the
                        // lists are rebuilt around the values just set, and UpdateInterface runs
                        // last to refresh the panel.
                        UpdateInitValue();
                        UpdateCategories();
                        UpdateDisplayName();
                        UpdateAllowedValue();
                        UpdateInterface();

                        break;
                    }
            }
        }



        #region Init Value
        /**
         * @brief Update the initial value of the different setting.
         */
        private void UpdateInitValue()
        {
            // Common resets come first: stopped, 20000 Hz, Forward, and every Q at NoChange. The
            // switch below then overrides them for each function. Pmsg under Foc and Mppt keep
            // these common values.
            this["StartStop"].Value = StartStopStatus.Stop;
            this["SwitchingFrequency"].Value = 20000; //Hz
            this["PhaseSequence"].Value = LVEmsPmsm.PhaseSequenceEnum.Forward;
            this["Q1"].Value = LVEmsPmsm.QState.NoChange;
            this["Q2"].Value = LVEmsPmsm.QState.NoChange;
            this["Q3"].Value = LVEmsPmsm.QState.NoChange;
            this["Q4"].Value = LVEmsPmsm.QState.NoChange;
            this["Q5"].Value = LVEmsPmsm.QState.NoChange;
            this["Q6"].Value = LVEmsPmsm.QState.NoChange;

            switch ((LVEmsPmsm.FunctionType)this["PmsmType"].Value)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                    {
                        // RefPmsm uses ABC and NoPwm. These two values are in the RefPmsm choice
                        // lists set by UpdateAllowedValue, and Forward and NoChange are not.
                        this["PhaseSequence"].Value = LVEmsPmsm.PhaseSequenceEnum.ABC;
                        this["Frequency"].Up = 400f;
                        this["Frequency"].Bottom = 0f;
                        this["Frequency"].Value = 60.0f;
                        this["Q1"].Value = LVEmsPmsm.QState.NoPwm;
                        this["Q2"].Value = LVEmsPmsm.QState.NoPwm;
                        this["Q3"].Value = LVEmsPmsm.QState.NoPwm;
                        this["Q4"].Value = LVEmsPmsm.QState.NoPwm;
                        this["Q5"].Value = LVEmsPmsm.QState.NoPwm;
                        this["Q6"].Value = LVEmsPmsm.QState.NoPwm;
                        break;
                    }
                case LVEmsPmsm.FunctionType.Pmsm:
                    {
                        switch ((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value)
                        {
                            // For Pmsm the Q states follow the mode: NoPwm for VfPwm and Pwm for
                            // VfOpenLoop. Each matches the third choice UpdateAllowedValue offers
                            // for that mode.
                            case LVEmsPmsm.ControlModeEnum.VfPwm:
                                {
                                    this["Q1"].Value = LVEmsPmsm.QState.NoPwm;
                                    this["Q2"].Value = LVEmsPmsm.QState.NoPwm;
                                    this["Q3"].Value = LVEmsPmsm.QState.NoPwm;
                                    this["Q4"].Value = LVEmsPmsm.QState.NoPwm;
                                    this["Q5"].Value = LVEmsPmsm.QState.NoPwm;
                                    this["Q6"].Value = LVEmsPmsm.QState.NoPwm;
                                    break;
                                }

                            case LVEmsPmsm.ControlModeEnum.VfOpenLoop:
                                {
                                    this["Q1"].Value = LVEmsPmsm.QState.Pwm;
                                    this["Q2"].Value = LVEmsPmsm.QState.Pwm;
                                    this["Q3"].Value = LVEmsPmsm.QState.Pwm;
                                    this["Q4"].Value = LVEmsPmsm.QState.Pwm;
                                    this["Q5"].Value = LVEmsPmsm.QState.Pwm;
                                    this["Q6"].Value = LVEmsPmsm.QState.Pwm;
                                    break;
                                }
                        }
                        break;
                    }
                case LVEmsPmsm.FunctionType.Pmsg:
                    {
                        switch ((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value)
                        {
                            case LVEmsPmsm.ControlModeEnum.Vf:
                                {
                                    // Repeats the switching-frequency reset and restores the 0 to
                                    // 300 frequency range with 60 as the value. These are the same
                                    // bounds OnSettingsChanged sets when Pmsg is chosen.
                                    this["SwitchingFrequency"].Value = 20000; //Hz
                                    this["Frequency"].Up = 300f;
                                    this["Frequency"].Bottom = 0f;
                                    this["Frequency"].Value = 60.0f;
                                    break;
                                }
                        }
                        break;
                    }
            }
        }
        #endregion


        #region Read Only Value
        /*
         * @brief Update the read only value of the different setting.
         */
        private void UpdateReadOnly()
        {
            // While running, switching frequency and phase sequence are locked. They unlock as
            // soon as StartStop returns to Stop.
            this["SwitchingFrequency"].ReadOnly = ((StartStopStatus)this["StartStop"].Value == StartStopStatus.Start);
            this["PhaseSequence"].ReadOnly = ((StartStopStatus)this["StartStop"].Value == StartStopStatus.Start);

            LVEmsPmsm.FunctionType oType = (LVEmsPmsm.FunctionType)this["PmsmType"].Value;

            // Only Pmsg in Vf mode also locks ModulationType. Every other function and mode leaves
            // that flag untouched.
            switch (oType)
            {
                case LVEmsPmsm.FunctionType.Pmsg:
                    {
                        LVEmsPmsm.ControlModeEnum oCM = (LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value;

                        switch (oCM)
                        {
                            case LVEmsPmsm.ControlModeEnum.Vf:
                                {
                                    this["ModulationType"].ReadOnly = ((StartStopStatus)this["StartStop"].Value == StartStopStatus.Start);
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #endregion


        #region Update Categories
        /**
         * @brief Update the different categories.
         */
        private void UpdateCategories()
        {
            // Every movable setting is first put back in its default category. Leaving a function
            // therefore undoes that function's moves before the switch applies the new function's
            // moves.
            this["DutyCycle"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                             FunctionSettingsOrder);
            this["AccRampPmsm"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                               FunctionSettingsOrder);
            this["DecRampPmsm"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                               FunctionSettingsOrder);
            this["SpeedCommand"].ChangeCategory(Strings.FctPmsmSpeedControl, "FctPmsmSpeedControl",
                                                SpeedControlOrder);
            this["SpeedKp"].ChangeCategory(Strings.FctPmsmSpeedControl, "FctPmsmSpeedControl",
                                           SpeedControlOrder);
            this["SpeedKi"].ChangeCategory(Strings.FctPmsmSpeedControl, "FctPmsmSpeedControl",
                                           SpeedControlOrder);
            this["PMSMId"].ChangeCategory(Strings.FctPmsmFieldOrientedControl, "FctPmsmFieldOrientedControl",
                                          FieldOrientedControlOrder);
            this["PMSMIq"].ChangeCategory(Strings.FctPmsmFieldOrientedControl, "FctPmsmFieldOrientedControl",
                                          FieldOrientedControlOrder);
            this["FluxKp"].ChangeCategory(Strings.FctPmsmFieldOrientedControl, "FctPmsmFieldOrientedControl",
                                          FieldOrientedControlOrder);
            this["FluxKi"].ChangeCategory(Strings.FctPmsmFieldOrientedControl, "FctPmsmFieldOrientedControl",
                                          FieldOrientedControlOrder);
            this["TorqueKp"].ChangeCategory(Strings.FctPmsmFieldOrientedControl, "FctPmsmFieldOrientedControl",
                                          FieldOrientedControlOrder);
            this["TorqueKi"].ChangeCategory(Strings.FctPmsmFieldOrientedControl, "FctPmsmFieldOrientedControl",
                                          FieldOrientedControlOrder);
            this["Q1"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                      FunctionSettingsOrder);
            this["Q2"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                      FunctionSettingsOrder);
            this["Q3"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                      FunctionSettingsOrder);
            this["Q4"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                      FunctionSettingsOrder);
            this["Q5"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                      FunctionSettingsOrder);
            this["Q6"].ChangeCategory(Strings.LKEY_125, "LKEY_125",
                                      FunctionSettingsOrder);
            switch ((LVEmsPmsm.FunctionType)this["PmsmType"].Value)
            {
                case LVEmsPmsm.FunctionType.Pmsg:
                    {
                        LVEmsPmsm.ControlModeEnum oCM = (LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value;

                        switch (oCM)
                        {
                            case LVEmsPmsm.ControlModeEnum.Vf:
                                {
                                    break;
                                }

                            // Under Pmsg with Foc, the Q settings move to the PWM-inverter group
                            // and the ramps move into the speed-control group. Vf keeps the
                            // defaults.
                            case LVEmsPmsm.ControlModeEnum.Foc:
                                {
                                    this["Q1"].ChangeCategory(Strings.FctPmsmPwmInverter, "FctPmsmPwmInverter",
                                                              PWMInverterOrder);
                                    this["Q2"].ChangeCategory(Strings.FctPmsmPwmInverter, "FctPmsmPwmInverter",
                                                              PWMInverterOrder);
                                    this["Q3"].ChangeCategory(Strings.FctPmsmPwmInverter, "FctPmsmPwmInverter",
                                                              PWMInverterOrder);
                                    this["Q4"].ChangeCategory(Strings.FctPmsmPwmInverter, "FctPmsmPwmInverter",
                                                              PWMInverterOrder);
                                    this["Q5"].ChangeCategory(Strings.FctPmsmPwmInverter, "FctPmsmPwmInverter",
                                                              PWMInverterOrder);
                                    this["Q6"].ChangeCategory(Strings.FctPmsmPwmInverter, "FctPmsmPwmInverter",
                                                              PWMInverterOrder);

                                    this["AccRampPmsm"].ChangeCategory(Strings.FctPmsmSpeedControl, "FctPmsmSpeedControl",
                                                              SpeedControlOrder);                                    
                                    this["DecRampPmsm"].ChangeCategory(Strings.FctPmsmSpeedControl, "FctPmsmSpeedControl",
                                                              SpeedControlOrder);
                                    break;
                                }
                        }
                        break;
                    }
                case LVEmsPmsm.FunctionType.Mppt:
                    {
                        // Mppt moves the speed, field-oriented and Q settings into categories
                        // keyed with the Pmsg prefix, keeping the same order numbers so that the
                        // group positions are unchanged.
                        this["SpeedCommand"].ChangeCategory(Strings.FctPmsgSpeedControl, "FctPmsgSpeedControl",
                                                            SpeedControlOrder);
                        this["SpeedKp"].ChangeCategory(Strings.FctPmsgSpeedControl, "FctPmsgSpeedControl",
                                                       SpeedControlOrder);
                        this["SpeedKi"].ChangeCategory(Strings.FctPmsgSpeedControl, "FctPmsgSpeedControl",
                                                       SpeedControlOrder);
                        this["PMSMId"].ChangeCategory(Strings.FctPmsgFieldOrientedControl, "FctPmsgFieldOrientedControl",
                                                      FieldOrientedControlOrder);
                        this["PMSMIq"].ChangeCategory(Strings.FctPmsgFieldOrientedControl, "FctPmsgFieldOrientedControl",
                                                      FieldOrientedControlOrder);
                        this["FluxKp"].ChangeCategory(Strings.FctPmsgFieldOrientedControl, "FctPmsgFieldOrientedControl",
                                                      FieldOrientedControlOrder);
                        this["FluxKi"].ChangeCategory(Strings.FctPmsgFieldOrientedControl, "FctPmsgFieldOrientedControl",
                                                      FieldOrientedControlOrder);
                        this["TorqueKp"].ChangeCategory(Strings.FctPmsgFieldOrientedControl, "FctPmsgFieldOrientedControl",
                                                        FieldOrientedControlOrder);
                        this["TorqueKi"].ChangeCategory(Strings.FctPmsgFieldOrientedControl, "FctPmsgFieldOrientedControl",
                                                        FieldOrientedControlOrder);

                        this["Q1"].ChangeCategory(Strings.FctPmsgPwmInverter, "FctPmsgPwmInverter",
                                                  PWMInverterOrder);
                        this["Q2"].ChangeCategory(Strings.FctPmsgPwmInverter, "FctPmsgPwmInverter",
                                                  PWMInverterOrder);
                        this["Q3"].ChangeCategory(Strings.FctPmsgPwmInverter, "FctPmsgPwmInverter",
                                                  PWMInverterOrder);
                        this["Q4"].ChangeCategory(Strings.FctPmsgPwmInverter, "FctPmsgPwmInverter",
                                                  PWMInverterOrder);
                        this["Q5"].ChangeCategory(Strings.FctPmsgPwmInverter, "FctPmsgPwmInverter",
                                                  PWMInverterOrder);
                        this["Q6"].ChangeCategory(Strings.FctPmsgPwmInverter, "FctPmsgPwmInverter",
                                                  PWMInverterOrder);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #endregion


        #region Update Allowed Value
        /*
         * @brief Update the allowed value.
         */
        private void UpdateAllowedValue()
        {
            // Defaults come first and the switch replaces only what differs for each function. As
            // a result, Pmsg in Vf mode keeps Forward, Reverse, Software, ExternalAnalog, and
            // NoChange as the Q third choice.
            this["PhaseSequence"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.PhaseSequenceEnum.Forward,
                LVEmsPmsm.PhaseSequenceEnum.Reverse
            };

            this["CommandInput"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.CommandInputEnum.Software,
                LVEmsPmsm.CommandInputEnum.ExternalAnalog
            };

            // Off and SwitchTop are offered in every Q list. Only the third entry varies:
            // NoChange, NoPwm or Pwm. It always equals what UpdateInitValue just assigned, so the
            // current value stays inside the list.
            this["Q1"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.QState.Off,
                LVEmsPmsm.QState.SwitchTop,
                LVEmsPmsm.QState.NoChange
            };

            this["Q2"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.QState.Off,
                LVEmsPmsm.QState.SwitchTop,
                LVEmsPmsm.QState.NoChange
            };

            this["Q3"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.QState.Off,
                LVEmsPmsm.QState.SwitchTop,
                LVEmsPmsm.QState.NoChange
            };

            this["Q4"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.QState.Off,
                LVEmsPmsm.QState.SwitchTop,
                LVEmsPmsm.QState.NoChange
            };

            this["Q5"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.QState.Off,
                LVEmsPmsm.QState.SwitchTop,
                LVEmsPmsm.QState.NoChange
            };

            this["Q6"].AllowedEnumValues = new object[]
            {
                LVEmsPmsm.QState.Off,
                LVEmsPmsm.QState.SwitchTop,
                LVEmsPmsm.QState.NoChange
            };

            switch ((LVEmsPmsm.FunctionType)this["PmsmType"].Value)
            {
                case LVEmsPmsm.FunctionType.RefPmsm:
                    {
                        this["PhaseSequence"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.PhaseSequenceEnum.ABC,
                            LVEmsPmsm.PhaseSequenceEnum.CBA
                        };
                    
                        this["Q1"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.QState.Off,
                            LVEmsPmsm.QState.SwitchTop,
                            LVEmsPmsm.QState.NoPwm
                        };

                        this["Q2"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.QState.Off,
                            LVEmsPmsm.QState.SwitchTop,
                            LVEmsPmsm.QState.NoPwm
                        };

                        this["Q3"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.QState.Off,
                            LVEmsPmsm.QState.SwitchTop,
                            LVEmsPmsm.QState.NoPwm
                        };

                        this["Q4"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.QState.Off,
                            LVEmsPmsm.QState.SwitchTop,
                            LVEmsPmsm.QState.NoPwm
                        };

                        this["Q5"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.QState.Off,
                            LVEmsPmsm.QState.SwitchTop,
                            LVEmsPmsm.QState.NoPwm
                        };

                        this["Q6"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.QState.Off,
                            LVEmsPmsm.QState.SwitchTop,
                            LVEmsPmsm.QState.NoPwm
                        };

                        break;
                    }

                case LVEmsPmsm.FunctionType.Pmsm:
                    {
                        // Pmsm restricts the mode to VfPwm and VfOpenLoop, and the Q third choice
                        // follows the current mode. Switching between these two modes re-runs this
                        // method through the ControlMode branch of OnSettingsChanged.
                        this["ControlMode"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.ControlModeEnum.VfPwm,
                            LVEmsPmsm.ControlModeEnum.VfOpenLoop
                        };

                        switch ((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value)
                        {
                            case LVEmsPmsm.ControlModeEnum.VfPwm:
                                {
                                    this["Q1"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.NoPwm
                                    };

                                    this["Q2"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.NoPwm
                                    };

                                    this["Q3"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.NoPwm
                                    };

                                    this["Q4"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.NoPwm
                                    };

                                    this["Q5"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.NoPwm
                                    };

                                    this["Q6"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.NoPwm
                                    };
                                    break;
                                }

                            case LVEmsPmsm.ControlModeEnum.VfOpenLoop:
                                {
                                    this["Q1"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.Pwm
                                    };

                                    this["Q2"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.Pwm
                                    };

                                    this["Q3"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.Pwm
                                    };

                                    this["Q4"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.Pwm
                                    };

                                    this["Q5"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.Pwm
                                    };

                                    this["Q6"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.QState.Off,
                                        LVEmsPmsm.QState.SwitchTop,
                                        LVEmsPmsm.QState.Pwm
                                    };
                                    break;
                                }
                        }
                        break;
                    }
                case LVEmsPmsm.FunctionType.Pmsg:
                    {
                        // Pmsg restricts the mode to Vf and Foc. Bypass and the digital command
                        // input are offered only under Foc. This matches the Bypass handling in
                        // OnSettingsChanged.
                        this["ControlMode"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.ControlModeEnum.Vf,
                            LVEmsPmsm.ControlModeEnum.Foc
                        };

                        switch ((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value)
                        {
                            case LVEmsPmsm.ControlModeEnum.Vf:
                                break;
                            case LVEmsPmsm.ControlModeEnum.Foc:
                                {
                                    this["PhaseSequence"].AllowedEnumValues = new object[]
                                    {
                                        LVEmsPmsm.PhaseSequenceEnum.Forward,
                                        LVEmsPmsm.PhaseSequenceEnum.Reverse,
                                        LVEmsPmsm.PhaseSequenceEnum.Bypass
                                    };

                                    if ((LVEmsPmsm.PhaseSequenceEnum)this["PhaseSequence"].Value == LVEmsPmsm.PhaseSequenceEnum.Bypass)
                                    {
                                        this["CommandInput"].AllowedEnumValues = new object[]
                                        {
                                            LVEmsPmsm.CommandInputEnum.Software,
                                            LVEmsPmsm.CommandInputEnum.ExternalDigital
                                        };
                                    }
                                    break;
                                }

                        }

                        break;
                    }

                case LVEmsPmsm.FunctionType.Mppt:                
                    {
                        // Mppt adds Bypass to the phase-sequence choices regardless of
                        // ControlMode.
                        this["PhaseSequence"].AllowedEnumValues = new object[]
                        {
                            LVEmsPmsm.PhaseSequenceEnum.Forward,
                            LVEmsPmsm.PhaseSequenceEnum.Reverse,
                            LVEmsPmsm.PhaseSequenceEnum.Bypass
                        };
                        break;
                    }
            }
        }
        #endregion


        #region Update Interface
        /*
         * @brief Update the user interface.
         */
        private void UpdateInterface()
        {
            // Every setting that depends on the function is hidden first, and then only the ones
            // the current function and mode use are shown. PmsmType and StartStop are not in the
            // hide list, so their visibility is never changed here.
            CydeRexModule pmsmModule = CydeRex.GetApp().Module;
            
            CydeRexModuleForm thisForm = (CydeRexModuleForm)pmsmModule.ModuleForm;

            this["ControlMode"].Visible = false;
            this["SwitchingFrequency"].Visible = false;
            this["PhaseSequence"].Visible = false;
            this["DutyCycle"].Visible = false;
            this["Frequency"].Visible = false;
            this["KneeVoltage"].Visible = false;
            this["KneeFrequency"].Visible = false;
            this["BoostVoltage"].Visible = false;
            this["ModulationType"].Visible = false;
            this["MPPTracker"].Visible = false;
            this["CommandInput"].Visible = false;
            this["AccRampPmsm"].Visible = false;
            this["DecRampPmsm"].Visible = false;
            this["SpeedCommand"].Visible = false;
            this["SpeedKp"].Visible = false;
            this["SpeedKi"].Visible = false;
            this["PMSMId"].Visible = false;
            this["PMSMIq"].Visible = false;
            this["FluxKp"].Visible = false;
            this["FluxKi"].Visible = false;
            this["TorqueKp"].Visible = false;
            this["TorqueKi"].Visible = false;
            this["Q1"].Visible = false;
            this["Q2"].Visible = false;
            this["Q3"].Visible = false;
            this["Q4"].Visible = false;
            this["Q5"].Visible = false;
            this["Q6"].Visible = false;

            // Reads the backing field, which holds the same value the PmsmType setter stored.
            switch (pmsmType)
            {                
                case LVEmsPmsm.FunctionType.RefPmsm:
                    {
                        this["PhaseSequence"].Visible = true;
                        this["Frequency"].Visible = true;
                        this["Q1"].Visible = true;
                        this["Q2"].Visible = true;
                        this["Q3"].Visible = true;
                        this["Q4"].Visible = true;
                        this["Q5"].Visible = true;
                        this["Q6"].Visible = true;
                        break;
                    }
                            
                case LVEmsPmsm.FunctionType.Pmsm:
                    {
                        this["ControlMode"].Visible = true;
                        this["PhaseSequence"].Visible = true;

                        LVEmsPmsm.ControlModeEnum oCM = (LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value;

                        switch (oCM)
                        {
                            case LVEmsPmsm.ControlModeEnum.VfOpenLoop:
                                {
                                    this["SwitchingFrequency"].Visible = true;
                                    this["DutyCycle"].Visible = true;
                                    this["AccRampPmsm"].Visible = true;
                                    this["DecRampPmsm"].Visible = true;
                                    break;
                                }

                            default:
                                {
                                    break;
                                }
                        }
                        break;
                    }

                case LVEmsPmsm.FunctionType.Pmsg:
                    {
                        this["ControlMode"].Visible = true;
                        this["SwitchingFrequency"].Visible = true;

                        switch ((LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value)
                        {
                            case LVEmsPmsm.ControlModeEnum.Vf:
                                {
                                    this["Frequency"].Visible = true;
                                    this["KneeVoltage"].Visible = true;
                                    this["KneeFrequency"].Visible = true;
                                    this["BoostVoltage"].Visible = true;
                                    this["ModulationType"].Visible = true;
                                    break;
                                }
                            case LVEmsPmsm.ControlModeEnum.Foc:
                                {
                                    this["CommandInput"].Visible = true;
                                    // Under Foc, SpeedCommand is shown only for a Software command
                                    // input, because an external input supplies the speed instead.
                                    if ((LVEmsPmsm.CommandInputEnum)this["CommandInput"].Value == LVEmsPmsm.CommandInputEnum.Software)
                                    {
                                        this["SpeedCommand"].Visible = true;
                                    }
                                    this["SpeedKp"].Visible = true;
                                    this["SpeedKi"].Visible = true;
                                    this["PMSMIq"].Visible = true;
                                    this["PMSMId"].Visible = true;
                                    this["FluxKp"].Visible = true;
                                    this["FluxKi"].Visible = true;
                                    this["TorqueKp"].Visible = true;
                                    this["TorqueKi"].Visible = true;
                                    break;
                                }
                        }
                        // These three settings are shown for Pmsg in any control mode, after the
                        // mode-specific ones above.
                        this["PhaseSequence"].Visible = true;
                        this["AccRampPmsm"].Visible = true;
                        this["DecRampPmsm"].Visible = true;
                        break;
                    }

                case LVEmsPmsm.FunctionType.Mppt:
                    {
                        this["SwitchingFrequency"].Visible = true;
                        this["PhaseSequence"].Visible = true;
                        this["MPPTracker"].Visible = true;
                        // Mppt shows SpeedCommand only when the tracker is Manual. The speed and
                        // current-loop gains are shown in every tracker mode.
                        if ((LVEmsPmsm.MPPTrackerEnum)this["MPPTracker"].Value == LVEmsPmsm.MPPTrackerEnum.Manual)
                        {                            
                            this["SpeedCommand"].Visible = true;
                        }
                        this["SpeedKp"].Visible = true;
                        this["SpeedKi"].Visible = true;
                        this["PMSMIq"].Visible = true;
                        this["PMSMId"].Visible = true;
                        this["FluxKp"].Visible = true;
                        this["FluxKi"].Visible = true;
                        this["TorqueKp"].Visible = true;
                        this["TorqueKi"].Visible = true;
                        break;
                    }
            }

            // The graphic panel is refreshed after visibility changes, so its knobs and start
            // button reflect the settings just shown or hidden.
            thisForm.PmsmGraphicPanel.UpdateFirstKnobSetting();
            thisForm.PmsmGraphicPanel.UpdateSecondKnobSetting();
            thisForm.PmsmGraphicPanel.UpdateStartStopPwm();
            thisForm.PmsmGraphicPanel.UpdateKnobsAndMetersPosition();
        }
        #endregion

        #region Add for verify range error


        /// <summary>
        /// This timer callback arrives on a thread-pool thread and goes on on the form's thread,
        /// which owns the controls and the prompt. It disables start and offers a range update
        /// until the required ranges and encoder are present.
        /// </summary>
        private void OnTimerRange(Object source,ElapsedEventArgs e)
        {
            CydeRex fApp = CydeRex.GetApp();
            // BeginInvoke queues this same method with the same arguments on the main form's
            // thread and returns at once. The queued call finds InvokeRequired false and runs the
            // body below.
            if (fApp.MainForm.InvokeRequired)
            {
                fApp.MainForm.BeginInvoke(new ElapsedEventHandler(OnTimerRange), source, e);
                return;
            }
            // A tick queued before the timer was stopped (a function without range checks) must not
            // restart it below.
            if (!rangeTimer.Enabled)
                return;
            RaltaLia.LVModule pmsmModule = CydeRex.GetApp().Module;

            CydeRexModuleForm pmsmForm = (CydeRexModuleForm)pmsmModule.ModuleForm;
            LVEmsPmsm.FunctionType pmsmFunction= (LVEmsPmsm.FunctionType)this["PmsmType"].Value;
            LVEmsPmsm.ControlModeEnum pmsmControl= (LVEmsPmsm.ControlModeEnum)this["ControlMode"].Value;
            
            RaltaLia.AcqInterfaces.IFactory factory = pmsmModule.AcqFactory;

            IEmsDaiController daiController = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);

            // The timer is paused while this body runs, because a modal MessageBox below could
            // otherwise let further ticks pile up. It is restarted at the end.
            rangeTimer.Stop();

            // The UI culture is set so that the message strings are localized.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(LVLanguage.GetLanguage());
            
            // Input range settings and the encoder setting are read from the controller on every
            // tick, so a change made on the hardware side shows up within about one second.
            LVEmsGlobal.InputRangeI rangeI1 = daiController.GetInputRangeSettingI(0);
            LVEmsGlobal.InputRangeE rangeE2 = daiController.GetInputRangeSettingE(1);
            LVEmsGlobal.InputRangeI rangeI2 = daiController.GetInputRangeSettingI(1);
            LVEmsGlobal.InputRangeE rangeE3 = daiController.GetInputRangeSettingE(2);
            LVEmsGlobal.InputRangeI rangeI3 = daiController.GetInputRangeSettingI(2);
            LVEmsGlobal.InputRangeE rangeE4 = daiController.GetInputRangeSettingE(3);
            LVEmsGlobal.InputRangeI rangeI4 = daiController.GetInputRangeSettingI(3);
            LVEmsGlobal.EncoderEnum encoder = daiController.GetEncoderPPR();
            // RefPmsm and Pmsm need no range or encoder check, so start is always available for
            // them.
            if((pmsmFunction==LVEmsPmsm.FunctionType.RefPmsm))
            {
                this["StartStop"].ReadOnly = false;
                pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = true;
            }
            else if(pmsmFunction==LVEmsPmsm.FunctionType.Pmsm)
            {
                this["StartStop"].ReadOnly = false;
                pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = true;
            }
            else if(pmsmFunction==LVEmsPmsm.FunctionType.Pmsg)
            {
                if(pmsmControl==LVEmsPmsm.ControlModeEnum.Vf)
                {
                    // Pmsg in Vf mode checks only the encoder, which must be Q2048, and ignores
                    // the input ranges.
                    if (encoder != LVEmsGlobal.EncoderEnum.Q2048)
                    {
                        // Only a value other than Stop is overwritten, so an already stopped
                        // setting is not assigned again on every tick.
                        if ((StartStopStatus)this["StartStop"].Value != StartStopStatus.Stop)
                        {
                            this["StartStop"].Value = StartStopStatus.Stop;
                        }
                        this["StartStop"].ReadOnly = true;
                        pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = false;
                        // The request happens only on the first failing tick after a function or
                        // mode change. Later failing ticks just keep start disabled.
                        if (this.fctChanged)
                        {
                            fctChanged = false;
                            // If this module's DAI is open, the user is asked Yes or No before the
                            // request. Otherwise the encoder-only range update is requested
                            // without asking.
                            if (daiOpened)
                            {
                                String message = Strings.WarningEncoder2048 + "\n\n" + Strings.RangeChangingOption;
                                DialogResult dialogRes =
                                    MessageBox.Show(pmsmForm, message, Strings.LKEY_120, MessageBoxButtons.YesNo);
                                if (dialogRes == DialogResult.Yes)
                                {
                                    fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.OnlyEncPmsg, this.module9063Index);
                                }
                            }
                            else
                            {
                                fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.OnlyEncPmsg, this.module9063Index);
                            }
                        }
                    }
                    else
                    {
                        this["StartStop"].ReadOnly = false;
                        pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = true;
                    }
                }
                else if (!((rangeE4 == LVEmsGlobal.InputRangeE.Range_0_300V) && (rangeI3 == LVEmsGlobal.InputRangeI.Range_PlusMinus_5A) && (rangeI4 == LVEmsGlobal.InputRangeI.Range_PlusMinus_5A) && (encoder == LVEmsGlobal.EncoderEnum.Q2048)))
                {
                    // Reached for Pmsg in any mode other than Vf. Start stays disabled unless
                    // range E4 is 0 to 300 V, ranges I3 and I4 are plus or minus 5 A, and the
                    // encoder is Q2048, so one wrong item is enough. For example, I4 at another
                    // range disables start.
                    if ((StartStopStatus)this["StartStop"].Value != StartStopStatus.Stop)
                    {
                        this["StartStop"].Value = StartStopStatus.Stop;
                    }
                    this["StartStop"].ReadOnly = true;
                    pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = false;
                    if (this.fctChanged)
                    {
                        fctChanged = false;
                        if (daiOpened)
                        {
                            String message = Strings.WarningRangeE4HI3HI4HEncoder2048 + "\n\n" + Strings.RangeChangingOption;
                            DialogResult dialogRes =
                                  MessageBox.Show(pmsmForm, message, Strings.LKEY_120, MessageBoxButtons.YesNo);
                            if (dialogRes == DialogResult.Yes)
                            {
                                // On failure this branch requests the Module4 range selection, not
                                // the encoder-only selection used for Vf mode.
                                fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.Module4, this.module9063Index);
                            }
                        }
                        else
                        {
                            fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.Module4, this.module9063Index);
                        }
                    }        
                } 
                else
                {
                    this["StartStop"].ReadOnly = false;
                    pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = true;
                }
            }
            else if (pmsmFunction == LVEmsPmsm.FunctionType.Mppt)
            {
                // Mppt applies the same four-part check and the same Module4 request as Pmsg
                // outside Vf mode.
                if (!((rangeE4 == LVEmsGlobal.InputRangeE.Range_0_300V) && (rangeI3 == LVEmsGlobal.InputRangeI.Range_PlusMinus_5A) && (rangeI4 == LVEmsGlobal.InputRangeI.Range_PlusMinus_5A) && (encoder == LVEmsGlobal.EncoderEnum.Q2048)))
                {
                    if ((StartStopStatus)this["StartStop"].Value != StartStopStatus.Stop)
                    {
                        this["StartStop"].Value = StartStopStatus.Stop;
                    }
                    this["StartStop"].ReadOnly = true;
                    pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = false;
                    if (this.fctChanged)
                    {
                        fctChanged = false;
                        if (daiOpened)
                        {
                            String message = Strings.WarningRangeE4HI3HI4HEncoder2048 + "\n\n" + Strings.RangeChangingOption;
                            DialogResult dialogRes =
                                  MessageBox.Show(pmsmForm, message, Strings.LKEY_120, MessageBoxButtons.YesNo);
                            if (dialogRes == DialogResult.Yes)
                            {
                                fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.Module4, this.module9063Index);
                            }
                        }
                        else
                        {
                            fApp.SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection.Module4, this.module9063Index);
                        }
                    }
                }
                else
                {
                    this["StartStop"].ReadOnly = false;
                    pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = true;
                }
            }
            else
            {
                // Any other function value leaves start available.
                this["StartStop"].ReadOnly = false;
                pmsmForm.PmsmGraphicPanel.ButtonStartStop.Enabled = true;
            }

            // The timer is restarted after the checks, so checking repeats about every second for
            // as long as the function keeps it running.
            rangeTimer.Start();

            // Cleared after every tick, including passing ones. If the ranges are correct at the
            // first tick and change later, start is disabled but no request is made until the next
            // function or mode change.
            fctChanged= false;

        }
        #endregion

        /// <summary>
        /// Created in the constructor. It is started and stopped by OnSettingsChanged and paused
        /// and resumed by OnTimerRange itself.
        /// </summary>
        private System.Timers.Timer rangeTimer;
        /// <summary>
        /// Set by function or mode changes and by FctChanged. Cleared by OnTimerRange, which uses
        /// it to limit its range request to once per change.
        /// </summary>
        private bool fctChanged;
        /// <summary>
        /// Stored and returned by SetACNetwork and GetACNetwork only. It is not sent to the
        /// controller by WriteSetting.
        /// </summary>
        private LVEmsGlobal.ACNetwork acNetwork;
        /// <summary>
        /// Controller instance index used by WriteSetting, OnTimerRange and the range update
        /// requests. It is also compared against in SetDAIOpened.
        /// </summary>
        private int module9063Index = 0;
        /// <summary>
        /// True only between a SetDAIOpened call for this module's index and the next SetDAIClosed
        /// or non-matching SetDAIOpened. It decides whether OnTimerRange asks before requesting
        /// ranges.
        /// </summary>
        private bool daiOpened = false;

        /// <summary>
        /// Remembers whether the last type written was Mppt, so that WriteSetting reports the
        /// transition away from it exactly once.
        /// </summary>
        private bool lastTypePmsg = false;
        private LVEmsGlobal.InputRangeE rangeE4 = LVEmsGlobal.InputRangeE.Range_0_300V;
        private LVEmsGlobal.InputRangeI rangeI4 = LVEmsGlobal.InputRangeI.Range_PlusMinus_5A;
        /// <summary>
        /// Starts as true, so Mppt can be selected until EnablePmsg(false) is called.
        /// </summary>
        private bool pmsgEnabled = true;
        #endregion
    }
}
