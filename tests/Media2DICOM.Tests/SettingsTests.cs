using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Media2DICOM.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsSurviveClosingAndStartingAgain()
        {
            string folder;
            // The upload limit is read from the settings file and only shown.
            using (App app = App.With("uploadLimit", 200))
            {
                folder = app.Folder;
                app.Control<TextBox>("clientAEField").Text = "STATION1";
                app.Control<TextBox>("clientPortField").Text = "11112";
                app.Control<NumericUpDown>("warningSizeField").Value = 100;
                app.Control<TextBox>("exportSeriesNumberField").Text = "42";
                // A folder picked with the "..." button is applied at once.
                app.Click("settingsButton");
                Ui.Files.Enqueue(new[] { Path.Combine(folder, "cache") });
                app.Click("changeDirectoryButton");
                Assert.StartsWith(Path.Combine(folder, "cache"), M2D.Settings.assetCache);
                M2D.Settings.servers.Add(new Server("127.0.0.1", 4242, "ARCHIVE", "Main"));
                M2D.Settings.selectedServer = new Server("127.0.0.1", 4242, "ARCHIVE", "Main");
            }
            using (App app = new App(folder))
            {
                Assert.Equal("STATION1", app.Control<TextBox>("clientAEField").Text);
                Assert.Equal("11112", app.Control<TextBox>("clientPortField").Text);
                Assert.Equal(100, app.Control<NumericUpDown>("warningSizeField").Value);
                Assert.Equal(200, app.Control<NumericUpDown>("limitSizeField").Value);
                Assert.Equal(200, M2D.Settings.uploadLimit);
                Assert.Equal(42, M2D.Settings.seriesNumber);
                Assert.StartsWith(Path.Combine(folder, "cache"), M2D.Settings.assetCache);
                Assert.True(Directory.Exists(M2D.Settings.assetCache));
                Assert.Equal(new Server("127.0.0.1", 4242, "ARCHIVE", "Main"), Assert.Single(M2D.Settings.servers));
                // The remembered server, read back as a new object, is matched by value in the Export
                // tab's list.
                Ui.Call(app.Form, "CreateExportList");
                Assert.Equal(M2D.Settings.servers[0], app.Control<ComboBox>("exportOutputDropdown").SelectedItem);
            }
        }

        [Fact]
        public void BadClientAETitleIsRefusedAndReverted()
        {
            using (App app = new App())
            {
                app.Control<TextBox>("clientAEField").Text = "BAD\\TITLE";
                Assert.Equal("MEDIA2DICOM", app.Control<TextBox>("clientAEField").Text);
                Assert.Equal("MEDIA2DICOM", M2D.Settings.client.aeTitle);
                Assert.Contains(Ui.Messages, m => m.Contains("DICOM spec"));
            }
        }

        [Theory]
        [InlineData("SIXTEEN_CHARS_AE", "65535", true)]
        [InlineData("SEVENTEEN_CHARS_A", "104", false)]
        [InlineData("   ", "104", false)]
        [InlineData("TAB\tAE", "104", false)]
        [InlineData("ARCHIVE", "0", false)]
        [InlineData("ARCHIVE", "65536", false)]
        [InlineData("ARCHIVE", "10a", false)]
        public void AETitleAndPortFollowTheDicomRules(string ae, string port, bool valid)
        {
            Assert.Equal(valid, Validation.AETitle(ae, port));
        }

        [Fact]
        public void ServersAreAddedEditedAndRemovedInTheGridAndTheSettings()
        {
            using (App app = new App())
            {
                app.Click("settingsButton");
                DataGridView grid = app.Control<DataGridView>("dicomServerGrid");

                Ui.Windows.Enqueue(f => Fill(f, "Main", "BAD\\AE", "127.0.0.1", "4242"));
                Ui.Windows.Enqueue(f => Fill(f, "Main", "ARCHIVE", "127.0.0.1", "4242"));
                app.Click("addNewServerButton");
                Assert.Contains(Ui.Messages, m => m.Contains("DICOM spec"));
                Assert.Equal(new Server("127.0.0.1", 4242, "ARCHIVE", "Main"), Assert.Single(M2D.Settings.servers));
                Assert.Equal("ARCHIVE", Cell(grid, "aeTitle"));

                grid.Rows[0].Selected = true;
                Ui.Windows.Enqueue(f => Fill(f, "Backup", "BACKUP", "localhost", "11112"));
                app.Click("editServerButton");
                Assert.Equal(new Server("localhost", 11112, "BACKUP", "Backup"), Assert.Single(M2D.Settings.servers));
                Assert.Equal("BACKUP", Cell(grid, "aeTitle"));
                Ui.Call(app.Form, "CreateExportList");
                Assert.Contains(M2D.Settings.servers[0], app.Control<ComboBox>("exportOutputDropdown").Items.Cast<object>());

                grid.Rows[0].Selected = true;
                app.Click("removeServerButton");
                Assert.Empty(M2D.Settings.servers);
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        [Fact]
        public void AboutAndLicensesOpenAndReportIssueHandsOnAMailtoLinkWithTheVersion()
        {
            using (App app = new App())
            {
                string about = null, licenses = null;
                Ui.Windows.Enqueue(f => { about = Texts(f); f.Close(); });
                Ui.Windows.Enqueue(f => { licenses = Texts(f); f.Close(); });
                app.Click("aboutButton");
                app.Click("licensesButton");
                Assert.Contains(M2D.Version, about);
                Assert.Contains("Newtonsoft.Json", licenses);

                // A stand-in xdg-open records the link it is handed.
                string link = Path.Combine(app.Folder, "link.txt");
                string opener = Path.Combine(app.Folder, "xdg-open");
                File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > '" + link + "'\n");
                Tools.Run("chmod", "+x " + opener);
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", app.Folder + ":" + path);
                try
                {
                    app.Click("reportButton");
                    Ui.Until(() => File.Exists(link) && File.ReadAllText(link).Length > 0);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                Assert.StartsWith("mailto:", File.ReadAllText(link));
                Assert.Contains("version " + M2D.Version, File.ReadAllText(link));
            }
        }

        static string Texts(Form form) => string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text));

        static object Cell(DataGridView grid, string property)
        {
            return grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property).Index].Value;
        }

        /// <summary>
        /// Types into FormEditServer's fields in their order and clicks Save.
        /// </summary>
        static void Fill(Form form, params string[] values)
        {
            TextBox[] fields = form.Controls.OfType<TextBox>().ToArray();
            for (int i = 0; i < values.Length; i++) fields[i].Text = values[i];
            Ui.Call(form.AcceptButton, "OnClick", System.EventArgs.Empty);
        }
    }
}
