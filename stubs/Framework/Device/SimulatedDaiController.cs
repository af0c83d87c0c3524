// Stand-in for the bench's data-acquisition interface modules (9063 DAI, 8960 turbine): a
// simulated controller. It keeps what is written to it, answers serial number, input ranges and
// encoder from its own state (the host stand-in or a test sets it), and on a refresh queues a
// data frame computed from what was written; the module reads the frames with ReadData.
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Simulation
{
    public class SimulatedDaiController : IEmsDaiController
    {
        /// <summary>Floats in a data frame.</summary>
        public const int FrameLength = 4;

        private readonly BlockingCollection<byte[]> frames = new BlockingCollection<byte[]>();

        public SimulatedDaiController(string serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public string SerialNumber { get; set; }
        public LVEmsGlobal.InputRangeE[] RangesE { get; } = new LVEmsGlobal.InputRangeE[4];
        public LVEmsGlobal.InputRangeI[] RangesI { get; } = new LVEmsGlobal.InputRangeI[4];
        public LVEmsGlobal.EncoderEnum Encoder { get; set; }
        public bool EncoderError { get; set; }
        public bool Opened { get; private set; }
        public LVEmsGlobal.ErrorType LastError { get; private set; }

        /// <summary>The last value written through each Set method, by method name.</summary>
        public ConcurrentDictionary<string, object> Written { get; } = new ConcurrentDictionary<string, object>();

        public T Get<T>(string method)
        {
            object value;
            return Written.TryGetValue(method, out value) ? (T)value : default(T);
        }

        /// <summary>Keeps a written value and shows it on the console.</summary>
        private void Keep(object value, [CallerMemberName] string method = null)
        {
            Written[method] = value;
            Console.WriteLine("{0}: {1}({2})", SerialNumber, method, value);
        }

        public string GetModuleSerialNumber() => SerialNumber;
        public void OpenPmsm() => Opened = true;
        public void ClosePmsm() => Opened = false;

        /// <summary>The error or information the module reported; the host listens to it.</summary>
        public event Action<LVEmsGlobal.ErrorType> ErrorRaised;

        public void SetErrorType9063(LVEmsGlobal.ErrorType error)
        {
            LastError = error;
            ErrorRaised?.Invoke(error);
        }

        public LVEmsGlobal.InputRangeE GetInputRangeSettingE(int input) => RangesE[input];
        public LVEmsGlobal.InputRangeI GetInputRangeSettingI(int input) => RangesI[input];
        public LVEmsGlobal.EncoderEnum GetEncoderPPR() => Encoder;

        public void SetPmsmType(LVEmsPmsm.FunctionType type) => Keep(type);
        public void SetPmsmControlMode(LVEmsPmsm.ControlModeEnum mode) => Keep(mode);
        public void SetPmsmSwitchingFrequency(float value) => Keep(value);
        public void SetPmsmPhaseSequence(LVEmsPmsm.PhaseSequenceEnum value) => Keep(value);
        public void SetPmsmDutyCycle(float value) => Keep(value);
        public void SetPmsmFrequency(float value) => Keep(value);
        public void SetPmsmKneeVoltage(float value) => Keep(value);
        public void SetPmsmKneeFrequency(float value) => Keep(value);
        public void SetPmsmBoostVoltage(float value) => Keep(value);
        public void SetPmsmModulationType(LVEmsPmsm.ModulationTypeEnum value) => Keep(value);
        public void SetPmsmAccelerationRamp(float value) => Keep(value);
        public void SetPmsmDecelerationRamp(float value) => Keep(value);
        public void SetPmsmPower(bool on) => Keep(on);
        public void SetPmsmMPPTracker(LVEmsPmsm.MPPTrackerEnum value) => Keep(value);
        public void SetPmsmCommandInput(LVEmsPmsm.CommandInputEnum value) => Keep(value);
        public void SetPmsmSpeedCommand(int value) => Keep(value);
        public void SetPmsmSpeedKp(float value) => Keep(value);
        public void SetPmsmSpeedKi(float value) => Keep(value);
        public void SetPmsmId(float value) => Keep(value);
        public void SetPmsmIq(float value) => Keep(value);
        public void SetPmsmFluxKp(float value) => Keep(value);
        public void SetPmsmFluxKi(float value) => Keep(value);
        public void SetPmsmTorqueKp(float value) => Keep(value);
        public void SetPmsmTorqueKi(float value) => Keep(value);
        public void SetPmsmOutput1P(LVEmsPmsm.QState value) => Keep(value);
        public void SetPmsmOutput1N(LVEmsPmsm.QState value) => Keep(value);
        public void SetPmsmOutput2P(LVEmsPmsm.QState value) => Keep(value);
        public void SetPmsmOutput2N(LVEmsPmsm.QState value) => Keep(value);
        public void SetPmsmOutput3P(LVEmsPmsm.QState value) => Keep(value);
        public void SetPmsmOutput3N(LVEmsPmsm.QState value) => Keep(value);

        public void SetPwmRectifierEnabled(bool pmsg) => Keep(pmsg);
        public void SetPwmRectifierReactiveCurrentCommand(float value) => Keep(value);
        public void SetPwmRectifierPhaseAdjuster(int value) => Keep(value);
        public void SetPwmRectifierActiveCurrentKp(float value) => Keep(value);
        public void SetPwmRectifierActiveCurrentKi(float value) => Keep(value);
        public void SetPwmRectifierReactiveCurrentKp(float value) => Keep(value);
        public void SetPwmRectifierReactiveCurrentKi(float value) => Keep(value);
        public void SetPwmRectifierDCBusVoltage(float value) => Keep(value);
        public void SetPwmRectifierControllerKp(float value) => Keep(value);
        public void SetPwmRectifierControllerKi(float value) => Keep(value);
        public void SetPwmRectifierPower(bool on) => Keep(on);

        public void Start8960() => Keep(true);
        public void Set8960LoadType(int value) => Keep(value);
        public void Set8960ControlMode(int value) => Keep(value);
        public void Set8960HtType(LVEms8960.HydraulicTurbineType value) => Keep(value);
        public void Set8960HtInertia(float value) => Keep(value);
        public void Set8960HtVaneSpeedMax(float value) => Keep(value);
        public void Set8960OpStatus(int value) => Keep(value);
        public void StartInFirmware(LVEms8960.Power power) => Keep(power);

        /// <summary>
        /// A 9063 frame. As a PWM rectifier: [0] = 8000 + 10 x the DC bus voltage while it runs.
        /// As a drive: [0] = encoder error flag, [1] = 6000 + speed (the speed command while
        /// powered, negative in Reverse), [2] and [3] = Iq and Id as raw 16-bit values of
        /// -40..40 A peak, zero while stopped.
        /// </summary>
        public void RefreshPmsm()
        {
            float[] frame = new float[FrameLength];
            if (Get<bool>("SetPwmRectifierEnabled"))
            {
                frame[0] = 8000 + 10 * (Get<bool>("SetPwmRectifierPower") ? Get<float>("SetPwmRectifierDCBusVoltage") : 0);
            }
            else
            {
                bool on = Get<bool>("SetPmsmPower");
                int sign = Get<LVEmsPmsm.PhaseSequenceEnum>("SetPmsmPhaseSequence") == LVEmsPmsm.PhaseSequenceEnum.Reverse ? -1 : 1;
                frame[0] = EncoderError ? 1 : 0;
                frame[1] = 6000 + (on ? sign * Get<int>("SetPmsmSpeedCommand") : 0);
                frame[2] = RawCurrent(on ? Get<float>("SetPmsmIq") : 0);
                frame[3] = RawCurrent(on ? Get<float>("SetPmsmId") : 0);
            }
            Queue(frame);
        }

        /// <summary>
        /// An 8960 frame: [0] = 1 while the turbine runs (status Start and firmware on),
        /// [1] = its vane speed (the maximum while running), [2] = inertia, [3] = turbine type.
        /// </summary>
        public void Refresh8960()
        {
            bool running = Get<int>("Set8960OpStatus") == 1 && Get<LVEms8960.Power>("StartInFirmware") == LVEms8960.Power.FirmwareOn;
            Queue(new float[] { running ? 1 : 0, running ? Get<float>("Set8960HtVaneSpeedMax") : 0, Get<float>("Set8960HtInertia"), (int)Get<LVEms8960.HydraulicTurbineType>("Set8960HtType") });
        }

        private static float RawCurrent(float amps)
        {
            return (amps * (float)Math.Sqrt(2) + 40.0f) / 80.0f * 65535.0f;
        }

        private void Queue(float[] frame)
        {
            byte[] bytes = new byte[frame.Length * sizeof(float)];
            Buffer.BlockCopy(frame, 0, bytes, 0, bytes.Length);
            frames.Add(bytes);
        }

        public byte[] ReadData(int timeoutMs)
        {
            byte[] frame;
            return frames.TryTake(out frame, timeoutMs) ? frame : null;
        }
    }

    /// <summary>The host's factory, holding the simulated modules by index.</summary>
    public class SimulatedFactory : IFactory
    {
        private readonly ConcurrentDictionary<int, SimulatedDaiController> modules = new ConcurrentDictionary<int, SimulatedDaiController>();

        public void Add(int index, SimulatedDaiController module)
        {
            modules[index] = module;
        }

        public SimulatedDaiController this[int index]
        {
            get
            {
                SimulatedDaiController module;
                return modules.TryGetValue(index, out module) ? module : null;
            }
        }

        public object GetMultiInstanceOf(Type type, int index)
        {
            return type == typeof(IEmsDaiController) ? this[index] : null;
        }
    }
}
