// Stand-in for Revit's API: a wire drawn in a view through its vertices, from one electrical connector to another.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class Wire : MEPCurve
    {
        protected internal Wire() { }

        /// <summary>A wire of the type in the view, through the points, joined to the connectors given.</summary>
        public static Wire Create(Document document, ElementId wireTypeId, ElementId viewId, WiringType wiringType, IList<XYZ> vertexPoints, Connector startConnectorTo, Connector endConnectorTo)
        {
            if (!(document.GetElement(wireTypeId) is WireType type) || vertexPoints.Count < 2) throw new Autodesk.Revit.Exceptions.ArgumentException("No such wire type, or fewer than two points.");
            var w = new Wire { Category = document.GetCategory(new ElementId(BuiltInCategory.OST_Wire)), OwnerViewId = viewId };
            w.SetName(type.Name);
            w.SetTypeId(wireTypeId);
            w.Location = new LocationCurve(Line.CreateBound(vertexPoints.First(), vertexPoints.Last()));
            document.AddElement(w);
            var a = new Connector(w, 1, vertexPoints.First(), Domain.DomainElectrical);
            var b = new Connector(w, 2, vertexPoints.Last(), Domain.DomainElectrical);
            w.ConnectorList.Add(a); w.ConnectorList.Add(b);
            if (startConnectorTo != null) a.ConnectTo(startConnectorTo);
            if (endConnectorTo != null) b.ConnectTo(endConnectorTo);
            return w;
        }
    }

    public enum WiringType { Arc, Chamfer }
}
