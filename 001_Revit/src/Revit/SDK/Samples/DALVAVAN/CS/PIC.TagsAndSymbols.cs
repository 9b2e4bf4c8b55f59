/*
 * Places and removes annotation tags and symbols in the active view of the document held by
 * PIC_V.V. The two tag methods share one flow: scan the view's existing tags of the tag category,
 * deleting those on target elements or noting targets that already carry the wanted type, then
 * look up the tag type by family and type name and create one IndependentTag per remaining target,
 * offset by a distance scaled by the view scale. fcn_ins_tag_r adds rotation handling: the offset
 * and, optionally, the tag orientation follow the element's rotation, and for four fixed
 * categories a temporary tag is measured so the offset runs between bounding-box edges.
 * fcn_ins_sym places a family symbol instance by family and type name, loading the family when
 * absent, then rotates and elevates it. Each document change runs in its own transaction, except
 * in fcn_ins_sym when the caller hands one in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Exceptions;
using System.Linq;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// Returns the new tag only when exactly one target remains, otherwise null; it also
        /// returns null after a delete-only run (apagar). tudo with a real buitin_ent targets every
        /// element of that category in the view; tudo with INVALID makes every matching existing
        /// tag a delete candidate whatever its host. atualizar deletes matching tags and then
        /// re-creates them; dx and dy are multiplied by the view scale before mm_to_unit_int.
        /// </summary>
        public static Element fcn_ins_tag(BuiltInCategory buitin_ent, BuiltInCategory buitin_tag, Element ex, string sFtag, string sSub, bool tudo, bool atualizar, bool apagar, double dx, double dy, XYZ pti, bool with_leader, TagOrientation orientation) {
            // Tags always go into the document's active view, not a view passed in.
            Document d = PIC_V.V.Doc.Document;
            Autodesk.Revit.DB.View v = d.ActiveView;

            List<BuiltInCategory> lcat = new List<BuiltInCategory>();
            ICollection<ElementId> ids = null;
            ICollection<ElementId> annotations = null;
            lcat.Add(buitin_tag);
            // ids holds the existing tag-category elements in the view, scanned below to delete
            // them or to spot hosts that are already tagged.
            ids = fcn_get_all(v, lcat);

            Parameter Paramtp = v.get_Parameter(BuiltInParameter.VIEW_SCALE);
            // Falls back to a scale of 50 when the view has no scale parameter. The scale turns
            // sheet offsets into model offsets, e.g. dx 5 at scale 100 becomes 500 before
            // mm_to_unit_int.
            double sc = 50;
            if (Paramtp != null) {
                sc = Convert.ToDouble(Paramtp.AsInteger());
            }

            // Only with tudo and a real entity category are all elements of that category
            // collected as targets; otherwise the list starts empty and only ex can be a target.
            if (tudo && buitin_ent != BuiltInCategory.INVALID) {
                lcat.Clear();
                lcat.Add(buitin_ent);
                annotations = fcn_get_all(v, lcat);
            } else {
                annotations = new List<ElementId>();
            }

            // annotations can only be null here if fcn_get_all returned null; with no ex as well
            // there is nothing to tag.
            if (ex == null && annotations == null) { return null; }
            if (annotations == null) { annotations = new List<ElementId>(); }
            // The explicit element is added as a target on top of any collected by category.
            if (ex != null ) { annotations.Add(ex.Id); }

            if (ids != null) {
                foreach (ElementId id in ids) {
                    Element e = d.GetElement(id);
                    if (e != null) {
                        // The exact runtime type is compared, so only IndependentTag itself takes
                        // this branch.
                        if (e.GetType() == typeof(IndependentTag)) {
                            IndependentTag t = e as IndependentTag;
                            // A tag whose type has a family name other than sFtag is left alone;
                            // if the type or that parameter can't be read, the tag still goes on
                            // to the checks below.
                            ElementType elem_tipo = d.GetElement(e.GetTypeId()) as ElementType;
                            if (elem_tipo != null) {
                                Parameter p = elem_tipo.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM);
                                if (p != null) {
                                    if (p.AsString() != sFtag) {
                                        continue;
                                    }
                                }
                            }
                            // A tag qualifies when its host is a target, or in the sweep mode
                            // (tudo with INVALID entity) regardless of host.
                            if (t != null && (annotations.Contains(t.TaggedElementId.HostElementId) || (tudo && (buitin_ent == BuiltInCategory.INVALID)))) {
                                if (atualizar || apagar) {
                                    // An empty sSub matches every type name; each delete commits
                                    // in its own transaction before the next tag is examined.
                                    if (t.Name == sSub || sSub == "") {
                                        try {
                                            using (Transaction tx = new Transaction(d)) {
                                                tx.Start("delete tag");
                                                d.Delete(e.Id);
                                                tx.Commit();
                                            }
                                            // After a successful delete the host stays in
                                            // annotations, so with atualizar it gets a fresh tag
                                            // below.
                                            continue;
                                        }
                                        catch (Exception) {
                                            // When the delete fails and the tag's name equals the
                                            // family name, the host is dropped from the targets so
                                            // it is not tagged a second time.
                                            if (t.Name == sFtag) {
                                                annotations.Remove(t.TaggedElementId.HostElementId);
                                            }
                                            continue;
                                        }
                                    }
                                }
                                // Reached when the tag is kept: a host that already carries a tag
                                // of type sSub is removed from the targets, which prevents a
                                // duplicate tag below.
                                if (t.Name == sSub) {
                                    annotations.Remove(t.TaggedElementId.HostElementId);
                                }
                            }
                        } else if (e.GetType() == typeof(AnnotationSymbol)) {
                            FamilyInstance fi = e as FamilyInstance;
                            // Annotation symbols of family sFtag are only deleted in sweep mode
                            // with atualizar or apagar; they never change the target list.
                            if (fi != null && fi.Symbol.FamilyName != null && fi.Symbol.FamilyName == sFtag) {
                                AnnotationSymbol t = e as AnnotationSymbol;
                                // apagar with a non-empty sSub and dx and dy both exactly 1 turns
                                // on a filter: a symbol whose string parameter "USO" differs from
                                // sSub is spared. A symbol lacking that parameter, or holding a
                                // non-string one, is still deleted.
                                if (apagar && sSub != "" && dx == 1 && dy == 1) {
                                    Parameter p = e.LookupParameter("USO");
                                    if (p != null ) {
                                        if (p.StorageType == StorageType.String && p.AsString() != sSub) {
                                            t = null;
                                        }
                                    }
                                }
                                // A failed delete is ignored and the scan moves on to the next
                                // element.
                                if (t != null && tudo && buitin_ent == BuiltInCategory.INVALID && (atualizar || apagar)) {
                                    try {
                                        using (Transaction tx = new Transaction(d)) {
                                            tx.Start("delete tag");
                                            d.Delete(e.Id);
                                            tx.Commit();
                                        }
                                    }
                                    catch (Exception) {
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // apagar means delete only; no tag is created.
            if (apagar) { return null; }

            // A single-filter LogicalOrFilter on the tag category; the collector yields both types
            // and instances, and only FamilySymbol entries are kept below.
            List<ElementFilter> lElementFilter = new List<ElementFilter>();
            lElementFilter.Add(new ElementCategoryFilter(buitin_tag));
            LogicalOrFilter cat_and_class_filter = new LogicalOrFilter(lElementFilter);
            FilteredElementCollector el_col_all = new FilteredElementCollector(d).WherePasses(cat_and_class_filter);
            FamilySymbol tag_type = null;
            foreach (Element et in el_col_all) {
                if (et != null) {
                    FamilySymbol t = et as FamilySymbol;
                    // The tag type must match both family name sFtag and type name sSub; if
                    // several match the last one wins, and if none match every target is skipped.
                    if (t != null && t.FamilyName == sFtag && t.Name == sSub) {
                        tag_type = t;
                    }
                }
            }

            // annotations is only read in this loop, never changed, so Count below is the final
            // number of targets.
            foreach (ElementId id in annotations) {
                Element e = d.GetElement(id);

                // Targets are tagged when they belong to buitin_ent, or when the tag category is
                // generic annotation, in which case any category passes.
                if (e.Category.Id.IntegerValue == (int)buitin_ent || buitin_tag == BuiltInCategory.OST_GenericAnnotation) {
                    // Elements whose name equals this exact literal get no tag.
                    if (e.Name != null && e.Name.Equals(".Posição Livre")) {
                    } else {
                        if (buitin_tag == BuiltInCategory.OST_GenericAnnotation) {
                            if (tag_type == null) { continue; }
                            Reference rfe = new Reference(e);
                            IndependentTag tag = null;
                            // pti, when given, is the base point for every target; otherwise each
                            // element's location supplies it through get_pt_from_location. The
                            // scaled offset is then added in X and Y, with Z unchanged.
                            XYZ pt = pti;
                            if (pt == null) { pt = get_pt_from_location(e.Location); }
                            pt = new XYZ(pt.X + mm_to_unit_int(dx * sc), pt.Y + mm_to_unit_int(dy * sc), pt.Z);
                            try {
                                using (Transaction tx = new Transaction(d)) {
                                    tx.Start("create tag");
                                    // A failed creation skips that target and the loop goes on.
                                    tag = IndependentTag.Create(d, tag_type.Id, v.Id, rfe, with_leader, orientation, pt);                                    
                                    tx.Commit();
                                }
                            }
                            catch (Exception) {
                                continue;
                            }
                            // With a single target the tag is returned at once; with several, all
                            // are tagged and the method ends with null.
                            if (annotations.Count == 1) { return tag; }
                        } else if (e.Category.Id.IntegerValue == -2001120 || e.Category.Id.IntegerValue == -2001060 || e.Category.Id.IntegerValue == -2008087 || e.Category.Id.IntegerValue == -2008039) {
                            if (tag_type == null) { continue; }
                            Reference rfe = new Reference(e);                            
                            IndependentTag tag = null;
                            try {
                                using (Transaction tx = new Transaction(d)) {
                                    tx.Start("create tag");
                                    XYZ pt = pti;
                                    if (pt == null) { pt = get_pt_from_location(e.Location); }
                                    // Here the point is computed inside the try, so a failure
                                    // while getting it is caught and the target skipped.
                                    pt = new XYZ(pt.X + mm_to_unit_int(dx * sc), pt.Y + mm_to_unit_int(dy * sc), pt.Z);                                    
                                    tag = IndependentTag.Create(d, tag_type.Id, v.Id, rfe, with_leader, orientation, pt);
                                    tx.Commit();
                                }
                            }
                            catch (Exception) {
                                continue;
                            }
                            if (annotations.Count == 1) { return tag; }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same flow and return rule as fcn_ins_tag, with rotation handling: rotacionar lets the
        /// element's rotation choose horizontal or vertical orientation, and in the four-category
        /// branch a non-zero offset is measured from the element's bounding-box edge to the tag's
        /// facing edge rather than from the base point.
        /// </summary>
        public static Element fcn_ins_tag_r(BuiltInCategory buitin_ent, BuiltInCategory buitin_tag, Element ex, string sFtag, string sSub, bool tudo, bool atualizar, bool apagar, double dx, double dy, XYZ pti, bool with_leader, TagOrientation orientation, bool rotacionar) {
            Document d = PIC_V.V.Doc.Document;
            Autodesk.Revit.DB.View v = d.ActiveView;

            List<BuiltInCategory> lcat = new List<BuiltInCategory>();
            ICollection<ElementId> ids = null;
            ICollection<ElementId> annotations = null;
            lcat.Add(buitin_tag);
            ids = fcn_get_all(v, lcat);

            Parameter Paramtp = v.get_Parameter(BuiltInParameter.VIEW_SCALE);
            double sc = 50;
            if (Paramtp != null) {
                sc = Convert.ToDouble(Paramtp.AsInteger());
            }

            if (tudo && buitin_ent != BuiltInCategory.INVALID) {
                lcat.Clear();
                lcat.Add(buitin_ent);
                // Unlike fcn_ins_tag, category targets are gathered with fcn_get_all_sub.
                annotations = fcn_get_all_sub(v, lcat);
            } else {
                annotations = new List<ElementId>();
            }

            if (ex == null && annotations == null) { return null; }
            if (annotations == null) { annotations = new List<ElementId>(); }
            if (ex != null) { annotations.Add(ex.Id); }

            if (ids != null) {
                foreach (ElementId id in ids) {
                    Element e = d.GetElement(id);
                    if (e != null) {
                        if (e.GetType() == typeof(IndependentTag)) {
                            IndependentTag t = e as IndependentTag;
                            ElementType elem_tipo = d.GetElement(e.GetTypeId()) as ElementType;
                            if (elem_tipo != null) {
                                Parameter p = elem_tipo.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM);
                                if (p != null) {
                                    if (p.AsString() != sFtag) {
                                        continue;
                                    }
                                }
                            }
                            // Delete and already-tagged screening follow the same rules as in
                            // fcn_ins_tag.
                            if (t != null && (annotations.Contains(t.TaggedElementId.HostElementId) || (tudo && (buitin_ent == BuiltInCategory.INVALID)))) {
                                if (atualizar || apagar) {
                                    if (t.Name == sSub || sSub == "") {
                                        try {
                                            using (Transaction tx = new Transaction(d)) {
                                                tx.Start("delete tag");
                                                d.Delete(e.Id);
                                                tx.Commit();
                                            }
                                            continue;
                                        }
                                        catch (Exception) {
                                            if (t.Name == sFtag) {
                                                annotations.Remove(t.TaggedElementId.HostElementId);
                                            }
                                            continue;
                                        }
                                    }
                                }
                                if (t.Name == sSub) {
                                    annotations.Remove(t.TaggedElementId.HostElementId);
                                }
                            }
                        } else if (e.GetType() == typeof(AnnotationSymbol)) {
                            FamilyInstance fi = e as FamilyInstance;
                            if (fi != null && fi.Symbol.FamilyName != null && fi.Symbol.FamilyName == sFtag) {
                                AnnotationSymbol t = e as AnnotationSymbol;
                                // Same "USO" filter: it only applies with apagar, a non-empty sSub
                                // and dx and dy both 1.
                                if (apagar && sSub != "" && dx == 1 && dy == 1) {
                                    Parameter p = e.LookupParameter("USO");
                                    if (p != null) {
                                        if (p.StorageType == StorageType.String && p.AsString() != sSub) {
                                            t = null;
                                        }
                                    }
                                }
                                if (t != null && tudo && buitin_ent == BuiltInCategory.INVALID && (atualizar || apagar)) {
                                    try {
                                        using (Transaction tx = new Transaction(d)) {
                                            tx.Start("delete tag");
                                            d.Delete(e.Id);
                                            tx.Commit();
                                        }
                                    }
                                    catch (Exception) {
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // apagar means delete only; nothing is created.
            if (apagar) { return null; }

            List<ElementFilter> lElementFilter = new List<ElementFilter>();
            lElementFilter.Add(new ElementCategoryFilter(buitin_tag));
            LogicalOrFilter cat_and_class_filter = new LogicalOrFilter(lElementFilter);
            FilteredElementCollector el_col_all = new FilteredElementCollector(d).WherePasses(cat_and_class_filter);
            FamilySymbol tag_type = null;
            foreach (Element et in el_col_all) {
                if (et != null) {
                    FamilySymbol t = et as FamilySymbol;
                    // Last matching type wins; no match means no tags.
                    if (t != null && t.FamilyName == sFtag && t.Name == sSub) {
                        tag_type = t;
                    }
                }
            }

            foreach (ElementId id in annotations) {
                Element e = d.GetElement(id);

                if (e.Category.Id.IntegerValue == (int)buitin_ent || buitin_tag==BuiltInCategory.OST_GenericAnnotation) {
                    if (e.Name != null && e.Name.Equals(".Posição Livre")) {
                    } else {
                        if (buitin_tag == BuiltInCategory.OST_GenericAnnotation) {
                            if (tag_type == null) { continue; }
                            Reference rfe = new Reference(e);
                            IndependentTag tag = null;
                            XYZ pt = pti;
                            if (pt == null) { pt = get_pt_from_location(e.Location); }

                            // The element's rotation in radians, read from its point location,
                            // drives both the orientation choice and the offset direction.
                            double ang = (e.Location as LocationPoint).Rotation;
                            XYZ pp = null;
                            if (rotacionar) {
                                double ang_p = Math.PI / 2;
                                // Same quadrant rule as the rotated branch below, on the sum
                                // wrapped back below a full turn.
                                double ang_v = ang + ang_p;
                                if (ang_v >= 2 * Math.PI) { ang_v -= 2 * Math.PI; }
                                // Example: rotation 0 gives π/2, inside the first band, so
                                // Vertical; rotation π/2 gives π, outside both bands, so
                                // Horizontal.
                                if ((ang_v > Math.PI / 4 && ang_v < 3 * Math.PI / 4) || (ang_v > (5 * Math.PI / 4) && ang_v < (7 * Math.PI / 4))) {
                                    orientation = TagOrientation.Vertical;
                                }
                                else {
                                    orientation = TagOrientation.Horizontal;
                                }
                            }

                            // pp keeps the base point. The offset is first added along the view
                            // axes, then ang_plano_XY of base and offset point is added to the
                            // rotation, and polar_plano_XY is given pp, that summed angle and the
                            // offset length to produce the final point.
                            pp = pt;
                            pt = new XYZ(pt.X + mm_to_unit_int(dx * sc), pt.Y + mm_to_unit_int(dy * sc), pt.Z);
                            ang += ang_plano_XY(pp, pt);
                            pt = polar_plano_XY(pp, ang, pp.DistanceTo(pt));

                            try {
                                using (Transaction tx = new Transaction(d)) {
                                    tx.Start("create tag");
                                    tag = IndependentTag.Create(d, tag_type.Id, v.Id, rfe, with_leader, orientation, pt);
                                    tx.Commit();
                                }
                            }
                            catch (Exception) {
                                continue;
                            }
                            // Single target returns its tag; several return null at the end.
                            if (annotations.Count == 1) { return tag; }
                        } else if (e.Category.Id.IntegerValue == -2001120 || e.Category.Id.IntegerValue == -2001060 || e.Category.Id.IntegerValue == -2008087 || e.Category.Id.IntegerValue == -2008039) {
                            if (tag_type == null) { continue; }
                            Reference rfe = new Reference(e);
                            IndependentTag tag = null;
                            
                            try {
                                using (Transaction tx = new Transaction(d)) {
                                    tx.Start("create tag");
                                    XYZ pt = pti;
                                    // The base point and the temporary tag below are handled
                                    // inside the same transaction, so the temporary tag is created
                                    // and deleted before the commit.
                                    if (pt == null) { pt = get_pt_from_location(e.Location); }

                                    // With no offset the measurement is skipped and the final tag
                                    // goes at the base point.
                                    if (dx != 0 || dy != 0) {
                                        double ang_p = Math.PI / 2;
                                        // ang is the element rotation plus a quarter turn; dx is
                                        // applied along it and dy a further quarter turn on.
                                        double ang = (e.Location as LocationPoint).Rotation + ang_p;
                                        // Wraps by one full turn once ang reaches the threshold,
                                        // keeping it in range for the bands below.
                                        if (ang >= 6.2831849930203205) { ang = ang - (2 * Math.PI); }

                                        if (rotacionar) {
                                            // Same bands as the generic branch; e.g. rotation π
                                            // gives 3π/2, inside (5π/4, 7π/4), so Vertical.
                                            if ((ang > Math.PI / 4 && ang < 3 * Math.PI / 4) || (ang > (5 * Math.PI / 4) && ang < (7 * Math.PI / 4))) {
                                                orientation = TagOrientation.Vertical;
                                            }
                                            else {
                                                orientation = TagOrientation.Horizontal;
                                            }
                                        }

                                        // Temporary tag without leader at the base point, made
                                        // only to measure its extent in the view; it is deleted
                                        // further down.
                                        tag = IndependentTag.Create(d, tag_type.Id, v.Id, rfe, false, orientation, pt);

                                        if (tag != null) {
                                            // If either box is missing, no offset is applied and
                                            // the final tag stays at the base point.
                                            BoundingBoxXYZ bbmt = tag.get_BoundingBox(v);
                                            BoundingBoxXYZ bbe = e.get_BoundingBox(v);
                                            if (bbe != null && bbmt !=null) {

                                                // The rectangle is built from the transformed min
                                                // and max: min, (maxX, minY), max, (minX, maxY) and
                                                // min again, so edge i runs from point i to i+1 for
                                                // i 0 to 3; the two built corners take pt.Z.
                                                XYZ bbmt_min = bbmt.Transform.OfPoint(bbmt.Min);//aplica a matriz de transformação
                                                XYZ bbmt_max = bbmt.Transform.OfPoint(bbmt.Max);
                                                List<XYZ> bbmt_4p = new List<XYZ>();
                                                bbmt_4p.Add(bbmt_min);
                                                bbmt_4p.Add(new XYZ(bbmt_max.X, bbmt_min.Y, pt.Z));
                                                bbmt_4p.Add(bbmt_max);
                                                bbmt_4p.Add(new XYZ(bbmt_min.X, bbmt_max.Y, pt.Z));
                                                bbmt_4p.Add(bbmt_min);
                                                // From here bbmt_max holds the centre of the tag
                                                // rectangle.
                                                bbmt_max = new XYZ((bbmt_max.X + bbmt_min.X) / 2, (bbmt_max.Y + bbmt_min.Y) / 2, pt.Z);

                                                XYZ bbe_min = bbe.Transform.OfPoint(bbe.Min);//aplica a matriz de transformação
                                                XYZ bbe_max = bbe.Transform.OfPoint(bbe.Max);
                                                List<XYZ> bbe_4p = new List<XYZ>();
                                                bbe_4p.Add(bbe_min);
                                                bbe_4p.Add(new XYZ(bbe_max.X, bbe_min.Y, pt.Z));
                                                bbe_4p.Add(bbe_max);
                                                bbe_4p.Add(new XYZ(bbe_min.X, bbe_max.Y, pt.Z));
                                                bbe_4p.Add(bbe_min);
                                                // From here bbe_max holds the centre of the element
                                                // rectangle.
                                                bbe_max = new XYZ((bbe_max.X + bbe_min.X) / 2, (bbe_max.Y + bbe_min.Y) / 2, pt.Z);

                                                //testar linhas no plano de pt
                                                bbe_min = null;
                                                for (int i = 0; i < 4; i++) {
                                                    // The ray is twice the box diagonal long, more than
                                                    // any centre-to-edge distance; inters_pic gets the
                                                    // edge and the ray, and the first non-null hit ends
                                                    // the search.
                                                    XYZ p = inters_pic(bbe_4p[i], bbe_4p[i + 1], bbe_max, polar_plano_XY(bbe_max, ang, (bbe.Min.DistanceTo(bbe.Max) * 2)), true);
                                                    if (p != null) {
                                                        bbe_min = p;
                                                        break;
                                                    }
                                                }
                                                if (bbe_min != null) {
                                                    XYZ bbmt_p = null;
                                                    for (int i = 0; i < 4; i++) {
                                                        // The tag's ray runs the opposite way, ang plus π,
                                                        // toward the element, giving the tag edge point that
                                                        // faces it.
                                                        XYZ p = inters_pic(bbmt_4p[i], bbmt_4p[i + 1], bbmt_max, polar_plano_XY(bbmt_max, ang + Math.PI, (bbmt.Min.DistanceTo(bbmt.Max) * 2)), true);
                                                        if (p != null) {
                                                            bbmt_p = p;
                                                            break;
                                                        }
                                                    }
                                                    if (bbmt_p != null) {
                                                        // The element edge point is moved dx times scale
                                                        // along ang and dy times scale a quarter turn
                                                        // further, both through mm_to_unit_int.
                                                        bbe_min = polar_plano_XY(bbe_min, ang, mm_to_unit_int(dx * sc));
                                                        bbe_min = polar_plano_XY(bbe_min, ang + (Math.PI / 2), mm_to_unit_int(dy * sc));
                                                        // bbexy is the vector from the tag's facing edge
                                                        // point to its insertion point; adding it to the
                                                        // moved point puts that edge there. Example: edge
                                                        // point 0.3 left of the insertion point gives
                                                        // bbexy.X 0.3, so the new point is 0.3 right of the
                                                        // moved point.
                                                        XYZ bbexy = new XYZ(pt.X - bbmt_p.X, pt.Y - bbmt_p.Y, pt.Z);
                                                        pt = new XYZ(bbe_min.X + bbexy.X, bbe_min.Y + bbexy.Y, pt.Z);
                                                    }
                                                }
                                            }
                                            // The temporary tag is removed whether or not both
                                            // edge points were found.
                                            d.Delete(tag.Id);
                                        }
                                    }
                                    // The final tag uses the caller's leader setting and the
                                    // orientation possibly changed above.
                                    tag = IndependentTag.Create(d, tag_type.Id, v.Id, rfe, with_leader, orientation, pt);
                                    tx.Commit();
                                }
                            }
                            catch (Exception) {
                                continue;
                            }
                            if (annotations.Count == 1) { return tag; }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the placed instance, or null when the family or symbol is not found or placement
        /// fails. pti is in millimetres when pti_em_mm, otherwise in internal units; rot_rad is
        /// radians about a vertical axis through the point, reduced by a quarter turn when
        /// ajst_rot; ajst_ele applies pti.Z via fcn_elevation. A transaction passed in is neither
        /// started nor committed here.
        /// </summary>
        public static Element fcn_ins_sym(string sfam, string ssym, XYZ pti, double rot_rad, Level lv, Autodesk.Revit.DB.View view, List<string> lmsg, bool pti_em_mm, bool ajst_rot, bool ajst_ele, Transaction tx = null) {
            Document d = PIC_V.V.Doc.Document;
            Element e_pai = null;
            // The family is matched by exact name among those in the document; when absent,
            // fcn_load_family is tried with the caller's transaction.
            Family f = new FilteredElementCollector(d).OfClass(typeof(Family)).FirstOrDefault<Element>(q => q.Name == sfam) as Family;
            if (f == null) { f = fcn_load_family(sfam, true, false, tx); }
            if (f != null) {
                ISet<ElementId> lfs_ids = f.GetFamilySymbolIds();
                FamilyInstance fi = null;
                foreach (ElementId id in lfs_ids) {
                    FamilySymbol fs = d.GetElement(id) as FamilySymbol;
                    if (fs.Name == ssym) {
                        // With no transaction from the caller, one is created and started here and
                        // committed below.
                        bool new_tx = tx == null;
                        try {
                            if (new_tx) {
                                tx = new Transaction(d);
                                tx.Start("insert symbol");
                            }
                            
                            // An inactive symbol is activated and the document regenerated before
                            // it is used to create an instance.
                            if (!fs.IsActive && fs != null) {
                                fs.Activate();
                                d.Regenerate();
                            }

                            XYZ ptfi = null;
                            // The instance is placed at Z 0; elevation is handled separately
                            // afterwards.
                            if (pti_em_mm) { ptfi = new XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), 0); }
                            else { ptfi = new XYZ(pti.X, pti.Y, 0); }                            
                            // Without a level the view-based overload places the instance in the
                            // given view; with a level the level-based non-structural overload is
                            // used.
                            if (lv == null) {
                                fi = d.Create.NewFamilyInstance(ptfi, fs, view);
                            } else {
                                fi = d.Create.NewFamilyInstance(ptfi, fs, lv, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                            }
                            if (fi != null) {
                                e_pai = d.GetElement(fi.Id);

                                XYZ pt1 = null;
                                XYZ pt2 = null;
                                if (pti_em_mm) {
                                    pt1 = new XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), 0);
                                    pt2 = new XYZ(mm_to_unit_int(pti.X), mm_to_unit_int(pti.Y), 30);
                                }
                                else {
                                    pt1 = new XYZ(pti.X, pti.Y, 0);
                                    pt2 = new XYZ(pti.X, pti.Y, 30);
                                }
                                
                                // A vertical axis through the insertion point, from Z 0 to 30, so
                                // the rotation happens in plan.
                                Line axis = Line.CreateBound(pt1, pt2);
                                // Example: rot_rad π/2 with ajst_rot becomes 0 and no rotation is
                                // done; rot_rad 0 with ajst_rot becomes −π/2.
                                if (ajst_rot) { rot_rad -= (Math.PI / 2); }
                                if (rot_rad != 0) {
                                    ElementTransformUtils.RotateElement(d, e_pai.Id, axis, rot_rad);
                                }
                                // Elevation is only set when asked for and Z is non-zero,
                                // converted from millimetres when pti_em_mm.
                                if (pti.Z != 0 && ajst_ele) {
                                    fcn_elevation(e_pai.Id, true, pti_em_mm ? mm_to_unit_int(pti.Z) : pti.Z, true);
                                }
                            }
                            if (new_tx) {
                                tx.Commit();
                            }
                        }
                        catch (Exception) {
                            // On failure an owned transaction is committed, not rolled back, so
                            // changes made before the error stay; the loop then tries the next
                            // symbol.
                            if (new_tx) {
                                tx.Commit();
                            }
                            continue;
                        }
                        // The first successful instance ends the search.
                        if (fi != null) { break; }
                    }
                }
                // Messages go through alert with lmsg; without lmsg a missing symbol or family
                // only shows as a null result.
                if (fi == null && lmsg != null) {
                    alert("alerta", "O Símbolo abaixo não foi encontrado na família deste projeto:\n\nFamília:\n" + sfam + "\n\nSímbolo:\n" + ssym, lmsg);
                }
            } else {
                if (lmsg != null) {
                    alert("alerta", "A família abaixo não foi encontrada neste projeto:\n\n" + sfam, lmsg);
                }
            }

            return e_pai;
        }
    }
}
