/*
 * Appends timestamped lines to a log file in the folder of the open model; each LogLine carries a
 * text and an event type, which is INFO unless the caller gives another.
 */
using System;
using System.IO;
using Tekla.Structures.Model;

namespace CS_RFID_Export_Import_ML028
{
    public class LogLine
    {
        public string text;
        public RFIDConstants.eventType type;

        public LogLine(string text, RFIDConstants.eventType type = RFIDConstants.eventType.INFO)
        {
            this.text = text;
            this.type = type;
        }
    }

    /// <summary>
    /// Log of the runs, in the folder of the open model.
    /// </summary>
    public class LogFile
    {
        public void AddEvent(LogLine logLine)
        {
            // The path is rebuilt on every call from the model open at that moment. AppendAllText
            // creates the file if it is missing.
            string path = Path.Combine(new Model().GetInfo().ModelPath, RFIDConstants.logFileName + RFIDConstants.logFileExtension);
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + logLine.type + " " + logLine.text + Environment.NewLine);
        }
    }
}
