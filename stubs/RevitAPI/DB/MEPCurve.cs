// Stand-in for Revit's API: a run element laid along a curve (conduit, cable tray, duct), with its connectors.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class MEPCurve : Element
    {
        protected internal MEPCurve() { }
        public ConnectorManager ConnectorManager => new ConnectorManager(this);

        /// <summary>A new run of class T from start to end on the level, of the type, with an end connector at each end.</summary>
        internal static T CreateRun<T>(Document document, ElementId typeId, XYZ startPoint, XYZ endPoint, ElementId levelId, BuiltInCategory category) where T : MEPCurve
        {
            if (!(document.GetElement(typeId) is ElementType type)) throw new Autodesk.Revit.Exceptions.ArgumentException("The type is not in the document.");
            var run = (T)System.Activator.CreateInstance(typeof(T), true);
            run.Category = document.GetCategory(new ElementId(category)); run.LevelId = levelId;
            run.SetName(type.Name);
            run.SetTypeId(typeId);
            run.Location = new LocationCurve(Line.CreateBound(startPoint, endPoint));
            document.AddElement(run);
            run.ConnectorList.Add(new Connector(run, 1, startPoint, Domain.DomainCableTrayConduit));
            run.ConnectorList.Add(new Connector(run, 2, endPoint, Domain.DomainCableTrayConduit));
            return run;
        }
    }
}
