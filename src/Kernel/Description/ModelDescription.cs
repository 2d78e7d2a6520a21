namespace Kernel.Description
{
    using System.Collections.Generic;
    using Kernel.Data;

    // The entities of the data model, read from the data file's <Entity> elements.
    public class ModelDescription
    {
        public List<Entity> Entities { get; } = new List<Entity>();
    }

    public class Entity
    {
        public string Name { get; set; }
        public List<Attribute> Attributes { get; } = new List<Attribute>();
    }

    public class Attribute
    {
        public string Name { get; set; }
        public Domain Domain { get; set; }
    }
}
