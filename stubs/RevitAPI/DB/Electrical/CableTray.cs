// Stand-in for Revit's API: a cable tray run, laid along a line, with a connector at each end.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTray : CableTrayConduitBase
    {
        protected internal CableTray() { }

        public static CableTray Create(Document document, ElementId cableTrayType, XYZ startPoint, XYZ endPoint, ElementId levelId) =>
            CreateRun<CableTray>(document, cableTrayType, startPoint, endPoint, levelId, BuiltInCategory.OST_CableTray);
    }
}
