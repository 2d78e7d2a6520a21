/*
 * Keeps the modifications in the order they were applied, with group descriptors marking where
 * each undo step starts. Undo goes back to the last descriptor's start, and Commit cuts the list
 * at an index.
 */
namespace Kernel.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ModificationGroupDescriptor
    {
        internal ModificationGroupDescriptor(string name, int start)
        {
            Name = name;
            Start = start;
        }

        public string Name { get; }
        internal int Start { get; }     // index of the group's first modification
    }

    public class ModificationList
    {
        readonly DataManager dm;
        readonly List<CustomModification> items = new List<CustomModification>();
        readonly List<ModificationGroupDescriptor> groups = new List<ModificationGroupDescriptor>();
        int depth;              // open BeginGroup calls; nested ones join the outermost
        string openName;
        bool opened;            // the open group already has its descriptor

        internal ModificationList(DataManager dm)
        {
            this.dm = dm;
        }

        public int Count { get { return items.Count; } }

        public ModificationGroupDescriptor GetLastGroupDescriptor()
        {
            return groups.LastOrDefault();
        }

        public void Undo()
        {
            // Example: with items 0 to 4 and groups starting at 0 and 2, Undo undoes items 4, 3
            // and 2 and drops the group at 2.
            if (groups.Count > 0)
                UndoTo(groups[groups.Count - 1].Start);
        }

        public void UndoTo(int index)
        {
            // A negative index counts as 0, so UndoTo(-1) empties the list.
            while (items.Count > Math.Max(index, 0))
            {
                CustomModification m = items[items.Count - 1];
                items.RemoveAt(items.Count - 1);
                // Descriptors are dropped before Undo runs; Undo writes through Put and the object
                // list directly, so nothing new is added while this loop runs.
                groups.RemoveAll(g => g.Start >= items.Count);
                m.Undo();
                dm.RaiseUndo(m);
            }
        }

        // A modification made with no open group gets a group of its own, named by the caller.
        internal void Add(CustomModification m, string name)
        {
            if (depth == 0 || !opened)
            {
                // A group that receives no modification gets no descriptor, and later
                // modifications in the same open group add none either.
                groups.Add(new ModificationGroupDescriptor(depth > 0 ? openName : name, items.Count));
                opened = depth > 0;
            }
            items.Add(m);
        }

        internal IDisposable Open(string name)
        {
            if (depth++ == 0)
            {
                openName = name;
                opened = false;
            }
            return new Closer(this);
        }

        // Saved modifications leave the list: they can no longer be undone.
        internal void Commit(int index)
        {
            if (index < items.Count)
                items.RemoveRange(index, items.Count - index);
            // Example: with 5 items and index 3, items 3 and 4 are removed, along with every group
            // that starts at 3 or later.
            groups.RemoveAll(g => g.Start >= index);
        }

        sealed class Closer : IDisposable
        {
            ModificationList list;

            public Closer(ModificationList list)
            {
                this.list = list;
            }

            public void Dispose()
            {
                if (list != null)
                    list.depth--;
                // Clearing list makes a second Dispose do nothing, so depth drops only once for
                // each Open.
                list = null;
            }
        }
    }
}
