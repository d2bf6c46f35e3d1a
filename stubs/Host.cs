// Stand-in for the host program that loads the plug-in (namespaces RENVINIX.CustomControl,
// RENVINIX.Interface and RENVINIX.Events): only the members the plug-in calls. The real host
// talks to the device; this one hands each request to the stand-in device in Device.cs.
using System.Threading;
using System.Windows.Forms;
using RENVINIX.Interface;
using RENVINIX.Lyra;

namespace RENVINIX.Events
{
    /// <summary>Messages a plug-in posts to the host.</summary>
    public enum Plugin
    {
        REQMESSAGE
    }
}

namespace RENVINIX.Interface
{
    /// <summary>Answer to a posted message.</summary>
    public delegate void PluginCallback(CArgs args);

    /// <summary>Arguments of a posted message: In goes to the host, Out comes back.</summary>
    public class CArgs
    {
        public object[] In { get; private set; }
        public object[] Out { get; set; }

        public void SetInArguments(object[] args)
        {
            In = args;
        }
    }

    /// <summary>Messages the host sends to a plug-in.</summary>
    public interface IPlugin
    {
        void ProcMessage(RENVINIX.Events.Plugin message, ref CArgs args);
    }
}

namespace RENVINIX.CustomControl
{
    /// <summary>The host's window for a plug-in.</summary>
    public class RENVINIXPluginForm : Form
    {
        /// <summary>Milliseconds the device takes to answer a request.</summary>
        private const int AnswerTime = 100;

        public bool InitializeStatus { get; set; }

        public RENVINIXPluginForm()
        {
            // The host connects to the device when it loads the plug-in.
            StandIn.Device.Connect();
        }

        /// <summary>
        /// REQMESSAGE with In = { PAM.ReqMessage, request }: the device answers the request on a
        /// worker thread, and the callback gets Out[0] = the answered request.
        /// </summary>
        public void PostMessage(int message, CArgs args, PluginCallback callback)
        {
            if (message != (int)RENVINIX.Events.Plugin.REQMESSAGE)
            {
                return;
            }
            LISTREQUEST req = (LISTREQUEST)args.In[1];
            ThreadPool.QueueUserWorkItem(delegate
            {
                // A request takes a moment to travel to the device and back.
                Thread.Sleep(AnswerTime);
                StandIn.Device.Answer(req);
                args.Out = new object[] { req };
                callback(args);
            });
        }
    }
}
