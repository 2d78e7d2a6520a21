/*
 * A unit system whose DomainInUS rows refer to it through DUS_System; creating, copying or
 * deleting it acts on the system and its rows as one modification group.
 */
namespace Kernel.Data
{
    using System;

    public class UnitSystem : DMObject
    {
        /// <summary>
        /// Setters go through SetValue, so each change can be undone.
        /// </summary>
        public string Name { get { return GetValue("Name") as string; } set { SetValue("Name", value); } }
        public string Comment { get { return GetValue("Comment") as string; } set { SetValue("Comment", value); } }

        public void Check()
        {
            if (String.IsNullOrWhiteSpace(Name))
                throw new Exception("Unit system name is empty");
        }

        // A new system gets a row for every domain: the domains grid cannot add rows of its own.
        protected internal override void OnCreated()
        {
            foreach (Domain domain in DataManager.GetObjects(typeof(Domain)))
            {
                // CreateObject opens a nested group, which joins the caller's group, so every row
                // undoes with the system.
                DMObject row = DataManager.CreateObject(typeof(DomainInUS));
                row.SetValue("DUS_System", this);
                row.SetValue("DUS_Domain", domain);
                row.SetValue("Decimals", 0);
            }
        }

        public override DMObject Copy()
        {
            using (DataManager.BeginGroup("Copy '" + this + "'"))
            {
                DMObject copy = base.Copy();
                // The copy has no rows because Copy skips OnCreated; each of this system's rows is
                // copied and then repointed from this system to the copy.
                foreach (DMObject row in Childs("DUS_System"))
                    row.Copy().SetValue("DUS_System", copy);
                return copy;
            }
        }

        public override void Delete()
        {
            using (DataManager.BeginGroup("Delete '" + this + "'"))
            {
                // Rows are deleted before the system, all in one group, so a single Undo restores
                // them all.
                foreach (DMObject row in Childs("DUS_System"))
                    row.Delete();
                base.Delete();
            }
        }
    }
}
