/*
 * A dockable window that shows the main CydeRex settings in a property grid and names its tab from
 * a translated label plus the device serial number. InitGrid binds a Setting and subscribes to its
 * refresh notifications. OnTranslate rebuilds the tab text, translates the title and grid, then
 * asks the main settings to update their display name. A mouse wheel turn steps the selected value
 * through its step converter. Closing only hides the window, and the splitter is set to 230 when
 * the window is shown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using RaltaLia;
using RaltaLia.Windows.Forms;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.CydeRex
{
	public class CydeRexSettingsPanel : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		private System.ComponentModel.IContainer components;
		private LVPropertyGrid propertyGrid;

        /// <summary>
        /// this() runs InitializeComponent first. The title is set only when both the resource name
        /// and the key are non-empty.
        /// </summary>
        public CydeRexSettingsPanel(Assembly assmbly, string ressources, string key) : this()
        {
            strRes = ressources;
            strKey = key;
            if (strRes != "" && strKey != "")
            {
                this.Text = Setting.GetText(assmbly, strRes, strKey);
            }
        }

        protected string strRes = "";
        protected string strKey = "";


		private RaltaLia.PropertyBag selectedBag = new RaltaLia.PropertyBag();
        /// <summary>
        /// Used only when the tab text is built in OnTranslate.
        /// </summary>
        string serialNumber = "";
		public CydeRexSettingsPanel()
		{
			InitializeComponent ();

			this.MouseWheel += new MouseEventHandler(OnMouseWheel);
			propertyGrid.MouseWheel += new MouseEventHandler(OnMouseWheel);
		}

		/// <summary>
		/// Subscribing comes before binding. Calling this twice makes every refresh run twice.
		/// </summary>
		public void InitGrid(RaltaLia.Settings.Setting setting)
		{
			setting.RefreshNotification += new EventHandler(OnRefreshNotification);
			setting.Translate();
			propertyGrid.SelectedObject = setting;
			RefreshGrid();
		}


        /// <summary>
        /// The tab does not change until the next OnTranslate.
        /// </summary>
        public void SetSerialNumber(string value)
        {
            serialNumber = value;
        }

		public override void OnTranslate(object paramSender, EventArgs paramEvent)
		{
			base.OnTranslate (paramSender, paramEvent);
            // With no serial number set, the tab text ends in " - ".
            TabText = Resources.Translation.Strings.LKEY_126 + " - " + serialNumber;
            Translate();
            // Settings is null when the application has no main form, so the display name is then
            // left as it is.
            if (Settings != null)
            {
                Settings.UpdateDisplayName();
            }
		}

		public void Translate()
		{
            if (strRes != "" && strKey != "")
            {
                this.Text = Setting.GetText(this.GetType().Assembly, strRes, strKey);
            }


            if (propertyGrid.SelectedObject is Setting)
            {
                ((Setting)propertyGrid.SelectedObject).Translate();
            }

		}

		public void RefreshGrid()
		{
            LVThreadSafe.Refresh(propertyGrid);
		}

        /// <summary>
        /// The cast throws if the main form is not a CydeRexModuleForm.
        /// </summary>
        public CydeRexSettings Settings
        {
            get
            {
                CydeRexModuleForm mf = (CydeRexModuleForm)CydeRex.GetApp().MainForm;
                if (mf != null)
                {
                    return mf.SettingsPmsm;
                }
                return null;
            }
        }

		/// <summary>
		/// Hiding and cancelling keeps the same panel instance for the next time it is shown.
		/// </summary>
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			Hide();
			e.Cancel = true;
		}

		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			int delta;
			int xPos;
			int yPos;
			bool modifierDown;
			delta = 0;
			xPos = 0;
			yPos = 0;
			modifierDown = false;
			if (!this.IsDisposed)
			{
				if (propertyGrid.SelectedObject == null)
					return;

				// Category rows have no PropertyDescriptor and are skipped.
				if (propertyGrid.SelectedGridItem.PropertyDescriptor != null && typeof(Setting).IsInstanceOfType(propertyGrid.SelectedObject))
				{
					RaltaLia.Settings.SettingModifier modifier = ((Setting)propertyGrid.SelectedObject)[propertyGrid.SelectedGridItem.PropertyDescriptor.Name];

					// Only converters that implement IStepConverter respond to the wheel. Other
					// properties ignore it.
					if (modifier.TypeConverter.GetInterface("IStepConverter") != null)
					{
						// A delta of -120 gives -1, and partial deltas under 120 truncate to 0 and
						// are still passed on.
						delta = (int)(e.Delta / 120.0f);
						xPos = e.X;
						yPos = e.Y;
						if (!modifier.ReadOnly)
						{
							// This is true only when Control is held without any other modifier.
							modifierDown = (ModifierKeys == Keys.Control);
							((IStepConverter)modifier.Converter).MouseWheel(delta, xPos, yPos, modifierDown, modifier);
							RefreshGrid();
						}
					}
				}
			}
		}

		private void OnRefreshNotification(object sender, EventArgs e)
		{
			RefreshGrid();
		}

		private void OnShown(object sender, EventArgs e)
		{
            // Unlike the 8960 panel, the splitter is not reset when the dock state changes.
            propertyGrid.SetSpitterTo(230);
		}

		#region Code généré
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGrid = new RaltaLia.Windows.Forms.LVPropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.propertyGrid.Location = new System.Drawing.Point(1, 1);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.Size = new System.Drawing.Size(317, 297);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.HelpVisible = false;
			// 
			// CydeRexSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(319, 299);
			this.Controls.Add(this.propertyGrid);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CydeRexSettingsPanel";
			this.mHelpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Shown += new System.EventHandler(this.OnShown);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
