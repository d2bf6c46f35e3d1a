using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WebManagerPlugin.Tests
{
    /// <summary>
    /// Drives the plug-in window as a user would: clicks buttons, answers the modal dialogs and
    /// message boxes that open, and records the text of every message box.
    /// </summary>
    public class Ui : IDisposable
    {
        public readonly RENVINIX.Application.WebManagerPlugin Window;
        /// <summary>The text of every message box shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Action<Form>> dialogs = new Queue<Action<Form>>();
        private readonly Queue<DialogResult> answers = new Queue<DialogResult>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly System.Threading.Timer timer;

        public Ui()
        {
            Window = new RENVINIX.Application.WebManagerPlugin();
            Window.Show();
            // Posted from another thread, so that it also runs inside modal loops that a
            // dialog opened from HandleModal itself starts.
            timer = new System.Threading.Timer(_ =>
            {
                try
                {
                    Window.BeginInvoke((Action)HandleModal);
                }
                catch (Exception)
                {
                    // The window is closed: nothing is left to answer.
                }
            }, null, 20, 20);
            Pump();
        }

        /// <summary>The next message box is answered with this (else OK).</summary>
        public void Answer(DialogResult result)
        {
            answers.Enqueue(result);
        }

        /// <summary>The next dialog that is not a message box gets this action.</summary>
        public void OnDialog(Action<Form> action)
        {
            dialogs.Enqueue(action);
        }

        public Form Page(string name)
        {
            return (Form)Window.Controls[name];
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a button of a page (or dialog) and waits until the window is free.</summary>
        public void Click(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
            Pump();
        }

        /// <summary>Runs the window's messages until its requests are answered.</summary>
        public void Pump()
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            int quiet = 0;
            while (quiet < 10 && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
                quiet = Window.Enabled ? quiet + 1 : 0;
            }
        }

        private void HandleModal()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form == Window || form.Parent != null || !form.Visible || !seen.Add(form))
                {
                    continue;
                }
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                }
                else
                {
                    dialogs.Dequeue()(form);
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Pump();
            Window.Close();
            Window.Dispose();
        }
    }
}
