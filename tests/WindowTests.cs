/*
 * Checks navigation between the server page and its three sub-pages, and how every read behaves
 * when no account is connected. The Pages table pairs each server button with the page it opens.
 * Both tests walk that table in order and return to the server page through btnBack each time, so
 * the next button can be clicked.
 */
using System.Windows.Forms;
using PCPRO;
using Xunit;
using static WebManagerPlugin.Tests.Ui;

namespace WebManagerPlugin.Tests
{
    public class WindowTests
    {
        /// <summary>Each server page button with the page it shows.</summary>
        private static readonly string[][] Pages = new[] { new[] { "btnGetLog", "FormLog" }, new[] { "btnAccountsetting", "FormUserAccount" }, new[] { "btnCompare", "FormCompare" } };

        [Fact]
        public void PageButtonsShowTheirPagesAndBackAsksFirstWhenEditsAreUnsaved()
        {
            using (Ui ui = new Ui())
            {
                Form server = ui.Page("FormServer");
                foreach (string[] page in Pages)
                {
                    // Showing a sub-page hides the server page, and btnBack reverses this. With no
                    // edits, going back asks nothing, so the message list stays empty.
                    ui.Click(server, page[0]);
                    Assert.True(ui.Page(page[1]).Visible);
                    Assert.False(server.Visible);
                    ui.Click(ui.Page(page[1]), "btnBack");
                    Assert.True(server.Visible);
                }
                Assert.Empty(ui.Messages);

                ui.Click(server, "btnCompare");
                Form compare = ui.Page("FormCompare");
                ui.Click(compare, "btnRead");
                // Editing a cell after a read marks the compare page as unsaved, so the next
                // btnBack asks before leaving.
                Find<DataGridView>(compare, "dgvCompare")["colStationText", 0].Value = "Edited";
                // Declining keeps the compare page shown. The second, accepted attempt returns to
                // the server page, so the same prompt is recorded twice.
                ui.Answer(DialogResult.No);
                ui.Click(compare, "btnBack");
                Assert.True(compare.Visible);
                ui.Answer(DialogResult.Yes);
                ui.Click(compare, "btnBack");
                Assert.True(server.Visible);
                Assert.Equal(new[] { "The changes have not been written. Go back and discard them?", "The changes have not been written. Go back and discard them?" }, ui.Messages);
            }
        }

        [Fact]
        public void WithoutAConnectedAccountEveryReadStopsAtE031()
        {
            using (Ui ui = new Ui())
            {
                // An empty account name makes each read stop with the no-account message.
                OPProperties.ConnectAccount = "";
                Form server = ui.Page("FormServer");
                ui.Click(server, "btnRead");
                foreach (string[] page in Pages)
                {
                    ui.Click(server, page[0]);
                    ui.Click(ui.Page(page[1]), "btnRead");
                    ui.Click(ui.Page(page[1]), "btnBack");
                }
                // The four messages come from the server page's read plus one read on each of the
                // three sub-pages.
                Assert.Equal(4, ui.Messages.FindAll(m => m == "No account is connected to the device.").Count);
                // A stopped read leaves both the status box and the user grid empty.
                Assert.Equal("", Find<TextBox>(ui.Page("FormServer"), "txtStatus").Text);
                Assert.Equal(0, Find<DataGridView>(ui.Page("FormUserAccount"), "dgvUser").Rows.Count);
            }
        }
    }
}
