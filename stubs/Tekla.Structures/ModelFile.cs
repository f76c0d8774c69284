// Stand-in for the CAD host's Open API (Tekla Structures), not the real program: the one open
// model is the folder named by the environment variable TS_MODEL_PATH, holding model.xml:
// <model><referenceModel id="1"><object id="2" selected="false" min_x=".." max_z="..">
// <string name=".." value=".."/><integer name=".." value=".."/></object></referenceModel></model>
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Tekla.Structures
{
    public static class TeklaStructures
    {
        public static IWin32Window MainWindow
        {
            get { return null; }
        }
    }

    public class Identifier
    {
        public int ID;
    }

    internal static class ModelFile
    {
        internal static string Folder
        {
            get { return Environment.GetEnvironmentVariable("TS_MODEL_PATH"); }
        }

        internal static XDocument Load()
        {
            string path = Folder == null ? null : Path.Combine(Folder, "model.xml");
            return path != null && File.Exists(path) ? XDocument.Load(path) : null;
        }

        /// <summary>
        /// Loads the model, lets change alter it and writes it back at once.
        /// </summary>
        internal static bool Change(Func<XDocument, bool> change)
        {
            XDocument document = Load();
            if (document == null || !change(document)) return false;
            document.Save(Path.Combine(Folder, "model.xml"));
            return true;
        }

        internal static XElement Find(XDocument document, int id)
        {
            return document == null ? null : document.Descendants().FirstOrDefault(e => (int?)e.Attribute("id") == id);
        }
    }
}

namespace Tekla.Structures.Dialog
{
    internal class Placeholder { }
}

namespace Tekla.Structures.Dialog.UIControls
{
    internal class Placeholder { }
}

namespace Tekla.Structures.Datatype
{
    internal class Placeholder { }
}
