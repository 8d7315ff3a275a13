// Stand-in for EPiServer CMS, the host that loads this gadget: only the members the gadget uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace EPiServer.Shell.Gadgets
{
    public class GadgetAttribute : Attribute { }
}

namespace EPiServer.Shell.Web
{
    public class ScriptResourceAttribute : Attribute
    {
        public ScriptResourceAttribute(string path) { }
    }

    public class CssResourceAttribute : Attribute
    {
        public CssResourceAttribute(string path) { }
    }
}

namespace EPiServer.Data.Dynamic
{
    /// <summary>Keeps saved items for the life of the process, shared by every store of T.</summary>
    public class DynamicDataStore<T> : IEnumerable<T>
    {
        private static readonly List<T> items = new List<T>();

        public static DynamicDataStore<T> CreateStore(bool deleteExisting)
        {
            return new DynamicDataStore<T>();
        }

        public void Save(T item)
        {
            lock (items) if (!items.Contains(item)) items.Add(item);
        }

        public void Delete(T item)
        {
            lock (items) items.Remove(item);
        }

        // Hands out a copy, so callers may delete while they walk it.
        public IEnumerator<T> GetEnumerator()
        {
            lock (items) return new List<T>(items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
