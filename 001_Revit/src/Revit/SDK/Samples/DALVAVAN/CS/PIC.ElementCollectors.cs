/*
 * Gathers element ids from the document held by PIC_V.V.Doc, either on one level or visible in one
 * view, optionally narrowed to a list of built-in categories. fcn_get_all resolves a level,
 * falling back to the active view's plan level matched by name, and keeps only ids whose category
 * fcn_getBuiltInCategory places in the list. fcn_get_all_sub collects from a view, then drops
 * family instances that own a subcomponent in a requested category. fcn_get_all returns null
 * instead of an empty result.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Element = Autodesk.Revit.DB.Element;
using Autodesk.Revit.DB.Events;

namespace Revit.SDK.Samples.DALVAVAN.CS {
    partial class PIC {

        /// <summary>
        /// A null or empty category list keeps every element on the level.
        /// </summary>
        public static ICollection<ElementId> fcn_get_all(List<BuiltInCategory> buitin, Level lv) {
            Document m_doc = PIC_V.V.Doc.Document;

            if (lv == null) {

                // Returning null here means no level can be inferred from the active view.
                Parameter plv = m_doc.ActiveView.get_Parameter (BuiltInParameter.PLAN_VIEW_LEVEL);

                if (plv == null) {
                    return null;
                }

                // The level is found by comparing names with the parameter's string, so if several
                // levels share that name the first one collected is used.
                lv = new FilteredElementCollector (m_doc).OfClass (typeof (Level)).FirstOrDefault ((q) => {
                    return q.Name == plv.AsString ();
                }) as Level;
            }

            if (lv == null) {
                return null;
            }

            ElementLevelFilter f = new ElementLevelFilter (lv.Id);

            FilteredElementCollector collector = new FilteredElementCollector (m_doc).WherePasses (f);

            if (collector == null) {
                return null;
            }

            ICollection<ElementId> element_ids = collector.ToElementIds ();

            if (element_ids == null || element_ids.Count == 0) {
                return null;
            }

            if (buitin != null && buitin.Count > 0) { // 只输出指定的类别，例如 仅 模型构件 和 门窗
                // Walking indexes from the end keeps the lower indexes valid while items are
                // removed.
                for (int i = element_ids.Count - 1; i >= 0; i--) {
                    if (!buitin.Contains (fcn_getBuiltInCategory (element_ids.ElementAt (i)))) {
                        element_ids.Remove (element_ids.ElementAt (i));
                    }
                }

                if (element_ids.Count == 0) {
                    return null;
                }
            }

            return element_ids;
        }


        /// <summary>
        /// With a null view the active view is used; the category list, if given, both filters the
        /// collection and drives the subcomponent exclusion below.
        /// </summary>
        public static ICollection<ElementId> fcn_get_all_sub(View view_or_null, List<BuiltInCategory> buitin) {
            Document m_doc = PIC_V.V.Doc.Document;

            if (view_or_null == null) {
                view_or_null = m_doc.ActiveView;
            }

            if (view_or_null == null) {
                return null;
            }

            FilteredElementCollector collector = null;

            if (buitin != null && buitin.Count > 0) { // 只输出指定的类别，例如 仅 模型构件 和 门窗
                IList<ElementFilter> f = new List<ElementFilter>();

                foreach (BuiltInCategory cat in buitin) {
                    f.Add (new ElementCategoryFilter (cat));
                }

                LogicalOrFilter f_cat = new LogicalOrFilter (f);

                // The OR filter lets an element pass when it belongs to any one of the listed
                // categories.
                collector = new FilteredElementCollector (m_doc, view_or_null.Id).WherePasses (f_cat);
            } else {
                collector = new FilteredElementCollector (m_doc, view_or_null.Id);
            }

            if (collector == null) {
                return null;
            }

            ICollection<ElementId> ids = collector.ToElementIds ();

            List<ElementId> exclude = new List<ElementId> ();

            foreach (ElementId a in ids) {
                Element eid = m_doc.GetElement (a);

                if (eid == null) {
                    continue;
                }

                FamilyInstance ff = eid as FamilyInstance;

                if (ff == null) {
                    continue;
                }

                // Set when any subcomponent of this instance falls in a listed category; with no
                // category list it stays false, so nothing is excluded.
                bool tofind = false;

                foreach (ElementId bb in ff.GetSubComponentIds ()) {
                    Element eb = m_doc.GetElement (bb);

                    if (buitin != null && buitin.Count > 0) { // 只输出指定的类别，例如 仅 模型构件 和 门窗
                        foreach (BuiltInCategory cat in buitin) {
                            if (eb.Category.Id.IntegerValue == (int)cat) {
                                // This break only leaves the category loop; the remaining
                                // subcomponents are still checked.
                                tofind = true;
                                break;
                            }
                        }
                    }
                }

                if (tofind) {
                    exclude.Add (a);
                }
            }

            // Removal waits until the loop above ends, so ids is not changed while it is being
            // enumerated.
            foreach (ElementId d in exclude) {
                if (ids.Contains (d)) {
                    ids.Remove (d);
                }
            }

            return ids;
        }
    }
}
