using System.Drawing;

using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Shows the schematic: the SCADA one in the SCADA view, otherwise the function's diagram.
	/// </summary>
	public class CydeRexSchematicForm : CydeRexPictureForm
	{
		public CydeRexSchematicForm()
		{
			Text = "Schematic";
		}

		public bool ScadaView { get; set; }

		protected override Bitmap Picture
		{
			get { return ScadaView ? Images.PMSM_Scada_Pmsg_Schematic : CydeRexDiagramPanel.DiagramImage(Settings, false); }
		}
	}
}
