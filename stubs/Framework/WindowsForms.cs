// Stand-in for the host framework's Windows Forms library (RaltaLia.Windows.Forms): the module
// form base, its menu with ids, the translation provider, thread-safe helpers and small controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace RaltaLia.Windows.Forms
{
    /// <summary>The base of an instrument's main window.</summary>
    public class LVModuleForm : Form
    {
        protected HelpProvider mHelpProvider = new HelpProvider();

        protected virtual void Initialize()
        {
        }

        /// <summary>Translates the docked contents of the form.</summary>
        public virtual void OnTranslate(object sender, EventArgs e)
        {
            Translate(Controls, sender, e);
        }

        private static void Translate(Control.ControlCollection controls, object sender, EventArgs e)
        {
            foreach (Control c in controls)
            {
                if (c is DockContent)
                    ((DockContent)c).OnTranslate(sender, e);
                Translate(c.Controls, sender, e);
            }
        }

        protected virtual void OnMenuItemClick(object sender, EventArgs e)
        {
        }

        protected virtual void OnMenuPopUp(object sender, EventArgs e)
        {
        }

        internal void RaiseMenuEvent(object sender, LVModuleMenuEventArgs e, bool popup)
        {
            if (popup)
                OnMenuPopUp(sender, e);
            else
                OnMenuItemClick(sender, e);
        }
    }

    /// <summary>A menu event with the id of its item.</summary>
    public class LVModuleMenuEventArgs : EventArgs
    {
        public LVModuleMenuEventArgs(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    /// <summary>Gives menu items their command ids.</summary>
    public class LVIdPropertyProvider : Component
    {
        private readonly Dictionary<object, string> ids = new Dictionary<object, string>();

        public LVIdPropertyProvider(IContainer container)
        {
            container.Add(this);
        }

        public void SetId(object item, string id)
        {
            ids[item] = id;
        }

        public string GetId(object item)
        {
            string id;
            return ids.TryGetValue(item, out id) ? id : null;
        }
    }

    /// <summary>The module's main menu: item clicks and popups reach the form with their ids.</summary>
    public class LVModuleMenu : MainMenu
    {
        public LVIdPropertyProvider IdProvider { get; set; }

        public void EnableItemEvents()
        {
            Hook(MenuItems);
        }

        private void Hook(Menu.MenuItemCollection items)
        {
            foreach (MenuItem item in items)
            {
                item.Click += (s, e) => Raise(s, false);
                item.Popup += (s, e) => Raise(s, true);
                Hook(item.MenuItems);
            }
        }

        private void Raise(object item, bool popup)
        {
            string id = IdProvider.GetId(item);
            LVModuleForm form = GetForm() as LVModuleForm;
            if (id != null && form != null)
                form.RaiseMenuEvent(item, new LVModuleMenuEventArgs(id), popup);
        }
    }

    /// <summary>Keeps the translation key of each text of a container and applies the texts.</summary>
    public class LVLanguagePropertyProvider : Component
    {
        private readonly Dictionary<object, string> keys = new Dictionary<object, string>();

        public LVLanguagePropertyProvider(IContainer container)
        {
            container.Add(this);
        }

        public void SetTranslationID(object target, string key)
        {
            keys[target] = key;
        }

        public void Apply(ResourceManager resources)
        {
            foreach (KeyValuePair<object, string> entry in keys)
            {
                string text = resources.GetString(entry.Value);
                if (text != null)
                    LVThreadSafe.SetProperty(entry.Key, "Text", text);
            }
        }
    }

    /// <summary>Sets properties and refreshes controls on the thread that owns them.</summary>
    public static class LVThreadSafe
    {
        public static void Refresh(Control control)
        {
            if (control.InvokeRequired)
                control.BeginInvoke((MethodInvoker)control.Refresh);
            else
                control.Refresh();
        }

        /// <summary>Sets the property to the text of key in the resource class resSource.</summary>
        public static void SetPropertyFromResKey(object target, Type resSource, string key, string property, object index)
        {
            PropertyInfo manager = resSource.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            string text = ((ResourceManager)manager.GetValue(null, null)).GetString(key);
            SetProperty(target, property, text ?? key);
        }

        internal static void SetProperty(object target, string property, object value)
        {
            Control control = target as Control;
            if (control != null && control.InvokeRequired)
            {
                control.BeginInvoke((MethodInvoker)(() => SetProperty(target, property, value)));
                return;
            }
            target.GetType().GetProperty(property).SetValue(target, value, null);
        }
    }

    /// <summary>Sets a control's property from a resource key.</summary>
    public static class LVControlExtensions
    {
        public static void SetPropertyFromResKey(this Control control, Type resSource, string key, string property)
        {
            LVThreadSafe.SetPropertyFromResKey(control, resSource, key, property, null);
            control.Invalidate();
        }
    }

    /// <summary>Win32 window calls: no-ops under Mono.</summary>
    public static class Win32
    {
        public const int GWW_HWNDPARENT = -8;

        public static int SetWindowLong(IntPtr hWnd, int index, IntPtr value)
        {
            return 0;
        }

        public static int SetActiveWindow(int hWnd)
        {
            return 0;
        }

        public static int SetFocus(int hWnd)
        {
            return 0;
        }

        public static bool SetWindowPos(uint hWnd, int insertAfter, int x, int y, int cx, int cy, int flags)
        {
            return true;
        }
    }

    /// <summary>A group box whose text can be set from any thread.</summary>
    public class LVGroupBox : GroupBox
    {
        public void SetText(string text)
        {
            LVThreadSafe.SetProperty(this, "Text", text);
        }

    }

    /// <summary>A label whose text can be set from any thread.</summary>
    public class LVLabel : Label
    {
        public void SetText(string text)
        {
            LVThreadSafe.SetProperty(this, "Text", text);
        }

    }

    public class LVCheckBox : CheckBox
    {
    }
}

namespace RaltaLia.Windows.GuiComponents
{
    /// <summary>A row of the host's data table: which value an instrument records.</summary>
    public class LVRecordSetting
    {
        public LVRecordSetting()
        {
        }

        public LVRecordSetting(string instrument, string name, string unit, string comment)
        {
            Instrument = instrument;
            Name = name;
            Unit = unit;
            Comment = comment;
        }

        public string Instrument { get; private set; }
        public string Name { get; private set; }
        public string Unit { get; private set; }
        public string Comment { get; private set; }
    }

    /// <summary>A value of the host's data table.</summary>
    public class LVRecordData
    {
        public LVRecordData()
        {
        }

        public LVRecordData(string instrument, string name, float value)
        {
            Instrument = instrument;
            Name = name;
            Value = value;
        }

        public string Instrument { get; private set; }
        public string Name { get; private set; }
        public float Value { get; private set; }
    }
}
