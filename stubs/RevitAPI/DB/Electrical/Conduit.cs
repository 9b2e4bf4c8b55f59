// Stand-in for Revit's API: a conduit run, laid along a line, with a connector at each end.
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class Conduit : CableTrayConduitBase
    {
        protected internal Conduit() { }

        /// <summary>A conduit of the type between the points; its diameter is the smallest size of its type's standard.</summary>
        public static Conduit Create(Document document, ElementId conduitType, XYZ startPoint, XYZ endPoint, ElementId levelId)
        {
            Conduit run = CreateRun<Conduit>(document, conduitType, startPoint, endPoint, levelId, BuiltInCategory.OST_Conduit);
            string standard = document.GetElement(document.GetElement(conduitType).get_Parameter(BuiltInParameter.CONDUIT_STANDARD_PARAM)?.AsElementId())?.Name;
            ConduitSize size = ConduitSizeSettings.GetConduitSizeSettings(document).Where(kv => kv.Key == standard).SelectMany(kv => kv.Value).OrderBy(z => z.NominalDiameter).FirstOrDefault();
            run.AddParameter("RBS_CONDUIT_DIAMETER_PARAM", StorageType.Double, size?.NominalDiameter ?? 0.0, BuiltInParameter.RBS_CONDUIT_DIAMETER_PARAM);
            return run;
        }
    }
}
