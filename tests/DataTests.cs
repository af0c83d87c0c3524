/*
 * Builds CydeRexData frames by copying each float's bytes, in machine byte order, into its Data
 * buffer four bytes apiece, then checks how the frame is read back through GetAllChannels and the
 * non-public GetData, reached by reflection. It also checks that Clone gives an independent copy.
 * The meter-function test steps each function's CurrentMode through every index and compares the
 * resulting (mode name, unit) pairs with the translated mode names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RaltaLia.Instruments.CydeRex.Resources.Translation;
using RaltaLia.Windows.Forms;
using Xunit;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>CydeRexData's reading of the device bytes, and the meter functions' modes and units.</summary>
    public class DataTests
    {
        private static CydeRexData Frame(params float[] values)
        {
            CydeRexData data = new CydeRexData();
            // Value i lands at byte offset 4 * i, so Data must hold at least 4 * values.Length
            // bytes or CopyTo throws.
            for (int i = 0; i < values.Length; i++)
                BitConverter.GetBytes(values[i]).CopyTo(data.Data, 4 * i);
            return data;
        }

        private static float[] Channel(CydeRexData data, int channel)
        {
            // GetData is non-public, so it is invoked by reflection with the channel index as its
            // only argument.
            return (float[])typeof(CydeRexData).GetMethod("GetData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(data, new object[] { channel });
        }

        [Fact]
        public void ChannelsAreReadInStoredOrderAndZeroBeyondTheLast()
        {
            float[] values = { 1.5f, -7500.25f, 65535f, 3.0e-5f };
            CydeRexData data = Frame(values);

            // Assert.Single requires GetAllChannels to return exactly one channel array, and the
            // four stored values must come back unchanged and in order, including the negative and
            // the very small value.
            Assert.Equal(values, (float[])Assert.Single(data.GetAllChannels()));
            // Index NB_CHANNEL is expected to give a zero-filled array of NB_DATA_PER_CHANNEL
            // floats rather than throw.
            Assert.Equal(new float[CydeRexDevice.NB_DATA_PER_CHANNEL], Channel(data, CydeRexDevice.NB_CHANNEL));
        }

        [Fact]
        public void CloneCopiesWithoutSharing()
        {
            CydeRexData data = Frame(1, 2, 3, 4);
            CydeRexData copy = (CydeRexData)data.Clone();
            Assert.Equal(new float[] { 1, 2, 3, 4 }, (float[])copy.GetAllChannels()[0]);

            // The original's first float is overwritten with 9 after cloning, so the copy still
            // reading 1 shows that it does not share the Data buffer.
            BitConverter.GetBytes(9f).CopyTo(data.Data, 0);
            Assert.Equal(1f, ((float[])copy.GetAllChannels()[0])[0]);
        }

        /// <summary>Each mode of a meter function, as (mode name, unit).</summary>
        private static List<Tuple<string, string>> Modes(LVMeterFunction function)
        {
            MeterMode modes = function.CurrentMode;
            List<Tuple<string, string>> list = new List<Tuple<string, string>>();
            for (int i = 0; i < modes.Count; i++)
            {
                // Changing CurrentModeIndex changes the function's state, which is left on its
                // last mode; a Count of 0 gives an empty list.
                modes.CurrentModeIndex = i;
                list.Add(Tuple.Create(modes.CurrentModeName, modes.CurrentUnits.CurrentSingleUnit));
            }
            return list;
        }

        [Fact]
        public void MeterFunctionsInstallTheirModesAndUnits()
        {
            Assert.Equal(new[] { Tuple.Create(Strings.ModeAC, "A"), Tuple.Create(Strings.ModeDC, "A") }, Modes(new CydeRexCurrentFunction(CurrentModeSel.ACAndDC)));
            Assert.Equal(new[] { Tuple.Create(Strings.ModeAC, "A") }, Modes(new CydeRexCurrentFunction(CurrentModeSel.AC)));
            Assert.Equal(new[] { Tuple.Create(Strings.ModeDC, "A") }, Modes(new CydeRexCurrentFunction(CurrentModeSel.DC)));
            Assert.Equal(new[] { Tuple.Create(Strings.ModeAC, "V") }, Modes(new CydeRexVoltageFunction(VoltageModeSel.AC)));
            Assert.Equal(new[] { Tuple.Create(Strings.ModeDC, "V") }, Modes(new CydeRexVoltageFunction(VoltageModeSel.DC)));
            Assert.Equal(new[] { Tuple.Create(Strings.ModeNone, "r/min") }, Modes(new CydeRexSpeedFunction()));
            // The lag function has one mode with an empty name, and degrees as its unit.
            Assert.Equal(new[] { Tuple.Create("", "°") }, Modes(new CydeRexLagFunction()));
            Assert.Equal(new[] { Tuple.Create(Strings.ModeQ1, "%") }, Modes(new CydeRexDutyCycleFunction(RaltaLia.LVDacEms.LVEmsCommon.LVEmsPmsm.FunctionType.Pmsm)));
        }
    }
}
