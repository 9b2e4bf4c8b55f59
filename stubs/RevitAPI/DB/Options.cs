// Stand-in for Revit's API: options of reading an element's geometry.
namespace Autodesk.Revit.DB
{
    public class Options
    {
        public bool ComputeReferences { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
        public View View { get; set; }
    }
}
