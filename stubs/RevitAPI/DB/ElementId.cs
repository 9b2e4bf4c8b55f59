// Stand-in for Revit's API: the id of an element in a document (negative values name built-in categories and parameters).
using System;

namespace Autodesk.Revit.DB
{
    public class ElementId : IComparable<ElementId>, IEquatable<ElementId>
    {
        public ElementId(long id) { Value = id; }
        public ElementId(int id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (long)category; }
        public ElementId(BuiltInParameter parameter) { Value = (long)parameter; }

        public long Value { get; }
        public int IntegerValue => (int)Value;
        public static ElementId InvalidElementId => new ElementId(-1L);

        public int CompareTo(ElementId other) => Value.CompareTo(other.Value);
        public bool Equals(ElementId other) => other is object && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }
}
