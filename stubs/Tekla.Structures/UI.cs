// Stand-in for the CAD host's model view (Tekla Structures Open API), not the real one: what the
// view would show goes to standard output, and the selection is kept in the model file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects()
        {
            XDocument document = ModelFile.Load();
            return new ModelObjectEnumerator(document == null ? Enumerable.Empty<XElement>() :
                document.Descendants("object").Where(e => (bool?)e.Attribute("selected") == true));
        }

        public bool Select(ArrayList objects)
        {
            List<int> ids = objects.Cast<ModelObject>().Select(o => o.Identifier.ID).ToList();
            Console.WriteLine("Selected: " + string.Join(" ", ids));
            return ModelFile.Change(document =>
            {
                foreach (XElement element in document.Descendants("object"))
                    element.SetAttributeValue("selected", ids.Contains((int)element.Attribute("id")));
                return true;
            });
        }
    }

    public static class ViewHandler
    {
        public static bool ZoomToBoundingBox(AABB box)
        {
            Console.WriteLine("Zoom: ({0}, {1}, {2}) - ({3}, {4}, {5})", box.MinPoint.X, box.MinPoint.Y, box.MinPoint.Z,
                box.MaxPoint.X, box.MaxPoint.Y, box.MaxPoint.Z);
            return true;
        }
    }
}
