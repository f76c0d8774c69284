namespace CS_RFID_Export_Import_ML028
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.exportPathLabel = new System.Windows.Forms.Label();
            this.exportPathTextBox = new System.Windows.Forms.TextBox();
            this.exportBrowseButton = new System.Windows.Forms.Button();
            this.importPathLabel = new System.Windows.Forms.Label();
            this.importPathTextBox = new System.Windows.Forms.TextBox();
            this.importBrowseButton = new System.Windows.Forms.Button();
            this.allObjectsRadioButton = new System.Windows.Forms.RadioButton();
            this.selectedObjectsRadioButton = new System.Windows.Forms.RadioButton();
            this.zoomCheckBox = new System.Windows.Forms.CheckBox();
            this.autoCheckBox = new System.Windows.Forms.CheckBox();
            this.checkIntervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.exportButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.recordsListView = new System.Windows.Forms.ListView();
            this.statusLabel = new System.Windows.Forms.Label();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.checkIntervalUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // exportPathLabel
            // 
            this.exportPathLabel.Location = new System.Drawing.Point(12, 15);
            this.exportPathLabel.Size = new System.Drawing.Size(110, 20);
            this.exportPathLabel.Text = "albl_Export_file";
            // 
            // exportPathTextBox
            // 
            this.exportPathTextBox.Location = new System.Drawing.Point(130, 12);
            this.exportPathTextBox.Size = new System.Drawing.Size(380, 20);
            // 
            // exportBrowseButton
            // 
            this.exportBrowseButton.Location = new System.Drawing.Point(520, 10);
            this.exportBrowseButton.Size = new System.Drawing.Size(90, 24);
            this.exportBrowseButton.Text = "albl_Browse";
            this.exportBrowseButton.Click += new System.EventHandler(this.exportBrowseButton_Click);
            // 
            // importPathLabel
            // 
            this.importPathLabel.Location = new System.Drawing.Point(12, 44);
            this.importPathLabel.Size = new System.Drawing.Size(110, 20);
            this.importPathLabel.Text = "albl_Import_file";
            // 
            // importPathTextBox
            // 
            this.importPathTextBox.Location = new System.Drawing.Point(130, 41);
            this.importPathTextBox.Size = new System.Drawing.Size(380, 20);
            // 
            // importBrowseButton
            // 
            this.importBrowseButton.Location = new System.Drawing.Point(520, 39);
            this.importBrowseButton.Size = new System.Drawing.Size(90, 24);
            this.importBrowseButton.Text = "albl_Browse";
            this.importBrowseButton.Click += new System.EventHandler(this.importBrowseButton_Click);
            // 
            // allObjectsRadioButton
            // 
            this.allObjectsRadioButton.Checked = true;
            this.allObjectsRadioButton.Location = new System.Drawing.Point(12, 70);
            this.allObjectsRadioButton.Size = new System.Drawing.Size(150, 24);
            this.allObjectsRadioButton.Text = "albl_All_objects";
            // 
            // selectedObjectsRadioButton
            // 
            this.selectedObjectsRadioButton.Location = new System.Drawing.Point(170, 70);
            this.selectedObjectsRadioButton.Size = new System.Drawing.Size(150, 24);
            this.selectedObjectsRadioButton.Text = "albl_Selected_objects";
            // 
            // zoomCheckBox
            // 
            this.zoomCheckBox.Location = new System.Drawing.Point(330, 70);
            this.zoomCheckBox.Size = new System.Drawing.Size(280, 24);
            this.zoomCheckBox.Text = "albl_Zoom";
            // 
            // autoCheckBox
            // 
            this.autoCheckBox.Location = new System.Drawing.Point(12, 99);
            this.autoCheckBox.Size = new System.Drawing.Size(250, 24);
            this.autoCheckBox.Text = "albl_Automatic_check";
            // 
            // checkIntervalUpDown
            // 
            this.checkIntervalUpDown.Location = new System.Drawing.Point(270, 100);
            this.checkIntervalUpDown.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.checkIntervalUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.checkIntervalUpDown.Size = new System.Drawing.Size(80, 20);
            this.checkIntervalUpDown.Value = new decimal(new int[] { RFIDConstants.defaultImportInterval, 0, 0, 0 });
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(12, 130);
            this.exportButton.Size = new System.Drawing.Size(100, 24);
            this.exportButton.Text = "albl_Export";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(120, 130);
            this.importButton.Size = new System.Drawing.Size(100, 24);
            this.importButton.Text = "albl_Import";
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(230, 131);
            this.progressBar.Size = new System.Drawing.Size(380, 22);
            // 
            // recordsListView
            // 
            this.recordsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.recordsListView.FullRowSelect = true;
            this.recordsListView.HideSelection = false;
            this.recordsListView.Location = new System.Drawing.Point(12, 162);
            this.recordsListView.Size = new System.Drawing.Size(598, 260);
            this.recordsListView.View = System.Windows.Forms.View.Details;
            this.recordsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.recordsListView_ColumnClick);
            this.recordsListView.SelectedIndexChanged += new System.EventHandler(this.recordsListView_SelectedIndexChanged);
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusLabel.Location = new System.Drawing.Point(12, 430);
            this.statusLabel.Size = new System.Drawing.Size(598, 20);
            this.statusLabel.Text = RFIDConstants.idleString;
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = RFIDConstants.defaultTickInterval;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(622, 460);
            this.Controls.Add(this.exportPathLabel);
            this.Controls.Add(this.exportPathTextBox);
            this.Controls.Add(this.exportBrowseButton);
            this.Controls.Add(this.importPathLabel);
            this.Controls.Add(this.importPathTextBox);
            this.Controls.Add(this.importBrowseButton);
            this.Controls.Add(this.allObjectsRadioButton);
            this.Controls.Add(this.selectedObjectsRadioButton);
            this.Controls.Add(this.zoomCheckBox);
            this.Controls.Add(this.autoCheckBox);
            this.Controls.Add(this.checkIntervalUpDown);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.recordsListView);
            this.Controls.Add(this.statusLabel);
            this.Text = "albl_RFID_Export_Import";
            ((System.ComponentModel.ISupportInitialize)(this.checkIntervalUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label exportPathLabel;
        internal System.Windows.Forms.TextBox exportPathTextBox;
        internal System.Windows.Forms.Button exportBrowseButton;
        internal System.Windows.Forms.Label importPathLabel;
        internal System.Windows.Forms.TextBox importPathTextBox;
        internal System.Windows.Forms.Button importBrowseButton;
        internal System.Windows.Forms.RadioButton allObjectsRadioButton;
        internal System.Windows.Forms.RadioButton selectedObjectsRadioButton;
        internal System.Windows.Forms.CheckBox zoomCheckBox;
        internal System.Windows.Forms.CheckBox autoCheckBox;
        internal System.Windows.Forms.NumericUpDown checkIntervalUpDown;
        internal System.Windows.Forms.Button exportButton;
        internal System.Windows.Forms.Button importButton;
        internal System.Windows.Forms.ProgressBar progressBar;
        internal System.Windows.Forms.ListView recordsListView;
        internal System.Windows.Forms.Label statusLabel;
        internal System.ComponentModel.BackgroundWorker worker;
        internal System.Windows.Forms.Timer timer;
    }
}
