/*
 * Hosts four child pages (server, user account, log, compare) inside one plugin form and shows one
 * at a time. It also relays one outstanding request to the host and hands the matching response to
 * a caller's callback. Load builds the pages and shows the server page, ShowForm swaps the visible
 * page and passes arguments through IFormDisplay, and FormClosed closes each page. Only one
 * request ID and callback are kept, so a newer SendRequest replaces a pending one, and the earlier
 * response is then ignored.
 */
using RENVINIX.Application.Properties;
using RENVINIX.CustomControl;
using RENVINIX.Events;
using RENVINIX.Interface;
using PCPRO;
using PCPRO.Common;
using System;
using System.Windows.Forms;

namespace RENVINIX.Application
{
    public partial class WebManagerPlugin : RENVINIXPluginForm, IPlugin
    {
        public delegate void ReqestCallback(RENVINIX.Lyra.IReqIdenti req);
        /// <summary>
        /// Empty means no request is pending. It is cleared when the matching response arrives, so
        /// a second response with the same ID is dropped.
        /// </summary>
        private string _reqID = string.Empty;
        private ReqestCallback callback;
        /// <summary>
        /// This is null until Load has run, so calling ShowForm before then throws.
        /// </summary>
        private Form currentForm = null;

        private FormServer formServer;
        private FormUserAccount formUserAccount;
        private FormLog formLog;
        private FormCompare formCompare;

        public WebManagerPlugin()
        {
            InitializeComponent();
            this.InitializeStatus = true;
        }

        private void WebManager_Load(object sender, EventArgs e)
        {
            LoadChildForm();
        }


        private void WebManagerPlugin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (formServer != null)
            {
                formServer.Close();
            }
            if (formUserAccount != null)
            {
                formUserAccount.Close();
            }
            if (formLog != null)
            {
                formLog.Close();
            }
            if (formCompare != null)
            {
                formCompare.Close();
            }
        }

        private void WebManagerPlugin_KeyDown(object sender, KeyEventArgs e)
        {
            // The comparison is on the key text, so only F1 with no modifiers matches. For
            // example, Shift+F1 gives "F1, Shift". KeyPreview lets the form see keys meant for the
            // child pages.
            if ("F1".Equals(e.KeyData.ToString()))
            {
                PCPRO.Common.Help.DisplayHelp(OPProperties.AppFullPath + "\\help\\" + GetLocalMsg("HELP_FILENAME"), GetLocalMsg("HELP_TAG"));
            }
        }

        private void LoadChildForm()
        {
            formServer = new FormServer(this);
            // A form must be non-top-level before it can be added to Controls, or Controls.Add
            // throws.
            formServer.TopLevel = false;
            this.Controls.Add(formServer);
            formServer.Dock = DockStyle.Fill;

            formUserAccount = new FormUserAccount(this);
            formUserAccount.TopLevel = false;
            this.Controls.Add(formUserAccount);
            formUserAccount.Dock = DockStyle.Fill;

            formLog = new FormLog(this);
            formLog.TopLevel = false;
            this.Controls.Add(formLog);
            formLog.Dock = DockStyle.Fill;

            formCompare = new FormCompare(this);
            formCompare.TopLevel = false;
            this.Controls.Add(formCompare);
            formCompare.Dock = DockStyle.Fill;

            // All four pages fill the same area, so visibility alone decides which one shows. The
            // first page is shown without a DisplayForm call.
            formServer.Visible = true;
            currentForm = formServer;
        }

        public void ShowForm(Page page)
        {
            ShowForm(page, null);
        }

        public void ShowForm(Page page, object[] args)
        {
            // If the page matches no case, the same form is shown again. The cast below needs each
            // page to implement IFormDisplay.
            currentForm.Visible = false;

            switch (page)
            {
                case Page.SERVER:
                    currentForm = formServer;
                    break;
                case Page.USER:
                    currentForm = formUserAccount;
                    break;
                case Page.LOG:
                    currentForm = formLog;
                    break;
                case Page.COMPARE:
                    currentForm = formCompare;
                    break;
            }
            currentForm.Visible = true;
            IFormDisplay childForm = (IFormDisplay)currentForm;
            childForm.DisplayForm(args);
        }

        public void LockControls(bool val)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the nested call.
                this.Invoke((MethodInvoker)delegate
                {
                    LockControls(val);
                });
                return;
            }
            SuspendLayout();
            // Disabling the plugin form also disables every child page inside it.
            Enabled = !val;
            ResumeLayout();
        }

        public void SendRequest(RENVINIX.Lyra.IReqIdenti argreq, RENVINIX.Application.WebManagerPlugin.ReqestCallback argev)
        {
            // This replaces any pending ID and callback, so only the latest request's response
            // reaches a callback.
            _reqID = argreq.RequestID;
            callback = argev;
            CArgs args = new CArgs();
            args.SetInArguments(new object[] { RENVINIX.Lyra.PAM.ReqMessage, argreq });
            // The host answers asynchronously through CallBack with the response in args.Out[0].
            this.PostMessage((int)RENVINIX.Events.Plugin.REQMESSAGE, args, CallBack);
        }

        public static string GetLocalMsg(string Key)
        {
            var manager = RENVINIX.Application.Properties.Resources.ResourceManager;
            return manager.GetString(Key);
        }

        public void CallBack(CArgs args)
        {
            RENVINIX.Lyra.IReqIdenti oResponse = args.Out[0] as RENVINIX.Lyra.IReqIdenti;
            // A form already disposed gets no callback, even for a matching response.
            if (this.IsDisposed)
                return;
            try
            {
                if (oResponse.RequestID.Equals(_reqID))
                {
                    // The ID is cleared before the callback runs, so the callback can start a new
                    // SendRequest.
                    _reqID = string.Empty;
                    if (this.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            callback(oResponse);                            
                        });
                    }
                    else
                    {
                        callback(oResponse);                        
                    }
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Host messages pushed to this plugin are accepted and ignored.
        /// </summary>
        public void ProcMessage(RENVINIX.Events.Plugin message, ref RENVINIX.Interface.CArgs args)
        {

        }
    }
}
    
namespace Plugin
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Main runs the plugin form as a standalone application.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new RENVINIX.Application.WebManagerPlugin());
        }
    }
}
