using System;

using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// The start class the host calls: it creates the module and its window, owned by the host's
	/// window, and carries the notifications the module sends to the host.
	/// </summary>
	public class CydeRex : LVApp
	{
		public CydeRex(IntPtr hParent, IFactory factory) : base(hParent)
		{
			CydeRexModule module = new CydeRexModule(factory);
			base.Module = module;
			base.MainForm = new CydeRexModuleForm(hParent);
			module.ModuleForm = (CydeRexModuleForm)base.MainForm;
			// The acquisition ends with the window.
			base.MainForm.FormClosed += (sender, e) => { module.StopThreads(); module.StopThreadsPMSG(); };
		}

		/// <summary>
		/// The running instance, typed.
		/// </summary>
		public static CydeRex GetApp()
		{
			return (CydeRex)LVApp.GetApp(typeof(CydeRex));
		}

		public new CydeRexModule Module
		{
			get { return (CydeRexModule)base.Module; }
		}

		/// <summary>
		/// Asks the host to set the input ranges (or the encoder) of the given module.
		/// </summary>
		public void SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection selection, int moduleIndex)
		{
			NotifyHost("RangeUpdateNeeded", selection, moduleIndex);
		}

		/// <summary>
		/// Tells the host that the rows of the data table changed.
		/// </summary>
		public void SendSettingsForDataTableChanged()
		{
			NotifyHost("SettingsForDataTableChanged");
		}
	}
}
