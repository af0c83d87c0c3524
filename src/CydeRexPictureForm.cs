using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// A form of the module form that shows one picture, chosen again each time it is shown.
	/// Closing it hides it, so the module form keeps it; it closes with the module form.
	/// </summary>
	public abstract class CydeRexPictureForm : Form
	{
		protected readonly PictureBox picture = new PictureBox();

		protected CydeRexPictureForm()
		{
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			Controls.Add(picture);
			ClientSize = new Size(640, 480);
			ShowInTaskbar = false;
			Icon = Properties.Resources.CydeRex;
			Owner = CydeRex.GetApp().MainForm;
		}

		/// <summary>
		/// The picture for the current function.
		/// </summary>
		protected abstract Bitmap Picture { get; }

		protected CydeRexSettings Settings
		{
			get { return ((CydeRexModuleForm)CydeRex.GetApp().MainForm).SettingsPmsm; }
		}

		public Image Image
		{
			get { return picture.Image; }
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				picture.Image = Picture;
			}
			base.OnVisibleChanged(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}
	}
}
