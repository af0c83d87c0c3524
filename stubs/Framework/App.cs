// Stand-in for the host framework's application and module base classes (namespace RaltaLia).
using System;
using System.Collections;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;
using RaltaLia.Windows.Forms;

namespace RaltaLia
{
    /// <summary>
    /// The start class of an instrument. One instance per type is registered, so a module finds
    /// its application with GetApp(type). Notifications to the host go through HostNotification.
    /// </summary>
    public class LVApp
    {
        private static readonly Hashtable apps = Hashtable.Synchronized(new Hashtable());
        private readonly IntPtr wndParent;

        protected LVApp(IntPtr hParent)
        {
            wndParent = hParent;
            apps[GetType()] = this;
        }

        public static LVApp GetApp(Type type)
        {
            return (LVApp)apps[type];
        }

        /// <summary>What the instrument tells the host: a name and its arguments.</summary>
        public static event Action<string, object[]> HostNotification;

        protected void NotifyHost(string name, params object[] args)
        {
            Action<string, object[]> handler = HostNotification;
            if (handler != null)
                handler(name, args);
        }

        public Form MainForm { get; protected set; }

        public LVModule Module { get; protected set; }

        public IntPtr GetWndParent()
        {
            return wndParent;
        }
    }

    /// <summary>The acquisition side of an instrument: the host's factory and the module form.</summary>
    public class LVModule
    {
        public LVModule(IFactory factory)
        {
            AcqFactory = factory;
        }

        public IFactory AcqFactory { get; private set; }

        public LVModuleForm ModuleForm { get; set; }
    }
}
