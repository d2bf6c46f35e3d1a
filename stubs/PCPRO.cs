// Stand-in for the host's class libraries (namespaces PCPRO, PCPRO.Common, PCPRO.Common.Controls,
// PCPRO.Controls, PCPRO.Controls.DataGridView): only the members the plug-in calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PCPRO
{
    /// <summary>What the host knows of the connection, from the device data file's settings.</summary>
    public static class OPProperties
    {
        /// <summary>The connected account; empty means not connected.</summary>
        public static string ConnectAccount { get; set; } = "";

        /// <summary>The device's version, such as "V4.1".</summary>
        public static string DeviceVersion { get; set; } = "";

        /// <summary>The program's folder.</summary>
        public static string AppFullPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
        }

        /// <summary>The device's version against version: negative, 0 or positive.</summary>
        public static int CompareVersion(string version)
        {
            string[] mine = DeviceVersion.TrimStart('V', 'v').Split('.');
            string[] other = version.TrimStart('V', 'v').Split('.');
            for (int i = 0; i < Math.Max(mine.Length, other.Length); i++)
            {
                int a = i < mine.Length ? int.Parse(mine[i]) : 0;
                int b = i < other.Length ? int.Parse(other[i]) : 0;
                if (a != b)
                {
                    return a - b;
                }
            }
            return 0;
        }
    }
}

namespace PCPRO.Common
{
    /// <summary>The host's message catalogue.</summary>
    public static class Message
    {
        /// <summary>The market the host is set up for ("JA" or another).</summary>
        public static string Market { get; set; } = "";

        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "E001", "Some stations could not be read. Their IDs are shown in red." },
            { "E002", "Reading from the device failed." },
            { "E003", "Writing to the device failed." },
            { "E004", "Writing the setting to the device failed." },
            { "E011", "Read the settings from the device first." },
            { "E031", "No account is connected to the device." },
            { "M002", "The settings were written to the device." },
            { "M009", "The device did not answer, or the account may not do this." },
            { "M014", "The changes have not been written. Read again and discard them?" },
            { "M015", "The changes have not been written. Go back and discard them?" },
            { "M020", "Nothing has been changed." },
        };

        public static string GetMessage(string code)
        {
            return code == "MARKET" ? Market : texts[code];
        }
    }

    /// <summary>The host's help viewer, which is outside: this shows what it was asked for.</summary>
    public static class Help
    {
        public static void DisplayHelp(string file, string topic)
        {
            MessageBox.Show("Help file: " + file + "\nTopic: " + topic, "Help");
        }
    }

    /// <summary>Conversions of station strings.</summary>
    public static class StringCheck
    {
        /// <summary>Width of a station as the device writes it.</summary>
        private const int DeviceWidth = 4;

        /// <summary>
        /// toDevice: the station as the device writes it, zero-padded ("12" gives "0012");
        /// otherwise as the screens show it, without the leading zeros ("0012" gives "12").
        /// </summary>
        public static string ChangeStationString(string station, bool toDevice)
        {
            if (toDevice)
            {
                return station.PadLeft(DeviceWidth, '0');
            }
            string shown = station.TrimStart('0');
            return shown.Length == 0 && station.Length > 0 ? "0" : shown;
        }
    }
}

namespace PCPRO.Common.Controls
{
    /// <summary>The host's button.</summary>
    public class ButtonEx : Button
    {
    }
}

namespace PCPRO.Controls
{
    /// <summary>What a TextBoxEx accepts.</summary>
    public enum InputRestrictionPattern
    {
        Int
    }

    /// <summary>A text box that can be restricted to digits.</summary>
    public class TextBoxEx : TextBox
    {
        public InputRestrictionPattern RestrictionPattern { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (RestrictionPattern == InputRestrictionPattern.Int && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}

namespace PCPRO.Controls.DataGridView
{
    /// <summary>The host's grid.</summary>
    public class DataGridViewEx : System.Windows.Forms.DataGridView
    {
        public bool DispFillInMode { get; set; }

        public bool StandardKey { get; set; }
    }
}
