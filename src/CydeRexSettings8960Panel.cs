/*
 * A dockable window that shows a Setting in a property grid and keeps the grid up to date.
 * InitGrid binds the setting and subscribes to its refresh notifications. A mouse wheel turn over
 * the panel or the grid steps the selected value through its step converter and then redraws.
 * Closing only hides the window, so the same instance can be shown again. The grid splitter is set
 * to 260 when the window is shown and whenever its dock state changes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using RaltaLia;
using RaltaLia.Windows.Forms;
using RaltaLia.Settings;


namespace RaltaLia.Instruments.CydeRex
{
	public class CydeRexSettings8960Panel : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		private System.ComponentModel.IContainer components;
		private LVPropertyGrid propertyGrid;

        /// <summary>
        /// this() runs InitializeComponent first, so the grid exists before the title is set. The
        /// title is looked up only when both the resource name and the key are non-empty.
        /// </summary>
        public CydeRexSettings8960Panel(Assembly assmbly, string ressources, string key) : this()
        {
            strRes = ressources;
            strKey = key;
            if (strRes != "" && strKey != "")
            {
                this.Text = Setting.GetText(assmbly, strRes, strKey);
            }
        }

        /// <summary>
        /// While either string is empty, the window title is never translated.
        /// </summary>
        protected string strRes = "";
        protected string strKey = "";


		private RaltaLia.PropertyBag selectedBag = new RaltaLia.PropertyBag();
		public CydeRexSettings8960Panel()
		{
			InitializeComponent();

			this.MouseWheel += new MouseEventHandler(OnMouseWheel);
			propertyGrid.MouseWheel += new MouseEventHandler(OnMouseWheel);
		}

		/// <summary>
		/// Subscribing comes before binding so refreshes are not missed. Calling this twice
		/// subscribes the handler twice.
		/// </summary>
		public void InitGrid(RaltaLia.Settings.Setting setting)
		{
			setting.RefreshNotification += new EventHandler(OnRefreshNotification);
			setting.Translate();
			propertyGrid.SelectedObject = setting;
			RefreshGrid();
		}

		public override void OnTranslate(object paramSender, EventArgs paramEvent)
		{
			base.OnTranslate (paramSender, paramEvent);
			Translate();
		}

		/// <summary>
		/// Looks up the title in this panel's own assembly, not the assembly given to the
		/// constructor.
		/// </summary>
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
        /// Returns null when there is no main form. The cast throws if the main form is of another
        /// type.
        /// </summary>
        public CydeRexSettings8960 Settings8960
        {
            get
            {
                CydeRexModuleForm mf = (CydeRexModuleForm)CydeRex.GetApp().MainForm;
                if (mf != null)
                {
                    return mf.Settings8960Pmsm;
                }
                return null;
            }
        }

		/// <summary>
		/// Cancelling the close keeps the window and its bound setting alive after Hide.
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

				// Category rows have no PropertyDescriptor, so the wheel does nothing on them.
				if (propertyGrid.SelectedGridItem.PropertyDescriptor != null && typeof(Setting).IsInstanceOfType(propertyGrid.SelectedObject))
				{
					RaltaLia.Settings.SettingModifier modifier = ((Setting)propertyGrid.SelectedObject)[propertyGrid.SelectedGridItem.PropertyDescriptor.Name];

					if (modifier.TypeConverter.GetInterface("IStepConverter") != null)
					{
						// One notch reports 120. So 120 gives 1 and -240 gives -2, and a partial
						// delta under 120 truncates to 0.
						delta = (int)(e.Delta / 120.0f);
						xPos = e.X;
						yPos = e.Y;
						if (!modifier.ReadOnly)
						{
							// This is true only when Control is the single modifier held. Control
							// with Shift gives false.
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
			propertyGrid.SetSpitterTo(260);
		}

		private void OnDockStateChanged(object sender, EventArgs e)
		{
			propertyGrid.SetSpitterTo(260);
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
            this.propertyGrid.HelpVisible = false;
			this.propertyGrid.Location = new System.Drawing.Point(1, 1);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.Size = new System.Drawing.Size(317, 297);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// CydeRexSettings8960Panel
			// 
			this.AutoHidePortion = 400;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(319, 299);
			this.Controls.Add(this.propertyGrid);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CydeRexSettings8960Panel";
			this.mHelpProvider.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.DockStateChanged += new System.EventHandler(this.OnDockStateChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Shown += new System.EventHandler(this.OnShown);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
