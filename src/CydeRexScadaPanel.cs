using System;
using System.Windows.Forms;

using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Document panel of the SCADA view: the PMSG and turbine picture with the readings of the
	/// drive, of the PMSG and of the 8960 turbine. The readings may arrive from any thread, even
	/// before the panel was first shown; they are set on the module form's thread.
	/// </summary>
	public class CydeRexScadaPanel : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		private readonly PictureBox picture = new PictureBox();
		private readonly FlowLayoutPanel readings = new FlowLayoutPanel();
		private readonly Label speedLabel = new Label();
		private readonly Label currentsLabel = new Label();
		private readonly Label dcBusLabel = new Label();
		private readonly Label turbineLabel = new Label();
		private readonly Label module8960Label = new Label();

		public CydeRexScadaPanel()
		{
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			picture.Image = Images.PMSM_Scada_Pmsg;
			readings.Dock = DockStyle.Top;
			readings.AutoSize = true;
			foreach (Label label in new Label[] { speedLabel, currentsLabel, dcBusLabel, turbineLabel, module8960Label })
			{
				label.AutoSize = true;
				readings.Controls.Add(label);
			}
			Controls.Add(picture);
			Controls.Add(readings);
			Text = Strings.ShowScadaView;
		}

		public string SpeedText { get { return speedLabel.Text; } }
		public string DCBusText { get { return dcBusLabel.Text; } }
		public string TurbineText { get { return turbineLabel.Text; } }

		private static void ShowText(Label label, string text)
		{
			Form form = CydeRex.GetApp().MainForm;
			if (form.InvokeRequired)
			{
				form.BeginInvoke((MethodInvoker)(() => label.Text = text));
			}
			else
			{
				label.Text = text;
			}
		}

		public void SetModule8960Index(int index)
		{
			IEmsDaiController controller = (IEmsDaiController)CydeRex.GetApp().Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), index);
			ShowText(module8960Label, controller == null ? "" : Strings.SerialNumberPrefix + " " + controller.GetModuleSerialNumber());
		}

		/// <summary>
		/// The drive's data, scaled as the graphic panel scales it: speed and two currents.
		/// </summary>
		public void SetMeterData(float[] data)
		{
			ShowText(speedLabel, string.Format("n = {0:0} r/min", data[1] - 6000));
			ShowText(currentsLabel, string.Format("I = {0:0.00} A, {1:0.00} A", (data[2] / 65535.0f * 80.0f - 40.0f) / Math.Sqrt(2), (data[3] / 65535.0f * 80.0f - 40.0f) / Math.Sqrt(2)));
		}

		/// <summary>
		/// The PMSG's data: the DC bus voltage.
		/// </summary>
		public void SetMeterDataScada(float[] data)
		{
			ShowText(dcBusLabel, Strings.DCBusVoltage + string.Format(" {0:0} V", (data[0] - 8000) / 10));
		}

		/// <summary>
		/// The turbine's data: running state and vane speed.
		/// </summary>
		public void SetMeter8960DataScada(float[] data)
		{
			ShowText(turbineLabel, string.Format("Turbine: {0}, vane speed {1:0.0}", data[0] != 0 ? "running" : "stopped", data[1]));
		}
	}
}
