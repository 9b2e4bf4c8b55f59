// Stand-in for Revit's API: the creation calls of a project (doc.Create); each adds elements to the in-memory model.
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public class Document : ItemFactoryBase
    {
        internal Document(Autodesk.Revit.DB.Document document) : base(document) { }

        /// <summary>A rectangular opening in the wall, between the two corners.</summary>
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd)
        {
            var o = new Opening { Category = wall.Category, Host = wall, LevelId = wall.LevelId };
            o.Location = new LocationCurve(Line.CreateBound(pntStart, pntEnd));
            return Doc.AddElement(o);
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, Autodesk.Revit.DB.Structure.StructuralType structuralType) =>
            Place(location, symbol, level?.Id ?? ElementId.InvalidElementId, ElementId.InvalidElementId);

        /// <summary>An elbow between two run connectors: an instance of the run type's default bend fitting, at the point
        /// where the connectors meet, connected to both. It fails when the run's type names no bend fitting.</summary>
        public FamilyInstance NewElbowFitting(Connector connector1, Connector connector2)
        {
            var type = Doc.GetElement(connector1.Owner.GetTypeId());
            ElementId bend = type?.get_Parameter(BuiltInParameter.RBS_CURVETYPE_DEFAULT_BEND_PARAM)?.AsElementId() ?? ElementId.InvalidElementId;
            if (!(Doc.GetElement(bend) is FamilySymbol symbol))
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The run's type has no elbow fitting.");
            if (connector1.IsConnectedTo(connector2)) connector1.DisconnectFrom(connector2);
            XYZ at = (connector1.Origin + connector2.Origin) / 2;
            FamilyInstance fi = Place(at, symbol, connector1.Owner.LevelId, ElementId.InvalidElementId);
            fi.ConnectorList.Clear();
            var a = new Connector(fi, 1, connector1.Origin, connector1.Domain);
            var b = new Connector(fi, 2, connector2.Origin, connector2.Domain);
            fi.ConnectorList.Add(a); fi.ConnectorList.Add(b);
            a.ConnectTo(connector1); b.ConnectTo(connector2);
            return fi;
        }
    }
}
