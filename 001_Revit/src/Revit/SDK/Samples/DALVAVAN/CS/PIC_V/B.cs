/*
 * Narrows a set of annotation symbols by their parameter values and then selects the result. F
 * picks a view: the active section view, or else the first view returned by PIC.get_open_view. It
 * takes qualifying selected annotation symbols, or every matching generic annotation in that view
 * when none qualify, and turns twelve parameters of each into a key that groups element IDs. Each
 * loop pass builds sorted value lists per field, hands labelled lists to V.B and keeps only the
 * groups that match the returned indexes. Survivors are grouped by name, may be reordered through
 * a second V.B call, and replace the current selection.
 */
using Microsoft.Win32;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Net.Mail;
using System.Security.Cryptography;
using App = Autodesk.Revit.ApplicationServices.Application;

namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    internal partial class B
    {
        public static void F()
        {
            GEN n = new GEN();

            Document rdoc = V.Doc.Document;
            Selection selection = V.Doc.Selection;
            View av = rdoc.ActiveView;

            // Starts as the active view so a section view is used as is; only non-section views
            // are swapped for a picked view.
            List<View> sViews = new List<View> { av };

            if (av.ViewType != ViewType.Section)
            {
                // The result replaces sViews, and it is used only when it is non-null and
                // non-empty; otherwise av stays the active view and must pass the level check
                // below.
                sViews = PIC.get_open_view(new List<ViewType> { ViewType.Section, ViewType.FloorPlan }, 1, 2, true, 3, Sep3D.AboutMe());
            }

            if (sViews != null && sViews.Count > 0 && av.ViewType != ViewType.Section)
            {
                av = sViews[0];
            }

            // The level parameter is read from whichever view was settled on, so a view returned
            // by the picker is checked rather than the original active view.
            n.PARC = av.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);

            Level LEV = null;
            if (n.PARC != null && n.PARC.AsString().Trim().Length > 0)
            {
                // Takes the first Level in the document for which n.Habzono returns true; LEV
                // stays null when the parameter is missing or blank.
                LEV = new FilteredElementCollector(rdoc).OfClass(typeof(Level)).FirstOrDefault(n.Habzono) as Level;
            }

            // Section views skip this check entirely; any other view must be a floor plan whose
            // level parameter resolved to a Level.
            if (av.ViewType != ViewType.Section)
            {
                if (n.PARC == null || LEV == null || av.ViewType != ViewType.FloorPlan)
                {
                    TaskDialog.Show("VVS_3D-Arctive-View Error", "Need AND Select Only One Level View Must Has And Set ViewRange !!!"); return;
                }
            }

            List<Element> eles = new List<Element>();
            // Selected elements win over collection: only exact AnnotationSymbol instances whose
            // symbol name starts with Sep3D.pvc() are kept, so other selected elements are
            // silently ignored.
            if (selection.GetElementIds().Count > 0)
            {
                foreach (ElementId ai in selection.GetElementIds())
                {
                    Element ele = rdoc.GetElement(ai);

                    if (ele != null && ele.IsValidObject && ele.GetType() == typeof(AnnotationSymbol))
                    {
                        if (ele is FamilyInstance fi && fi.Symbol != null && fi.Symbol.Name != null && fi.Symbol.Name.StartsWith(Sep3D.pvc()))
                        {
                            eles.Add(ele);
                        }
                    }
                }
            }

            if (eles.Count == 0)
            {
                // Fallback when nothing qualifying was selected: non-type generic annotations
                // owned by view av, filtered by GEN1.INS. The delegate is created from GEN1.INSI.B
                // on first use and then cached in that static field.
                eles = new FilteredElementCollector(rdoc, av.Id).OfCategory(BuiltInCategory.OST_GenericAnnotation).WhereElementIsNotElementType().Where(GEN1.INS ?? (GEN1.INS = new Func<Element, bool>(GEN1.INSI.B))).ToList();

                // An empty view ends the command with a message and leaves the selection
                // unchanged.
                if (eles == null || eles.Count == 0)
                {
                    TaskDialog.Show("VVS_3D-Tag Error-1", "You Did Not Put VVS-3D_ID Tag On Views !!!"); return;
                }
            }

            Dictionary<string, List<ElementId>> FStr = null;
            // Each F-list holds the labels shown for one field, paired by position with a value
            // list: FPFam↔FFTT, FSFam↔FFTB, FPRXN↔FFTL, FPRXC↔CPRXC, FSCRN↔CSCRN, FSRN↔CSRN,
            // FPMR↔CPMR, FSRC↔CSRC, FPHAN↔CPHAN, FSCRI↔CSCRI, FSRI↔CSRI, FSHAN↔FUNI.
            List<string> FPFam = null, FSFam = null, FPRXN = null, FPRXC = null, FSCRN = null, FSRN = null, FPMR = null;
            List<string> FSRC = null, FPHAN = null, FSCRI = null, FSRI = null, FSHAN = null, FFTT = null, FFTB = null, FFTL = null, FUNI = null;
            List<string> CPRXC = null, CSCRN = null, CSRN = null, CPMR = null, CSRC = null, CPHAN = null, CSCRI = null, CSRI = null;

            bool See = false;

            // Each pass rebuilds every list from the current eles, which the previous pass's
            // filter has already narrowed, so repeated passes refine the set step by step.
            do
            {
                FStr = new Dictionary<string, List<ElementId>>();
                FPFam = new List<string>();
                FSFam = new List<string>();
                FPRXN = new List<string>();
                FPRXC = new List<string>();
                FSCRN = new List<string>();
                FSRN = new List<string>();
                FPMR = new List<string>();
                FSRC = new List<string>();
                FPHAN = new List<string>();
                FSCRI = new List<string>();
                FSRI = new List<string>();
                FSHAN = new List<string>();

                // The key joins twelve fields, each followed by a unit separator (U+001F). A missing
                // integer contributes "0", and a missing string field contributes an empty field.
                string F = "";
                string FASP = "\u001F";
                foreach (Element ele in eles)
                {
                    // The same type and name test as for the selection is repeated, because
                    // elements collected from the view passed only the GEN1.INS filter.
                    if (ele != null && ele.IsValidObject && ele.GetType() == typeof(AnnotationSymbol))
                    {
                        if (ele is FamilyInstance fi && fi.Symbol != null && fi.Symbol.Name != null && fi.Symbol.Name.StartsWith(Sep3D.pvc()))
                        {
                            F = "";
                            string TXT;

                            Parameter P = ele.LookupParameter(Sep3D.Va1());
                            // Integer fields count only positive values: a zero, negative, missing
                            // or non-integer parameter adds nothing to the value list and writes
                            // "0" into the key.
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FPFam.Contains(TXT))
                                    FPFam.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Vac());
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FSFam.Contains(TXT))
                                    FSFam.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Ve1());
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FPRXN.Contains(TXT))
                                    FPRXN.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.VeI());
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FPRXC.Contains(TXT))
                                    FPRXC.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Vec());
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FSCRN.Contains(TXT))
                                    FSCRN.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Vea());
                            TXT = "0";
                            // The numeric field must be a positive double; otherwise TXT stays "0"
                            // and is padded like any other value.
                            if (P != null && P.HasValue && P.StorageType == StorageType.Double && P.AsDouble() > 0.0)
                            {
                                TXT = PIC.num_to_str(P.AsDouble(), false, 1.0, 2, true);
                            }

                            // Math.Max takes the later of the two separator positions, or -1 when
                            // neither occurs, in which case the whole text length is used. The
                            // text is then prefixed with Sep3D.Y() until that prefix is four
                            // characters long. Example: a separator found at index 2 gives pk = 4
                            // - 2 = 2 prefixes, while a prefix of five characters gives none.
                            int pk = Math.Max(TXT.IndexOf(Sep3D.Dv()), TXT.IndexOf(Sep3D.Cs()));
                            if (pk < 0) pk = TXT.Length;
                            pk = Math.Max(0, 4 - pk);
                            for (int j = 0; j < pk; j++)
                            {
                                TXT = Sep3D.Y() + TXT;
                            }
                            // Padded text is stored and keyed, so the value list and the key hold
                            // the same form and match exactly in the string comparison later.
                            if (!FSRN.Contains(TXT))
                                FSRN.Add(TXT);
                            F += TXT + FASP;
                            P = ele.LookupParameter(Sep3D.VeD());
                            // String fields are trimmed before storing, so values that differ only
                            // by surrounding spaces fall into the same group.
                            if (P != null && P.HasValue && P.StorageType == StorageType.String)
                            {
                                TXT = P.AsString().Trim();
                                if (!FPMR.Contains(TXT))
                                    FPMR.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Vd());
                            if (P != null && P.HasValue && P.StorageType == StorageType.String)
                            {
                                TXT = P.AsString().Trim();
                                if (!FSRC.Contains(TXT))
                                    FSRC.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Vbd());
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FPHAN.Contains(TXT))
                                    FPHAN.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Ve());
                            if (P != null && P.HasValue && P.StorageType == StorageType.String)
                            {
                                TXT = P.AsString().Trim();
                                // For these two string fields an empty value still goes into the
                                // key but never into the value list.
                                if (TXT.Length > 0 && !FSCRI.Contains(TXT))
                                    FSCRI.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.Vde());
                            if (P != null && P.HasValue && P.StorageType == StorageType.String)
                            {
                                TXT = P.AsString().Trim();
                                if (TXT.Length > 0 && !FSRI.Contains(TXT))
                                    FSRI.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            P = ele.LookupParameter(Sep3D.VBD());
                            if (P != null && P.HasValue && P.StorageType == StorageType.Integer && P.AsInteger() > 0)
                            {
                                int ints = P.AsInteger();
                                TXT = ints.ToString();
                                if (!FSHAN.Contains(TXT))
                                    FSHAN.Add(TXT);
                                F += TXT + FASP;
                            }
                            else
                            {
                                F += "0" + FASP;
                            }
                            // Elements with identical keys share one group, and an ID already in a
                            // group is not added twice.
                            if (FStr.ContainsKey(F))
                            {
                                if (!FStr[F].Contains(ele.Id))
                                {
                                    FStr[F].Add(ele.Id);
                                }
                            }
                            else
                            {
                                FStr.Add(F, new List<ElementId> { ele.Id });
                            }
                        }
                    }
                }
                // These are plain string sorts, so integer values order as text: "10" comes before
                // "9".
                FPFam.Sort(); FSFam.Sort(); FPRXN.Sort(); FPRXC.Sort(); FSCRN.Sort(); FSRN.Sort();
                // FPMR is ordered by A.a.A rather than by the default string sort.
                FPMR = global::A.a.A(FPMR);
                FSRC.Sort(); FPHAN.Sort(); FSCRI.Sort(); FSRI.Sort(); FSHAN.Sort();

                // The value lists are copied before any header is inserted into the label lists,
                // so the two sides start with identical entries in the same order.
                FFTT = new List<string> (FPFam); FFTB = new List<string> (FSFam); FFTL = new List<string> (FPRXN);
                CPRXC = new List<string> (FPRXC); CSCRN = new List<string> (FSCRN); CSRN = new List<string> (FSRN);
                CPMR = new List<string> (FPMR); CSRC = new List<string> (FSRC); CPHAN = new List<string> (FPHAN);
                CSCRI = new List<string> (FSCRI); CSRI = new List<string> (FSRI);
                FUNI = new List<string> (FSHAN);

                // Whenever a field has values, a header label goes in front of the label list and
                // "0" goes in front of the value list at the same position. That keeps them
                // aligned and makes the second choice select elements whose field is 0 or missing.
                if (FPFam.Count > 0)
                {
                    FFTT.Insert(0, "0"); FPFam.Insert(0, Sep3D.GNB());
                }
                if (FSFam.Count > 0)
                {
                    FFTB.Insert(0, "0"); FSFam.Insert(0, Sep3D.GNN());
                }
                if (FPRXN.Count > 0)
                {
                    FFTL.Insert(0, "0"); FPRXN.Insert(0, Sep3D.GNE());
                }
                if (FPRXC.Count > 0)
                {
                    CPRXC.Insert(0, "0"); FPRXC.Insert(0, Sep3D.GNV());
                }
                if (FSCRN.Count > 0)
                {
                    // For FSCRN, FPHAN and FSHAN the label list is replaced by two fixed entries,
                    // while the value list keeps every collected value behind its "0".
                    CSCRN.Insert(0, "0"); FSCRN = new List<string> (){ Sep3D.GNM(), Sep3D.GNW() };
                }
                if (FPHAN.Count > 0)
                {
                    CPHAN.Insert(0, "0"); FPHAN = new List<string> { Sep3D.GND(), Sep3D.GNQ() };
                }
                if (FSCRI.Count > 0)
                {
                    CSCRI.Insert(0, ""); FSCRI.Insert(0, Sep3D.GNC());
                }
                if (FSRI.Count > 0)
                {
                    CSRI.Insert(0, ""); FSRI.Insert(0, Sep3D.GNC());
                }
                if (FSHAN.Count > 0)
                {
                    FUNI.Insert(0, "0"); FSHAN = new List<string> { Sep3D.GNK(), Sep3D.GNS() };
                }

                // Every label list gets Sep3D.GNA() at index 0 and every value list gets "0", so
                // index 0 means no filter. Example: FPFam {"3","7"} becomes [GNA, GNB, "3", "7"]
                // against FFTT ["0", "0", "3", "7"], and index 2 filters on "3".
                FPFam.Insert(0, Sep3D.GNA()); FSFam.Insert(0, Sep3D.GNA()); FPRXN.Insert(0, Sep3D.GNA()); FPRXC.Insert(0, Sep3D.GNA());
                FSCRN.Insert(0, Sep3D.GNA()); FSRN.Insert(0, Sep3D.GNA()); FPMR.Insert(0, Sep3D.GNA()); FSRC.Insert(0, Sep3D.GNA());
                FPHAN.Insert(0, Sep3D.GNA()); FSCRI.Insert(0, Sep3D.GNA()); FSRI.Insert(0, Sep3D.GNA()); FSHAN.Insert(0, Sep3D.GNA());

                FFTT.Insert(0, "0"); FFTB.Insert(0, "0"); FFTL.Insert(0, "0"); CPRXC.Insert(0, "0");
                CSCRN.Insert(0, "0"); CSRN.Insert(0, "0"); CPMR.Insert(0, "0"); CSRC.Insert(0, "0");
                CPHAN.Insert(0, "0"); CSCRI.Insert(0, "0"); CSRI.Insert(0, "0"); FUNI.Insert(0, "0");

                // The twelve label lists go to V.B in key-field order; the twelve values after the
                // first entry of the result are read as indexes into the matching value lists in
                // that same order.
                List<string> Renumber = V.B(FPFam, FSFam, FPRXN, FPRXC, FSCRN, FSRN, FPMR, FSRC, FPHAN, FSCRI, FSRI, FSHAN);

                // A null or short result ends the command without changing the selection.
                if (Renumber == null || Renumber.Count < 13) return;
                // A first entry of "0" marks this pass as the last: the filter below still runs
                // once, then the loop exits. Removing the entry shifts the field indexes down to
                // positions 0 through 11.
                See = Renumber[0] == "0"; Renumber.RemoveAt(0);

                // eles is refilled only from groups that pass every active filter, and each ID is
                // resolved again so that invalid elements are dropped.
                eles.Clear();
                for (int i = 0; i < FStr.Count; i++)
                {
                    KeyValuePair<string, List<ElementId>> F1 = FStr.ElementAt(i);

                    string TT = F1.Key;
                    // The key is split back at FASP, so FT[k] is field k in the order the key was
                    // built.
                    List<string> FT = PIC.str_to_list(TT, FASP);

                    int j = 0;
                    j = global::A.a.j(Renumber[0]);
                    // Index 0, or an index outside the value list, skips this field's filter.
                    // Integer fields compare through A.a.j, so "0" and a missing value match.
                    if (j > 0 && j < FFTT.Count && global::A.a.j(FFTT[j]) != global::A.a.j(FT[0])) continue;
                    j = global::A.a.j(Renumber[1]);
                    if (j > 0 && j < FFTB.Count && global::A.a.j(FFTB[j]) != global::A.a.j(FT[1])) continue;
                    j = global::A.a.j(Renumber[2]);
                    if (j > 0 && j < FFTL.Count && global::A.a.j(FFTL[j]) != global::A.a.j(FT[2])) continue;
                    j = global::A.a.j(Renumber[3]);
                    if (j > 0 && j < CPRXC.Count && global::A.a.j(CPRXC[j]) != global::A.a.j(FT[3])) continue;
                    j = global::A.a.j(Renumber[4]);
                    if (j > 0 && j < CSCRN.Count && global::A.a.j(CSCRN[j]) != global::A.a.j(FT[4])) continue;
                    j = global::A.a.j(Renumber[5]);
                    // The padded number, the two string fields FPMR and FSRC, and the two trimmed
                    // fields are compared as exact text, not through A.a.j.
                    if (j > 0 && j < CSRN.Count && CSRN[j] != FT[5]) continue;
                    j = global::A.a.j(Renumber[6]);
                    if (j > 0 && j < CPMR.Count && CPMR[j] != FT[6]) continue;
                    j = global::A.a.j(Renumber[7]);
                    if (j > 0 && j < CSRC.Count && CSRC[j] != FT[7]) continue;
                    j = global::A.a.j(Renumber[8]);
                    if (j > 0 && j < CPHAN.Count && global::A.a.j(CPHAN[j]) != global::A.a.j(FT[8])) continue;
                    j = global::A.a.j(Renumber[9]);
                    if (j > 0 && j < CSCRI.Count && CSCRI[j] != FT[9]) continue;
                    j = global::A.a.j(Renumber[10]);
                    if (j > 0 && j < CSRI.Count && CSRI[j] != FT[10]) continue;
                    j = global::A.a.j(Renumber[11]);
                    if (j > 0 && j < FUNI.Count && global::A.a.j(FUNI[j]) != global::A.a.j(FT[11])) continue;

                    // A group passing all twelve checks contributes all of its IDs.
                    foreach (ElementId ein in F1.Value)
                    {
                        Element ele = rdoc.GetElement(ein);
                        if (ele != null && ele.IsValidObject)
                        {
                            eles.Add(ele);
                        }
                    }
                }
            } while (!See);

            List<ElementId> ILST = new List<ElementId>();

            // Survivors are grouped by element name; CNN records each distinct name once, in
            // first-seen order, and ILST keeps the filtered order as the result for the
            // single-name case.
            Dictionary<string,List<ElementId>> FNN = new Dictionary<string,List<ElementId>>();
            List<string> CNN = new List<string>();
            foreach (Element e in eles)
            {
                if (e != null && e.IsValidObject)
                {
                    if (FNN.ContainsKey(e.Name))
                    {
                        FNN[e.Name].Add(e.Id);
                    }
                    else
                    {
                        FNN.Add(e.Name, new List<ElementId> { e.Id }); CNN.Add(e.Name);
                    }
                    ILST.Add(e.Id);
                }
            }

            // With more than one name, CNN is sorted and ILST is cleared, so the final order comes
            // only from V.B's result. A null result therefore leaves ILST empty and clears the
            // selection.
            if (FNN.Count > 1)
            {
                CNN.Sort(); ILST.Clear();
                List<string> FCS = V.B(V.Ordering, V.OrderingList, CNN, true, true, true);

                if (FCS != null)
                {
                    foreach (string s in FCS)
                    {
                        // Each returned string is read as an index into the sorted CNN; indexes
                        // out of range are skipped, and a name listed twice adds its IDs twice.
                        int ints = global::A.a.j(s);
                        if (ints >= 0 && ints < CNN.Count)
                        {
                            if (FNN.ContainsKey(CNN[ints]))
                            {
                                ILST.AddRange(FNN[CNN[ints]]);
                            }
                        }
                    }
                }
            }

            // The selection is replaced, not extended, by the ordered IDs.
            selection.SetElementIds(ILST);
        }
    }
}
