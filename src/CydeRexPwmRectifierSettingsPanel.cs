using System;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Dockable panel for the PWM rectifier settings: the settings panel's grid, wheel stepping
	/// and hiding on close; its tab shows the second module's serial number.
	/// </summary>
	public class CydeRexPwmRectifierSettingsPanel : CydeRexSettingsPanel
	{
		private string serialNumber2 = "";

		public CydeRexPwmRectifierSettingsPanel()
		{
			this.Name = "CydeRexPwmRectifierSettingsPanel";
		}

		public new void SetSerialNumber(string value)
		{
			base.SetSerialNumber(value);
			serialNumber2 = value;
		}

		public override void OnTranslate(object paramSender, EventArgs paramEvent)
		{
			base.OnTranslate(paramSender, paramEvent);
			TabText = Resources.Translation.Strings.SettingsPWMRectifier + " - " + serialNumber2;
		}
	}
}
