// Stand-in for the docking library WeifenLuo.WinFormsUI.Docking as this module uses it (the
// maker's variant, see README). Contents really dock into their DockPanel as plain docked
// controls: a pane per dock state (Document fills, the sides dock at their edge, auto-hide
// docks like its side), further contents stack at the bottom of a pane. Skins are kept only
// as property bags.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    [Flags]
    public enum DockAreas { Float = 1, DockLeft = 2, DockRight = 4, DockTop = 8, DockBottom = 16, Document = 32 }

    public enum DockState { Unknown, Float, DockTopAutoHide, DockLeftAutoHide, DockBottomAutoHide, DockRightAutoHide, Document, DockTop, DockLeft, DockBottom, DockRight, Hidden }

    public enum DockAlignment { Left, Right, Top, Bottom }

    public enum DocumentStyle { DockingMdi, DockingWindow, DockingSdi, SystemMdi }

    /// <summary>The panel contents dock into.</summary>
    public class DockPanel : Panel
    {
        private readonly Dictionary<DockState, DockPane> panes = new Dictionary<DockState, DockPane>();

        public DockPanel()
        {
            DockRightPortion = 0.25;
        }

        public DockContent ActiveAutoHideContent { get; set; }
        public Color DockBackColor { get; set; }
        public bool DockTabStatusDocument { get; set; }
        public bool DockTabStatusToolWindow { get; set; }
        public DocumentStyle DocumentStyle { get; set; }
        public DockPanelSkin Skin { get; set; }

        /// <summary>Width of the right dock area: pixels above 1, else a part of the panel.</summary>
        public double DockRightPortion { get; set; }

        internal DockPane GetPane(DockState state)
        {
            DockPane pane;
            if (!panes.TryGetValue(state, out pane))
            {
                pane = new DockPane(this, state);
                panes[state] = pane;
                Controls.Add(pane);
                if (pane.Dock == DockStyle.Fill)
                    pane.BringToFront();
                else
                    pane.SendToBack();
            }
            if (state == DockState.DockRight || state == DockState.DockRightAutoHide)
                pane.Width = (int)(DockRightPortion > 1 ? DockRightPortion : DockRightPortion * Width);
            return pane;
        }
    }

    /// <summary>A docked area of a DockPanel holding one or more contents.</summary>
    public class DockPane : Panel
    {
        internal DockPane(DockPanel panel, DockState state)
        {
            DockPanel = panel;
            DockState = state;
            Dock = ToDockStyle(state);
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = panel.Height / 3;
        }

        public DockPanel DockPanel { get; private set; }
        public DockState DockState { get; private set; }

        private static DockStyle ToDockStyle(DockState state)
        {
            switch (state)
            {
                case DockState.DockLeft:
                case DockState.DockLeftAutoHide:
                    return DockStyle.Left;
                case DockState.DockRight:
                case DockState.DockRightAutoHide:
                    return DockStyle.Right;
                case DockState.DockTop:
                case DockState.DockTopAutoHide:
                    return DockStyle.Top;
                case DockState.DockBottom:
                case DockState.DockBottomAutoHide:
                    return DockStyle.Bottom;
                default:
                    return DockStyle.Fill;
            }
        }

        /// <summary>
        /// The first content fills the pane; later ones stack at its bottom, each taking the
        /// given part of the pane (an equal share when docked by state).
        /// </summary>
        internal void Add(DockContent content, double proportion)
        {
            bool fill = Controls.Count == 0 || DockState == DockState.Document;
            content.Dock = fill ? DockStyle.Fill : DockStyle.Bottom;
            Controls.Add(content);
            if (fill)
                content.SendToBack();
            else
            {
                content.BringToFront();
                foreach (Control c in Controls)
                    if (c.Dock == DockStyle.Bottom)
                        c.Height = (int)(Height * Math.Min(proportion, 1.0 / Controls.Count));
            }
        }
    }

    /// <summary>A form that docks into a DockPanel.</summary>
    public class DockContent : Form
    {
        private DockState dockState = DockState.Unknown;
        private bool hidden = true;

        protected HelpProvider mHelpProvider = new HelpProvider();

        public event EventHandler DockStateChanged;

        public DockAreas DockAreas { get; set; }
        public DockState ShowHint { get; set; }
        public bool AllowEndUserDocking { get; set; }
        public bool CloseButton { get; set; }
        public double AutoHidePortion { get; set; }
        public string TabText { get; set; }
        public DockPane Pane { get; private set; }

        public DockPanel DockPanel
        {
            get { return Pane == null ? null : Pane.DockPanel; }
        }

        public bool IsHidden
        {
            get { return hidden; }
        }

        /// <summary>Hidden while the content is hidden; setting a state docks and shows it there.</summary>
        public DockState DockState
        {
            get { return hidden && Pane != null ? DockState.Hidden : dockState; }
            set
            {
                if (value == DockState.Hidden)
                    Hide();
                else if (DockPanel != null)
                    Show(DockPanel, value);
            }
        }

        public void Show(DockPanel panel, DockState state)
        {
            DockInto(panel.GetPane(state), 0.5);
        }

        public void Show(DockPane pane, DockAlignment alignment, double proportion)
        {
            DockInto(pane, proportion);
        }

        private void DockInto(DockPane pane, double proportion)
        {
            if (Pane != pane)
            {
                TopLevel = false;
                FormBorderStyle = FormBorderStyle.None;
                pane.Add(this, proportion);
                Pane = pane;
            }
            Show();
            if (dockState != pane.DockState)
            {
                dockState = pane.DockState;
                if (DockStateChanged != null)
                    DockStateChanged(this, EventArgs.Empty);
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            hidden = !value;
            base.SetVisibleCore(value);
        }

        public new void Activate()
        {
            BringToFront();
        }

        public virtual void OnTranslate(object sender, EventArgs e)
        {
        }
    }

    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; }
        public DockPaneStripSkin DockPaneStripSkin { get; set; }
    }

    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; }
        public TabGradient TabGradient { get; set; }
    }

    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; }
        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }
    }

    public class DockPanelGradient
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public LinearGradientMode LinearGradientMode { get; set; }
    }

    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; }
    }

    public class DockPaneStripGradient
    {
        public TabGradient ActiveTabGradient { get; set; }
        public TabGradient InactiveTabGradient { get; set; }
        public DockPanelGradient DockStripGradient { get; set; }
    }

    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; }
        public TabGradient InactiveCaptionGradient { get; set; }
    }
}
