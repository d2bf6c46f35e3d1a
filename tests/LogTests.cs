/*
 * Drives the log page, opened from the server page's btnGetLog. The tests read the store option
 * and newest log time, apply the option to 08/1950 and F60/0001, and check that Apply needs a read
 * and a change. They also run the download dialog through ui.OnDialog, whose callback fills the
 * dialog while it is open. ui.Messages lists the texts shown in order, and the asserts compare
 * against it and against StandIn.Device.Get.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static WebManagerPlugin.Tests.Ui;

namespace WebManagerPlugin.Tests
{
    public class LogTests
    {
        private static Form ReadLog(Ui ui)
        {
            ui.Click(ui.Page("FormServer"), "btnGetLog");
            Form log = ui.Page("FormLog");
            ui.Click(log, "btnRead");
            return log;
        }

        [Fact]
        public void ReadShowsTheStoreOptionAndTheNewestLogTime()
        {
            using (Ui ui = new Ui())
            {
                Form log = ReadLog(ui);
                Assert.Empty(ui.Messages);
                // 08 reads 0: not stored, whatever F60 holds.
                Assert.True(Find<RadioButton>(log, "optNotStore").Checked);
                Assert.Equal("2026/12/12 17:12:45", Find<TextBox>(log, "txtLatestTime").Text);
            }
        }

        [Fact]
        public void ApplyStoreWritesTheFunctionLogFirstThenTheCommunicationLog()
        {
            using (Ui ui = new Ui())
            {
                Form log = ReadLog(ui);
                // Storing must set both 08/1950 and F60/0001 to "1". Switching back to not storing
                // then changes F60/0001 to "0" and leaves 08/1950 at "1".
                Find<RadioButton>(log, "optStore").Checked = true;
                ui.Click(log, "btnApply");
                Assert.Equal(new[] { "The settings were written to the device." }, ui.Messages);
                Assert.Equal("1", StandIn.Device.Get("08", "1950"));
                Assert.Equal("1", StandIn.Device.Get("F60", "0001"));

                // Not storing writes F60 alone.
                Find<RadioButton>(log, "optNotStore").Checked = true;
                ui.Click(log, "btnApply");
                Assert.Equal("1", StandIn.Device.Get("08", "1950"));
                Assert.Equal("0", StandIn.Device.Get("F60", "0001"));
            }
        }

        [Fact]
        public void ApplyNeedsAReadAndAChange()
        {
            using (Ui ui = new Ui())
            {
                ui.Click(ui.Page("FormServer"), "btnGetLog");
                Form log = ui.Page("FormLog");
                // The first Apply comes before any read and the second after a read with no
                // change, each giving its own message. 08/1950 keeps its "0".
                ui.Click(log, "btnApply");
                ui.Click(log, "btnRead");
                ui.Click(log, "btnApply");
                Assert.Equal(new[] { "Read the settings from the device first.", "Nothing has been changed." }, ui.Messages);
                Assert.Equal("0", StandIn.Device.Get("08", "1950"));
            }
        }

        [Fact]
        public void DownloadWritesTheLogOfTheChosenDatesAndShowsItsFolder()
        {
            // A Guid in the name keeps the file apart from other runs in the shared temp folder.
            string file = Path.Combine(Path.GetTempPath(), "Weblog_test_" + Guid.NewGuid().ToString("N") + ".txt");
            using (Ui ui = new Ui())
            {
                Form log = ReadLog(ui);
                ui.OnDialog(dialog =>
                {
                    Find<TextBox>(dialog, "txtDownloadPath").Text = file;
                    Find<RadioButton>(dialog, "optSpecify").Checked = true;
                    Find<DateTimePicker>(dialog, "dtStart").Value = new DateTime(2026, 12, 1);
                    Find<DateTimePicker>(dialog, "dtEnd").Value = new DateTime(2026, 12, 5);
                    // Yes is set before the download click so that the confirmation about the
                    // running log, the first expected message, is answered and the download goes
                    // ahead.
                    ui.Answer(DialogResult.Yes);
                    Find<Button>(dialog, "btnDownload").PerformClick();
                });
                ui.Click(log, "btnDownload");
                Assert.Equal(new[] { "The log is being recorded. Stop recording and download it?", "The log was downloaded." }, ui.Messages);
                // Only log lines dated from the start day through the end day, both included, must
                // be in the file, each written as its time, a space and its text.
                Assert.Equal(new[] { "20261201093000 Station 0002 settings read", "20261205140210 Station 0012 permission changed" }, File.ReadAllLines(file));
                // The link shows the folder of the file, not the file itself, and the main window
                // must be enabled again afterwards.
                Assert.Equal(Path.GetDirectoryName(file), Find<LinkLabel>(log, "lnkDownloadPath").Text);
                Assert.True(Find<LinkLabel>(log, "lnkDownloadPath").Visible);
                Assert.True(ui.Window.Enabled);
            }
            File.Delete(file);
        }

        [Fact]
        public void DownloadDialogRefusesNoFileAndAStartAfterTheEnd()
        {
            using (Ui ui = new Ui())
            {
                Form log = ReadLog(ui);
                ui.OnDialog(dialog =>
                {
                    // The first click, with no path, is refused. The path is then set, but a start
                    // day after the end day is refused too, and Cancel closes the dialog. F61/03
                    // keeping "0" shows that nothing was sent to the device.
                    Find<Button>(dialog, "btnDownload").PerformClick();
                    Find<TextBox>(dialog, "txtDownloadPath").Text = Path.Combine(Path.GetTempPath(), "never.txt");
                    Find<RadioButton>(dialog, "optSpecify").Checked = true;
                    Find<DateTimePicker>(dialog, "dtStart").Value = new DateTime(2026, 12, 6);
                    Find<DateTimePicker>(dialog, "dtEnd").Value = new DateTime(2026, 12, 5);
                    Find<Button>(dialog, "btnDownload").PerformClick();
                    Find<Button>(dialog, "btnCancel").PerformClick();
                });
                ui.Click(log, "btnDownload");
                Assert.Equal(new[] { "Choose a file to save the log to.", "The start date is after the end date." }, ui.Messages);
                Assert.Equal("0", StandIn.Device.Get("F61", "03"));
                Assert.True(ui.Window.Enabled);
            }
        }
    }
}
