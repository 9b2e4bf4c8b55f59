// Stand-in for Revit's API: the document's parameter bindings. Inserting one gives every element of the bound
// categories (instances or types) the parameter, without a value.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class BindingMap
    {
        private readonly Document m_doc;
        internal readonly List<KeyValuePair<Definition, Binding>> Items = new List<KeyValuePair<Definition, Binding>>();
        internal BindingMap(Document doc) { m_doc = doc; }

        public bool Contains(Definition key) => Items.Any(i => i.Key == key);
        public Binding this[Definition key] => Items.FirstOrDefault(i => i.Key == key).Value;

        public bool Insert(Definition key, Binding item) => Insert(key, item, BuiltInParameterGroup.INVALID);

        /// <summary>As Insert(key, item): the group (by its ForgeTypeId) only says where the parameter is shown.</summary>
        public bool Insert(Definition key, Binding item, ForgeTypeId groupTypeId) => Insert(key, item);

        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (key == null || Contains(key) || Items.Any(i => i.Key.Name == key.Name)) return false;
            if (parameterGroup != BuiltInParameterGroup.INVALID) key.ParameterGroup = parameterGroup;
            var entry = new KeyValuePair<Definition, Binding>(key, item);
            m_doc.Modifying(() => Items.Remove(entry));
            Items.Add(entry);
            foreach (Element e in m_doc.AllElements.ToList()) Apply(e, entry);
            return true;
        }

        internal void ApplyAll(Element e) { foreach (var entry in Items) Apply(e, entry); }

        private void Apply(Element e, KeyValuePair<Definition, Binding> entry)
        {
            var b = (ElementBinding)entry.Value;
            if (e.Category == null || !b.Categories.Contains(e.Category) || (e is ElementType) != (b is TypeBinding) || e.LookupParameter(entry.Key.Name) != null) return;
            // on an element a bound parameter has an internal definition of the same name, kind and group
            var def = new InternalDefinition(entry.Key.Name, BuiltInParameter.INVALID) { ParameterType = entry.Key.ParameterType, ParameterGroup = entry.Key.ParameterGroup };
            Parameter p = new Parameter(e, def, entry.Key.Storage, null);
            m_doc.Modifying(() => e.ParameterList.Remove(p));
            e.ParameterList.Add(p);
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(Items);
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<KeyValuePair<Definition, Binding>> m_items; private int m_i = -1;
        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> items) { m_items = items.ToList(); }
        public bool MoveNext() => ++m_i < m_items.Count;
        public void Reset() => m_i = -1;
        public Definition Key => m_items[m_i].Key;
    }
}
