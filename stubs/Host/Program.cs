// The host stand-in's program: the README's start command.
//   CydeRexHost.exe [--pmsg] [--scada] [--snapshot FILE]
// --pmsg adds the second 9063 module (PMSG), --scada asks for the SCADA view, --snapshot saves the
// module's state to FILE on close and restores it at start when FILE exists.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RaltaLia.Simulation
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            int at = Array.IndexOf(args, "--snapshot");
            string snapshot = at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
            BenchHost host = new BenchHost(args.Contains("--pmsg"));
            host.Form.Shown += (s, e) =>
            {
                host.Connect();
                if (snapshot != null && File.Exists(snapshot))
                    host.Restore(snapshot);
                if (args.Contains("--scada"))
                    host.Form.ShowScada();
            };
            if (snapshot != null)
                host.Form.FormClosed += (s, e) => host.Save(snapshot);
            Application.Run(host.Form);
        }
    }
}
