/*
 * Builds a symbol legend for family instances from a fixed list of electrical, lighting, fitting
 * and device categories, either in a legend view or directly in the active floor plan. The method
 * e lists the document's floor plans and legend views and asks the user for a floor plan, a
 * legend, options and a scale through a.A. Part of that answer is stored under a key built from
 * a.B(true). It then picks or duplicates the target view, collects matching instances and builds
 * one sortable key per distinct combination of category, family, type and text. A second dialog
 * lets the user choose rows, and each chosen row gets a symbol, an optional tag or date text and a
 * label, placed one below the next from a moving point pos; a frame with a heading, a divider and
 * row lines is drawn last. Work is split over many short transactions, each committed before
 * bounding boxes are read, and each one gets a new a.asj failures preprocessor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Revit.SDK.Samples.DALVAVAN.CS;


namespace A
{
    partial class B
    {
        
        /// <summary>
        /// Runs the whole command in one pass. Nothing is kept between calls except the settings
        /// list written through a.b and read back through a.g on the next run. Every early return
        /// after the first transaction still commits what was already done, so a cancelled second
        /// dialog leaves the new legend view and any copied legend component in the document.
        /// </summary>
        public static void e()
        {
            Document document = V.Doc.Document;

            // Collects every View element of the document. Nothing checks IsTemplate, so a floor
            // plan view template also lands in the floor plan list and can be chosen in the
            // dialog.
            List<View> allViews =
            new FilteredElementCollector(document)
          .OfClass(typeof(View))
          .ToElements().ToList().Cast<View>().ToList();

            // vt_names and floorplan_blindviews hold legend views; bl_names and floorplans hold
            // floor plans. Each list entry is the same unique key as its dictionary entry, so a
            // name picked in the dialog leads back to exactly one view.
            List<string> vt_names = new List<string>();
            Dictionary<string, View> floorplan_blindviews = new Dictionary<string, View>();
            List<string> bl_names = new List<string>();
            Dictionary<string, View> floorplans = new Dictionary<string, View>();

            foreach (Element el in allViews)
            {
                View v = el as View;
                if (v != null)
                {
                    if (v.ViewType == ViewType.Legend || v.ViewType == ViewType.FloorPlan)
                    {
                        string tempname = v.Name;
                        if (v.ViewType == ViewType.Legend)
                        {
                            if (floorplan_blindviews.ContainsKey(tempname)) // !!! avoid double view names
                            {
                                // The lowest free counter from 0 is appended after the separator
                                // from asa.auj.E(). For example, three legends named X become X, X
                                // plus separator plus 0, and X plus separator plus 1, so Add never
                                // meets an existing key.
                                int i = 0;
                                for (; floorplan_blindviews.ContainsKey(tempname + asa.auj.E() + i.ToString()); i++) ;
                                tempname = tempname + asa.auj.E() + i.ToString();
                            }
                            floorplan_blindviews.Add(tempname, v);
                            vt_names.Add(tempname);
                        }
                        else if (v.ViewType == ViewType.FloorPlan)
                        {
                            if (floorplans.ContainsKey(tempname)) // !!! avoid double view names
                            {
                                // Same suffix scheme as for legends, kept separately, so a floor
                                // plan and a legend may share a key.
                                int i = 0;
                                for (; floorplans.ContainsKey(tempname + asa.auj.E() + i.ToString()); i++) ;
                                tempname = tempname + asa.auj.E() + i.ToString();
                            }
                            floorplans.Add(tempname, v);
                            bl_names.Add(tempname);
                        }
                    }

                }
            }
            // Sorting first and then inserting an entry at index 0 reserves index 0 in both lists
            // for a choice that is not a view. Every later test such as index > 0 relies on real
            // views starting at index 1.
            bl_names.Sort();
            vt_names.Sort();
            
            bl_names.Insert(0, asa.auj.anp());
            vt_names.Insert(0, asa.auj.anQ());
            View viewprefill_titleblock = null;
            View viewprefill_viewTemplate = null;
            // Only an active floor plan allows symbols to be placed straight into that plan. This
            // flag gates the extra list entry added after the legends and the floor-plan mode
            // chosen from it.
            bool bl_on_as_viewtemplate = document.ActiveView.ViewType == ViewType.FloorPlan;
            if (bl_on_as_viewtemplate)
            {
                viewprefill_titleblock = document.ActiveView;
            }
            // The angle a.A returns for the active floor plan is brought into 0 to 2π
            // (6.283185307179586) by adding one full turn to a negative value, e.g. −π/2 becomes
            // 3π/2. The angle stays 0 when no floor plan is active.
            double angle_view_to_project = 0.0f;
            if (bl_on_as_viewtemplate)
            {
                angle_view_to_project = global::A.a.A(0d, viewprefill_titleblock);
            }
            if (angle_view_to_project < 0.0f)
                angle_view_to_project += 6.283185307179586;
            if (document.ActiveView.ViewType == ViewType.Legend)
                viewprefill_viewTemplate = document.ActiveView;

            // Open views fill in whatever the active view did not supply. The first open legend
            // found becomes the legend choice, and an open floor plan is taken only while no floor
            // plan is set yet, so an active floor plan always wins and otherwise the first open
            // one found is kept.
            foreach (UIView uiView in V.Doc.GetOpenUIViews())
            {
                Element element = document.GetElement(uiView.ViewId);
                if (element != null)
                {
                    View openView = element as View;
                    if (openView != null)
                    {
                        if (openView.ViewType == ViewType.Legend && viewprefill_viewTemplate == null)
                        {
                            viewprefill_viewTemplate = openView;
                        }
                        else if (openView.ViewType == ViewType.FloorPlan)
                        {
                            if (viewprefill_titleblock == null || viewprefill_titleblock.ViewType != ViewType.FloorPlan)
                                viewprefill_titleblock = openView;
                        }
                    }
                }
            }
            // Defaults used when no saved settings exist: 50 for the titleblock value, 150 for the
            // scale (handed to the dialog as 15.0), option 0 and no zoom flag.
            int viewprefillindex_titleblock = 50;
            int viewprefillindex_viewtemplate = 0;
            int viewprefillindex_floorplan = 0;
            int viewprefillindex_option = 0;
            int viewprefillindex_scale = 150;
            bool scale_is_zoom = false;
            // viewprefillindex_viewtemplate receives the floor plan's position in bl_names.
            // IndexOf matches the raw view name, so among equally named views only the unsuffixed
            // entry can be preselected.
            if (viewprefill_titleblock != null && bl_names.Contains(viewprefill_titleblock.Name))
            {
                viewprefillindex_viewtemplate = bl_names.IndexOf(viewprefill_titleblock.Name);
            }
            // viewprefillindex_floorplan receives the legend's position in vt_names, with the same
            // raw-name matching as above.
            if ((viewprefill_viewTemplate != null) && (vt_names.Contains(viewprefill_viewTemplate.Name)))
            {
                viewprefillindex_floorplan = vt_names.IndexOf(viewprefill_viewTemplate.Name);
            }
            // Saved settings are read only when a.B(true) yields a non-empty string; that string
            // plus asa.auj.anq() is the same key the settings are written back to after the
            // dialog.
            string section = global::A.a.B(true);
            if ((section).Length > 0)
            {
                List<string> lastSettings =
                      global::A.a.g(section + asa.auj.anq());
                if (lastSettings != null)
                {
                    // Each entry is read only when the list is long enough, so a short list keeps
                    // the defaults for the rest. Order: 0 titleblock value, 1 option, 2 scale
                    // times ten, 3 zoom flag stored as 1 for on; the list saved after the dialog
                    // uses the same order.
                    if (lastSettings.Count > 0)
                        viewprefillindex_titleblock = global::A.a.j(lastSettings[0]);
                    if (lastSettings.Count > 1)
                        viewprefillindex_option = global::A.a.j(lastSettings[1]);
                    if (lastSettings.Count > 2)
                        viewprefillindex_scale = global::A.a.j(lastSettings[2]);
                    if (lastSettings.Count > 3)
                        scale_is_zoom = (global::A.a.j(lastSettings[3]) == 1);
                }
            }

            if (bl_on_as_viewtemplate)
            // add projective view to listboxes
            {
                // The appended entry sits after all legends, so choosing this last index means
                // placing symbols into the active floor plan itself. A saved zoom flag preselects
                // it.
                vt_names.Add(asa.auj.anR());
                if (scale_is_zoom)
                {
                    viewprefillindex_floorplan = vt_names.Count - 1;
                }
            }
            // Dialog inputs are the titleblock value, the floor plan list with its preselection,
            // the legend list with its preselection, the option and the scale divided by ten, e.g.
            // 150 becomes 15.0.
            List<string> selectionResult =
            global::A.a.A(viewprefillindex_titleblock, bl_names, viewprefillindex_viewtemplate,
            vt_names, viewprefillindex_floorplan,
            viewprefillindex_option, viewprefillindex_scale * 0.1);
            // A null answer ends the command before any model change.
            if (selectionResult == null)
            {
                return;
            }
            // Entries 0 to 5 are all read below, so an answer with fewer than six entries also
            // ends the command without changes.
            if (selectionResult.Count < 6)
            {
                return;
            }

            // show license infobox
            if (global::A.a.bdn(19) == false)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());

                return;
            }

            // Answer layout: 0 floor plan index in bl_names, 1 legend index in vt_names, 2
            // titleblock value, 3 option, 4 scale, 5 arrangement flag.
            viewprefillindex_viewtemplate = global::A.a.j(selectionResult[0]);
            viewprefillindex_floorplan = global::A.a.j(selectionResult[1]);
            viewprefillindex_titleblock = global::A.a.j(selectionResult[2]);
            viewprefillindex_option = global::A.a.j(selectionResult[3]);

            // Choosing the extra floor-plan entry while no floor plan is chosen (index 0) is
            // turned back into legend index 0. That case then is not floor-plan mode and falls
            // through to duplicating a legend.
            if (viewprefillindex_viewtemplate == 0 & viewprefillindex_floorplan == vt_names.Count - 1 & bl_on_as_viewtemplate)
            {
                viewprefillindex_floorplan = 0;
            }

            // The dialog scale is multiplied by ten and rounded by Convert.ToInt32, e.g. 15.0
            // gives 150 and 12.34 gives 123. An exact half such as 152.5 rounds to the even value
            // 152.
            viewprefillindex_scale = Convert.ToInt32(global::A.a.J(selectionResult[4]) * 10);
            // The arrangement is horizontal only when entry 5 equals asa.auj.ab() exactly.
            bool arrangeHorizontal = selectionResult[5] == asa.auj.ab();
            // The settings for the next run are rebuilt in the order they are read above. Entry 3
            // starts as asa.auj.d() and becomes asa.auj.ab() when symbols go into the floor plan.
            selectionResult = new List<string> { selectionResult[2], selectionResult[3], viewprefillindex_scale.ToString(), asa.auj.d() };
            // viewScalenotValid is true only when the extra last legend entry was chosen while a
            // floor plan is active, and it selects floor-plan placement for the rest of the
            // method. In legend placement the angle is reset to 0 so that every layout step runs
            // unrotated.
            bool viewScalenotValid = viewprefillindex_floorplan == vt_names.Count - 1 && bl_on_as_viewtemplate;
            if (viewScalenotValid)
            {
                selectionResult[3] = asa.auj.ab();
            }
            else angle_view_to_project = 0.0f;
            // Saving happens before any model change, so the choices are remembered even if
            // placement fails later.
            if ((section).Length > 0)
            {
                global::A.a.b(section + asa.auj.anq(),
                        selectionResult);
            }
            View viewTemplate = null;
            // First transaction; it prepares the target view. The failures preprocessor is set up
            // the same way for every transaction in this method.
            Transaction trans = new Transaction(document);
            trans.Start(asa.auj.HK());
            FailureHandlingOptions failOpt = trans.GetFailureHandlingOptions();
            failOpt.SetFailuresPreprocessor(new global::A.a.asj());
            trans.SetFailureHandlingOptions(failOpt);
            // viewTemplate is the floor plan picked in the dialog, or null for index 0. It
            // supplies the length parameter, the search scope for instances and part of a
            // duplicated legend's name.
            if (viewprefillindex_viewtemplate > 0 && floorplans.ContainsKey(bl_names[viewprefillindex_viewtemplate]))
            {
                viewTemplate = floorplans[bl_names[viewprefillindex_viewtemplate]];
            }

            View view;
            // Target view: the active floor plan in floor-plan mode, the chosen legend when one
            // was picked, otherwise a duplicate of an existing legend.
            if (viewScalenotValid)
            {
                view = viewprefill_titleblock;
            }
            else if (viewprefillindex_floorplan > 0 && floorplan_blindviews.ContainsKey(vt_names[viewprefillindex_floorplan]))
            {
                view = floorplan_blindviews[vt_names[viewprefillindex_floorplan]];
                
            }
            else
            {
                // Looks, in the dictionary's enumeration order, for the first legend whose key is
                // longer than seven characters, does not contain asa.auj.anr() once upper-cased,
                // and whose first seven upper-case characters equal asa.auj.anS(). Without a match
                // the first legend is used.
                int tempindex = -1;
                for (int i = 0; i < floorplan_blindviews.Count; i++)
                {
                    if (floorplan_blindviews.ElementAt(i).Key.Length> 7)
                    {
                        if (!floorplan_blindviews.ElementAt(i).Key.ToUpper().Contains(asa.auj.anr()))
                        {
                            if (floorplan_blindviews.ElementAt(i).Key.Substring(0, 7).ToUpper() == asa.auj.anS())
                            {
                                tempindex = i;
                                break;
                            }
                        }

                    }
                }
                if (tempindex < 0)
                {
                    tempindex = 0;
                }
                // Without any legend view nothing can be duplicated, so the command reports it,
                // commits the empty transaction and stops.
                if(floorplan_blindviews.Count == 0)
                {
                    TaskDialog.Show(asa.auj.ak(), asa.auj.ans());
                    trans.Commit();
                    return;
                }
                View tempviewtemplate = floorplan_blindviews.ElementAt(tempindex).Value;
                // ViewDuplicateOption.Duplicate copies the legend view without its detailing.
                ElementId templateId = tempviewtemplate.Duplicate(ViewDuplicateOption.Duplicate);
                view = document.GetElement(templateId) as View;
                // The new name starts with asa.auj.anT(), followed by the chosen floor plan's name
                // and the separator when a floor plan was picked.
                string tempstring = asa.auj.anT();
                if (viewTemplate != null)
                {
                    tempstring += viewTemplate.Name + asa.auj.E();
                }
                // The trimmed name is used as is when no collected legend key has it; both paths
                // pass the name through a.A before it is assigned.
                if (viewTemplate != null && !floorplan_blindviews.ContainsKey(tempstring.Trim()))
                {
                    view.Name = global::A.a.A(tempstring.Trim());
                }
                else
                {
                    // Otherwise a counter from 1 is appended until the name is free among the
                    // collected legend keys, e.g. if base1 is taken the view gets base2.
                    tempindex = 1;
                    for (; floorplan_blindviews.ContainsKey(tempstring + tempindex.ToString()); tempindex++) ;
                    view.Name = global::A.a.A(tempstring + tempindex.ToString());
                }
            }
            // The transaction has to be committed before ActiveView is set, because Revit refuses
            // to change the active view while the document is being modified.
            trans.Commit();
            V.UiApp.ActiveUIDocument.ActiveView = view;
            // In legend mode viewprefill_titleblock now refers to the legend view, and the date
            // text below is measured in it. In floor-plan mode it stays the floor plan.
            if (!viewScalenotValid)
                viewprefill_titleblock = view;
            // Legend components anywhere in the document. The first one found becomes the template
            // that each legend-mode symbol is copied from.
            List<ElementFilter> filterlist = new List<ElementFilter>();
            filterlist.Add(new ElementCategoryFilter(BuiltInCategory.OST_LegendComponents));

            LogicalOrFilter levelorfilter = new LogicalOrFilter(filterlist);
            

            List<Element> fams =
             new FilteredElementCollector(document)
            .WherePasses(levelorfilter)
            .ToList();
            List<ElementId> groupTypeId = null;
            CopyPasteOptions options22 = new CopyPasteOptions();
            Document newDoc = null;
            // With no legend component in the project, legend mode loads one from a file named by
            // asa.auj.ant(). The copy in the a.C() folder is preferred; when only the file in the
            // a.B(true) folder exists, it is opened and saved as that copy first, so later runs
            // open the copy.
            if ((fams == null) || (fams.Count == 0))
            {
                if (!viewScalenotValid)
                {
                    try
                    {
                        String pathUpdates = global::A.a.B(true);
                         
                        String pathTB_Blank = global::A.a.C();
                        FileInfo p1 = new FileInfo(pathUpdates + asa.auj.ant());
                        FileInfo p2 = new FileInfo(pathTB_Blank + asa.auj.ant());
                        // If neither file is present, a message naming the a.B(true) folder is
                        // shown and the command ends; the new legend view stays.
                        if (!p2.Exists && !p1.Exists)
                        {
                            TaskDialog.Show(asa.auj.Bw(), asa.auj.anU() + pathUpdates + asa.auj.anu());
                            return;
                        }
                        if (!p2.Exists)
                        {
                            newDoc = V.App.OpenDocumentFile(pathUpdates + asa.auj.ant());
                            newDoc.SaveAs(pathTB_Blank + asa.auj.ant());
                        }
                        else
                        {
                            newDoc = V.App.OpenDocumentFile(pathTB_Blank + asa.auj.ant());
                        }
                    
                        // A null document also ends the command, with a message naming the
                        // expected copy path.
                        if (newDoc == null)
                        {
                            TaskDialog.Show(asa.auj.Bw(), asa.auj.Lf() + pathTB_Blank + asa.auj.ant());
                            return;
                        }
                        fams = new FilteredElementCollector(newDoc)
                       .WherePasses(levelorfilter)
                       .ToList();

                        // The first component found in the opened file is copied from its owner
                        // view into the active view, which is now the target legend view, in its
                        // own transaction. The collection is then repeated so fams holds the
                        // copied component.
                        if (fams != null && fams.Count > 0)
                        {
                            groupTypeId = new List<ElementId> { fams[0].Id };
                            trans = new Transaction(document);
                            trans.Start(asa.auj.HK());
                            failOpt = trans.GetFailureHandlingOptions();
                            failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                            trans.SetFailureHandlingOptions(failOpt);
                        
                            ElementTransformUtils.CopyElements(newDoc.GetElement(fams[0].OwnerViewId) as View,
                                                                    groupTypeId, document.ActiveView, Transform.Identity, options22);
                            trans.Commit();
                            fams = new FilteredElementCollector(document).WherePasses(levelorfilter).ToList();
                        }
                        else
                        {
                            TaskDialog.Show(asa.auj.Bw(), asa.auj.anV() + pathTB_Blank + asa.auj.ant());
                            return;
                        }
                    }
                    catch
                    {

                    }
                }
            }


            // Main placement transaction. It is committed and replaced many times below, each time
            // with the same preprocessor setup, so that bounding boxes can be read after
            // regeneration.
            trans = new Transaction(document);
            trans.Start(asa.auj.HK());
            failOpt = trans.GetFailureHandlingOptions();
            failOpt.SetFailuresPreprocessor(new global::A.a.asj());
            trans.SetFailureHandlingOptions(failOpt);
            Element level = null;

            // Starting value for the X position; in legend mode it only matters when no legend
            // component in the view reaches further right.
            double offset_pos = global::A.a.C((double)(-40 * viewprefillindex_titleblock));
            XYZ entrypoint = null;
            XYZ pos = null;

            if (viewScalenotValid)
            {
                // In floor-plan mode the start point comes from a.A with asa.auj.anv(),
                // asa.auj.anW() and the open transaction. A null point commits and ends the
                // command; otherwise the same point serves as entrypoint and as the X start.
                pos = global::A.a.A(null, asa.auj.anv(), null, asa.auj.anW(), trans);
                if (pos == null)
                {
                    trans.Commit();
                    return;
                }
                entrypoint = pos;
                offset_pos = pos.X;
            }
            else
            {
                // Legend mode: level holds the template component, not a Level.
                level = fams[0];
                groupTypeId = new List<ElementId> { level.Id };
                ICollection<ElementId> copiedIds = null;
                try
                {
                    // The template component is copied into the new legend view. Its copy is taken
                    // from the returned ids.
                    copiedIds = ElementTransformUtils.CopyElements(document.GetElement(level.OwnerViewId) as View,
                        groupTypeId, document.ActiveView, Transform.Identity, options22);
                }
                catch { }
                // The source document opened from file is closed without saving once its component
                // has been copied.
                if (newDoc != null)
                    newDoc.Close(false);
                fams = new FilteredElementCollector(document, view.Id).WherePasses(levelorfilter).ToList();

                // If the copy failed, the first component in the view stands in for it. a.B of its
                // box Min and Max becomes entrypoint, the point from which every later copy is
                // moved to pos.
                level = (copiedIds != null && copiedIds.Count > 0) ? document.GetElement(copiedIds.First()) : fams[0];
                BoundingBoxXYZ boundingbox = level.get_BoundingBox(view);
                entrypoint = global::A.a.B(boundingbox.Min, boundingbox.Max);
                // offset_pos ends as the larger of this a.C starting value and the greatest box
                // Max.X of the legend components in the view.
                offset_pos = global::A.a.C((double)(-40 * viewprefillindex_titleblock));
                fams = new FilteredElementCollector(document, view.Id).WherePasses(levelorfilter).ToList();
                if (fams != null && fams.Count > 0)
                {
                    foreach (Element element in fams) // must enlarge width if more than one titleblock
                    {
                        boundingbox = element.get_BoundingBox(view);
                        if (boundingbox != null)
                        {
                            offset_pos = Math.Max(offset_pos, boundingbox.Max.X);
                        }
                    }
                }
                // pos.X adds a.C(40 × titleblock value) to that X; Y and Z start at 0.
                pos = new XYZ(offset_pos + global::A.a.C((double)(40 * viewprefillindex_titleblock)), 0, 0);
            }
            // Categories searched for symbols. The first two entries, conduit and cable tray
            // fittings, are included only for option 1; the entries from index 2 on are always
            // included.
            List<BuiltInCategory> builtInCategoryList = new List<BuiltInCategory>()
            { BuiltInCategory.OST_ConduitFitting, BuiltInCategory.OST_CableTrayFitting,
                BuiltInCategory.OST_ElectricalEquipment,
                BuiltInCategory.OST_ElectricalFixtures,
                BuiltInCategory.OST_LightingDevices,
               BuiltInCategory.OST_LightingFixtures,
               BuiltInCategory.OST_FireAlarmDevices ,
               BuiltInCategory.OST_NurseCallDevices,

               BuiltInCategory.OST_SecurityDevices,


               BuiltInCategory.OST_TelephoneDevices,
               BuiltInCategory.OST_CommunicationDevices,
                BuiltInCategory.OST_DataDevices

            };
            List<ElementFilter> filterlist2 = new List<ElementFilter>();
            if (viewprefillindex_option == 1)
            {
                filterlist2.Add(new ElementCategoryFilter(builtInCategoryList[0]));
                filterlist2.Add(new ElementCategoryFilter(builtInCategoryList[1]));
            }
            for (int i = 2; i < builtInCategoryList.Count; i++)
            {
                filterlist2.Add(new ElementCategoryFilter(builtInCategoryList[i]));
            }



            LogicalOrFilter filterlist2or = new LogicalOrFilter(filterlist2);

            // linelength comes from the integer parameter a.A finds on the chosen floor plan, and
            // becomes 50 when there is none or it is 0. It only scales the size threshold in the
            // level-view check below.
            double linelength = 50;
            Parameter LINELENGTH = null;
            if (viewTemplate != null)
            {
                LINELENGTH = global::A.a.A(viewTemplate);
                if (LINELENGTH != null)
                    linelength = Convert.ToDouble(LINELENGTH.AsInteger());
                if (linelength == 0)
                    linelength = 50;
           
                // With a chosen floor plan the search covers only elements visible in that view;
                // otherwise it covers the whole document.
                fams = new FilteredElementCollector(document, viewTemplate.Id).WherePasses(filterlist2or).ToList();
            }
            else fams = new FilteredElementCollector(document).WherePasses(filterlist2or).ToList();
            Dictionary<ElementId, IndependentTag> tgdtag = new Dictionary<ElementId, IndependentTag>();
            // Floor-plan mode maps each collected element to the first IndependentTag found that
            // references it as host element; later tags for the same element are ignored. A tag
            // whose tagged ids cannot be read is skipped by the empty catch.
            if (viewScalenotValid)
            {
                List<ElementId> tempElements = new List<ElementId>();
                foreach (Element fam in fams)
                {
                    try
                    {
                        tempElements.Add(fam.Id);
                    }
                    catch { }
                }
                foreach (IndependentTag tag in new FilteredElementCollector(document).OfClass(typeof(IndependentTag)).Cast<IndependentTag>())
                {
                    try
                    {
                        foreach (LinkElementId leid in tag.GetTaggedElementIds())
                        {
                            if (tempElements.Contains(leid.HostElementId) && !tgdtag.ContainsKey(leid.HostElementId))
                            {
                                tgdtag.Add(leid.HostElementId, tag);
                            }
                        }

                    }
                    catch { }
                }
            }
            // sortByname maps the full key (category, family, type and text joined by
            // asa.auj.CT()) to one instance. sortNameToPealedName maps each sort key to that full
            // key, and SortingNameList holds the sort keys for ordering.
            Dictionary<string, Element> sortByname = new Dictionary<string, Element>();
            Dictionary<string, string> sortNameToPealedName = new Dictionary<string, string>();
            List<string> SortingNameList = new List<string>();
            foreach (Element famInstance in fams)
            {
                // Only FamilyInstance elements become rows; everything else the category filter
                // returns is ignored.
                if (famInstance is FamilyInstance)
                {
                    try
                    {
                        // An instance whose level has an associated plan view that is not a floor
                        // plan is measured in that view. It is dropped when it has no box there,
                        // or when a.A reports true for its box with the threshold a.C(0.1 ×
                        // linelength).
                        Level generateLevel5 = global::A.a.I(famInstance);
                        View generateLevel6 = document.GetElement(generateLevel5.FindAssociatedPlanViewId()) as View;
                        if (generateLevel6 != null && generateLevel6.ViewType != ViewType.FloorPlan)
                        {
                            BoundingBoxXYZ boundingBox = famInstance.get_BoundingBox(generateLevel6);
                            if (boundingBox == null || global::A.a.A(boundingBox.Min, boundingBox.Max, global::A.a.C(.1 * linelength)))
                                continue;
                        }
                    }
                    catch { }

                    BuiltInCategory tempbuildincat = global::A.a.D(famInstance);
                    String tempfamname = asa.auj.F();
                    string tempfamname2 = asa.auj.F();
                    String tempName = asa.auj.F();
                    // For a tagged lighting fixture, the tag type's family name is remembered in
                    // tempfamname and later appended to the keys; the tag's own name is used when
                    // the type is not an ElementType.
                    if (tempbuildincat.Equals(BuiltInCategory.OST_LightingFixtures) && tgdtag.ContainsKey(famInstance.Id))
                    {
                        IndependentTag onetag = tgdtag[famInstance.Id];
                        if (onetag != null)
                        {
                            try
                            {
                                ElementType elementType = document.GetElement(onetag.GetTypeId()) as ElementType;
                                string famtyname = onetag.Name;
                                if (elementType != null)
                                {
                                    famtyname = elementType.FamilyName;
                                }
                                tempfamname = famtyname;
                            }
                            catch { }
                        }
                    }
                    if (viewScalenotValid)
                    {
                        // Floor-plan mode requires the parameter asa.auj.anw() on every instance.
                        // The first instance without it commits the work so far, calls a.A with
                        // asa.auj.anX(), and stops the command with a message.
                        Parameter onepara = famInstance.LookupParameter(asa.auj.anw());
                        if (onepara == null)
                        {
                            trans.Commit();
                            global::A.a.A(new List<string> { asa.auj.anX() }, false, false, null, false, true);
                            TaskDialog.Show(asa.auj.yi(), asa.auj.anx());
                            return;
                        }
                        // Text for the key: the string parameter asa.auj.Wc() when it exists and
                        // has a value, otherwise the first string parameter whose upper-case name
                        // starts with asa.auj.WD().
                        onepara = famInstance.LookupParameter(asa.auj.Wc());
                        if (onepara == null || onepara.StorageType != StorageType.String || !onepara.HasValue)
                        {
                            ParameterSetIterator paraSetIter = famInstance.Parameters.ForwardIterator();
                            if (paraSetIter != null)
                            {
                                while (paraSetIter.MoveNext())
                                {
                                    Parameter para = paraSetIter.Current as Parameter;
                                    if (para != null)
                                    {
                                        if (para.StorageType == StorageType.String && para.Definition.Name.ToUpper().StartsWith(asa.auj.WD()))
                                        {
                                            onepara = para;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Only a value that is non-blank after trimming is used. It becomes the
                        // first part of tempName and is appended to tempfamname2 after
                        // asa.auj.SY().
                        if (onepara != null && onepara.StorageType == StorageType.String && onepara.HasValue && (onepara.AsString().Trim().Length > 0))
                        {
                            tempName = onepara.AsString().Trim();
                            tempfamname2 = tempfamname2 + asa.auj.SY() + onepara.AsString().Trim();
                        }
                        // In floor-plan mode tempName always gets two asa.auj.CT() separators, so
                        // it has three parts even when some of them are empty: the text, the
                        // number and the tag family.
                        tempName += asa.auj.CT();
                        // asa.auj.WE() is tried only when asa.auj.Wd() is absent, not when Wd
                        // exists with another storage type.
                        onepara = famInstance.LookupParameter(asa.auj.Wd());
                        if (onepara == null)
                        {
                            onepara = famInstance.LookupParameter(asa.auj.WE());
                        }
                        // A non-zero double value is passed through a.b, divided by 1000 and
                        // formatted by a.A with 2 as its second argument, then followed by
                        // asa.auj.ag(). The result goes into both the display part and
                        // tempfamname2.
                        if (onepara != null && onepara.StorageType == StorageType.Double && onepara.HasValue && (Math.Abs(onepara.AsDouble()) > 0))
                        {
                            tempName = tempName + (global::A.a.A(global::A.a.b(onepara.AsDouble()) / 1000.0, 2, true)) + asa.auj.ag();
                            tempfamname2 = tempfamname2 + asa.auj.SY() + (global::A.a.A(global::A.a.b(onepara.AsDouble()) / 1000.0, 2, true)) + asa.auj.ag();
                        }
                        tempName += asa.auj.CT();
                        // The tag family is appended only when tempfamname, once trimmed, differs
                        // from asa.auj.F().
                        if (tempfamname.Trim() != asa.auj.F())
                        {
                            tempName += tempfamname;
                            tempfamname2 = tempfamname2 + asa.auj.SY() + tempfamname;
                        }
                    }

                    // The sort key is a.k of the instance followed by tempfamname2. The full key
                    // is family name and type name followed by tempName, all joined with
                    // asa.auj.CT().
                    String newSortingName = global::A.a.k(famInstance) + tempfamname2;
                    String newtagname = ((FamilyInstance)famInstance).Symbol.FamilyName + asa.auj.CT() + ((FamilyInstance)famInstance).Symbol.Name + asa.auj.CT() + tempName;
                    // Instances whose lower-cased full key contains any of six strings from
                    // asa.auj get no row at all.
                    if (!newtagname.ToLower().Contains(asa.auj.anY()) && !newtagname.ToLower().Contains(asa.auj.any()) &&
                        !newtagname.ToLower().Contains(asa.auj.anZ()) && !newtagname.ToLower().Contains(asa.auj.anz()) &&
                        !newtagname.ToLower().Contains(asa.auj.aOA()) && !newtagname.ToLower().Contains(asa.auj.aOa()))
                    {
                        // The category name is put in front of the full key. Only the first
                        // instance per full key is kept, so each distinct combination yields one
                        // legend row.
                        newtagname = tempbuildincat.ToString() + asa.auj.CT() + newtagname;
                        if (!sortByname.ContainsKey(newtagname))
                        {
                            // A per-category prefix from asa.auj is put in front of the sort key
                            // so that sorting orders rows by these prefixes first. Categories not
                            // listed get asa.auj.aOH().
                            if (tempbuildincat.Equals(BuiltInCategory.OST_ElectricalFixtures))
                            {
                                newSortingName = asa.auj.aOB() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_LightingDevices))
                            {
                                newSortingName = asa.auj.aOb() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_LightingFixtures))
                            {
                                newSortingName = asa.auj.aOC() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_ElectricalEquipment))
                            {
                                newSortingName = asa.auj.aOc() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_FireAlarmDevices))
                            {
                                newSortingName = asa.auj.aOD() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_NurseCallDevices))
                            {
                                newSortingName = asa.auj.aOd() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_SecurityDevices))
                            {
                                newSortingName = asa.auj.aOE() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_TelephoneDevices))
                            {
                                newSortingName = asa.auj.aOe() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_CommunicationDevices))
                            {
                                newSortingName = asa.auj.aOF() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_DataDevices))
                            {
                                newSortingName = asa.auj.aOf() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_ConduitFitting))
                            {
                                newSortingName = asa.auj.aOG() + newSortingName;
                            }
                            else if (tempbuildincat.Equals(BuiltInCategory.OST_CableTrayFitting))
                            {
                                newSortingName = asa.auj.aOg() + newSortingName;
                            }
                            else
                            {
                                newSortingName = asa.auj.aOH() + newSortingName;
                            }
                            sortByname.Add(newtagname, famInstance);
                            // Equal sort keys for different full keys are kept apart by appending
                            // asa.auj.E() until the key is free, e.g. K, then K plus E, then K
                            // plus E plus E.
                            while (sortNameToPealedName.ContainsKey(newSortingName))
                            {
                                newSortingName += asa.auj.E();
                            }
                            sortNameToPealedName.Add(newSortingName, newtagname);
                            SortingNameList.Add(newSortingName);
                        }
                    }
                }
            }
            // List.Sort on strings uses the current culture's comparison.
            SortingNameList.Sort();
            List<string> namelist = new List<string>();
            var sortByTypeName = new Dictionary<int, string>();
            // sortByTypeName maps display index i to its sort key. The dialog shows each key
            // without its first two characters.
            foreach (string onename in SortingNameList)
            {
                sortByTypeName.Add(namelist.Count, onename);
                namelist.Add(onename.Substring(2));
            }
            // The answer is read as the selected display indices in text form; each row is tested
            // with Contains(index.ToString()).
            List<string> wnd_families_final =
                  global::A.a.A(asa.auj.aOh(), asa.auj.aOI(),
                  namelist, true, true, true);


            // A null answer commits what exists so far, so the view and the copied template stay,
            // and ends the command.
            if (wnd_families_final == null)
            {
                
                trans.Commit();
                return;
            }
            List<List<string>> pur_fuo = null;
            // For horizontal arrangement, each selected row is collected in reverse display order
            // as a pair of label and a.h value. The label is part 3 of the list a.bdn returns for
            // the full key with asa.auj.CT() when that part is non-blank, otherwise the full key.
            if (arrangeHorizontal)
            {
                pur_fuo = new List<List<string>>();
                for (int element = namelist.Count - 1; element >= 0; element--)
                {
                    if (wnd_families_final.Contains(element.ToString()))
                    {
                        string tempPos = sortByTypeName[element];

                        if (sortNameToPealedName.ContainsKey(tempPos))
                        {
                            tempPos = sortNameToPealedName[tempPos];
                            if (sortByname.ContainsKey(tempPos))
                            {
                                String space = global::A.a.h(sortByname[tempPos], !viewScalenotValid);
                                List<string> attribstrings = global::A.a.bdn(tempPos, asa.auj.CT());
                                if (attribstrings.Count > 3 && attribstrings[3].Trim().Length > 0)
                                {
                                    tempPos = attribstrings[3].Trim();
                                }
                                pur_fuo.Add(new List<string> { tempPos, space });
                                 
                            }
                        }
                    }
                }
            }

            // replacingList comes from A with the flag and pur_fuo, which is null unless
            // horizontal. Its keys are later matched against full keys and date texts to swap the
            // label text.
            Dictionary<string, List<string>> replacingList =
            A(arrangeHorizontal, pur_fuo);

            // linelength2 is the spacing unit of the whole layout. It starts from the integer
            // parameter a.A finds on the target view, and is replaced by the titleblock value from
            // the dialog when the two differ and the Set succeeds.
            Parameter viewparameter7 = global::A.a.A(view);
            double linelength2 = 50;
            if (viewparameter7 != null)
            {
                linelength2 = Convert.ToDouble(viewparameter7.AsInteger());
                if (viewprefillindex_titleblock != Convert.ToInt32(linelength2))
                {
                    try
                    {
                        viewparameter7.Set(viewprefillindex_titleblock);
                        linelength2 = Convert.ToDouble(viewprefillindex_titleblock);
                    }
                    catch { }
                }
            }
            // A missing parameter or a value of 0 leaves the unit at 50.
            if (linelength2 == 0)
                linelength2 = 50;
            List<Element> newElements = new List<Element>();
            List<Element> groupMember = new List<Element>();
            List<XYZ> core_origin = new List<XYZ>();

            Level tempLevel = null;
            // Floor-plan mode places every symbol on one level: the plan's GenLevel, else the
            // element behind its LevelId. When both fail, each symbol uses its source instance's
            // level from a.I.
            if (viewScalenotValid)
            {
                try
                {
                    tempLevel = viewprefill_titleblock.GenLevel;
                }
                catch { }
                if (tempLevel == null)
                {
                    try
                    {
                        tempLevel = document.GetElement(viewprefill_titleblock.LevelId) as Level;
                    }
                    catch { }
                }
            }
            // Layout state across rows: max_sizeX is the widest symbol, and max_sizeUpY1 and
            // max_sizeDownY1 are extra frame margins for oversized labels. alignFusion records the
            // last row whose label was taller than the row, alignFusion_old the last row placed.
            double max_sizeX = 0;
            double max_sizeUpY1 = 0;
            double max_sizeDownY1 = 0;
            int alignFusion_old = -1;
            int alignFusion = -1;
            bool firstTitleBlock = true;
            // Rows are placed in ascending display order, which is the sorted key order, skipping
            // rows the user did not select.
            for (int element = 0; element < namelist.Count; element++)
            {
                if (wnd_families_final.Contains(element.ToString()))
                {
                    string tosearch = sortByTypeName[element];

                    if (sortNameToPealedName.ContainsKey(tosearch))
                    {
                        tosearch = sortNameToPealedName[tosearch];
                        if (sortByname.ContainsKey(tosearch))
                        {
                            FamilyInstance famInstance1 = sortByname[tosearch] as FamilyInstance;
                            if (famInstance1 == null)
                                continue;
                            Element newFamily2 = null;
                            Element txtNote = null;

                            // date keeps the value of asa.auj.F() in legend mode. In floor-plan
                            // mode a.K of the source instance replaces it, and a date text is
                            // created whenever it has any characters.
                            String date = asa.auj.F();

                            if (viewScalenotValid)
                            {
                                Element occ = sortByname[tosearch];
                                // Part 0 of this list is compared with asa.auj.aJc(), and parts 1
                                // and 2 are handed to a.A as the first two arguments. A list with
                                // fewer than three parts skips the row.
                                List<String> onetag = global::A.a.bdn(tosearch, asa.auj.CT());
                                if (onetag.Count < 3) { continue; }

                                // Height iz1 is the Wd() or WE() double value of the source
                                // instance when it has one, otherwise the value a.A returns for
                                // its id.
                                double iz1 = 0;
                                Level generateLevel1 = global::A.a.I(occ);

                                Parameter onepara = occ.LookupParameter(asa.auj.Wd());
                                if (onepara == null)
                                {
                                    onepara = occ.LookupParameter(asa.auj.WE());
                                }
                                if (onepara != null && onepara.StorageType == StorageType.Double && onepara.HasValue)
                                {
                                    iz1 = onepara.AsDouble();
                                }
                                else iz1 = global::A.a.A(occ.Id, false, 0.0, true);
                                Level levelF = (tempLevel == null) ? generateLevel1 : tempLevel;
                                // The symbol element comes from a.A with the two names, pos at
                                // height iz1, the chosen level and the floor plan. A null or
                                // invalid result skips the row, leaving the transaction open for
                                // the next row.
                                newFamily2 = global::A.a.A(onetag[1].Trim(), onetag[2].Trim(), new XYZ(pos.X, pos.Y, iz1), 0, levelF, viewprefill_titleblock, null, false, false, false, trans, false, null, true);
                                if (newFamily2 == null || !newFamily2.IsValidObject)
                                {
                                    continue;
                                }

                                // When a.I of the new element is 0, the transaction is committed
                                // before three separate a.A calls with arguments 2, 3 and 4. These
                                // use a.I and a.h of the source element and their ratio, ignore
                                // each failure, and are followed by a fresh transaction.
                                if (global::A.a.I(newFamily2.Id) == 0)
                                {
                                    trans.Commit();
                                    try
                                    {
                                        double newScale = global::A.a.I(occ.Id);
                                        double newScale2 = global::A.a.h(occ.Id);
                                        double verticaloffSet = newScale / newScale2;
                                        try
                                        {
                                            global::A.a.A(newFamily2.Id, true, newScale2, 2, asa.auj.F(), asa.auj.F(), 0);
                                        }
                                        catch { }
                                        try
                                        {
                                            global::A.a.A(newFamily2.Id, true, newScale2, 3, asa.auj.F(), asa.auj.F(), 0);
                                        }
                                        catch { }
                                        try
                                        {
                                            global::A.a.A(newFamily2.Id, true, verticaloffSet, 4, asa.auj.F(), asa.auj.F(), 0);
                                        }
                                        catch { }
                                    }
                                    catch { }
                                    trans = new Transaction(document);
                                    trans.Start(asa.auj.HK());
                                    failOpt = trans.GetFailureHandlingOptions();
                                    failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                                    trans.SetFailureHandlingOptions(failOpt);
                                }



                                // When part 0 equals asa.auj.aJc() and the source has a tag,
                                // txtNote is what a.A returns for the lighting fixture and
                                // lighting fixture tag categories, the new element and the source
                                // tag's family and name. This call runs between transactions, and
                                // any failure leaves txtNote null.
                                if (onetag[0].Equals(asa.auj.aJc()) && tgdtag.ContainsKey(occ.Id))
                                {
                                    IndependentTag onetag2 = tgdtag[occ.Id];

                                    if (onetag2 != null)
                                    {
                                        trans.Commit();
                                        try
                                        {
                                            ElementType elementType = document.GetElement(onetag2.GetTypeId()) as ElementType;
                                            string famtyname = onetag2.Name;
                                            if (elementType != null)
                                            {
                                                famtyname = elementType.FamilyName;
                                            }


                                            txtNote = global::A.a.A(BuiltInCategory.OST_LightingFixtures,
                                                BuiltInCategory.OST_LightingFixtureTags,
                                                newFamily2, famtyname, onetag2.Name, false, false, false, 0d, 0d, null, false, TagOrientation.Horizontal);
                                        }
                                        catch
                                        {

                                        }

                                        trans = new Transaction(document);
                                        trans.Start(asa.auj.HK());
                                        failOpt = trans.GetFailureHandlingOptions();
                                        failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                                        trans.SetFailureHandlingOptions(failOpt);
                                        // In a rotated floor plan, txtNote is turned by the plan
                                        // angle about a vertical line through pos.
                                        if (angle_view_to_project != 0.0f)
                                        {
                                            if (txtNote != null && txtNote.IsValidObject)
                                            {
                                                Line rotLine = Line.CreateBound(pos, pos + XYZ.BasisZ);
                                                try
                                                {
                                                    ElementTransformUtils.RotateElement(document, txtNote.Id, rotLine, angle_view_to_project * 1);
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                }
                                // The height is written into the new element's Wd() or WE()
                                // parameter when it is a writable double; otherwise, or when Set
                                // throws, a.A writes it through the element id.
                                bool Paras_changed = false;

                                onepara = newFamily2.LookupParameter(asa.auj.Wd());
                                if (onepara == null)
                                {
                                    onepara = newFamily2.LookupParameter(asa.auj.WE());
                                }
                                if (onepara != null && onepara.StorageType == StorageType.Double && !onepara.IsReadOnly)
                                {
                                    try
                                    {
                                        onepara.Set(iz1);
                                        Paras_changed = true;
                                    }
                                    catch { }
                                }
                                if (!Paras_changed)
                                {
                                    global::A.a.A(newFamily2.Id, true, iz1, true);
                                }

                                date = global::A.a.K(occ);
                                // The asa.auj.anw() parameter is set to 1 on the new element. If
                                // it is missing, has no value, is not an integer or is not 1
                                // afterwards, a.A is called with a resBuf of type 5 and value 1,
                                // the category list and the open transaction.
                                onepara = newFamily2.LookupParameter(asa.auj.anw());
                                if (onepara != null)
                                {
                                    try
                                    {
                                        onepara.Set(1);

                                    }
                                    catch { }
                                }
                                if (onepara == null || !onepara.HasValue || onepara.StorageType != StorageType.Integer || onepara.AsInteger() != 1)
                                {
                                    resBuf buff = new resBuf();
                                    buff.v_type = 5;
                                    buff.v1_i_yn = 1;
                                    global::A.a.A(newFamily2.Id, asa.auj.anw(), buff, true, true, builtInCategoryList, asa.auj.F(), new ForgeTypeId(string.Empty), trans);
                                }

                                // The same flag step is repeated for every element a.A lists as
                                // nested in the new symbol.
                                List<Element> inNestedFamList = global::A.a.A(newFamily2, true, true);

                                if (inNestedFamList != null)
                                {
                                    foreach (Element nestedFam in inNestedFamList)
                                    {
                                        onepara = nestedFam.LookupParameter(asa.auj.anw());
                                        if (onepara != null)
                                        {
                                            try
                                            {
                                                onepara.Set(1);

                                            }
                                            catch { }
                                        }
                                        if (onepara == null || !onepara.HasValue || onepara.StorageType != StorageType.Integer || onepara.AsInteger() != 1)
                                        {
                                            resBuf buff = new resBuf();
                                            buff.v_type = 5;
                                            buff.v1_i_yn = 1;
                                            global::A.a.A(nestedFam.Id, asa.auj.anw(), buff, true, true, builtInCategoryList, asa.auj.F(), new ForgeTypeId(string.Empty), trans);
                                        }

                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Legend mode copies the template by grouping it, placing a
                                    // second instance of the group type at the same point and
                                    // ungrouping both. The first member of the placed copy becomes
                                    // the new symbol, while the template's own group is dissolved
                                    // so it returns to normal.
                                    Group newFamilyGroup = document.Create.NewGroup(new List<ElementId> { level.Id });
                                    XYZ origin1 = (newFamilyGroup.Location as LocationPoint).Point;
                                    Group ng35 = document.Create.PlaceGroup(origin1, newFamilyGroup.GroupType);
                                    newFamilyGroup.UngroupMembers();

                                    ICollection<ElementId> memberIds = ng35.UngroupMembers();
                                    // A copy without members, an invalid member or any exception
                                    // skips the row, with the transaction still open.
                                    if (memberIds.Count == 0) continue;

                                    newFamily2 = document.GetElement(memberIds.ElementAt(0));
                                    if (newFamily2 == null || !newFamily2.IsValidObject)
                                        continue;
                                    // The copy is moved by pos minus entrypoint in plan only. Its
                                    // LEGEND_COMPONENT parameter is then set to the source
                                    // instance's type, so the component shows that family type.
                                    ElementTransformUtils.MoveElement(document, newFamily2.Id, new XYZ(pos.X - entrypoint.X, pos.Y - entrypoint.Y, 0));
                                    Parameter onepara = newFamily2.get_Parameter(BuiltInParameter.LEGEND_COMPONENT);
                                    if (onepara == null)
                                        continue;
                                    onepara.Set(famInstance1.Symbol.Id);
                                }
                                catch { continue; }
                            }
                            // Committing after each symbol lets Revit regenerate, so the bounding
                            // boxes read next reflect the moved or created elements.
                            trans.Commit();
                            trans = new Transaction(document);
                            trans.Start(asa.auj.HK());
                            failOpt = trans.GetFailureHandlingOptions();
                            failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                            trans.SetFailureHandlingOptions(failOpt);
                            if (newFamily2 != null && newFamily2.IsValidObject)
                            {
                                // The row box is the union of the symbol's box and txtNote's box,
                                // or txtNote's box alone when the symbol has none.
                                BoundingBoxXYZ groupBox = newFamily2.get_BoundingBox(view);
                                if (txtNote != null && txtNote.IsValidObject)
                                {
                                    BoundingBoxXYZ txtBox = txtNote.get_BoundingBox(view);

                                    if (groupBox == null)
                                    {
                                        groupBox = txtBox;
                                    }
                                    else
                                    {
                                        if (txtBox != null)
                                        {
                                            groupBox.Max = new XYZ(Math.Max(groupBox.Max.X, txtBox.Max.X),
                                                Math.Max(groupBox.Max.Y, txtBox.Max.Y),
                                                Math.Max(groupBox.Max.Z, txtBox.Max.Z));
                                            groupBox.Min = new XYZ(Math.Min(groupBox.Min.X, txtBox.Min.X),
                                                Math.Min(groupBox.Min.Y, txtBox.Min.Y),
                                                Math.Min(groupBox.Min.Z, txtBox.Min.Z));
                                        }
                                    }
                                }
                                // Row height max_sizeY is at least a.C(5 × linelength2). It grows
                                // to the box height plus a.C(0.15 × linelength2), plus a.C(3 ×
                                // linelength2) when date has characters.
                                double max_sizeY = global::A.a.C(5 * linelength2);
                                if (groupBox != null)
                                {
                                    max_sizeX = Math.Max(max_sizeX, groupBox.Max.X - groupBox.Min.X);
                                    max_sizeY = Math.Max(max_sizeY, groupBox.Max.Y - groupBox.Min.Y + global::A.a.C(0.15 * linelength2) + ((date.Length > 0) ? global::A.a.C(3 * linelength2) : 0));
                                    double halfVal = max_sizeY * 0.5;
                                    List<ElementId> move_list1 = new List<ElementId> { newFamily2.Id };
                                    if (txtNote != null && txtNote.IsValidObject)
                                        move_list1.Add(txtNote.Id);

                                    // Every step from row to row uses a.A with angle 3π/2
                                    // (4.71238898038469) minus the plan angle, which is exactly
                                    // 3π/2 in legend mode. Here pos moves half a row height, while
                                    // symbol and txtNote move by the difference between pos and
                                    // the a.A point at distance max_sizeY + box Min.Y − date space
                                    // − pos.Y.
                                    XYZ temp_pos1 = global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, halfVal);
                                    ElementTransformUtils.MoveElements(document, move_list1,
                                        global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, (max_sizeY + groupBox.Min.Y - ((date.Length > 0) ? global::A.a.C(3 * linelength2) : 0) - pos.Y))
                                        - pos);
                                    pos = temp_pos1;
                                }
                                // newElements collects everything the frame must enclose;
                                // groupMember holds only the labels, which are shifted sideways
                                // once all rows are done.
                                newElements.Add(newFamily2);
                                if (txtNote != null && txtNote.IsValidObject)
                                    newElements.Add(txtNote);
                                Element dateGroup = null;

                                if (date.Length > 0)
                                {
                                    // The work is committed first so that the symbol's box in
                                    // viewprefill_titleblock is current. This box is read there,
                                    // not in view.
                                    trans.Commit();
                                    trans = new Transaction(document);
                                    trans.Start(asa.auj.HK());
                                    failOpt = trans.GetFailureHandlingOptions();
                                    failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                                    trans.SetFailureHandlingOptions(failOpt);
                                    BoundingBoxXYZ boundingBoxXYZ1 = newFamily2.get_BoundingBox(viewprefill_titleblock);
                                    // The date text comes from a.A with date, a point offset from
                                    // pos by pos.Y − box Min.Y + a.C(0.1 × linelength2), and
                                    // asa.auj.aOi().
                                    XYZ temp_pos = global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, pos.Y - boundingBoxXYZ1.Min.Y + global::A.a.C(.1 * linelength2));
                                    dateGroup = global::A.a.A(document, date, temp_pos, 2, 0, 0, 1, 2, 0, 0, 0, trans, asa.auj.aOi());
                                    if (dateGroup != null && dateGroup.IsValidObject)
                                    {
                                        newElements.Add(dateGroup);
                                        // The date's width estimate a.C(a.e(date) × 2 ×
                                        // linelength2) can widen max_sizeX and so move the labels
                                        // and the divider.
                                        max_sizeX = Math.Max(max_sizeX, global::A.a.C(global::A.a.e(date) * 2 * linelength2));
                                    }
                                }


                                // In a rotated floor plan, symbol and txtNote are turned by minus
                                // the plan angle about the symbol's a.J point.
                                if (viewScalenotValid && angle_view_to_project != 0.0f)
                                {
                                    List<ElementId> rotateList = new List<ElementId> { newFamily2.Id };
                                    if (txtNote != null && txtNote.IsValidObject)
                                        rotateList.Add(txtNote.Id);
                                    XYZ location1 = global::A.a.J(newFamily2);
                                    Line rotLine = Line.CreateBound(location1, location1 + XYZ.BasisZ);
                                    try
                                    {
                                        ElementTransformUtils.RotateElements(document, rotateList, rotLine, angle_view_to_project * -1);
                                    }
                                    catch { }
                                }
                                // insertGroup1 keeps the symbol, because newFamily2 is reused for
                                // the label below.
                                Element insertGroup1 = newFamily2;
                                // The label text starts as a.h of the source instance. A
                                // replacingList entry for the full key, and then one for the date
                                // text, replaces it, so the date entry wins when both exist.
                                string fam_type = global::A.a.h(sortByname[tosearch], !viewScalenotValid);
                                if (replacingList.ContainsKey(tosearch))
                                {
                                    fam_type = replacingList[tosearch][0];
                                }
                                if (date.Trim().Length > 0 && replacingList.ContainsKey(date))
                                {
                                    fam_type = replacingList[date][0];
                                }
                                // The label comes from the same a.A overload as the date text, at
                                // pos, with 2.5 and a.C of the scale value, which is ten times the
                                // dialog scale.
                                newFamily2 = global::A.a.A(document, fam_type, pos, 2.5, 0, global::A.a.C(viewprefillindex_scale), 0, 1, 0, 0, 0, trans, asa.auj.aOi());
                                if (newFamily2 != null)
                                {
                                    trans.Commit();
                                    trans = new Transaction(document);
                                    trans.Start(asa.auj.HK());
                                    failOpt = trans.GetFailureHandlingOptions();
                                    failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                                    trans.SetFailureHandlingOptions(failOpt);
                                    // fixedScaleDif is the label's box height. In a rotated floor
                                    // plan the label is turned by the plan angle and committed to
                                    // get a regenerated box, then turned back in a new
                                    // transaction, so the height is measured in the turned state.
                                    double fixedScaleDif = 0;
                                    groupBox = newFamily2.get_BoundingBox(view);

                                    if (groupBox != null && viewScalenotValid && angle_view_to_project != 0.0f)
                                    {
                                        Line rotLine = Line.CreateBound(pos, pos + XYZ.BasisZ);
                                        try
                                        {
                                            ElementTransformUtils.RotateElement(document, newFamily2.Id, rotLine, angle_view_to_project * 1);
                                        }
                                        catch { }
                                        trans.Commit();
                                        groupBox = newFamily2.get_BoundingBox(view);
                                        trans = new Transaction(document);
                                        trans.Start(asa.auj.HK());
                                        failOpt = trans.GetFailureHandlingOptions();
                                        failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                                        trans.SetFailureHandlingOptions(failOpt);
                                        try
                                        {
                                            ElementTransformUtils.RotateElement(document, newFamily2.Id, rotLine, angle_view_to_project * -1);
                                        }
                                        catch { }
                                        if (groupBox != null)
                                        {
                                            fixedScaleDif = Math.Abs(groupBox.Max.Y - groupBox.Min.Y);
                                        }
                                    }
                                    else if (groupBox != null)
                                    {
                                        fixedScaleDif = (groupBox.Max.Y - groupBox.Min.Y);
                                    }
                                    // A label taller than the row moves all of the row's elements
                                    // by half the excess along the row direction and makes the row
                                    // as tall as the label. Example: a row height of 10 and a
                                    // label height of 14 give a shift of 2 and a new row height of
                                    // 14.
                                    if (fixedScaleDif > max_sizeY)
                                    {
                                        double diffY = (fixedScaleDif - max_sizeY) / 2;
                                        // max_sizeDownY1 becomes that half plus a.C(linelength2);
                                        // it widens the lower frame edge only if this stays the
                                        // last oversized row.
                                        max_sizeDownY1 = diffY + global::A.a.C(linelength2);
                                        alignFusion = element;
                                        // For the first row in a rotated floor plan, the same
                                        // margin is also used for the upper side of the frame.
                                        if (firstTitleBlock && viewScalenotValid )
                                            if (angle_view_to_project != 0.0f)
                                            max_sizeUpY1=max_sizeDownY1;
                                        XYZ temp_pos2 = global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, diffY);
                                        List<ElementId> move_list = new List<ElementId> { newFamily2.Id, insertGroup1.Id };
                                        if (txtNote != null && txtNote.IsValidObject)
                                            move_list.Add(txtNote.Id);
                                        if (dateGroup != null)
                                            move_list.Add(dateGroup.Id);
                                        ElementTransformUtils.MoveElements(document, move_list,
                                            (temp_pos2)
                                            - pos);
                                        pos = temp_pos2;
                                        max_sizeY = fixedScaleDif;
                                    }
                                    groupMember.Add(newFamily2);
                                    newElements.Add(newFamily2);
                                }
                                // alignFusion_old ends as the last row that got this far. The
                                // lower margin therefore survives at the frame step only when that
                                // last row had an oversized label.
                                firstTitleBlock = false;
                                alignFusion_old = element;
                                // After each row, pos moves another half row height. A separator
                                // point a.C(2.5 × linelength2) further on is stored in
                                // core_origin, and pos then moves a.C(5 × linelength2), leaving
                                // that gap before the next row.
                                pos = global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, max_sizeY * 0.5);
                                core_origin.Add(global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, global::A.a.C(2.5 * linelength2)));
                                pos = global::A.a.A(pos, 4.71238898038469 - angle_view_to_project, global::A.a.C(5 * linelength2));
                            }
                        }
                    }
                }
            }
            // All valid labels move by the a.A vector from XYZ.Zero at angle minus the plan angle
            // and distance max_sizeX / 2 + a.C(10 × linelength2).
            if (groupMember.Count > 0)
            {
                List<ElementId> overall_listH = new List<ElementId>();
                foreach (Element element in groupMember)
                {
                    if (element.IsValidObject)
                        overall_listH.Add(element.Id);
                }
                ElementTransformUtils.MoveElements(document, overall_listH,
                    global::A.a.A(XYZ.Zero, -angle_view_to_project, max_sizeX / 2 + global::A.a.C(10 * linelength2)));

            }
            // Placement is committed and a last transaction is opened for the frame; it is
            // committed together with the template's deletion.
            trans.Commit();
                trans = new Transaction(document);
                trans.Start(asa.auj.HK());
                failOpt = trans.GetFailureHandlingOptions();
                failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                trans.SetFailureHandlingOptions(failOpt);
                // A rotated floor plan needs a turned frame, built from side points of every new
                // element measured in the turned state. Otherwise an axis-aligned frame is drawn
                // from the elements' boxes.
                if (viewScalenotValid && angle_view_to_project != 0.0f)
                {
                    List<XYZ> preProfile = new List<XYZ>();
                    List<XYZ> inverseProfile = new List<XYZ>();
                    XYZ addPt1 = null;
                    XYZ addPt2 = null;
                    foreach (Element element in newElements)
                    {
                        BoundingBoxXYZ groupBox = element.get_BoundingBox(view);

                        if (groupBox != null)
                        {
                            List<XYZ> geometry1 = null;
                            // all items except architectural labels
                            if (element != null && element.IsValidObject && element.GetType() == typeof(TextNote))
                            {
                                // TextNote elements get their four side points from a.A with box,
                                // pos, element and angle, without being turned.
                                geometry1 = global::A.a.A(groupBox, pos, element, angle_view_to_project);
                            }
                            else
                            {
                                // Other elements are turned by the plan angle about a.B of their
                                // box Min and Max and committed to get a regenerated box in the
                                // active view, which is the target view. They are then turned back
                                // in a new transaction.
                                XYZ center_location = global::A.a.B(groupBox.Min, groupBox.Max);
                                Line rotLine = Line.CreateBound(center_location, center_location + XYZ.BasisZ);
                                ElementTransformUtils.RotateElement(document, element.Id, rotLine, angle_view_to_project);
                                trans.Commit();
                                groupBox = element.get_BoundingBox(document.ActiveView);

                                XYZ center_location2 = global::A.a.B(groupBox.Min, groupBox.Max);
                                XYZ bottomLeft = new XYZ(groupBox.Min.X, groupBox.Min.Y, 0);
                                XYZ bottomRight = new XYZ(groupBox.Max.X, groupBox.Min.Y, 0);

                                XYZ topRight = new XYZ(groupBox.Max.X, groupBox.Max.Y, 0);
                                XYZ topLeft = new XYZ(groupBox.Min.X, groupBox.Max.Y, 0);
                                // The four points are a.B of the left, right, bottom and top edge
                                // corners, in that order.
                                geometry1 = new List<XYZ> {
                    global::A.a.B(bottomLeft, topLeft),
                    global::A.a.B(bottomRight, topRight),
                    global::A.a.B(bottomLeft, bottomRight),
                    global::A.a.B(topRight, topLeft) };
                                // Each point is rebuilt with a.A from a.B of the new box, using
                                // a.bdn's angle minus the plan angle and a.A's distance to that
                                // point.
                                geometry1 = new List<XYZ>{ global::A.a.A(center_location2,
                    global::A.a.bdn(center_location2, geometry1[0])+ angle_view_to_project*-1, global::A.a.A(center_location2, geometry1[0])),
                                    global::A.a.A(center_location2,
                    global::A.a.bdn(center_location2, geometry1[1])+ angle_view_to_project*-1, global::A.a.A(center_location2, geometry1[1])),
                                    global::A.a.A(center_location2,
                    global::A.a.bdn(center_location2, geometry1[2])+ angle_view_to_project*-1, global::A.a.A(center_location2, geometry1[2])),
                                    global::A.a.A(center_location2,
                    global::A.a.bdn(center_location2, geometry1[3])+ angle_view_to_project*-1, global::A.a.A(center_location2, geometry1[3])) };
                                trans = new Transaction(document);
                                trans.Start(asa.auj.HK());
                                failOpt = trans.GetFailureHandlingOptions();
                                failOpt.SetFailuresPreprocessor(new global::A.a.asj());
                                trans.SetFailureHandlingOptions(failOpt);
                                ElementTransformUtils.RotateElement(document, element.Id, rotLine, angle_view_to_project * -1);

                            }
                            if (geometry1 != null && geometry1.Count >= 4)
                            {
                                // When a.bdn accepts points 2 and 3 (in either order) against the
                                // plan angle, and points 0 and 1 against the plan angle plus π/2,
                                // both with a one-degree tolerance of 0.017453292519943295
                                // radians, the list is trimmed to four and reversed. Entries 0, 1,
                                // 2, 3 then hold the former 3, 2, 1, 0.
                                if (global::A.a.bdn(global::A.a.bdn(geometry1[2], geometry1[3]), angle_view_to_project, 0.017453292519943295) ||
                                    global::A.a.bdn(global::A.a.bdn(geometry1[3], geometry1[2]), angle_view_to_project, 0.017453292519943295))
                                {
                                    if (global::A.a.bdn(global::A.a.bdn(geometry1[0], geometry1[1]), angle_view_to_project + 1.5707963267948966, 0.017453292519943295) ||
                                        global::A.a.bdn(global::A.a.bdn(geometry1[1], geometry1[0]), angle_view_to_project + 1.5707963267948966, 0.017453292519943295))
                                    {
                                        while
                                            (geometry1.Count > 4)
                                            geometry1.RemoveAt(4);
                                        geometry1.Reverse();
                                    }
                                }

                                // The first element seeds preProfile with points 0 and 1 and
                                // inverseProfile with points 2 and 3.
                                if (preProfile.Count == 0)
                                {
                                    preProfile.Add(geometry1[0]);
                                    preProfile.Add(geometry1[1]);
                                    inverseProfile.Add(geometry1[2]);
                                    inverseProfile.Add(geometry1[3]);
                                    // When a.A of a seed pair is below linelength2 × a.C(1), its
                                    // second point is replaced by a.A from the first point at the
                                    // plan angle, or the plan angle plus π/2, with distance
                                    // a.C(1).
                                    if (global::A.a.A(preProfile[0], preProfile[1]) < linelength2 * global::A.a.C(1))
                                    {
                                        preProfile[1] = global::A.a.A(preProfile[0],
                                            angle_view_to_project, global::A.a.C(1));
                                    }
                                    if (global::A.a.A(inverseProfile[0], inverseProfile[1]) < linelength2 * global::A.a.C(1))
                                    {
                                        inverseProfile[1] = global::A.a.A(inverseProfile[0],
                                            angle_view_to_project + 1.5707963267948966, global::A.a.C(1));
                                    }
                                }
                                else
                                {
                                    // Each later element adds up to two points per profile. Each
                                    // of its points goes to a.A with the seed pair and a helper
                                    // point one unit away at a.bdn of the seed pair plus π/2, and
                                    // any non-null result is appended.
                                    addPt1 = geometry1[0];
                                    addPt1 = global::A.a.A(preProfile[0], preProfile[1], addPt1,
                                        global::A.a.A(addPt1, global::A.a.bdn(preProfile[0], preProfile[1]) + 1.5707963267948966, 1d), false, view);
                                    if (addPt1 != null)
                                    {
                                        preProfile.Add(addPt1);
                                    }
                                    addPt1 = geometry1[1];
                                    addPt1 = global::A.a.A(preProfile[0], preProfile[1], addPt1,
                                        global::A.a.A(addPt1, global::A.a.bdn(preProfile[0], preProfile[1]) + 1.5707963267948966, 1d), false, view);
                                    if (addPt1 != null)
                                    {
                                        preProfile.Add(addPt1);
                                    }
                                    addPt2 = geometry1[2];
                                    addPt2 = global::A.a.A(inverseProfile[0], inverseProfile[1], addPt2,
                                        global::A.a.A(addPt2, global::A.a.bdn(inverseProfile[0], inverseProfile[1]) + 1.5707963267948966, 1d), false, view);
                                    if (addPt2 != null)
                                    {
                                        inverseProfile.Add(addPt2);
                                    }
                                    addPt2 = geometry1[3];
                                    addPt2 = global::A.a.A(inverseProfile[0], inverseProfile[1], addPt2,
                                        global::A.a.A(addPt2, global::A.a.bdn(inverseProfile[0], inverseProfile[1]) + 1.5707963267948966, 1d), false, view);
                                    if (addPt2 != null)
                                    {
                                        inverseProfile.Add(addPt2);
                                    }
                                }
                            }
                        }
                    }



                    // Both profiles are reduced by a.bdn. Each is reversed when its first two
                    // points run along inverse_a1, or inverse_a1 plus π/2, within one degree;
                    // inverse_a1 comes from a.d of minus the plan angle.
                    preProfile = global::A.a.bdn(preProfile);
                    inverseProfile = global::A.a.bdn(inverseProfile);
                    if (preProfile.Count != 0)
                    {
                        double inverse_a1 = global::A.a.d(-1 * angle_view_to_project);
                        if (global::A.a.bdn(global::A.a.bdn(preProfile[1], preProfile[0]), inverse_a1, 0.017453292519943295))
                        {
                            preProfile.Reverse();
                        }
                        if (global::A.a.bdn(global::A.a.bdn(inverseProfile[1], inverseProfile[0]), inverse_a1 + 1.5707963267948966, 0.017453292519943295))
                        {
                            inverseProfile.Reverse();
                        }
                        // Corners p0 to p3 are the a.A results for the pairs formed by
                        // inverseProfile[0] or [1] with preProfile[0] or [1], each with a helper
                        // point one unit away at inverse_a1 or inverse_a1 plus π/2.
                        var p3 = global::A.a.A(inverseProfile[0], global::A.a.A(inverseProfile[0], inverse_a1, 1), preProfile[0], global::A.a.A(preProfile[0], inverse_a1 + 1.5707963267948966, 1), false, view);
                        var p2 = global::A.a.A(inverseProfile[0], global::A.a.A(inverseProfile[0], inverse_a1, 1), preProfile[1], global::A.a.A(preProfile[1], inverse_a1 + 1.5707963267948966, 1), false, view);
                        var p0 = global::A.a.A(inverseProfile[1], global::A.a.A(inverseProfile[1], inverse_a1, 1), preProfile[0], global::A.a.A(preProfile[0], inverse_a1 + 1.5707963267948966, 1), false, view);
                        var p1 = global::A.a.A(inverseProfile[1], global::A.a.A(inverseProfile[1], inverse_a1, 1), preProfile[1], global::A.a.A(preProfile[1], inverse_a1 + 1.5707963267948966, 1), false, view);
                        // Corners are pushed out by a.C(5 × linelength2) along inverse_a1 plus π
                        // or along inverse_a1.
                        p3 = global::A.a.A(p3, inverse_a1 + Math.PI, global::A.a.C(5 * linelength2));
                        p0 = global::A.a.A(p0, inverse_a1 + Math.PI, global::A.a.C(5 * linelength2));
                        p2 = global::A.a.A(p2, inverse_a1, global::A.a.C(5 * linelength2));
                        p1 = global::A.a.A(p1, inverse_a1, global::A.a.C(5 * linelength2));
                        // The lower margin is kept only when the last placed row was also the last
                        // oversized one.
                        if (alignFusion != alignFusion_old)
                        {
                            max_sizeDownY1 = 0;
                        }
                        // Corners then move by a.C(−2.5 × linelength2) plus the lower or upper
                        // margin, along inverse_a1 plus 3π/2 or plus π/2.
                        p3 = global::A.a.A(p3, inverse_a1 + 4.71238898038469,
                            global::A.a.C(-2.5 * linelength2) + max_sizeDownY1);
                        p2 = global::A.a.A(p2, inverse_a1 + 4.71238898038469,
                            global::A.a.C(-2.5 * linelength2) + max_sizeDownY1);
                        p0 = global::A.a.A(p0, inverse_a1 + 1.5707963267948966,
                            global::A.a.C(-2.5 * linelength2) + max_sizeUpY1);
                        p1 = global::A.a.A(p1, inverse_a1 + 1.5707963267948966,
                            global::A.a.C(-2.5 * linelength2) + max_sizeUpY1);
                        // addPt2 and addPt1 are p0 and p1 moved a further a.C(10 × linelength2)
                        // along inverse_a1 plus π/2.
                        addPt2 = global::A.a.A(p0, inverse_a1 + 1.5707963267948966,
                            global::A.a.C(10 * linelength2));
                        addPt1 = global::A.a.A(p1, inverse_a1 + 1.5707963267948966,
                            global::A.a.C(10 * linelength2));

                        // Draws the outline through p3, addPt1, p2 and addPt2, and a line p0 to
                        // p1, both with asa.auj.aOJ().
                        global::A.a.A(document, null, false, p3, addPt1, p2, addPt2, 0, 0, 0, trans, true, asa.auj.F(), 0, asa.auj.aOJ());
                        global::A.a.A(document, false, p0, p1, 0, 0, 0, trans, true, asa.auj.F(), 0, asa.auj.aOJ());
                        // The heading text asa.auj.anS() is placed at a.B(p0, addPt1); it is the
                        // same string that picks the legend to duplicate.
                        global::A.a.A(document, asa.auj.anS(),
                            global::A.a.B(p0, addPt1), 5, 0, 0, 1, 1, 0, 0, 0, trans, asa.auj.aOj());

                        // The divider's reference point is a.A(pos, inverse_a1, max_sizeX / 2 +
                        // a.C(5 × linelength2)). Through a.A it is projected onto the lines p3–p2
                        // and p0–p1.
                        double addWidth = max_sizeX / 2 + global::A.a.C(5 * linelength2);
                        addPt1 = global::A.a.A(pos, inverse_a1, addWidth);
                        addPt2 = global::A.a.A(p3, p2, addPt1, global::A.a.A(addPt1, inverse_a1 + 1.5707963267948966, 1), false, view);
                        addPt1 = global::A.a.A(p0, p1, addPt1, global::A.a.A(addPt1, inverse_a1 + 1.5707963267948966, 1), false, view);
                        global::A.a.A(document, false, addPt1, addPt2,
                            0, 0, 0, trans, true, asa.auj.F(), 0, asa.auj.aOJ());
                        // The last core_origin point follows the last row, so it is dropped. Each
                        // remaining point gives a line between the frame sides p3–p0 and p2–p1.
                        if (core_origin.Count > 0)
                            core_origin.RemoveAt(core_origin.Count - 1);
                        foreach (XYZ pOrigin in core_origin)
                        {
                            addPt2 = global::A.a.A(p3, p0, pOrigin, global::A.a.A(pOrigin, inverse_a1, 1), false, view);
                            addPt1 = global::A.a.A(p2, p1, pOrigin, global::A.a.A(pOrigin, inverse_a1, 1), false, view);
                            global::A.a.A(document, false, addPt1, addPt2,
                            0, 0, 0, trans, true, asa.auj.F(), 0, asa.auj.aOJ());
                        }
                    }
                }
                else
                {
                    // Axis-aligned frame: the union of all element boxes in the target view, or
                    // pos alone when none has a box.
                    double pminX = pos.X;
                    double pMaxX = pos.X;
                    double pMinY = pos.Y;
                    double pMaxY = pos.Y;
                    bool elementsBoxNotSet = true;
                    foreach (Element element in newElements)
                    {
                        BoundingBoxXYZ groupBox = element.get_BoundingBox(view);
                        if (groupBox != null)
                        {
                            if (elementsBoxNotSet)
                            {
                                pminX = groupBox.Min.X;
                                pMaxX = groupBox.Max.X;
                                pMinY = groupBox.Min.Y;
                                pMaxY = groupBox.Max.Y;
                                elementsBoxNotSet = false;
                            }

                            pminX = Math.Min(pminX, groupBox.Min.X);
                            pMaxX = Math.Max(pMaxX, groupBox.Max.X);
                            pMinY = Math.Min(pMinY, groupBox.Min.Y);
                            pMaxY = Math.Max(pMaxY, groupBox.Max.Y);
                        }
                    }
                    // The union is widened by a.C(5 × linelength2) left and right and by a.C(2.5 ×
                    // linelength2) at top and bottom.
                    pminX -= global::A.a.C(5 * linelength2);
                    pMaxX += global::A.a.C(5 * linelength2);
                    pMinY -= global::A.a.C(2.5 * linelength2);
                    pMaxY += global::A.a.C(2.5 * linelength2);
                    // The outer shape from a.bdn spans that box with its top raised by a.C(10 ×
                    // linelength2). A line at pMaxY closes off that extra band.
                    global::A.a.bdn(document, false, new XYZ(pminX, pMinY, 0), new XYZ(pMaxX, pMaxY + global::A.a.C(10 * linelength2), 0),
                    0, 0, 0, trans, false, asa.auj.F(), 0, asa.auj.aOJ());
                    global::A.a.A(document, false, new XYZ(pminX, pMaxY, 0), new XYZ(pMaxX, pMaxY, 0),
                      0, 0, 0, trans, false, asa.auj.F(), 0, asa.auj.aOJ());
                    // The heading asa.auj.anS() is centred in X and placed at pMaxY + a.C(5 ×
                    // linelength2), halfway up the extra band.
                    global::A.a.A(document, asa.auj.anS(), new XYZ((pMaxX + pminX) / 2, pMaxY + global::A.a.C(5 * linelength2), 0), 5, 0, 0, 1, 1, 0, 0, 0, trans, asa.auj.aOj());
                    // The vertical divider takes its X from a.A(pos, angle, max_sizeX / 2 + a.C(5
                    // × linelength2)) and spans from pMinY to pMaxY.
                    double addWidth = global::A.a.A(pos, angle_view_to_project,
                              max_sizeX / 2 + global::A.a.C(5 * linelength2)).X;
                    global::A.a.A(document, false, new XYZ(addWidth, pMinY, 0),
                              new XYZ(addWidth, pMaxY, 0), 0, 0, 0, trans, false, asa.auj.F(), 0, asa.auj.aOJ());
                    // As in the rotated case, the last row point is dropped and each other one
                    // gives a full-width horizontal line at its Y.
                    if (core_origin.Count > 0)
                        core_origin.RemoveAt(core_origin.Count - 1);
                    foreach (XYZ pOrigin in core_origin)
                    {
                        global::A.a.A(document, false, new XYZ(pminX, pOrigin.Y, 0),
                             new XYZ(pMaxX, pOrigin.Y, 0), 0, 0, 0, trans, false, asa.auj.F(), 0, asa.auj.aOJ());
                    }
                }
            // level is the copied template, or the view's first component when that copy failed,
            // and it is deleted once every row exists. In floor-plan mode level stays null and
            // nothing is deleted; a failed deletion is ignored.
            if (level != null && level.IsValidObject)
            {
                try
                {
                    document.Delete(level.Id);
                }
                catch { }
            }

            // The final commit covers the frame and the deletion, and the closing message differs
            // by mode.
            trans.Commit();
            if (viewScalenotValid)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aOK());
            }
            else
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aOk());
            return;
        }
    }
}
