using System.Drawing;

using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Shows the controller of the PWM rectifier.
	/// </summary>
	public class CydeRexPwmControllerForm : CydeRexPictureForm
	{
		public CydeRexPwmControllerForm()
		{
			Text = Strings.FctPWMRectifierInverter;
		}

		protected override Bitmap Picture
		{
			get { return Images.PMSG_PWM_Controller; }
		}
	}
}
