/*
 * Tests the user account page from start to finish. Every test reaches the page through the server
 * page's account button, and the read and setting tests also click its read button so the grid
 * holds one row per station. The tests then check the grid text, the confirmation and warning
 * messages, and the values that StandIn.Device holds after a permission is applied.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static WebManagerPlugin.Tests.Ui;

namespace WebManagerPlugin.Tests
{
    public class UserAccountTests
    {
        /// <summary>
        /// Turns the dgvUser grid into station and permission text for each row, so whole tables
        /// can be compared with Assert.Equal. Both cells are cast to string, so they must hold
        /// text.
        /// </summary>
        private static string[][] Rows(Form page)
        {
            return Find<DataGridView>(page, "dgvUser").Rows.Cast<DataGridViewRow>()
                .Select(r => new[] { (string)r.Cells[0].Value, (string)r.Cells[1].Value }).ToArray();
        }

        /// <summary>
        /// The order of steps matters: the page is shown through the server page before its read
        /// button is clicked. The page returned is the one holding the rows that were read.
        /// </summary>
        private static Form ReadUsers(Ui ui)
        {
            ui.Click(ui.Page("FormServer"), "btnAccountsetting");
            Form page = ui.Page("FormUserAccount");
            ui.Click(page, "btnRead");
            return page;
        }

        [Fact]
        public void ReadShowsEveryStationWithItsPermissionTheServiceValueWinning()
        {
            using (Ui ui = new Ui())
            {
                Form page = ReadUsers(ui);
                Assert.Empty(ui.Messages);
                // The setting test relies on this row order when it selects index 1 to get station
                // 2.
                Assert.Equal(new[]
                {
                    new[] { "1", "Files OK, open/close OK" },
                    new[] { "2", "Files NG, open/close OK" },
                    new[] { "12", "Files NG, open/close NG" },
                    new[] { "105", "Files NG, open/close OK" },
                }, Rows(page));
            }
        }

        [Fact]
        public void SettingWritesTheChosenPermissionToTheSelectedStation()
        {
            using (Ui ui = new Ui())
            {
                Form page = ReadUsers(ui);
                DataGridView grid = Find<DataGridView>(page, "dgvUser");
                grid.ClearSelection();
                // Index 1 is station 2 in the read order, so the dialog opens with ID 2 and
                // permission index 2, which the grid shows as Files NG, open/close OK.
                grid.Rows[1].Selected = true;
                ui.OnDialog(dialog =>
                {
                    Assert.Equal("2", Find<TextBox>(dialog, "txtUserID").Text);
                    ComboBox permission = Find<ComboBox>(dialog, "cboUserPermission");
                    Assert.Equal(2, permission.SelectedIndex);
                    // Index 3 is shown afterwards as Files NG, open/close NG and stored as the
                    // text 3, as the asserts below check.
                    permission.SelectedIndex = 3;
                    ui.Answer(DialogResult.Yes);
                    Find<Button>(dialog, "btnApply").PerformClick();
                });
                ui.Click(page, "btnSetting");
                // Only Apply's confirmation text appears, and the write lands under 1255 for 0002,
                // with nothing under EF08.
                Assert.Equal(new[] { "Write this permission to the selected stations?" }, ui.Messages);
                Assert.Equal(new[] { "2", "Files NG, open/close NG" }, Rows(page)[1]);
                Assert.Equal("3", StandIn.Device.Get("1255", "0002"));
                Assert.Null(StandIn.Device.Get("EF08", "0002"));
            }
        }

        [Fact]
        public void SettingWithNoStationSelectedAsksForOne()
        {
            using (Ui ui = new Ui())
            {
                // No read happens here, so the grid is empty and no station can be selected.
                ui.Click(ui.Page("FormServer"), "btnAccountsetting");
                ui.Click(ui.Page("FormUserAccount"), "btnSetting");
                Assert.Equal(new[] { "Select at least one station." }, ui.Messages);
            }
        }
    }
}
