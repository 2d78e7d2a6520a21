/*
 * Base of all data objects: values live in a dictionary keyed by code, and the public changes go
 * through DataManager.Apply as undoable modifications.
 */
namespace Kernel.Data
{
    using System;
    using System.Collections.Generic;

    public class DMObject
    {
        // Attribute values (strings as loaded, or as set) and relationship values (DMObjects).
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public DataManager DataManager { get; internal set; }
        public Int64 ID { get; internal set; }

        /// <summary>
        /// Returns null for a code with no value, since Put removes null values.
        /// </summary>
        public object GetValue(string code)
        {
            object value;
            Values.TryGetValue(code, out value);
            return value;
        }

        public void SetValue(string code, object value)
        {
            object old = GetValue(code);
            // object.Equals compares by value, but a loaded "3" does not equal a set 3, so that
            // change is still recorded.
            if (!Equals(old, value))
                DataManager.Apply(new ValueChanged(this, code, old, value), "Change " + code + " of '" + this + "'");
        }

        internal void Put(string code, object value)
        {
            if (value == null)
                Values.Remove(code);
            else
                Values[code] = value;
        }

        public DMObjectList Childs(string code)
        {
            // Reference comparison: returns the objects whose value under code is this object,
            // e.g. a system's DomainInUS rows for "DUS_System".
            return DataManager.Select(o => o.GetValue(code) == this);
        }

        // The copy takes this object's values; OnCreated does not run for it.
        public virtual DMObject Copy()
        {
            using (DataManager.BeginGroup("Copy '" + this + "'"))
            {
                // AddNew records the creation, and each SetValue below adds a ValueChanged to the
                // same group.
                DMObject copy = DataManager.AddNew(GetType());
                foreach (KeyValuePair<string, object> v in Values)
                    copy.SetValue(v.Key, v.Value);
                return copy;
            }
        }

        public virtual void Delete()
        {
            DataManager.Apply(new ObjectDeleted(this), "Delete '" + this + "'");
        }

        protected internal virtual void OnCreated()
        {
        }

        public override string ToString()
        {
            return GetValue("Name") as string ?? "";
        }
    }

    public class DMObjectList : List<DMObject>
    {
        public DMObject First { get { return Count > 0 ? this[0] : null; } }
    }
}
