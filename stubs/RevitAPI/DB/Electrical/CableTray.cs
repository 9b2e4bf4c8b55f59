// Stand-in for Revit's API: a cable tray run, laid along a line, with a connector at each end.
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class CableTray : CableTrayConduitBase
    {
        protected internal CableTray() { }

        /// <summary>A cable tray of the type between the points; its width and height are the smallest tray size of the project.</summary>
        public static CableTray Create(Document document, ElementId cableTrayType, XYZ startPoint, XYZ endPoint, ElementId levelId)
        {
            CableTray run = CreateRun<CableTray>(document, cableTrayType, startPoint, endPoint, levelId, BuiltInCategory.OST_CableTray);
            double size = new FilteredElementCollector(document).OfClass(typeof(CableTraySizes)).Cast<CableTraySizes>().SelectMany(s => s).Select(z => z.NominalDiameter).DefaultIfEmpty(0.0).Min();
            run.AddParameter("RBS_CABLETRAY_WIDTH_PARAM", StorageType.Double, size, BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM);
            run.AddParameter("RBS_CABLETRAY_HEIGHT_PARAM", StorageType.Double, size, BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM);
            return run;
        }
    }
}
