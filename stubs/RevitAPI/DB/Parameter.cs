// Stand-in for Revit's API: a named value on an element. Set changes the model inside the open transaction.
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class Parameter : APIObject
    {
        private object m_value;

        internal Parameter(Element owner, Definition definition, StorageType storageType, object value)
        {
            Element = owner; Definition = definition; StorageType = storageType; m_value = value;
            HasValue = value != null;
        }

        public Definition Definition { get; }
        public Element Element { get; }
        public StorageType StorageType { get; }
        public override bool IsReadOnly { get; internal set; }
        public bool HasValue { get; private set; }

        public string AsString() => StorageType == StorageType.String ? (string)m_value : null;
        public int AsInteger() => StorageType == StorageType.Integer && m_value != null ? (int)m_value : 0;
        public double AsDouble() => StorageType == StorageType.Double && m_value != null ? (double)m_value : 0;
        public ElementId AsElementId() => StorageType == StorageType.ElementId ? (ElementId)m_value ?? ElementId.InvalidElementId : ElementId.InvalidElementId;

        /// <summary>The value as text, as the stand-in shows it (numbers in invariant culture, ids by their number).</summary>
        public string AsValueString()
        {
            if (m_value == null) return null;
            switch (StorageType)
            {
                // A double shows here as its raw number in internal units, unlike Revit, which
                // formats it in the document's display units.
                case StorageType.Double: return ((double)m_value).ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    Element e = Element?.Document?.GetElement((ElementId)m_value);
                    return e != null ? e.Name : m_value.ToString();
                default: return Convert.ToString(m_value, CultureInfo.InvariantCulture);
            }
        }

        public bool Set(string value) => StorageType == StorageType.String && Put(value);
        public bool Set(int value) => StorageType == StorageType.Integer ? Put(value) : StorageType == StorageType.Double && Put((double)value);
        public bool Set(double value) => StorageType == StorageType.Double && Put(value);
        public bool Set(ElementId value) => StorageType == StorageType.ElementId && Put(value);

        private bool Put(object value)
        {
            // A read-only parameter makes Set return false in this stub, unlike Revit, which
            // throws InvalidOperationException.
            if (IsReadOnly) return false;
            object old = m_value; bool had = HasValue;
            Element?.Document?.Modifying(() => { m_value = old; HasValue = had; });
            m_value = value; HasValue = value != null;
            return true;
        }

        internal object RawValue => m_value;
        internal Parameter CopyFor(Element owner) => new Parameter(owner, Definition, StorageType, m_value) { IsReadOnly = IsReadOnly };
    }
}
