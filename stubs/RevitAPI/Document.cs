// Stand-in for the Revit API: a plain in-memory model that holds only what RvtParamDlg reads.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { OST_Ramps }

    public class ElementId
    {
        internal readonly int Index;
        internal ElementId(int index) { Index = index; }
    }

    public class Category
    {
        /// <summary>
        /// Revit has no public Category constructor; here callers build categories, and one gets a
        /// built-in category only when it is passed.
        /// </summary>
        public Category(string name, BuiltInCategory? builtInCategory = null)
        {
            Name = name;
            BuiltInCategory = builtInCategory;
        }
        public string Name { get; }
        internal BuiltInCategory? BuiltInCategory { get; }
    }

    public class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; }
    }

    public class Parameter
    {
        internal Parameter(string name) { Definition = new Definition(name); }
        public Definition Definition { get; }
    }

    public class Element
    {
        public ElementId Id { get; internal set; }
        public Category Category { get; internal set; }
        public List<Parameter> Parameters { get; } = new List<Parameter>();
    }

    public class Document
    {
        internal readonly List<Element> Elements = new List<Element>();

        /// <summary>Puts a new element of class T, with that category and those parameters, into the model.</summary>
        public T Add<T>(Category category, params string[] parameterNames) where T : Element, new()
        {
            var element = new T { Id = new ElementId(Elements.Count), Category = category };
            foreach (string name in parameterNames)
                element.Parameters.Add(new Parameter(name));
            Elements.Add(element);
            return element;
        }

        /// <summary>
        /// An unknown id throws here, unlike Revit, whose GetElement returns null.
        /// </summary>
        public Element GetElement(ElementId id) => Elements[id.Index];
    }

    /// <summary>Starts from every element of the model; each filter narrows this same collector.</summary>
    public class FilteredElementCollector : IDisposable
    {
        readonly List<Element> m_elements;

        public FilteredElementCollector(Document document) { m_elements = new List<Element>(document.Elements); }

        public FilteredElementCollector OfClass(Type type)
        {
            m_elements.RemoveAll(e => !type.IsInstanceOfType(e));
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            m_elements.RemoveAll(e => e.Category?.BuiltInCategory != category);
            return this;
        }

        public IList<Element> ToElements() => new List<Element>(m_elements);

        public void Dispose() { }
    }
}
