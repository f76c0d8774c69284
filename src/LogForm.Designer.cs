namespace CS_RFID_Export_Import_ML028
{
    partial class LogForm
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
            this.recordsLabel = new System.Windows.Forms.Label();
            this.recordsValueLabel = new System.Windows.Forms.Label();
            this.processedLabel = new System.Windows.Forms.Label();
            this.processedValueLabel = new System.Windows.Forms.Label();
            this.errorsLabel = new System.Windows.Forms.Label();
            this.errorsValueLabel = new System.Windows.Forms.Label();
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // recordsLabel
            // 
            this.recordsLabel.Location = new System.Drawing.Point(12, 12);
            this.recordsLabel.Size = new System.Drawing.Size(100, 20);
            this.recordsLabel.Text = "albl_Records";
            // 
            // recordsValueLabel
            // 
            this.recordsValueLabel.Location = new System.Drawing.Point(112, 12);
            this.recordsValueLabel.Size = new System.Drawing.Size(60, 20);
            this.recordsValueLabel.Text = "0";
            // 
            // processedLabel
            // 
            this.processedLabel.Location = new System.Drawing.Point(180, 12);
            this.processedLabel.Size = new System.Drawing.Size(100, 20);
            this.processedLabel.Text = "albl_Processed_records";
            // 
            // processedValueLabel
            // 
            this.processedValueLabel.Location = new System.Drawing.Point(280, 12);
            this.processedValueLabel.Size = new System.Drawing.Size(60, 20);
            this.processedValueLabel.Text = "0";
            // 
            // errorsLabel
            // 
            this.errorsLabel.Location = new System.Drawing.Point(348, 12);
            this.errorsLabel.Size = new System.Drawing.Size(80, 20);
            this.errorsLabel.Text = "albl_Errors";
            // 
            // errorsValueLabel
            // 
            this.errorsValueLabel.Location = new System.Drawing.Point(428, 12);
            this.errorsValueLabel.Size = new System.Drawing.Size(60, 20);
            this.errorsValueLabel.Text = "0";
            // 
            // logTextBox
            // 
            this.logTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.logTextBox.Location = new System.Drawing.Point(12, 40);
            this.logTextBox.Multiline = true;
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logTextBox.Size = new System.Drawing.Size(476, 240);
            // 
            // LogForm
            // 
            this.ClientSize = new System.Drawing.Size(500, 292);
            this.Controls.Add(this.recordsLabel);
            this.Controls.Add(this.recordsValueLabel);
            this.Controls.Add(this.processedLabel);
            this.Controls.Add(this.processedValueLabel);
            this.Controls.Add(this.errorsLabel);
            this.Controls.Add(this.errorsValueLabel);
            this.Controls.Add(this.logTextBox);
            this.Text = "albl_Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label recordsLabel;
        internal System.Windows.Forms.Label recordsValueLabel;
        internal System.Windows.Forms.Label processedLabel;
        internal System.Windows.Forms.Label processedValueLabel;
        internal System.Windows.Forms.Label errorsLabel;
        internal System.Windows.Forms.Label errorsValueLabel;
        internal System.Windows.Forms.TextBox logTextBox;
    }
}
