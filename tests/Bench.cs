using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Simulation;

namespace RaltaLia.Instruments.CydeRex.Tests
{
    /// <summary>
    /// Starts the program as the host stand-in does, on its own UI thread, and lets a test act
    /// on it as a user would: on the UI thread, answering message boxes, waiting for results.
    /// </summary>
    public sealed class Bench : IDisposable
    {
        private readonly Thread ui;

        public Bench(bool secondModule = false)
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Host = new BenchHost(secondModule);
                Host.Form.Shown += (s, e) => { Host.Connect(); ready.Set(); };
                Application.Run(Host.Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!ready.WaitOne(30000))
                throw new TimeoutException("the module window did not start");
        }

        public BenchHost Host { get; private set; }
        public CydeRexModuleForm Form { get { return Host.Form; } }
        public CydeRexSettings Settings { get { return Host.Form.SettingsPmsm; } }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Ui(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>Sets a setting on the UI thread, as the grid does.</summary>
        public void Set(string name, object value)
        {
            Ui(() => Settings[name].Value = value);
        }

        public T Get<T>(string name)
        {
            return Ui(() => (T)Settings[name].Value);
        }

        /// <summary>Clicks a control as the user does.</summary>
        public void Click(Control control)
        {
            Ui(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty }));
        }

        /// <summary>Opens the item's menu and chooses the item with that command id.</summary>
        public void Menu(string id)
        {
            Ui(() =>
            {
                MenuItem item = Items(Form.Menu.MenuItems).First(i => ((RaltaLia.Windows.Forms.LVModuleMenu)Form.Menu).IdProvider.GetId(i) == id);
                typeof(MenuItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item.Parent, new object[] { EventArgs.Empty });
                item.PerformClick();
            });
        }

        private static System.Collections.Generic.IEnumerable<MenuItem> Items(Menu.MenuItemCollection items)
        {
            return items.Cast<MenuItem>().SelectMany(i => new[] { i }.Concat(Items(i.MenuItems)));
        }

        /// <summary>
        /// Waits for a message box, presses the button of the top one and waits until the code
        /// that showed it has gone on; returns the box's caption and message.
        /// </summary>
        public string AnswerMessageBox(string button, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                Form box = Ui(() => TopMessageBox());
                if (box != null)
                {
                    string text = (string)box.Invoke((Func<string>)(() =>
                    {
                        string shown = box.Text + "\n" + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                        All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                        // Mono's PerformClick does nothing while the button cannot be selected (box not yet shown); then it is tried again.
                        return box.DialogResult == DialogResult.None ? null : shown;
                    }));
                    if (text != null)
                    {
                        while (Ui(() => Application.OpenForms.Cast<Form>().Contains(box)) && DateTime.Now < end)
                            Thread.Sleep(20);
                        // The modal loop may still take a message before the prompt's code goes on.
                        Thread.Sleep(200);
                        Ui(() => { });
                        return text;
                    }
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("no message box");
        }

        /// <summary>
        /// The top open message box, or null; called on the UI thread. A box shown while another
        /// is open disables that one, whatever their order in OpenForms.
        /// </summary>
        public static Form TopMessageBox()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name.Contains("MessageBox") && f.Enabled);
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Waits until the condition, checked on the UI thread, holds.</summary>
        public bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Ui(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Leaves the function without range timers, then closes the window.</summary>
        public void Dispose()
        {
            Set("PmsmType", LVEmsPmsm.FunctionType.RefPmsm);
            Ui(() => Form.Close());
            ui.Join(10000);
        }
    }
}
