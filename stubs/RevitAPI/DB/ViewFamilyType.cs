// Stand-in for Revit's API: a view type, of one view family.
namespace Autodesk.Revit.DB
{
    public class ViewFamilyType : ElementType
    {
        protected internal ViewFamilyType() { }
        public ViewFamily ViewFamily { get; internal set; }
    }
}
