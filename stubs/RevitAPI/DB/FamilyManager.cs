// Stand-in for Revit's API: a family document's parameters, and which of them drives a parameter of an element
// of the family.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilyManager
    {
        internal readonly List<FamilyParameter> Parameters = new List<FamilyParameter>();
        internal readonly Dictionary<Parameter, FamilyParameter> Associations = new Dictionary<Parameter, FamilyParameter>();
        internal FamilyManager() { }

        public IList<FamilyParameter> GetParameters() => new List<FamilyParameter>(Parameters);
        public FamilyParameter GetAssociatedFamilyParameter(Parameter elementParameter) =>
            Associations.TryGetValue(elementParameter, out FamilyParameter p) ? p : null;
    }

    public class FamilyParameter
    {
        internal FamilyParameter(Definition definition) { Definition = definition; }
        public Definition Definition { get; }
    }
}
