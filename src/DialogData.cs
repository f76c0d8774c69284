/*
 * Plain holder for dialog settings: zoom, import and export paths, automatic check with interval,
 * selection.
 */
using System.Windows.Forms;

namespace CS_RFID_Export_Import_ML028
{
    public class DialogData
    {
        public bool zoom;
        public string importPath;
        public bool autoCheck;
        public int checkInterval;
        public string exportPath;
        public int selection;
    }
}
