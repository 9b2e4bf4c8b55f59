// Stand-in for Revit's API: creation calls shared by projects (doc.Create) and families (doc.FamilyCreate).
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public abstract class ItemFactoryBase
    {
        internal ItemFactoryBase(Autodesk.Revit.DB.Document document) { Doc = document; }
        internal Autodesk.Revit.DB.Document Doc { get; }

        /// <summary>A model line (or arc) on the sketch plane.</summary>
        public ModelCurve NewModelCurve(Curve geometryCurve, SketchPlane sketchPlane) => geometryCurve is Line
            ? (ModelCurve)CurveElement.Make<ModelLine>(Doc, geometryCurve, ElementId.InvalidElementId, sketchPlane)
            : CurveElement.Make<ModelArc>(Doc, geometryCurve, ElementId.InvalidElementId, sketchPlane);

        /// <summary>A detail line (or arc) owned by the view.</summary>
        public DetailCurve NewDetailCurve(View view, Curve geometryCurve) => geometryCurve is Line
            ? (DetailCurve)CurveElement.Make<DetailLine>(Doc, geometryCurve, view.Id, null)
            : CurveElement.Make<DetailArc>(Doc, geometryCurve, view.Id, null);

        /// <summary>An instance of the symbol owned by the view (annotation and detail symbols).</summary>
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView) => Place(origin, symbol, ElementId.InvalidElementId, specView.Id);

        internal FamilyInstance Place(XYZ origin, FamilySymbol symbol, ElementId levelId, ElementId viewId)
        {
            if (!symbol.IsActive) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The symbol is not active.");
            var fi = (FamilyInstance)System.Activator.CreateInstance(typeof(FamilyInstance), true);
            fi.Category = symbol.Category; fi.LevelId = levelId; fi.OwnerViewId = viewId;
            fi.SetName(symbol.Name);
            fi.SetTypeId(symbol.Id);
            fi.Location = new LocationPoint(origin);
            Doc.AddElement(fi);
            // the symbol's connectors stand at its origin's offsets
            foreach (Connector c in symbol.ConnectorList)
                fi.ConnectorList.Add(new Connector(fi, c.Id, origin + c.Origin, c.Domain) { ConnectorType = c.ConnectorType });
            return fi;
        }
    }

    public class FamilyItemFactory : ItemFactoryBase
    {
        internal FamilyItemFactory(Autodesk.Revit.DB.Document document) : base(document) { }
    }
}
