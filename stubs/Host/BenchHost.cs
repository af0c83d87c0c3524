// Stand-in for the host application: it does the host's part and no more. It creates the
// factory with the simulated DAI modules (9063 at index 0, an optional second 9063 for the PMSG
// at index 1, the 8960 turbine at index 2), creates the module's start class, sends the
// notifications a host sends once the window is loaded, answers the module's range requests by
// setting the simulated module's ranges, and hands the PMSG module over when the module reports
// a switch to or from Mppt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RaltaLia.Instruments.CydeRex;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Localization;

namespace RaltaLia.Simulation
{
    public class BenchHost
    {
        public const int MainIndex = 0;
        public const int DualIndex = 1;
        public const int TurbineIndex = 2;

        public BenchHost(bool secondModule)
        {
            Factory = new SimulatedFactory();
            Main = new SimulatedDaiController("9063-000123");
            Turbine = new SimulatedDaiController("8960-000789");
            Factory.Add(MainIndex, Main);
            Factory.Add(TurbineIndex, Turbine);
            if (secondModule)
            {
                Dual = new SimulatedDaiController("9063-000456");
                Factory.Add(DualIndex, Dual);
            }
            Main.ErrorRaised += OnModuleError;
            LVApp.HostNotification += OnNotification;
            App = new RaltaLia.Instruments.CydeRex.CydeRex(IntPtr.Zero, Factory);
            Form = (CydeRexModuleForm)App.MainForm;
            Form.FormClosed += (s, e) => LVApp.HostNotification -= OnNotification;
        }

        public SimulatedFactory Factory { get; private set; }
        public SimulatedDaiController Main { get; private set; }
        public SimulatedDaiController Dual { get; private set; }
        public SimulatedDaiController Turbine { get; private set; }
        public RaltaLia.Instruments.CydeRex.CydeRex App { get; private set; }
        public CydeRexModuleForm Form { get; private set; }

        /// <summary>What the module told the host, in order.</summary>
        public List<string> Notifications { get; } = new List<string>();

        /// <summary>The notifications a host sends once the module window is loaded.</summary>
        public void Connect()
        {
            App.Module.SetModule9063Index(MainIndex);
            Form.AvailablePackages(new int[] { Module9063Packages.PmsmPackageId }, 0);
            Form.SetACNetwork(LVEmsGlobal.ACNetwork.Net60Hz);
            Form.EnablePmsg(Dual != null);
            Form.SetModule9063DualIndex(Dual != null ? DualIndex : -1);
            App.Module.SetModule8960Index(TurbineIndex);
            Form.SettingsPmsm.SetDAIOpened(MainIndex);
            Form.SetConnectionState(Main.SerialNumber, LVEmsGlobal.ConnectionState.Connected);
            if (Dual != null)
                Form.SetConnectionState(Dual.SerialNumber, LVEmsGlobal.ConnectionState.Connected);
            LVLanguage.SetLanguage("en");
        }

        public void Save(string file)
        {
            CydeRexSerializable snapshot = new CydeRexSerializable();
            new CydeRexHelper(ref snapshot, Form.SettingsPmsm, Form.SettingsPwmRectifier);
            using (FileStream stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, snapshot);
        }

        public void Restore(string file)
        {
            using (FileStream stream = File.OpenRead(file))
                new CydeRexHelper((CydeRexSerializable)new BinaryFormatter().Deserialize(stream), Form.SettingsPmsm, Form.SettingsPwmRectifier);
        }

        /// <summary>A range request: the host sets the ranges (and encoder) it names.</summary>
        private void OnNotification(string name, object[] args)
        {
            lock (Notifications)
                Notifications.Add(name);
            if (name != "RangeUpdateNeeded")
                return;
            SimulatedDaiController module = Factory[(int)args[1]];
            module.Encoder = LVEmsGlobal.EncoderEnum.Q2048;
            if ((LVEmsGlobal.RangeSelection)args[0] == LVEmsGlobal.RangeSelection.Module4)
            {
                module.RangesE[3] = LVEmsGlobal.InputRangeE.Range_0_300V;
                module.RangesI[2] = LVEmsGlobal.InputRangeI.Range_PlusMinus_5A;
                module.RangesI[3] = LVEmsGlobal.InputRangeI.Range_PlusMinus_5A;
            }
        }

        /// <summary>A switch to or from Mppt: the host hands the PMSG module over again.</summary>
        private void OnModuleError(LVEmsGlobal.ErrorType error)
        {
            if (error == LVEmsGlobal.ErrorType.InfoPmsm1ToPmsg || error == LVEmsGlobal.ErrorType.InfoPmsgToPmsm1)
                Form.BeginInvoke((Action)(() => Form.SetModule9063DualIndex(Dual != null ? DualIndex : -1)));
        }
    }
}
