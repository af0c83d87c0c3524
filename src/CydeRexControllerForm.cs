using System.Drawing;

using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Shows the controller: the PMSG's for Mppt, otherwise the PMSM field-oriented control's.
	/// </summary>
	public class CydeRexControllerForm : CydeRexPictureForm
	{
		public CydeRexControllerForm()
		{
			Text = Strings.FormController;
		}

		protected override Bitmap Picture
		{
			get
			{
				return ((LVEmsPmsm.FunctionType)Settings["PmsmType"].Value == LVEmsPmsm.FunctionType.Mppt) ? Images.PMSG_Controller : Images.PMSM_Field_Oriented_Control_Controller;
			}
		}
	}
}
