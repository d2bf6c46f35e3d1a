/*
 * Drives the server page through the UI. The tests check its layout, the read of both ports, the
 * port number and the status, and the Stop, Start and Restart buttons, which go through a
 * confirmation or the web server dialog. They also cover the dialog's port checks, the rule that
 * these buttons need a read first, and F1 help. Dialogs are filled in a ui.OnDialog callback, and
 * confirmations are answered with ui.Answer before the click that raises them. The results are
 * checked in the page's text boxes, in ui.Messages and in the device items read with
 * StandIn.Device.Get.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static WebManagerPlugin.Tests.Ui;

namespace WebManagerPlugin.Tests
{
    public class ServerTests
    {
        private static Form ReadServer(Ui ui)
        {
            Form server = ui.Page("FormServer");
            ui.Click(server, "btnRead");
            return server;
        }

        /// <summary>Sets the web server dialog's ports and port number, then clicks Apply.</summary>
        private static void Apply(Form dialog, bool maintenance, bool voip, string port)
        {
            // Checking one radio button of a pair unchecks the other in the same container.
            // PerformClick then runs Apply while the dialog is still open.
            Find<RadioButton>(dialog, maintenance ? "optMaintenanceAvailable" : "optMaintenanceNot").Checked = true;
            Find<RadioButton>(dialog, voip ? "optVoIPAvailable" : "optVoIPNot").Checked = true;
            Find<TextBox>(dialog, "txtWebPortNo").Text = port;
            Find<Button>(dialog, "btnApply").PerformClick();
        }

        [Fact]
        public void WindowOpensOnTheServerPageWithItsControlsLaidOut()
        {
            using (Ui ui = new Ui())
            {
                Form server = ui.Page("FormServer");
                Assert.True(server.Visible);
                Assert.False(ui.Page("FormLog").Visible);
                Assert.Equal("Read", Find<Button>(server, "btnRead").Text);
                Assert.Equal("Maintenance port", Find<Label>(server, "lblMaintenancePort").Text);
                // A width above 0 shows that the layout really placed the button.
                Assert.True(Find<Button>(server, "btnCompare").Bounds.Width > 0);
            }
        }

        [Fact]
        public void ReadShowsTheDevicesPortsPortNumberAndStatus()
        {
            using (Ui ui = new Ui())
            {
                Form server = ReadServer(ui);
                Assert.Empty(ui.Messages);
                Assert.Equal("Available", Find<TextBox>(server, "txtMaintenancePort").Text);
                Assert.Equal("Not available", Find<TextBox>(server, "txtVoIPPort").Text);
                Assert.Equal("8080", Find<TextBox>(server, "txtPortNo").Text);
                Assert.Equal("Running", Find<TextBox>(server, "txtStatus").Text);
                // After a read of a running server, only Stop is enabled, not Start.
                Assert.False(Find<Button>(server, "btnWebServerStart").Enabled);
                Assert.True(Find<Button>(server, "btnWebServerStop").Enabled);
            }
        }
        [Fact]
        public void StopWritesBothPortsNotAvailableAndLeavesOnlyStart()
        {
            using (Ui ui = new Ui())
            {
                Form server = ReadServer(ui);
                // Yes answers the stop confirmation, the first of the two expected messages.
                ui.Answer(DialogResult.Yes);
                ui.Click(server, "btnWebServerStop");
                Assert.Equal(new[] { "Stop the web server?", "The web server was stopped." }, ui.Messages);
                Assert.Equal("Stopped", Find<TextBox>(server, "txtStatus").Text);
                Assert.Equal("Not available", Find<TextBox>(server, "txtMaintenancePort").Text);
                Assert.True(Find<Button>(server, "btnWebServerStart").Enabled);
                Assert.False(Find<Button>(server, "btnWebServerStop").Enabled);
                Assert.False(Find<Button>(server, "btnWebServerRestart").Enabled);
                // Stopping must write "1" to item 21 of both 0B001 and 0B101.
                Assert.Equal("1", StandIn.Device.Get("0B001", "21"));
                Assert.Equal("1", StandIn.Device.Get("0B101", "21"));
            }
        }

        [Fact]
        public void StartWritesTheChosenPortsAndShowsTheDialogsResult()
        {
            using (Ui ui = new Ui())
            {
                Form server = ReadServer(ui);
                ui.Answer(DialogResult.Yes);
                ui.Click(server, "btnWebServerStop");
                ui.OnDialog(dialog =>
                {
                    Assert.Equal("Start the web server with these settings.", Find<Label>(dialog, "lbltext").Text);
                    Apply(dialog, false, true, "8443");
                });
                ui.Click(server, "btnWebServerStart");
                // Index 2 is used because the stop before this added two messages.
                Assert.Equal("The web server was started.", ui.Messages[2]);
                Assert.Equal("Not available", Find<TextBox>(server, "txtMaintenancePort").Text);
                Assert.Equal("Available", Find<TextBox>(server, "txtVoIPPort").Text);
                Assert.Equal("8443", Find<TextBox>(server, "txtPortNo").Text);
                Assert.Equal("Running", Find<TextBox>(server, "txtStatus").Text);
                // The chosen port is written to 0B001/22.
                Assert.Equal("8443", StandIn.Device.Get("0B001", "22"));
            }
        }

        [Fact]
        public void RestartWithPort80ResetsThePortNumber()
        {
            using (Ui ui = new Ui())
            {
                Form server = ReadServer(ui);
                ui.OnDialog(dialog =>
                {
                    Assert.Equal("Restart the web server with these settings.", Find<Label>(dialog, "lbltext").Text);
                    // With port 80, the page shows 80 while 0B001/22 is removed. The fresh read
                    // that follows still shows 80, so a missing value reads as 80.
                    Apply(dialog, true, false, "80");
                });
                ui.Click(server, "btnWebServerRestart");
                Assert.Equal(new[] { "The web server was restarted." }, ui.Messages);
                Assert.Equal("80", Find<TextBox>(server, "txtPortNo").Text);
                Assert.Null(StandIn.Device.Get("0B001", "22"));
                ui.Click(server, "btnRead");
                Assert.Equal("80", Find<TextBox>(server, "txtPortNo").Text);
            }
        }

        [Fact]
        public void WebServerDialogRefusesBadPortsAndWritesNothing()
        {
            using (Ui ui = new Ui())
            {
                Form server = ReadServer(ui);
                ui.OnDialog(dialog =>
                {
                    // The dialog stays open after each refused Apply, so one callback can try both
                    // ports off, then 65535, 1023 and "". The allowed range is 80 or 1024 to
                    // 65534.
                    Apply(dialog, false, false, "8080");
                    Apply(dialog, true, false, "65535");
                    Apply(dialog, true, false, "1023");
                    Apply(dialog, true, false, "");
                    Find<Button>(dialog, "btnCancel").PerformClick();
                });
                ui.Click(server, "btnWebServerRestart");
                Assert.Equal(new[]
                {
                    "At least one port must be available.",
                    "Enter a port number of 80 or from 1024 to 65534.",
                    "Enter a port number of 80 or from 1024 to 65534.",
                    "Enter a port number of 80 or from 1024 to 65534.",
                }, ui.Messages);
                // After Cancel the port stays 8080 and the status Running, so nothing was written.
                Assert.Equal("8080", StandIn.Device.Get("0B001", "22"));
                Assert.Equal("Running", Find<TextBox>(server, "txtStatus").Text);
            }
        }

        [Fact]
        public void StartStopAndRestartNeedARead()
        {
            using (Ui ui = new Ui())
            {
                Form server = ui.Page("FormServer");
                // Without a read, Stop and Restart each give the same message, with no
                // confirmation, and 0B001/21 keeps "0".
                ui.Click(server, "btnWebServerStop");
                ui.Click(server, "btnWebServerRestart");
                Assert.Equal(new[] { "Read the settings from the device first.", "Read the settings from the device first." }, ui.Messages);
                Assert.Equal("0", StandIn.Device.Get("0B001", "21"));
            }
        }

        [Fact]
        public void F1AsksTheHelpViewerForTheHelpFileAndTopic()
        {
            using (Ui ui = new Ui())
            {
                // F1 pressed on a control of a page: the key goes up to the window (KeyPreview).
                Button read = Find<Button>(ui.Page("FormServer"), "btnRead");
                // Reading read.Handle makes sure the button's window exists. ProcessKeyMessage is
                // protected, so it is called through reflection.
                Message keyDown = Message.Create(read.Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero);
                typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(read, new object[] { keyDown });
                // ui.Pump runs before the asserts. Exactly one message must be recorded, and it
                // must end with the help file path and topic.
                ui.Pump();
                Assert.Single(ui.Messages);
                Assert.EndsWith("help\\WebManager.chm\nTopic: WebManager", ui.Messages[0]);
            }
        }
    }
}
