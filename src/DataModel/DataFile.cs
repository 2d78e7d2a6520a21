/*
 * Reads and writes the data manager's objects and model description as one XML document. Load
 * makes an object for each element named after a class in Classes, keeping relationship values as
 * IDs, then swaps every ID for its object, then reads the <Entity> elements, whose Domain IDs
 * resolve through the same table. Save writes the objects class by class, then the entities,
 * turning object values back into IDs.
 */
namespace DataModel
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Kernel.Data;
    using Kernel.Description;
    using MeasureUnits;
    using Attribute = Kernel.Description.Attribute;

    // The XML data file: element = class name, XML attribute = value code, a relationship code
    // holds the referred object's ID; <Entity> elements describe the data model. Null values are
    // not written.
    internal static class DataFile
    {
        /// <summary>
        /// The element names Load accepts, and the order in which Save writes them.
        /// </summary>
        static readonly Type[] Classes = { typeof(Measure), typeof(MeasureUnit), typeof(Domain), typeof(UnitSystem), typeof(DomainInUS) };

        public static void Load(DataManager dm, string path)
        {
            XElement root = XDocument.Load(path).Root;
            Dictionary<long, DMObject> byId = new Dictionary<long, DMObject>();
            foreach (XElement e in root.Elements())
            {
                Type type = Classes.FirstOrDefault(t => t.Name == e.Name.LocalName);
                if (type == null)
                    continue;
                // A missing or non-integer ID makes the conversion to long throw.
                DMObject obj = dm.Instantiate(type, (long)e.Attribute("ID"));
                foreach (XAttribute a in e.Attributes().Where(a => a.Name != "ID"))
                    obj.Values[a.Name.LocalName] = DataManager.GetRelationshipTarget(a.Name.LocalName) == null ? a.Value : (object)(long)a;
                dm.Objects.Add(obj);
                // A repeated ID in any class makes Add throw.
                byId.Add(obj.ID, obj);
            }
            // References become objects once every object exists.
            foreach (DMObject obj in dm.Objects)
                foreach (KeyValuePair<string, object> v in obj.Values.Where(v => v.Value is long).ToList())
                    obj.Values[v.Key] = Find(byId, (long)v.Value);
            // Runs after the objects exist because each attribute's Domain is looked up by ID.
            foreach (XElement e in root.Elements("Entity"))
            {
                Entity entity = new Entity { Name = (string)e.Attribute("Name") };
                foreach (XElement a in e.Elements("Attribute"))
                    entity.Attributes.Add(new Attribute
                    {
                        Name = (string)a.Attribute("Name"),
                        Domain = a.Attribute("Domain") == null ? null : (Domain)Find(byId, (long)a.Attribute("Domain"))
                    });
                dm.DataModel.Entities.Add(entity);
            }
        }

        /// <summary>
        /// Throws InvalidDataException when a reference names an ID that the file does not contain.
        /// </summary>
        static DMObject Find(Dictionary<long, DMObject> byId, long id)
        {
            DMObject obj;
            if (!byId.TryGetValue(id, out obj))
                throw new InvalidDataException("No object with ID " + id + " in the data file");
            return obj;
        }

        // Written to a temporary file that then replaces the data file, so a failed write
        // leaves the data file as it was.
        public static void Save(DataManager dm, string path)
        {
            XElement root = new XElement("Data");
            // Object values are written as their IDs and other values through XAttribute's own
            // formatting, so 2.5m becomes "2.5".
            foreach (Type type in Classes)
                foreach (DMObject obj in dm.GetObjects(type))
                    root.Add(new XElement(type.Name, new XAttribute("ID", obj.ID),
                        obj.Values.Select(v => new XAttribute(v.Key, v.Value is DMObject ? ((DMObject)v.Value).ID : v.Value))));
            // A null Domain gives null content, which XElement ignores, so the attribute is left
            // out.
            foreach (Entity entity in dm.DataModel.Entities)
                root.Add(new XElement("Entity", new XAttribute("Name", entity.Name),
                    entity.Attributes.Select(a => new XElement("Attribute", new XAttribute("Name", a.Name),
                        a.Domain == null ? null : new XAttribute("Domain", a.Domain.ID)))));
            string temp = path + ".tmp";
            try
            {
                new XDocument(root).Save(temp);
                if (File.Exists(path))
                    File.Replace(temp, path, null);
                else
                    File.Move(temp, path);
            }
            finally
            {
                // After a successful save the temporary file is already gone; it remains here only
                // after a failed write or replace.
                if (File.Exists(temp))
                    File.Delete(temp);
            }
        }
    }
}
