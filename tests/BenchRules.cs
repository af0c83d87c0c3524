using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Simulation;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>Short hands the rule tests share.</summary>
    internal static class BenchRules
    {
        /// <summary>Gives a simulated 9063 the ranges and encoder that Pmsg and Mppt need, so no range prompt comes.</summary>
        public static void FitRanges(this SimulatedDaiController module)
        {
            module.Encoder = LVEmsGlobal.EncoderEnum.Q2048;
            module.RangesE[3] = LVEmsGlobal.InputRangeE.Range_0_300V;
            module.RangesI[2] = LVEmsGlobal.InputRangeI.Range_PlusMinus_5A;
            module.RangesI[3] = LVEmsGlobal.InputRangeI.Range_PlusMinus_5A;
        }

        /// <summary>The names of the grid's rows, sorted.</summary>
        public static string[] Rows(this Bench bench)
        {
            return bench.Ui(() => TypeDescriptor.GetProperties(bench.Settings).Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray());
        }

        /// <summary>The grid shows exactly these rows, in any order.</summary>
        public static void AssertRows(this Bench bench, System.Collections.Generic.IEnumerable<string> rows)
        {
            Xunit.Assert.Equal(rows.OrderBy(n => n, StringComparer.Ordinal).ToArray(), bench.Rows());
        }

        /// <summary>
        /// Sets a setting on the UI thread without waiting for it to end, then waits until it has
        /// run or shows a modal box (which a test then answers).
        /// </summary>
        public static void Post(this Bench bench, string name, object value)
        {
            bench.Form.BeginInvoke((Action)(() => bench.Settings[name].Value = value));
            bench.Ui(() => { });
        }

        /// <summary>Sets a setting as Bench.Set does, but fails instead of waiting for ever when the change shows a box.</summary>
        public static void SetNoBox(this Bench bench, string name, object value)
        {
            bench.Post(name, value);
            Xunit.Assert.True(bench.NoMessageBox(), "a message box came when " + name + " was set");
        }

        /// <summary>True when no message box is open; an open one is closed so the test ends cleanly.</summary>
        public static bool NoMessageBox(this Bench bench)
        {
            Form box = bench.Ui(() => Bench.TopMessageBox());
            if (box == null)
                return true;
            box.Invoke((Action)box.Close);
            return false;
        }

        /// <summary>The category text of a setting, shown in the grid or not.</summary>
        public static string Category(this Setting settings, string name)
        {
            return (string)typeof(SettingModifier).GetProperty("CategoryText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings[name], null);
        }

        /// <summary>A private field of an object.</summary>
        public static T Field<T>(this object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
