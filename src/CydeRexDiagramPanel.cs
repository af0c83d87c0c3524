/*
 * Shows one diagram, chosen from the PMSM settings' PmsmType and ControlMode and chosen again
 * whenever either changes. OnLoad subscribes to both settings of the main module form and draws
 * once. Each change runs UpdateDiagram, which picks the bitmap with DiagramImage and resizes the
 * scroll area through UpdateDiagramSize. The zoom buttons share that step, and OnPaintDiagram
 * draws the bitmap stretched to the resulting size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Instruments.CydeRex.Resources.Translation;

namespace RaltaLia.Instruments.CydeRex
{
	/// <summary>
	/// Document panel showing the diagram of the chosen function and control mode, with zoom,
	/// the AC network, and buttons that open the connections, controller, PWM controller and
	/// schematic forms.
	/// </summary>
	public class CydeRexDiagramPanel : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// ZoomIn multiplies and ZoomOut divides by this; from 1.0, two ZoomIns give 1.5625, and
		/// one ZoomOut after a ZoomIn returns exactly to 1.0.
		/// </summary>
		private const float ZOOM_STEP = 1.25f;

		/// <summary>
		/// Its AutoScrollMinSize is both the scroll extent and the size the diagram is drawn at.
		/// </summary>
		private readonly Panel scrollPanel = new Panel();
		private Image diagram;
		private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
		private readonly Label acNetworkLabel = new Label();
		private float zoom = 1.0f;

		public CydeRexDiagramPanel()
		{
			scrollPanel.Dock = DockStyle.Fill;
			scrollPanel.AutoScroll = true;
			scrollPanel.Paint += new PaintEventHandler(OnPaintDiagram);
			buttons.Dock = DockStyle.Top;
			buttons.AutoSize = true;
			AddButton(Strings.ShowConnections, f => f.ConnectionsForm);
			AddButton(Strings.ShowController, f => f.ControllerForm);
			AddButton(Strings.FctPWMRectifierInverter, f => f.PwmControllerForm);
			AddButton("Schematic", f => f.SchematicForm);
			acNetworkLabel.AutoSize = true;
			buttons.Controls.Add(acNetworkLabel);
			// Adding the fill panel before the top strip lets the strip take the top edge first
			// and the panel fill what remains.
			Controls.Add(scrollPanel);
			Controls.Add(buttons);
			this.Load += new EventHandler(OnLoad);
		}

		private void AddButton(string text, Func<CydeRexModuleForm, Form> form)
		{
			Button button = new Button();
			button.AutoSize = true;
			button.Text = text;
			// The module form is fetched at each click, so the button shows the form that the
			// running app's main form holds at that moment.
			button.Click += (sender, e) => form((CydeRexModuleForm)CydeRex.GetApp().MainForm).Show();
			buttons.Controls.Add(button);
		}

		public Image Diagram
		{
			get { return diagram; }
		}

		/// <summary>
		/// The size the diagram is drawn at: its own size times the zoom.
		/// </summary>
		public Size DiagramSize
		{
			get { return scrollPanel.AutoScrollMinSize; }
		}

		public void ZoomIn()
		{
			zoom *= ZOOM_STEP;
			UpdateDiagramSize();
		}

		public void ZoomOut()
		{
			zoom /= ZOOM_STEP;
			UpdateDiagramSize();
		}

		public void SetACNetwork(LVEmsGlobal.ACNetwork network)
		{
			acNetworkLabel.Text = (network == LVEmsGlobal.ACNetwork.Net50Hz) ? Strings.Freq50 : Strings.Freq60;
		}

		/// <summary>
		/// The diagram of the function, or its connections (facade): RefPmsm three-phase, Pmsm
		/// 120° or PWM six-step by control mode, Pmsg V/f ratio or field-oriented control, Mppt
		/// the PMSG.
		/// </summary>
		internal static Bitmap DiagramImage(CydeRexSettings settings, bool facade)
		{
			LVEmsPmsm.ControlModeEnum mode = (LVEmsPmsm.ControlModeEnum)settings["ControlMode"].Value;
			switch ((LVEmsPmsm.FunctionType)settings["PmsmType"].Value)
			{
				case LVEmsPmsm.FunctionType.Pmsm:
					// Only VfOpenLoop gives the PWM six-step pictures; every other mode gets the
					// 120° ones.
					if (mode == LVEmsPmsm.ControlModeEnum.VfOpenLoop)
						return facade ? Images.PMSM_PWM_Six_Step_Facade : Images.PMSM_PWM_Six_Step;
					return facade ? Images.PMSM_120_Six_Step_Facade : Images.PMSM_120_Six_Step;
				case LVEmsPmsm.FunctionType.Pmsg:
					// Only Foc gives the field-oriented pictures; every other mode gets the V/f
					// ratio ones.
					if (mode == LVEmsPmsm.ControlModeEnum.Foc)
						return facade ? Images.PMSM_Field_Oriented_Control_Facade : Images.PMSM_Field_Oriented_Control;
					return facade ? Images.PMSM_Vf_Ratio_Facade : Images.PMSM_Vf_Ratio;
				case LVEmsPmsm.FunctionType.Mppt:
					return facade ? Images.PMSG_Facade : Images.PMSG;
				// RefPmsm and any other function type end here, whatever the control mode.
				default:
					return facade ? Images.PMSM_Three_Phase_Facade : Images.PMSM_Three_Phase;
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Done at Load rather than in the constructor, so the app's main form and its settings
			// are reached through the running instance.
			CydeRexSettings settings = ((CydeRexModuleForm)CydeRex.GetApp().MainForm).SettingsPmsm;
			settings["PmsmType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			settings["ControlMode"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			UpdateDiagram(settings);
		}

		private void OnSettingsChanged(object sender, SettingEventArgs args)
		{
			UpdateDiagram((CydeRexSettings)sender);
		}

		private void UpdateDiagram(CydeRexSettings settings)
		{
			diagram = DiagramImage(settings, false);
			UpdateDiagramSize();
		}

		private void UpdateDiagramSize()
		{
			// Before the first diagram exists, a zoom change only alters the factor, and the size
			// is applied once UpdateDiagram runs. For example, an 800x600 bitmap at zoom 1.25
			// becomes 1000x750.
			if (diagram != null)
			{
				scrollPanel.AutoScrollMinSize = new Size((int)(diagram.Width * zoom), (int)(diagram.Height * zoom));
				scrollPanel.Invalidate();
			}
		}

		private void OnPaintDiagram(object sender, PaintEventArgs e)
		{
			if (diagram != null)
			{
				// AutoScrollPosition turns negative once scrolled, so the image moves up and left
				// with the scrollbars.
				e.Graphics.DrawImage(diagram, new Rectangle(scrollPanel.AutoScrollPosition, scrollPanel.AutoScrollMinSize));
			}
		}
	}
}
