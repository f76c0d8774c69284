/*
 * Main window of a tool that exports data of model objects to a CSV file and imports CSV data back
 * into them. A button or the timer calls StartOrAbort, which copies the window's settings into
 * dialogData, operation and autoUpdate, then starts the background worker. worker_DoWork reads the
 * objects into rfidTool and then exports or imports, sending status keys back through
 * worker_ProgressChanged. worker_RunWorkerCompleted restores the buttons and fills the list view
 * from rfidTool.ReferenceObjectsData. The list items keep their indexes into that list as tags,
 * which sorting and highlighting rely on. The shared fields are written only while the worker is
 * idle and are then read on its thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using cs_net_lib;

namespace CS_RFID_Export_Import_ML028
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// What a run does
        /// </summary>
        public enum Operations
        {
            EXPORT,
            IMPORT
        }

        private RFIDTool rfidTool = new RFIDTool();
        private CSLocalization localization = new CSLocalization("Messages.eng.txt");
        private LogFile logFile = new LogFile();
        private LogForm logForm;
        private DialogData dialogData;
        private Operations operation;
        private bool autoUpdate;
        private int ticks;
        private int sortColumn = RFIDConstants.emptyIndex;
        private SortOrder sortOrder;

        public MainForm()
        {
            InitializeComponent();
            // ListViewItem(string[]) puts each record's values into these columns by position.
            foreach (string udaName in UDA.UDA_Names)
                recordsListView.Columns.Add(udaName);
            // Column headers are not controls, so Localize leaves the UDA names untranslated.
            Localize(this);
        }

        /// <summary>
        /// Replaces the key in the text of the control and of all its children by the key's text.
        /// </summary>
        private void Localize(Control control)
        {
            // A text that is not a key in the localization file comes back unchanged, so plain
            // texts survive this pass.
            control.Text = localization.GetText(control.Text);
            foreach (Control child in control.Controls)
                Localize(child);
        }

        private void SetStatus(string key)
        {
            statusLabel.Text = localization.GetText(key);
            // The translated text, not the key, is written to the log as an INFO line.
            logFile.AddEvent(new LogLine(statusLabel.Text));
        }

        private void BrowseFile(FileDialog fileDialog, TextBox pathTextBox)
        {
            fileDialog.Title = localization.GetText(RFIDConstants.fileDialogTitle);
            fileDialog.Filter = "CSV|*" + RFIDConstants.fileExtension;
            if (fileDialog.ShowDialog(this) == DialogResult.OK)
                pathTextBox.Text = fileDialog.FileName;
        }

        private void exportBrowseButton_Click(object sender, EventArgs e)
        {
            BrowseFile(new SaveFileDialog(), exportPathTextBox);
        }

        private void importBrowseButton_Click(object sender, EventArgs e)
        {
            BrowseFile(new OpenFileDialog(), importPathTextBox);
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            StartOrAbort(Operations.EXPORT, false);
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            StartOrAbort(Operations.IMPORT, false);
        }

        /// <summary>
        /// Aborts the run under way, or else starts one when a model is open.
        /// </summary>
        private void StartOrAbort(Operations newOperation, bool automatic)
        {
            // While a run is under way, its own button reads as abort and the other button is
            // disabled, so a click here asks to cancel. CancelAsync only raises
            // CancellationPending, which the worker checks between its steps.
            if (worker.IsBusy)
            {
                worker.CancelAsync();
                return;
            }
            if (!rfidTool.IsTeklaRunningAndModelOpened())
            {
                // This is shown but not logged, and the worker is not started.
                statusLabel.Text = localization.GetText("albl_No_model_is_open");
                return;
            }
            dialogData = new DialogData();
            dialogData.exportPath = exportPathTextBox.Text;
            dialogData.importPath = importPathTextBox.Text;
            // A selection of 0 means all objects.
            dialogData.selection = selectedObjectsRadioButton.Checked ? RFIDConstants.selectedParts : 0;
            dialogData.autoCheck = autoCheckBox.Checked;
            dialogData.checkInterval = (int)checkIntervalUpDown.Value;
            dialogData.zoom = zoomCheckBox.Checked;
            operation = newOperation;
            autoUpdate = automatic;
            if (operation == Operations.IMPORT)
            {
                // Each import gets a fresh log window, and any earlier one is closed. Show(this)
                // makes the main window its owner.
                if (logForm != null)
                    logForm.Close();
                logForm = new LogForm();
                Localize(logForm);
                logForm.Show(this);
            }
            (operation == Operations.EXPORT ? exportButton : importButton).Text = localization.GetText(RFIDConstants.abortString);
            (operation == Operations.EXPORT ? importButton : exportButton).Enabled = false;
            // Only the timer passes automatic as true, so automatic runs are always imports and
            // are reported with the auto-update texts.
            SetStatus(automatic ? RFIDConstants.autoUpdateStart : operation == Operations.EXPORT ? RFIDConstants.exportStart : RFIDConstants.importStart);
            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Both operations first read the objects from the model;
            // the export or import is skipped if an abort arrived during that reading.
            rfidTool.ImportInitialDataFromTeklaIntoMemory(worker, operation, dialogData.selection);
            if (!worker.CancellationPending && operation == Operations.EXPORT)
                rfidTool.ExportRFIDDataIntoCSVFile(dialogData.exportPath);
            else if (!worker.CancellationPending)
                ImportCSVFile();
            // Setting Cancel makes RunWorkerCompleted see Cancelled. An exception thrown here
            // reaches it as e.Error instead.
            e.Cancel = worker.CancellationPending;
        }

        /// <summary>
        /// Imports the CSV file into the model, then moves it into the folder of processed files beside it.
        /// </summary>
        private void ImportCSVFile()
        {
            // The percentage is 0 and the state is a key, which worker_ProgressChanged translates
            // on the window's thread.
            worker.ReportProgress(0, RFIDConstants.importCSV);
            rfidTool.ImportRFIDDataFromCSVFile(dialogData.importPath, worker, localization, ref logFile, logForm);
            if (worker.CancellationPending)
                return;
            worker.ReportProgress(0, RFIDConstants.updateUDA);
            logFile.AddEvent(new LogLine(localization.GetText(RFIDConstants.updateStart)));
            rfidTool.UpdateUDAInTS(worker);
            logFile.AddEvent(new LogLine(localization.GetText(RFIDConstants.updateFinish)));
            // The file is left in place when the run was aborted or the file is already gone.
            if (worker.CancellationPending || !File.Exists(dialogData.importPath))
                return;
            // For example, C:\in\data.csv moves to data.csv in the processed folder under C:\in.
            // Once it has moved, the timer finds no file at the import path and does not import it
            // again.
            string processedDirectory = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dialogData.importPath)), RFIDConstants.processedFilesDirectoryName);
            string processedFile = Path.Combine(processedDirectory, Path.GetFileName(dialogData.importPath));
            Directory.CreateDirectory(processedDirectory);
            // File.Move throws if the target exists, so an older processed copy with the same name
            // is removed first.
            if (File.Exists(processedFile))
                File.Delete(processedFile);
            File.Move(dialogData.importPath, processedFile);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A report with no state changes only the bar.
            if (e.UserState != null)
                statusLabel.Text = localization.GetText((string)e.UserState);
            // One object or one line gives 0/0, which is no percentage.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception from DoWork is shown and logged as ERROR. In every case the button
            // texts and states are then reset.
            if (e.Error != null)
            {
                statusLabel.Text = e.Error.Message;
                logFile.AddEvent(new LogLine(e.Error.Message, RFIDConstants.eventType.ERROR));
            }
            else if (e.Cancelled)
                SetStatus(operation == Operations.EXPORT ? RFIDConstants.exportAborted : RFIDConstants.importAborted);
            else
                SetStatus(autoUpdate ? RFIDConstants.autoUpdateFinish : operation == Operations.EXPORT ? RFIDConstants.exportFinish : RFIDConstants.importFinish);
            exportButton.Text = localization.GetText(RFIDConstants.exportString);
            importButton.Text = localization.GetText(RFIDConstants.importString);
            exportButton.Enabled = importButton.Enabled = true;
            progressBar.Value = 0;
            // The list is rebuilt even after an abort or an error, from whatever rfidTool holds at
            // that point.
            ShowRecords();
        }

        private void ShowRecords()
        {
            // Each item's tag is its record's index in ReferenceObjectsData. Any reorder of that
            // list must be followed by this rebuild, or the tags would point at the wrong records.
            recordsListView.Items.Clear();
            for (int index = 0; index < rfidTool.ReferenceObjectsData.Count; index++)
            {
                ListViewItem item = new ListViewItem(rfidTool.ReferenceObjectsData[index].GetUDAValuesAsStringArray());
                item.Tag = index;
                recordsListView.Items.Add(item);
            }
        }

        private void recordsListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Repeated clicks on the same column alternate ascending and descending. A click on a
            // different column starts ascending: clicking column 2 three times gives ascending,
            // descending, ascending, and then column 3 gives ascending.
            sortOrder = e.Column == sortColumn && sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            sortColumn = e.Column;
            rfidTool.ReferenceObjectsData.Sort(new ReferenceDataSorterByString(sortOrder, sortColumn));
            ShowRecords();
        }

        private void recordsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> selectedObjectsTags = new List<int>();
            foreach (ListViewItem item in recordsListView.SelectedItems)
                selectedObjectsTags.Add((int)item.Tag);
            // An empty selection, as after Items.Clear, highlights nothing.
            if (selectedObjectsTags.Count > 0)
                rfidTool.HighlightObject(selectedObjectsTags, zoomCheckBox.Checked);
        }

        /// <summary>
        /// Every checkInterval ticks of automatic check, imports the import file when there is one.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Ticks are counted only while automatic check is on and no run is under way. The
            // count is kept across pauses.
            if (!autoCheckBox.Checked || worker.IsBusy)
                return;
            // With an interval of 5, ticks 1 to 4 return here, and the fifth resets the count and
            // checks the file.
            if (++ticks < checkIntervalUpDown.Value)
                return;
            ticks = 0;
            // The path is read straight from the text box, not from dialogData.
            if (File.Exists(importPathTextBox.Text))
                StartOrAbort(Operations.IMPORT, true);
        }
    }
}
