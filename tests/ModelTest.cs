using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NUnit.Framework;

namespace CS_RFID_Export_Import_ML028.Tests
{
    /// <summary>
    /// A model of the host stand-in in a new folder, and the main window on it, as a user would have them.
    /// </summary>
    public abstract class ModelTest
    {
        protected string modelFolder;
        protected MainForm form;

        protected static string Str(string name, string value)
        {
            return "<string name='" + name + "' value='" + value + "'/>";
        }

        protected static string Obj(int id, int x, int z, string properties)
        {
            return "<object id='" + id + "' min_x='" + x + "' min_y='0' min_z='" + z + "' max_x='" + (x + 10) + "' max_y='10' max_z='" + (z + 100) + "'>" +
                properties + Str(UDA.RFID_LEVEL_NAME_UDA_NAME, "L" + id) + "</object>";
        }

        protected static string Assembly(string number)
        {
            return Str(UDA.RFID_ASSEMBLY_NUMBER_UDA_NAME, number) + Str(UDA.RFID_BLOCK_NUMBER_UDA_NAME, "B") +
                Str(UDA.RFID_HOUSE_NUMBER_UDA_NAME, "H") + Str(UDA.RFID_ASSEMBLY_NAME_UDA_NAME, "N");
        }

        /// <summary>
        /// Objects 11 and 12 are one assembly, 12 listed first but higher; 13 has an RFID; 14 no assembly number.
        /// Reference model 2 holds object 21 alone.
        /// </summary>
        [SetUp]
        public void OpenModel()
        {
            modelFolder = Path.Combine(Path.GetTempPath(), "model_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(modelFolder);
            Environment.SetEnvironmentVariable("TS_MODEL_PATH", modelFolder);
            File.WriteAllText(Path.Combine(modelFolder, "model.xml"), "<model><referenceModel id='1'>" +
                Obj(12, 0, 200, Assembly("A1")) + Obj(11, 0, 0, Assembly("A1")) +
                Obj(13, 0, 400, Assembly("A2") + Str(UDA.RFID_NUMBER_UDA_NAME, "R13") + "<integer name='RFID_ACT_STA_MOUNT' value='86400'/>") +
                Obj(14, 0, 600, "") + "</referenceModel><referenceModel id='2'>" +
                Obj(21, 1000, 0, Assembly("A3") + Str(UDA.RFID_NOTE_UDA_NAME, "note")) + "</referenceModel></model>");
            form = new MainForm();
            form.Show();
        }

        [TearDown]
        public void CloseModel()
        {
            form.Close();
            Directory.Delete(modelFolder, true);
        }

        protected static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.That(done(), "timed out");
        }

        protected void Run(Button button)
        {
            button.PerformClick();
            WaitFor(() => !form.worker.IsBusy);
        }

        /// <summary>
        /// The value of a user property of a model object, as the model file holds it.
        /// </summary>
        protected string Property(int id, string name)
        {
            XElement element = XDocument.Load(Path.Combine(modelFolder, "model.xml")).Descendants("object")
                .Single(e => (int)e.Attribute("id") == id);
            return element.Elements().Where(p => (string)p.Attribute("name") == name).Select(p => (string)p.Attribute("value")).SingleOrDefault();
        }
    }
}
