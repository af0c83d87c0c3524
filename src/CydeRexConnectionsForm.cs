using System.Drawing;

using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Shows the connections (the facade) of the current function, or of the PMSG in the SCADA
	/// view, with the AC network in its title.
	/// </summary>
	public class CydeRexConnectionsForm : CydeRexPictureForm
	{
		public CydeRexConnectionsForm()
		{
			SetACNetwork(LVEmsGlobal.ACNetwork.Net60Hz);
		}

		public bool ScadaView { get; set; }

		public void SetACNetwork(LVEmsGlobal.ACNetwork network)
		{
			Text = Strings.FormConnections + " - " + ((network == LVEmsGlobal.ACNetwork.Net50Hz) ? Strings.Freq50 : Strings.Freq60);
		}

		protected override Bitmap Picture
		{
			get
			{
				return ScadaView ? Images.PMSG_Facade : CydeRexDiagramPanel.DiagramImage(Settings, true);
			}
		}
	}
}
