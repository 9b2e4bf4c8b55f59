// Stand-in for Revit's API: the base of element types (family symbols, conduit types, view types...).
namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        protected internal ElementType() { }
        public string FamilyName { get; internal set; } = "";
    }
}
