using System.Windows.Forms;
using Xunit;
using static WebManagerPlugin.Tests.Ui;

namespace WebManagerPlugin.Tests
{
    public class ServerTests
    {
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
                Assert.True(Find<Button>(server, "btnCompare").Bounds.Width > 0);
            }
        }

        [Fact]
        public void ReadShowsTheDevicesPortsPortNumberAndStatus()
        {
            using (Ui ui = new Ui())
            {
                Form server = ui.Page("FormServer");
                ui.Click(server, "btnRead");
                Assert.Empty(ui.Messages);
                Assert.Equal("Available", Find<TextBox>(server, "txtMaintenancePort").Text);
                Assert.Equal("Not available", Find<TextBox>(server, "txtVoIPPort").Text);
                Assert.Equal("8080", Find<TextBox>(server, "txtPortNo").Text);
                Assert.Equal("Running", Find<TextBox>(server, "txtStatus").Text);
                Assert.False(Find<Button>(server, "btnWebServerStart").Enabled);
                Assert.True(Find<Button>(server, "btnWebServerStop").Enabled);
            }
        }
    }
}
