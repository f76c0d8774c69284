using System;
using System.Drawing;
using System.Windows.Forms;

namespace CS_RFID_Export_Import_ML028
{
    /// <summary>
    /// Log window of an import. The import writes to it from the worker's thread, so each
    /// method passes its work to the window's thread.
    /// </summary>
    public partial class LogForm : Form
    {
        public LogForm()
        {
            InitializeComponent();
        }

        private void OnWindowThread(MethodInvoker work)
        {
            if (InvokeRequired)
                BeginInvoke(work);
            else
                work();
        }

        public void SetNumberOfRecords(int number)
        {
            OnWindowThread(delegate { recordsValueLabel.Text = number.ToString(); });
        }

        public void SetNumberOfProcessedRecords(int number)
        {
            OnWindowThread(delegate { processedValueLabel.Text = number.ToString(); });
        }

        public void SetNumberOfErrors(int number)
        {
            OnWindowThread(delegate { errorsValueLabel.Text = number.ToString(); });
        }

        public void WriteLine(string line)
        {
            OnWindowThread(delegate { logTextBox.AppendText(line + Environment.NewLine); });
        }

        public void SetTextColor(Color color)
        {
            OnWindowThread(delegate { logTextBox.ForeColor = color; });
        }
    }
}
