using System;
using System.Threading;

using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// The acquisition side of the module: it keeps the module indexes the host gives and runs
	/// the threads that read each DAI module's data and hand it to the form.
	/// </summary>
	public class CydeRexModule : LVModule
	{
		private const int READ_TIMEOUT = 100;

		private int module9063Index;
		private int module9063DualIndex = -1;
		private int module8960Index = -1;
		private CancellationTokenSource threads;
		private CancellationTokenSource threadsPmsg;

		public CydeRexModule(IFactory factory) : base(factory)
		{
		}

		private CydeRexModuleForm Form
		{
			get { return (CydeRexModuleForm)ModuleForm; }
		}

		public void SetModule9063Index(int index)
		{
			module9063Index = index;
			Form.SetModule9063Index(index);
		}

		public void SetModule9063DualIndex(int index)
		{
			module9063DualIndex = index;
		}

		public void SetModule8960Index(int index)
		{
			module8960Index = index;
			Form.SetModule8960Index(index);
		}

		/// <summary>
		/// Reads the 9063 module (to UpdateData) and the 8960 (to Update8960DataScada).
		/// </summary>
		public void StartThreads()
		{
			if (threads == null)
			{
				threads = new CancellationTokenSource();
				StartReader(threads.Token, () => module9063Index, data => Form.UpdateData(data));
				StartReader(threads.Token, () => module8960Index, data => Form.Update8960DataScada(data));
			}
		}

		public void StopThreads()
		{
			Stop(ref threads);
		}

		/// <summary>
		/// Reads the same modules as StartThreads, and the PMSG module (to UpdateDataPmsg and
		/// UpdateDataScada).
		/// </summary>
		public void StartThreadsPMSG()
		{
			if (threadsPmsg == null)
			{
				threadsPmsg = new CancellationTokenSource();
				StartReader(threadsPmsg.Token, () => module9063Index, data => Form.UpdateData(data));
				StartReader(threadsPmsg.Token, () => module8960Index, data => Form.Update8960DataScada(data));
				StartReader(threadsPmsg.Token, () => module9063DualIndex, data => { Form.UpdateDataPmsg(data); Form.UpdateDataScada(data); });
			}
		}

		public void StopThreadsPMSG()
		{
			Stop(ref threadsPmsg);
		}

		/// <summary>
		/// A stopped reader ends after its current read; it is not waited for, since it may be
		/// handing a frame to the form's thread.
		/// </summary>
		private static void Stop(ref CancellationTokenSource set)
		{
			if (set != null)
			{
				set.Cancel();
				set = null;
			}
		}

		private void StartReader(CancellationToken stop, Func<int> index, Action<float[]> handOn)
		{
			Thread thread = new Thread(() =>
			{
				while (!stop.IsCancellationRequested)
				{
					IEmsDaiController controller = (IEmsDaiController)AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), index());
					CydeRexData data = controller == null ? null : CydeRexDevice.Read(controller, READ_TIMEOUT);
					if (data == null)
					{
						Thread.Sleep(controller == null ? READ_TIMEOUT : 0);
					}
					else if (!stop.IsCancellationRequested)
					{
						try
						{
							handOn((float[])data.GetAllChannels()[0]);
						}
						catch (ObjectDisposedException)
						{
							// The form closed while the frame was handed on.
							return;
						}
					}
				}
			});
			thread.IsBackground = true;
			thread.Name = "CydeRex acquisition";
			thread.Start();
		}
	}
}
