/*
 * Finds electrical and lighting fixtures in a floor plan for which neither a.K nor a.N yields an
 * ElectricalSystem, or whose system's BaseEquipment is null or invalid. Execute takes fixtures
 * from the current selection, expanded through a.A, or from the view when that gives none. It
 * sorts each fixture into lstelec1 or lstelec2 after several filters. The kept elements' points
 * are passed to a.A, the selection is replaced by them, and a dialog reports both counts and their
 * total.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    using Autodesk.Revit.Attributes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI.Selection;
    using Autodesk.Revit.DB.Electrical;
    using asa;
    using A;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual), Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_171 : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            if (PIC_V.V.Doc == null)
            {
                TaskDialog.Show(auj.ak(), auj.jM()); return Result.Succeeded;
            }
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            Document doc = PIC_V.V.Doc.Document;
            Selection sel = PIC_V.V.Doc.Selection;
            View activeview = doc.ActiveView;
            // The first view from a.A, when there is one, replaces the active view, which must
            // then be a floor plan whose PLAN_VIEW_LEVEL names a Level.
            List<View> views = a.A(ViewType.FloorPlan, 1, 2, true, 3, auj.Pg());
            if (views != null && views.Count > 0) activeview = views[0];

            Parameter parlevelview = activeview.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level lvnivelplantaatv = null;
            if (parlevelview != null && parlevelview.AsString().Trim().Length > 0)
                lvnivelplantaatv = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(x => x.Name == parlevelview.AsString()) as Level;
            if (parlevelview == null || lvnivelplantaatv == null || activeview.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show(auj.L(),
                        auj.MT());
                return Result.Succeeded;
            }
            List<ElementId> elids = new List<ElementId>();
            // Selected elements outside the two fixture categories are skipped; ids that a.A
            // returns for the rest are merged without duplicates.
            if (sel.GetElementIds().Count > 0)
            {
                foreach (ElementId _id in sel.GetElementIds())
                {
                    Element selele = doc.GetElement(_id);
                    if (selele == null || !selele.IsValidObject || selele.Category == null || (selele.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalFixtures &&
                        selele.Category.Id.Value != (int)BuiltInCategory.OST_LightingFixtures)) continue;
                    List<ElementId> lstelec = a.A(selele.Id, false, false, false, new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalFixtures, BuiltInCategory.OST_LightingFixtures });
                    if (lstelec == null) continue;
                    foreach (var el in lstelec)
                    {
                        if (!elids.Contains(el)) elids.Add(el);
                    }
                }
                
            }
            // An empty result, from no selection or no qualifying selected fixture, falls back to
            // a.A on the view.
            if (elids.Count == 0)
                elids = a.A(activeview, new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalFixtures, BuiltInCategory.OST_LightingFixtures });
            if (elids == null || elids.Count == 0)
            {
                TaskDialog.Show(auj.ja(),
                        auj.PH());
                return Result.Succeeded;
            }
            List<ElementId> lstelec1 = new List<ElementId>();
            List<ElementId> lstelec2 = new List<ElementId>();
            foreach (ElementId _id in elids)
            {
                Element element1 = doc.GetElement(_id);
                if (element1 == null || !element1.IsValidObject || element1.Category == null) continue;
                // Elements whose a.bdn result is electrical equipment are skipped unless they are
                // equipment themselves.
                Element elcaix = a.bdn(_id, true);
                if (elcaix != null && elcaix.Category != null && elcaix.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment &&
                    element1.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalEquipment)
                    continue;
                // With no a.bdn result, an element for which a.A with true as its second argument
                // returns a non-empty list is skipped.
                if (elcaix == null)
                {
                    List<ElementId> lstelec = a.A(element1.Id, true, false, false, new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalFixtures, BuiltInCategory.OST_LightingFixtures });
                    if (lstelec != null && lstelec.Count > 0) continue;
                }
                ElectricalSystem wire1 = a.K(_id);
                // Without a system from a.K, only family instances with at least one valid
                // electrical connector of a power system type go on; the connector manager and
                // iterator are null-checked first.
                if (wire1 == null)
                {
                    Autodesk.Revit.DB.FamilyInstance fam1 = element1 as Autodesk.Revit.DB.FamilyInstance;
                    if (fam1 == null || fam1.MEPModel.ConnectorManager == null) continue;
                    Autodesk.Revit.DB.ConnectorSetIterator e = fam1.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                    if (e == null) continue;
                    bool bii = false;
                    while (e.MoveNext())
                    {
                        Connector cc = e.Current as Connector;
                        if (cc == null || !cc.IsValidObject || cc.Domain != Domain.DomainElectrical) continue;
                        if (cc.ElectricalSystemType == ElectricalSystemType.PowerCircuit ||
                            cc.ElectricalSystemType == ElectricalSystemType.PowerBalanced ||
                            cc.ElectricalSystemType == ElectricalSystemType.PowerUnBalanced)
                        { bii = true; break; }
                    }
                    if (bii == false) continue;
                }
                // If there is still no system and the a.bdn element shares this element's
                // category, a.N on that element supplies one.
                if (wire1 == null && elcaix != null && elcaix.IsValidObject && elcaix.Category != null && elcaix.Category.Id.Value == element1.Category.Id.Value)
                    wire1 = a.N(elcaix);
                // No system puts the id in lstelec1, a system with null or invalid BaseEquipment
                // puts it in lstelec2, and a system with valid equipment drops the element.
                if (wire1 == null)
                    lstelec1.Add(_id);
                else if (wire1.BaseEquipment == null || !wire1.BaseEquipment.IsValidObject)
                    lstelec2.Add(_id);
            }
            if (lstelec1.Count() + lstelec2.Count() == 0)
            {
                TaskDialog.Show(auj.Bw(), auj.Ph());
                return Result.Succeeded;
            }
            // elids is rebuilt from both lists with lstelec1 first; the count check above means it
            // is never empty here, so the block below always runs.
            elids.Clear();
            foreach (ElementId _id in lstelec1) elids.Add(_id);
            foreach (ElementId _id in lstelec2) elids.Add(_id);

            if (elids.Count > 0)
            {
                List<XYZ> pps = new List<XYZ>();
                foreach (ElementId _id in elids)
                {
                    // Elements for which a.A returns null contribute no point.
                    XYZ pp = a.A(doc.GetElement(_id), null, true);
                    if (pp != null)
                        pps.Add(pp);
                }
                a.A(doc, auj.PI(), a.A(null, true, -10), pps, 0,
                        255, 0, 0, false, true, auj.F(), auj.F());
            }
            // The previous selection is replaced by exactly the reported elements.
            sel.SetElementIds(elids);

            // The message joins three counts with auj texts: 3 in lstelec1 and 2 in lstelec2 give
            // 3, 2 and a total of 5.
            string nomes = lstelec1.Count().ToString() + auj.Pi() + lstelec2.Count().ToString() + auj.PJ() + elids.Count().ToString() + auj.Pj();

            TaskDialog.Show(auj.Bw(), nomes);
            return Result.Succeeded;
        }
    }
}
