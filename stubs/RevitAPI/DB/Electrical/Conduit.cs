// Stand-in for Revit's API: a conduit run, laid along a line, with a connector at each end.
namespace Autodesk.Revit.DB.Electrical
{
    public class Conduit : MEPCurve
    {
        protected internal Conduit() { }

        public static Conduit Create(Document document, ElementId conduitType, XYZ startPoint, XYZ endPoint, ElementId levelId) =>
            CreateRun<Conduit>(document, conduitType, startPoint, endPoint, levelId, BuiltInCategory.OST_Conduit);
    }
}
