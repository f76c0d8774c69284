using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using cs_net_lib;
using NUnit.Framework;

namespace CS_RFID_Export_Import_ML028.Tests
{
    public class MainFormTests : ModelTest
    {
        /// <summary>
        /// Builds a 15-field import line from 7 fixed fields plus rest, padded with blanks to 8.
        /// For example, Line("X1", "A1") gives an empty field, X1, A1, B, H, L0, N, then eight
        /// empty fields. More than 8 rest values make Enumerable.Repeat throw.
        /// </summary>
        private static string Line(string rfid, string assemblyNumber, params string[] rest)
        {
            return string.Join(",", new[] { "", rfid, assemblyNumber, "B", "H", "L0", "N" }.Concat(rest)
                .Concat(Enumerable.Repeat("", 8 - rest.Length)));
        }

        private string CsvPath
        {
            get { return Path.Combine(modelFolder, "rfid.csv"); }
        }

        private string[] Column(int index)
        {
            return form.recordsListView.Items.Cast<ListViewItem>().Select(i => i.SubItems[index].Text).ToArray();
        }

        /// <summary>
        /// Field 5 is the level name, "L" plus the object id. Objects 13 (has an RFID) and 14 (no
        /// assembly number) must not be exported.
        /// </summary>
        [Test]
        public void ExportWritesObjectsWithoutRfidToAFullPathAndToABareName()
        {
            form.exportPathTextBox.Text = CsvPath;
            Run(form.exportButton);
            string[] lines = File.ReadAllLines(CsvPath);
            Assert.That(lines.Select(l => l.Split(',').Length), Is.All.EqualTo(15));
            Assert.That(lines.Select(l => l.Split(',')[5]), Is.EquivalentTo(new[] { "L11", "L12", "L21" }));
            Assert.That(form.statusLabel.Text, Is.EqualTo("Export has finished"));

            // A bare name with no folder must land in the model's default directory with .csv
            // appended and the same content.
            form.exportPathTextBox.Text = "bare";
            Run(form.exportButton);
            Assert.That(File.ReadAllLines(Path.Combine(modelFolder, Constants.defaultDirectory, "bare.csv")), Is.EqualTo(lines));

            // A path into a folder that does not exist must end without the success status.
            form.exportPathTextBox.Text = Path.Combine(modelFolder, "missing", "rfid.csv");
            Run(form.exportButton);
            Assert.That(form.statusLabel.Text, Is.Not.EqualTo("Export has finished"));
        }

        [Test]
        public void ExportOfSelectedObjectsWritesOnlyThose()
        {
            string modelFile = Path.Combine(modelFolder, "model.xml");
            // Marks 12 and 13 as selected in the model file. Object 13 already has an RFID, so
            // only L12 remains.
            File.WriteAllText(modelFile, File.ReadAllText(modelFile).Replace("id='12'", "id='12' selected='true'").Replace("id='13'", "id='13' selected='true'"));
            form.exportPathTextBox.Text = CsvPath;
            form.selectedObjectsRadioButton.Checked = true;
            Run(form.exportButton);
            Assert.That(File.ReadAllLines(CsvPath).Select(l => l.Split(',')[5]), Is.EqualTo(new[] { "L12" }));
        }

        [Test]
        public void ImportWritesRfidsByCentreOfGravityAndLogsBadLines()
        {
            // X1 and X2 share assembly A1. Object 12 comes first in the file but lies higher
            // (min_z 200 against 0), so X1 must go to 11 and X2 to 12. The 8-field line and
            // "short" are the two logged errors.
            File.WriteAllLines(CsvPath, new[] { Line("X1", "A1"), Line("X2", "A1"), "bad,line,A9,B,H,L,N,x", "short" });
            form.importPathTextBox.Text = CsvPath;
            Run(form.importButton);
            Assert.That(Property(11, UDA.RFID_NUMBER_UDA_NAME), Is.EqualTo("X1"));
            Assert.That(Property(12, UDA.RFID_NUMBER_UDA_NAME), Is.EqualTo("X2"));
            Assert.That(File.Exists(Path.Combine(modelFolder, RFIDConstants.processedFilesDirectoryName, "rfid.csv")) && !File.Exists(CsvPath));
            Assert.That(form.statusLabel.Text, Is.EqualTo("Import has finished"));
            LogForm logForm = form.OwnedForms.OfType<LogForm>().Single();
            Assert.That(logForm.logTextBox.ForeColor, Is.EqualTo(Color.Red));
            Assert.That(logForm.logTextBox.Text, Does.Contain("bad,line,A9,B,H,L,N,x"));
            Assert.That(logForm.logTextBox.Text, Does.Contain("short"));
            Assert.That(logForm.errorsValueLabel.Text, Is.EqualTo("2"));
            Assert.That(File.ReadAllText(Path.Combine(modelFolder, RFIDConstants.logFileName + RFIDConstants.logFileExtension)),
                Does.Contain("ERROR").And.Contain("Update has finished"));

            File.WriteAllLines(CsvPath, new[] { Line("X3", "A1") });
            // Holding the file with FileShare.None makes the import fail. The file must stay where
            // it is rather than move to the processed folder.
            using (new FileStream(CsvPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Run(form.importButton);
            Assert.That(form.statusLabel.Text, Is.Not.EqualTo("Import has finished"));
            Assert.That(File.Exists(CsvPath));
        }

        [Test]
        public void ImportMatchesTheRfidFirstAndKeepsAMountDateOnceSet()
        {
            // No assembly Z9 exists, so the line can only match object 13 through its RFID R13.
            // Rest fields land at index 7 (plan date), 9 (actual date) and 12 (note).
            File.WriteAllLines(CsvPath, new[] { Line("R13", "Z9", "2024-05-01", "", "2024-06-01", "", "", "n13") });
            form.importPathTextBox.Text = CsvPath;
            Run(form.importButton);
            Assert.That(Property(13, UDA.RFID_NOTE_UDA_NAME), Is.EqualTo("n13"));
            // 1714521600 is midnight UTC of 2024-05-01 in Unix seconds.
            Assert.That(Property(13, UDA.RFID_PLAN_STA_MOUNT_UDA_NAME), Is.EqualTo("1714521600"));
            // The mount date already stored (86400) must survive, even though the file gives
            // 2024-06-01.
            Assert.That(Property(13, UDA.RFID_ACT_STA_MOUNT_UDA_NAME), Is.EqualTo("86400"));
        }

        [Test]
        public void AbortStopsTheRun()
        {
            // Ids 100 to 299 give 200 objects, enough that the export is still running when the
            // button is clicked again.
            File.WriteAllText(Path.Combine(modelFolder, "model.xml"), "<model><referenceModel id='1'>" +
                string.Concat(Enumerable.Range(100, 200).Select(id => Obj(id, 0, id, Assembly("A1")))) + "</referenceModel></model>");
            form.exportPathTextBox.Text = CsvPath;
            // PerformClick alone does not wait, so the worker is still busy and the button should
            // read Abort.
            form.exportButton.PerformClick();
            Assert.That(form.exportButton.Text, Is.EqualTo("Abort"));
            Run(form.exportButton);
            Assert.That(form.statusLabel.Text, Is.EqualTo("Export has been aborted"));
            Assert.That(File.Exists(CsvPath), Is.False);
        }

        [Test]
        public void NothingRunsWithoutAnOpenModel()
        {
            // Without model.xml, ModelFile.Load returns null, and the export must not start the
            // worker.
            File.Delete(Path.Combine(modelFolder, "model.xml"));
            form.exportPathTextBox.Text = CsvPath;
            form.exportButton.PerformClick();
            Assert.That(form.worker.IsBusy, Is.False);
            Assert.That(form.statusLabel.Text, Is.EqualTo("No model is open"));
        }

        [Test]
        public void RecordsListSortsByAColumnAndHighlightsTheSelectedRecords()
        {
            form.exportPathTextBox.Text = CsvPath;
            form.zoomCheckBox.Checked = true;
            Run(form.exportButton);
            // OnColumnClick is protected, so reflection raises the click as a user's header click
            // would.
            MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            columnClick.Invoke(form.recordsListView, new object[] { new ColumnClickEventArgs(RFIDConstants.rfidRecordLength - 3) });
            Assert.That(Column(RFIDConstants.rfidRecordLength - 3), Is.EqualTo(new[] { "", "", "note" }));
            // A second click on the same column reverses the order.
            columnClick.Invoke(form.recordsListView, new object[] { new ColumnClickEventArgs(RFIDConstants.rfidRecordLength - 3) });
            Assert.That(Column(RFIDConstants.rfidRecordLength - 3), Is.EqualTo(new[] { "note", "", "" }));

            StringWriter view = new StringWriter();
            TextWriter output = Console.Out;
            Console.SetOut(view);
            foreach (ListViewItem item in form.recordsListView.Items)
                item.Selected = item.SubItems[5].Text != "L12";
            Console.SetOut(output);
            Assert.That(XDocument.Load(Path.Combine(modelFolder, "model.xml")).Descendants("object")
                .Where(e => (bool?)e.Attribute("selected") == true).Select(e => (int)e.Attribute("id")), Is.EquivalentTo(new[] { 11, 21 }));
            // The zoom box spans objects 11 (0,0,0 to 10,10,100) and 21 (1000,0,0 to 1010,10,100),
            // giving (0,0,0) to (1010,10,100).
            Assert.That(view.ToString().Trim().Split('\n').Last(), Is.EqualTo("Zoom: (0, 0, 0) - (1010, 10, 100)"));
        }

        [Test]
        public void AutomaticCheckImportsAFileDroppedAtTheImportPath()
        {
            form.importPathTextBox.Text = CsvPath;
            // With a one-unit interval the check fires soon after the file is written below.
            form.checkIntervalUpDown.Value = 1;
            form.autoCheckBox.Checked = true;
            File.WriteAllLines(CsvPath, new[] { Line("X1", "A1") });
            WaitFor(() => File.Exists(Path.Combine(modelFolder, RFIDConstants.processedFilesDirectoryName, "rfid.csv")) && !form.worker.IsBusy);
            Assert.That(Property(11, UDA.RFID_NUMBER_UDA_NAME), Is.EqualTo("X1"));
            Assert.That(form.statusLabel.Text, Is.EqualTo("Automatic update has finished"));
        }
    }

    public class RuleTests
    {
        [Test]
        public void MainStopsAtTheLicenceCheck()
        {
            // The entry point runs on a background thread, so a Main that never returns cannot
            // hold the test process open.
            Thread main = new Thread(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null));
            main.IsBackground = true;
            main.Start();
            Assert.That(main.Join(TimeSpan.FromSeconds(30)), "Main runs on");
            Assert.That(Application.OpenForms.OfType<MainForm>(), Is.Empty);
        }

        [Test]
        public void GroupKeysOfOtherPartsDiffer()
        {
            GroupKey.EqualityComparer comparer = new GroupKey.EqualityComparer();
            // Both keys join to "123N" style text if concatenated without separators, so the
            // comparer must tell the parts apart.
            Assert.That(comparer.Equals(new GroupKey("12", "3", "H", "N"), new GroupKey("1", "23", "H", "N")), Is.False);
            Assert.That(comparer.Equals(new GroupKey("12", "3", "H", "N"), new GroupKey("12", "3", "H", "N")), Is.True);
        }
    }
}
