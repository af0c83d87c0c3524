/*
 * Builds the meter readouts for the drive. Each LVMeterFunction subclass adds one function,
 * identified by a letter and a number, that wraps a MeterMode, then makes it current. Each
 * MeterMode subclass adds one or more labelled modes from its InitMode. Every mode carries a
 * MeterUnits that registers a DIGITAL entry and a PERCENT entry sharing one unit symbol. The
 * voltage and current functions choose their mode class from a selector passed in.
 */
using System;

using RaltaLia.Windows.Forms;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.CydeRex
{
    /// <summary>
    /// Always adds the Q1 duty-cycle mode under "D" and 0.
    /// </summary>
    public class CydeRexDutyCycleFunction : LVMeterFunction
    {
        public CydeRexDutyCycleFunction(LVEmsPmsm.FunctionType fctType)
            : base()
        {
            base.AddFunction("D", 0, new MeterModeDutyCycleQ1());
            
            // Index 0 is the one function added just above; each function class here sets it the
            // same way.
            base.CurrentFunctionIndex = 0;
        }
    }

    public class CydeRexVoltageFunction : LVMeterFunction
    {
        /// <summary>
        /// AC passes 0 with MeterModeVoltageAC, and DC passes 1 with MeterModeVoltageDC. Any other
        /// selector value passes 1 with MeterModeVoltage, which also offers only the DC mode. All
        /// three use the letter "C".
        /// </summary>
        public CydeRexVoltageFunction(VoltageModeSel modeSel) : base()
        {
            if (modeSel == VoltageModeSel.AC)
            {
                base.AddFunction("C", 0, new MeterModeVoltageAC());
                base.CurrentFunctionIndex = 0;
            }
            else if (modeSel == VoltageModeSel.DC)
            {
                base.AddFunction("C", 1, new MeterModeVoltageDC());
                base.CurrentFunctionIndex = 0;
            }
            else
            {
                base.AddFunction("C", 1, new MeterModeVoltage());
                base.CurrentFunctionIndex = 0;
            }
        }
    }

    public class CydeRexCurrentFunction : LVMeterFunction
    {
        /// <summary>
        /// Same pattern as the voltage function but under "D": AC uses 0 and DC uses 1. Any other
        /// value uses 0 with MeterModeCurrent, which offers both AC and DC.
        /// </summary>
        public CydeRexCurrentFunction(CurrentModeSel modeSel) : base()
        {
            if (modeSel == CurrentModeSel.AC)
            {
                base.AddFunction("D", 0, new MeterModeCurrentAC());
                base.CurrentFunctionIndex = 0;
            }
            else if (modeSel == CurrentModeSel.DC)
            {
                base.AddFunction("D", 1, new MeterModeCurrentDC());
                base.CurrentFunctionIndex = 0;
            }
            else
            {
                base.AddFunction("D", 0, new MeterModeCurrent());
                base.CurrentFunctionIndex = 0;
            }
        }
    }

    public class CydeRexSpeedFunction : LVMeterFunction
    {
        public CydeRexSpeedFunction()
            : base()
        {
            // One mode labelled ModeNone, measured in r/min.
            base.AddFunction("D", 0, new MeterModeSpeed());

            base.CurrentFunctionIndex = 0;
        }
    }

    public class CydeRexLagFunction : LVMeterFunction
    {
        public CydeRexLagFunction()
            : base()
        {
            // Lag goes under "C" and 0, shown in degrees.
            base.AddFunction("C", 0, new MeterModeLagNone());

            base.CurrentFunctionIndex = 0;
        }
    }

    /// <summary>
    /// Each MeterMode subclass calls its InitMode override from its constructor, after the base
    /// constructor has run. Modes are added in call order, so the first AddMode call gives the
    /// first mode.
    /// </summary>
    public class MeterModeDutyCycleQ1 : MeterMode
    {
        public MeterModeDutyCycleQ1()
            : base()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeQ1, new MeterUnitsDutyCycle(), true);
        }
    }

    public class MeterModeDutyCycleQ4 : MeterMode
    {
        public MeterModeDutyCycleQ4()
            : base()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeQ4, new MeterUnitsDutyCycle(), true);
        }
    }

    /// <summary>
    /// Registers Q1 then Q4, each with duty-cycle units.
    /// </summary>
    public class MeterModeDutyCycleQ1Q4 : MeterMode
    {
        public MeterModeDutyCycleQ1Q4()
            : base()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeQ1, new MeterUnitsDutyCycle(), true);
            base.AddMode(Strings.ModeQ4, new MeterUnitsDutyCycle(), true);
        }
    }

    /// <summary>
    /// Registers Q1, Q4, Q2 and Q5 in that order, not in numeric order.
    /// </summary>
    public class MeterModeDutyCycleQ1Q4Q2Q5 : MeterMode
    {
        public MeterModeDutyCycleQ1Q4Q2Q5()
            : base()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeQ1, new MeterUnitsDutyCycle(), true);
            base.AddMode(Strings.ModeQ4, new MeterUnitsDutyCycle(), true);
            base.AddMode(Strings.ModeQ2, new MeterUnitsDutyCycle(), true);
            base.AddMode(Strings.ModeQ5, new MeterUnitsDutyCycle(), true);
        }
    }

    public class MeterModeDutyCycleQ7 : MeterMode
    {
        public MeterModeDutyCycleQ7()
            : base()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeQ7, new MeterUnitsDutyCycle(), true);
        }
    }

    public class MeterModeVoltageAC : MeterMode
    {
        public MeterModeVoltageAC()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeAC, new MeterUnitsVoltage(), true);
        }
    }

    public class MeterModeVoltageDC : MeterMode
    {
        public MeterModeVoltageDC()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeDC, new MeterUnitsVoltage(), true);
        }
    }

    /// <summary>
    /// Registers only the DC mode, the same content as MeterModeVoltageDC.
    /// </summary>
    public class MeterModeVoltage : MeterMode
    {
        public MeterModeVoltage()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeDC, new MeterUnitsVoltage(), true);
        }
    }

    public class MeterModeCurrentAC : MeterMode
    {
        public MeterModeCurrentAC()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeAC, new MeterUnitsCurrent(), true);
        }
    }

    public class MeterModeCurrentDC : MeterMode
    {
        public MeterModeCurrentDC()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeDC, new MeterUnitsCurrent(), true);
        }
    }

    /// <summary>
    /// Registers AC then DC, both in amperes.
    /// </summary>
    public class MeterModeCurrent : MeterMode
    {
        public MeterModeCurrent()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeAC, new MeterUnitsCurrent(), true);
            base.AddMode(Strings.ModeDC, new MeterUnitsCurrent(), true);
        }
    }

    public class MeterModeSpeed : MeterMode
    {
        public MeterModeSpeed()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode(Strings.ModeNone, new MeterUnitsSpeed(), true);
        }
    }

    public class MeterModeLagNone : MeterMode
    {
        public MeterModeLagNone()
        {
            this.InitMode();
        }
        protected override void InitMode()
        {
            base.AddMode("", new MeterUnitsLag(), true);
        }
    }

    /// <summary>
    /// Each MeterUnits subclass registers two entries with the same symbol: a DIGITAL one first,
    /// then a PERCENT one. The first argument of the PERCENT entry differs by class: 100.0 here and
    /// for voltage, 2.0 for current, 5000 for speed and 180.0 for lag.
    /// </summary>
    public class MeterUnitsDutyCycle : MeterUnits
    {
        public MeterUnitsDutyCycle()
            : base()
        {
            base.AddUnit("", "%", DeviceType.DIGITAL, true);
            base.AddUnit("100.0", "%", DeviceType.PERCENT, true);
        }

      

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class MeterUnitsVoltage : MeterUnits
    {
        public MeterUnitsVoltage()
        {
            base.AddUnit("", "V", DeviceType.DIGITAL, true);
            base.AddUnit("100.0", "V", DeviceType.PERCENT, true);
        }

        

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        } 

    }

    public class MeterUnitsCurrent : MeterUnits
    {
        public MeterUnitsCurrent()
        {
            base.AddUnit("", "A", DeviceType.DIGITAL, true);
            base.AddUnit("2.0", "A", DeviceType.PERCENT, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class MeterUnitsSpeed : MeterUnits
    {
        public MeterUnitsSpeed()
        {
            base.AddUnit("", "r/min", DeviceType.DIGITAL, true);
            base.AddUnit("5000", "r/min", DeviceType.PERCENT, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class MeterUnitsLag  : MeterUnits
    {
        public MeterUnitsLag()
        {
            base.AddUnit("", "°", DeviceType.DIGITAL, true);
            base.AddUnit("180.0", "°", DeviceType.PERCENT, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
}
