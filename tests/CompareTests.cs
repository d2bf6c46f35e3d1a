/*
 * Drives the compare page, reached from the server page's btnCompare, through the UI. Each test
 * picks an item in cmbSelectData, reads, finds rows of dgvCompare by colUserID, optionally edits
 * and applies, and then checks what the device holds through StandIn.Device.Get. Each test works
 * inside its own Ui.
 */
using System.Linq;
using System.Windows.Forms;
using PCPRO;
using Xunit;
using static WebManagerPlugin.Tests.Ui;

namespace WebManagerPlugin.Tests
{
    public class CompareTests
    {
        private static Form OpenAndRead(Ui ui, string item)
        {
            ui.Click(ui.Page("FormServer"), "btnCompare");
            Form page = ui.Page("FormCompare");
            Find<ComboBox>(page, "cmbSelectData").SelectedItem = item;
            ui.Click(page, "btnRead");
            return page;
        }

        /// <summary>
        /// Single throws when no row, or more than one row, has that user ID, so a missing or
        /// duplicated row fails the test. The ID is matched as shown, for example "2".
        /// </summary>
        private static DataGridViewRow Row(Form page, string station)
        {
            return Find<DataGridView>(page, "dgvCompare").Rows.Cast<DataGridViewRow>()
                .Single(r => (string)r.Cells["colUserID"].Value == station);
        }

        [Fact]
        public void ReadShowsStationAndServiceValuesAndMarksTheRowsThatDiffer()
        {
            using (Ui ui = new Ui())
            {
                Form page = OpenAndRead(ui, "Station name");
                Assert.Empty(ui.Messages);
                // Four rows are expected. Row 2's station and service texts differ and get "*",
                // and the label counts that one row.
                Assert.Equal(4, Find<DataGridView>(page, "dgvCompare").Rows.Count);
                Assert.Equal("Branch east", Row(page, "2").Cells["colStationText"].Value);
                Assert.Equal("East branch", Row(page, "2").Cells["colServiceText"].Value);
                Assert.Equal("*", Row(page, "2").Cells["ColChange"].Value);
                // An empty service value is no difference.
                Assert.Equal("", Row(page, "12").Cells["ColChange"].Value);
                Assert.Equal("1 station(s) differ between station and service.", Find<Label>(page, "lblDifference").Text);
            }
        }

        [Fact]
        public void ApplyWritesEditedCellsAndResetsEmptiedOnes()
        {
            using (Ui ui = new Ui())
            {
                Form page = OpenAndRead(ui, "Station name");
                // The cells' Values are set directly, without an editing control. Apply must write
                // the new text to 771/0012 and remove 771/0105, which was emptied, so Get returns
                // null for it.
                Row(page, "12").Cells["colStationText"].Value = "West branch";
                Row(page, "105").Cells["colStationText"].Value = "";
                ui.Click(page, "btnApply");
                Assert.Equal(new[] { "The settings were written to the device." }, ui.Messages);
                Assert.Equal("West branch", StandIn.Device.Get("771", "0012"));
                Assert.Null(StandIn.Device.Get("771", "0105"));
            }
        }

        [Fact]
        public void ComboCellsShowTheItemTextAndWriteItsValue()
        {
            using (Ui ui = new Ui())
            {
                Form page = OpenAndRead(ui, "My line");
                DataGridView grid = Find<DataGridView>(page, "dgvCompare");
                Assert.Equal("WEB", Row(page, "2").Cells["colStationCombo"].FormattedValue);
                Assert.Equal("None (as station)", Row(page, "12").Cells["colServiceCombo"].FormattedValue);

                // Going through CurrentCell, BeginEdit and the editing ComboBox imitates a user
                // pick. EndEdit commits it, and Apply must write the item's value "3", not its
                // shown text.
                grid.CurrentCell = Row(page, "1").Cells["colStationCombo"];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedIndex = 3;
                grid.EndEdit();
                ui.Click(page, "btnApply");
                Assert.Equal("3", StandIn.Device.Get("1257", "0001"));
            }
        }

        [Fact]
        public void ApplyKeepsAPermissionThatNoComboItemShows()
        {
            using (Ui ui = new Ui())
            {
                RENVINIX.Lyra.LISTREQUEST req = new RENVINIX.Lyra.LISTREQUEST();
                // A Setting request answered directly by the device puts the value 9 into
                // 1255/0105 before the read. No combo item shows 9, so the cell is null, yet Apply
                // must leave 9 in place while writing row 1.
                req.AddtoList((int)RENVINIX.Lyra.Category.Setting, "1255", "0105", "9");
                StandIn.Device.Answer(req);
                Form page = OpenAndRead(ui, "Permission");
                Assert.Null(Row(page, "105").Cells["colStationCombo"].Value);
                Row(page, "1").Cells["colStationCombo"].Value = "3";
                ui.Click(page, "btnApply");
                Assert.Equal("3", StandIn.Device.Get("1255", "0001"));
                Assert.Equal("9", StandIn.Device.Get("1255", "0105"));
            }
        }

        [Fact]
        public void EmailItemNeedsDeviceVersion4()
        {
            using (Ui ui = new Ui())
            {
                // Below version V4 the read is refused with a message and no rows. After the
                // version changes on the same page, the read fills the service e-mail.
                OPProperties.DeviceVersion = "V3.9";
                Form page = OpenAndRead(ui, "E-mail address");
                Assert.Equal(new[] { "The e-mail address item needs device version V4 or later." }, ui.Messages);
                Assert.Empty(Find<DataGridView>(page, "dgvCompare").Rows.Cast<DataGridViewRow>());

                OPProperties.DeviceVersion = "V4";
                ui.Click(page, "btnRead");
                Assert.Equal("branch-east@example.com", Row(page, "2").Cells["colServiceText"].Value);
                Assert.Equal("*", Row(page, "2").Cells["ColChange"].Value);
            }
        }
    }
}
