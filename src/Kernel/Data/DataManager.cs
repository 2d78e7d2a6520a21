/*
 * Owns the live object list, the model description and the undo list. Changes go through Apply,
 * which performs a modification, records it and raises DataChanged. DataFile.Load fills the list
 * during construction by adding objects directly, so loading records nothing; later objects come
 * from AddNew with fresh IDs. Lookups by list code or relationship code use two fixed tables.
 */
namespace Kernel.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataModel;
    using Kernel.Description;
    using MeasureUnits;

    public delegate void DataChangedEventHandler(CustomModification aModification);

    public class DataManager
    {
        /// <summary>
        /// Maps list codes such as DM_Domains to the type whose objects GetObjects returns.
        /// </summary>
        static readonly Dictionary<string, Type> RootTypes = new Dictionary<string, Type>
        {
            { "DM_UnitSystems", typeof(UnitSystem) }, { "DM_Domains", typeof(Domain) },
            { "DM_Measures", typeof(Measure) }, { "DM_MeasureUnits", typeof(MeasureUnit) }
        };
        /// <summary>
        /// Maps relationship codes to the type they point to; DataFile uses it to decide which
        /// values are IDs.
        /// </summary>
        static readonly Dictionary<string, Type> Relationships = new Dictionary<string, Type>
        {
            { "DUS_System", typeof(UnitSystem) }, { "DUS_Domain", typeof(Domain) }, { "DUS_MU", typeof(MeasureUnit) },
            { "Dom_Measure", typeof(Measure) }, { "MU_Measure", typeof(Measure) }
        };

        // Live objects in load/creation order; the modifications add and remove them.
        internal readonly List<DMObject> Objects = new List<DMObject>();
        // Highest ID ever used, so an undone creation's ID is not given again.
        long lastID;

        public DataManager(string fileName)
        {
            FileName = fileName;
            DataModel = new ModelDescription();
            Modifications = new ModificationList(this);
            // Load calls back into Instantiate, which raises lastID to the highest loaded ID.
            DataFile.Load(this, fileName);
        }

        public string FileName { get; }
        public ModelDescription DataModel { get; }
        public ModificationList Modifications { get; }
        public event DataChangedEventHandler DataChanged;
        public event DataChangedEventHandler UndoModification;

        public DMObjectList GetObjects(string code)
        {
            return GetObjects(GetRootType(code));
        }

        public DMObjectList GetObjects(Type type)
        {
            // An unknown code gives a null type and therefore an empty list.
            return Select(o => type != null && type.IsInstanceOfType(o));
        }

        public static Type GetRootType(string code)
        {
            return Find(RootTypes, code);
        }

        public static Type GetRelationshipTarget(string code)
        {
            return Find(Relationships, code);
        }

        static Type Find(Dictionary<string, Type> types, string code)
        {
            Type type;
            // A null code is looked up as "" because TryGetValue throws on a null key.
            types.TryGetValue(code ?? "", out type);
            return type;
        }

        public DMObject CreateObject(Type type)
        {
            using (BeginGroup("Create " + type.Name))
            {
                DMObject obj = AddNew(type);
                // OnCreated runs inside the same group, so a UnitSystem and the rows it creates
                // undo together.
                obj.OnCreated();
                return obj;
            }
        }

        public IDisposable BeginGroup(string name)
        {
            return Modifications.Open(name);
        }

        // The file is written first: if that throws, the modifications stay as they were.
        public void Save(int index)
        {
            DataFile.Save(this, FileName);
            Modifications.Commit(index);
        }

        internal DMObjectList Select(Func<DMObject, bool> match)
        {
            DMObjectList list = new DMObjectList();
            // Returns a new list on each call, so callers can change Objects while they loop over
            // the result.
            list.AddRange(Objects.Where(match));
            return list;
        }

        internal DMObject Instantiate(Type type, long id)
        {
            DMObject obj = (DMObject)Activator.CreateInstance(type);
            obj.DataManager = this;
            obj.ID = id;
            // Example: loaded IDs 5 and 9 leave lastID at 9, so AddNew gives 10 and then 11;
            // undoing 11 keeps lastID at 11, so the next ID is 12.
            lastID = Math.Max(lastID, id);
            return obj;
        }

        internal DMObject AddNew(Type type)
        {
            DMObject obj = Instantiate(type, lastID + 1);
            Apply(new ObjectCreated(obj), "Create " + type.Name);
            return obj;
        }

        internal void Apply(CustomModification modification, string groupName)
        {
            // The modification runs before it is recorded and announced, so DataChanged handlers
            // see the new state.
            modification.Apply();
            Modifications.Add(modification, groupName);
            DataChanged?.Invoke(modification);
        }

        internal void RaiseUndo(CustomModification modification)
        {
            UndoModification?.Invoke(modification);
        }
    }
}
