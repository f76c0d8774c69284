/*
 * Entry point: sets up Windows Forms rendering, gives the shared security object the program name
 * and version, and stops unless permission is granted. It then shows the main form owned by the
 * Tekla Structures main window and reports any exception in a message box.
 */
using System;
using System.Windows.Forms;

using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;


using cs_net_lib;


namespace CS_RFID_Export_Import_ML028
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Security security = Security.GetInstance();
            security.SecretProgramNameString = ResourceStrings.Lookup(5860);
            security.SecretVersionNumberString = ResourceStrings.Lookup(5828);

            // Checks permission and makes consequences.
            if (!security.ObtainPermission(true)) return;

            MainForm myMainDial = new MainForm();
            try
            {
                myMainDial.Show(TeklaStructures.MainWindow);
                // If the form did not take focus, Main returns without starting the message loop.
                if (myMainDial.ContainsFocus)
                {
                    Application.Run(myMainDial); 
                }
            }
            catch (System.Exception myException)
            {
                MessageBox.Show(myException.ToString());
            }
        }
    }
}
