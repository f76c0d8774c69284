// Stand-in for the CAD host's model (Tekla Structures Open API), not the real one: objects are the
// elements of the model file (see ModelFile.cs), found by their id; every change is written back at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ModelInfo
    {
        public string ModelPath = string.Empty;
        public string ModelName = string.Empty;
    }

    public class Model
    {
        public bool GetConnectionStatus()
        {
            return ModelFile.Load() != null;
        }

        public ModelInfo GetInfo()
        {
            ModelInfo info = new ModelInfo();
            if (GetConnectionStatus())
            {
                info.ModelPath = ModelFile.Folder;
                info.ModelName = Path.GetFileName(Path.GetFullPath(ModelFile.Folder).TrimEnd('/'));
            }
            return info;
        }

        public ModelObjectSelector GetModelObjectSelector()
        {
            return new ModelObjectSelector();
        }
    }

    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjectsWithType(ModelObject.ModelObjectEnum type)
        {
            XDocument document = ModelFile.Load();
            return new ModelObjectEnumerator(document == null ? Enumerable.Empty<XElement>() : document.Descendants("referenceModel"));
        }
    }

    public class ModelObjectEnumerator : IEnumerator, IEnumerable
    {
        private readonly List<ModelObject> objects;
        private int position = -1;
        public bool SelectInstances = true;

        internal ModelObjectEnumerator(IEnumerable<XElement> elements)
        {
            objects = elements.Select(ModelObject.Create).ToList();
        }

        public ModelObject Current
        {
            get { return objects[position]; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            return ++position < objects.Count;
        }

        public void Reset()
        {
            position = -1;
        }

        public int GetSize()
        {
            return objects.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return this;
        }
    }

    public class ModelObject
    {
        public enum ModelObjectEnum
        {
            REFERENCE_MODEL
        }

        public Identifier Identifier = new Identifier();

        internal static ModelObject Create(XElement element)
        {
            ModelObject modelObject = element.Name == "referenceModel" ? (ModelObject)new ReferenceModel() : new ReferenceModelObject();
            modelObject.Identifier.ID = (int)element.Attribute("id");
            return modelObject;
        }

        private XElement Element
        {
            get { return ModelFile.Find(ModelFile.Load(), Identifier.ID); }
        }

        public bool Select()
        {
            return Element != null;
        }

        public ModelObjectEnumerator GetChildren()
        {
            XElement element = Element;
            return new ModelObjectEnumerator(element == null ? Enumerable.Empty<XElement>() : element.Elements("object"));
        }

        public bool SetUserProperty(string name, string value)
        {
            return SetProperty("string", name, value);
        }

        public bool SetUserProperty(string name, int value)
        {
            return SetProperty("integer", name, value);
        }

        private bool SetProperty(string kind, string name, object value)
        {
            return ModelFile.Change(document =>
            {
                XElement element = ModelFile.Find(document, Identifier.ID);
                if (element == null) return false;
                element.Elements().Where(p => (string)p.Attribute("name") == name).Remove();
                element.Add(new XElement(kind, new XAttribute("name", name), new XAttribute("value", value)));
                return true;
            });
        }

        public bool GetStringUserProperties(ref Hashtable values)
        {
            return GetProperties("string", values, text => text);
        }

        public bool GetIntegerUserProperties(ref Hashtable values)
        {
            return GetProperties("integer", values, text => int.Parse(text));
        }

        private bool GetProperties(string kind, Hashtable values, Func<string, object> read)
        {
            XElement element = Element;
            if (element == null) return false;
            foreach (XElement property in element.Elements(kind))
                values[(string)property.Attribute("name")] = read((string)property.Attribute("value"));
            return true;
        }

        /// <summary>
        /// MINIMUM.AXIS.X and BOUNDING_BOX_MIN_X both give the attribute min_x of the object's box.
        /// </summary>
        public bool GetReportProperty(string name, ref double value)
        {
            XElement element = Element;
            string attributeName = name.Replace("BOUNDING_BOX_", "").Replace("IMUM.AXIS.", "_").ToLowerInvariant();
            XAttribute attribute = element == null ? null : element.Attribute(attributeName);
            if (attribute == null) return false;
            value = (double)attribute;
            return true;
        }
    }

    public class ReferenceModel : ModelObject { }

    public class ReferenceModelObject : ModelObject { }

    public class Solid
    {
        public Point MinimumPoint = new Point();
        public Point MaximumPoint = new Point();
    }

    public class Part : ModelObject
    {
        /// <summary>
        /// This stub gives a new Solid with both points at the origin. In Tekla Structures,
        /// GetSolid gives the part's solid with its real extreme points.
        /// </summary>
        public Solid GetSolid()
        {
            return new Solid();
        }
    }

    public class Beam : Part { }

    public class ContourPlate : Part { }

    public class PolyBeam : Part { }

    public class PourObject : ModelObject
    {
        public Solid GetSolid()
        {
            return new Solid();
        }
    }

    public class Assembly : ModelObject
    {
        /// <summary>
        /// This stub always returns a new Beam that is not read from the model. Tekla Structures
        /// returns the assembly's actual main part.
        /// </summary>
        public ModelObject GetMainPart()
        {
            return new Beam();
        }

        /// <summary>
        /// This method and GetSecondaries always return empty lists in this stub, whatever the
        /// assembly holds. Tekla Structures lists its sub-assemblies and secondary parts.
        /// </summary>
        public ArrayList GetSubAssemblies()
        {
            return new ArrayList();
        }

        public ArrayList GetSecondaries()
        {
            return new ArrayList();
        }
    }
}
