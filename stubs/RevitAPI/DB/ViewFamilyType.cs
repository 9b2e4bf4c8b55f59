// Stand-in for Revit's API: a view type.
namespace Autodesk.Revit.DB
{
    public class ViewFamilyType : ElementType
    {
        protected internal ViewFamilyType() { }
    }
}
