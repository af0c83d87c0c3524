using System;
using System.Drawing;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// The saved state of the module: every setting (enums as int) and the window placement.
	/// CydeRexHelper fills it and puts it back.
	/// </summary>
	[Serializable]
	public class CydeRexSerializable
	{
		public int PmsmType;
		public int ControlMode;
		public int SwitchingFrequency;
		public int PhaseSequence;
		public int DutyCycle;
		public float Frequency;
		public int KneeVoltage;
		public float KneeFrequency;
		public int BoostVoltage;
		public int ModulationType;
		public float AccRampPmsm;
		public float DecRampPmsm;
		public int StartStop;
		public int MPPTracker;
		public int CommandInput;
		public int SpeedCommand;
		public float SpeedKp;
		public float SpeedKi;
		public float PmsmId;
		public float PmsmIq;
		public float FluxKp;
		public float FluxKi;
		public float TorqueKp;
		public float TorqueKi;
		public int Q1;
		public int Q2;
		public int Q3;
		public int Q4;
		public int Q5;
		public int Q6;

		public float ReactiveCurrentCommand;
		public int PhaseAjuster;
		public float ActiveCurrentKp;
		public float ActiveCurrentKi;
		public float ReactiveCurrentKp;
		public float ReactiveCurrentKi;
		public float DCBusVoltage;
		public float ControllerKp;
		public float ControllerKi;
		public int StartStopPWMRectifier;

		public Point WindowLocation;
		public Size WindowSize;
	}
}
