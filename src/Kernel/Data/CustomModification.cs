/*
 * Undoable changes recorded by DataManager.Apply, which runs Apply before recording them;
 * ModificationList calls Undo from the newest modification backwards.
 */
namespace Kernel.Data
{
    public abstract class CustomModification
    {
        protected CustomModification(DMObject obj)
        {
            Object = obj;
        }

        public DMObject Object { get; }
        internal abstract void Apply();
        internal abstract void Undo();
    }

    /// <summary>
    /// Apply and Undo write through Put, not SetValue, so replaying or undoing records no new
    /// modification, and a null value removes the key.
    /// </summary>
    public class ValueChanged : CustomModification
    {
        internal ValueChanged(DMObject obj, string code, object oldValue, object newValue) : base(obj)
        {
            Code = code;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string Code { get; }
        public object OldValue { get; }
        public object NewValue { get; }
        internal override void Apply() { Object.Put(Code, NewValue); }
        internal override void Undo() { Object.Put(Code, OldValue); }
    }

    public class ObjectCreated : CustomModification
    {
        internal ObjectCreated(DMObject obj) : base(obj) { }
        /// <summary>
        /// Appends the object at the end of the live list; Undo removes it again.
        /// </summary>
        internal override void Apply() { Object.DataManager.Objects.Add(Object); }
        internal override void Undo() { Object.DataManager.Objects.Remove(Object); }
    }

    // The object keeps its ID and values, so undo puts it back where it was.
    public class ObjectDeleted : CustomModification
    {
        int index;
        internal ObjectDeleted(DMObject obj) : base(obj) { }

        internal override void Apply()
        {
            // The position is remembered so that Undo can reinsert the object there, which matches
            // only while later modifications are undone first.
            index = Object.DataManager.Objects.IndexOf(Object);
            Object.DataManager.Objects.RemoveAt(index);
        }

        internal override void Undo() { Object.DataManager.Objects.Insert(index, Object); }
    }
}
