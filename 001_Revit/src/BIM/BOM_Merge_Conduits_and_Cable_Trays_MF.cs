/*
 * Builds a two-column list of accumulated quantities keyed by parameter names, and either writes
 * it to a file path chosen in a FileSaveDialog (when n is true) or fills the header section of a
 * schedule view (when n is false). One method does all the work. It collects element ids from one
 * of four sources picked in a dialog, walks connectors to pull in linked fittings and neighbours,
 * and adds occurrence count times a per-element value into totals grouped by a size parsed from
 * each parameter name. Descriptions for each parameter name are loaded from stored settings,
 * optionally edited, saved back, and used to merge and label the output rows. The element id list
 * grows while it is being iterated, so fittings appended during the walk are processed later in
 * the same pass.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Linq;
using System.Collections.Generic;

#region Namespaces
using System.Data;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;
using Autodesk.Revit.DB.Plumbing;
using BIM;
using V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;
#endregion

namespace BIM
{
    // Parameters needed:
    static class BOM_Conduits_and_Trays_ParameterNames
    {
        /// <summary>
        /// Name of the text parameter read in three places: from elements when a power system is
        /// chosen, to decide whether a fitting carries its own entries, and from connected
        /// neighbours to group them by identical entry sets.
        /// </summary>
        public static string Name_ConduitSchedule_Details = "DRADEREX_Conduit Schedule_Details";
    }
}

namespace A
{
    internal partial class B
    {
        /// <summary>
        /// Runs the whole flow in one call. n picks the _EXT dialog texts and file export (true) or
        /// the schedule-header output (false). Any cancelled dialog, empty result or unmatched
        /// filter returns early without output.
        /// </summary>
        public static void A(bool n)
        {
            // The document and selection come from the shared V.Doc object; all element lookups
            // and transactions below use this document.
            Autodesk.Revit.DB.Document Doc = V.Doc.Document;
            Selection Sel = V.Doc.Selection;
            View view = Doc.ActiveView;
            // The source menu differs by view type, and choice numbers are realigned below so that
            // later branches can use one numbering.
            bool isFloorPlan = (view.ViewType == ViewType.FloorPlan);
            // -1 means no choice was made; any value not handled by a branch below clears
            // elementIds, which ends the method.
            int choice = -1;

            // Start from the conduits, cable trays and fittings already selected in the drawing
            ICollection<ElementId> elementIds = new Autodesk.Revit.DB.ElementId[] { }.ToList();

            // Pre-selected items are kept only if they are conduits, cable trays or fittings of
            // those two categories. With choice 2 they replace the interactive pick.
            if (Sel.GetElementIds().Count > 0)
            {
                for (int i = 0; i < Sel.GetElementIds().Count; i++)
                {
                    Autodesk.Revit.DB.Element element = Doc.GetElement(Sel.GetElementIds().ElementAt(i));

                    // GetType() is compared exactly, so only objects whose runtime type is Conduit
                    // or CableTray pass this test. Fittings are recognised by category instead,
                    // because they are family instances.
                    if (element.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit)
                        || element.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray)
                        || (element.Category != null && (element.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_ConduitFitting || element.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting)))
                    {
                        elementIds.Add(element.Id);
                    }
                }
            }

            // n switches both the title and the message to the _EXT texts, in step with the export
            // branch at the end.
            string pickTitle = n == false ? Values.Text_PickElemTitle_ConduitsCableTrays : Values.Text_PickElemTitle_ConduitsCableTrays_EXT;
            string pickMessage = n == false ? Values.Text_PickElemMessage_ConduitsCableTrays : Values.Text_PickElemMessage_ConduitsCableTrays_EXT;

            // CHOOSE
            if (isFloorPlan)
            {
                // On floor plans the dialog gets four source options. The branches below read 1 as
                // the first option, 2 as the second, and so on.
                choice = global::A.a.A(pickTitle, pickMessage, Values.Text_Empty, Values.Text_PickElems_AllInView, Values.Text_PickElems_BySelection, Values.Text_PickElems_Filters, Values.Text_PickElems_ElecCircuit);
            }
            else
            {
                // Here only three source options are passed, so the returned number is shifted up
                // by one just below to land on the same branch numbering as on floor plans.
                choice = global::A.a.A(pickTitle, pickMessage, Values.Text_Empty, Values.Text_PickElems_BySelection, Values.Text_PickElems_Filters, Values.Text_PickElems_ElecCircuit, null);
            }

            // Without the all-in-view option the remaining choices are shifted by one.
            if (!isFloorPlan && choice > 0)
            {
                // Example: in a section view, picking the first offered option (by selection)
                // returns 1 and becomes 2, and the third option becomes 4. Values of 0 or below
                // are left alone and later clear elementIds.
                choice++;
            }

            // Reset the element map
            if (V.dElemXDATA_I != null)
            {
                // V.dElemXDATA_I is emptied at every run, or created when still null, so it never
                // holds entries from an earlier call.
                V.dElemXDATA_I.Clear();
            }
            else
            {
                V.dElemXDATA_I = new Dictionary<long, Autodesk.Revit.DB.ElementId>();
            }

            // The four categories handed to a.B and a.bdn when ids are collected without the
            // current selection.
            List<Autodesk.Revit.DB.BuiltInCategory> categories = new List<Autodesk.Revit.DB.BuiltInCategory>() { Autodesk.Revit.DB.BuiltInCategory.OST_Conduit, Autodesk.Revit.DB.BuiltInCategory.OST_ConduitFitting,
                                                                                Autodesk.Revit.DB.BuiltInCategory.OST_CableTray, Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting };

            // State filled only by choice 4: the chosen power system id, a text appended to
            // schedule and file titles, and an optional single circuit that narrows counting
            // further.
            ElementId powerSystemId = null;
            string scheduleSuffix = Values.Text_Empty;
            ElectricalSystem circuit = null;
            if (choice == 1)
            {
                // Choice 1 replaces any pre-selection with the ids a.B returns for the active view
                // and the four categories.
                elementIds = global::A.a.B(view, categories);
            }
            else if (choice == 2 && elementIds.Count == 0)
            {
                // Interactive picking happens only when the pre-selection yielded nothing.
                // Otherwise choice 2 keeps the filtered pre-selection.
                tub_fitting_SelFilter selFilter = new tub_fitting_SelFilter();
                IList<Reference> pickedRefs = null;
                // Exceptions from PickObjects, such as the one Revit raises when the user presses
                // Esc, are swallowed. pickedRefs then stays null, nothing is added, and the
                // empty-list guard below ends the method.
                try
                {
                    pickedRefs = Sel.PickObjects(ObjectType.Element, selFilter, Values.Text_PickElemsPrompt_ConduitsCableTrays + global::A.a.b(Values.Text_ElemIDsParam) + Values.Text_SelectAndPressEnter);
                }
                catch { }

                if (pickedRefs != null)
                {
                    foreach (Reference item in pickedRefs)
                    {
                        Autodesk.Revit.DB.Element element = Doc.GetElement(item);
                        // References whose element cannot be resolved are skipped rather than
                        // stopping the pick.
                        if (element != null)
                        {
                            elementIds.Add(element.Id);
                        }
                    }
                }
            }
            else if (choice == 3)
            {
                // Choice 3 replaces the pre-selection with the ids a.bdn returns for the
                // categories.
                elementIds = global::A.a.bdn(categories);
            }
            else if (choice == 4)
            {
                // Choice 4 starts from a name-to-element map of power systems. An empty or null
                // map ends the method with an error dialog.
                Dictionary<string, Autodesk.Revit.DB.Element> powerSystems = global::A.a.bdn();
                if (powerSystems == null || powerSystems.Count == 0)
                {
                    Autodesk.Revit.UI.TaskDialog.Show(Values.Text_Error, Values.Text_NoPowerSys);
                    return;
                }

                // The map keys are copied into a list, passed through a.A, and offered in a
                // picker. The returned index is checked against that list before it is used.
                List<string> names = new List<string>();
                for (int i = 0; i < powerSystems.Count; i++)
                {
                    names.Add(powerSystems.ElementAt(i).Key);
                }
                names = global::A.a.A(names);

                int picked = global::A.a.A(Values.Text_ChoosePwrSys, names);
                if (picked < 0 || picked >= names.Count)
                {
                    return;
                }

                // A second dialog must return 1 or 2. Option 2 adds a circuit pick, and anything
                // else ends the method.
                int filterOption = global::A.a.A(Values.Text_FilterOptions, Values.Text_Empty, Values.Text_Empty, Values.Text_FilterOptions_Values, Values.Text_FilterOptions_Values_Prompts, null, null);
                if (filterOption < 1 || filterOption > 2)
                {
                    return;
                }

                // The id and title suffix come from the power system chosen by name. The element
                // ids come from the same a.bdn call as choice 3; choice 4 narrows them later by
                // reading each element's schedule-details text.
                powerSystemId = powerSystems[names[picked]].Id;
                scheduleSuffix = global::A.a.A(powerSystems[names[picked]], true, false, Values.Text_Empty);
                elementIds = global::A.a.bdn(categories);
                if (filterOption == 2)
                {
                    // With option 2, circuits are listed via a.j for the chosen power system. None
                    // found ends the method with an error dialog.
                    List<ElectricalSystem> circuits = global::A.a.j(powerSystemId);
                    if (circuits == null || circuits.Count == 0)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show(Values.Text_Error, Values.Text_NoElecCircsForPwrSyNae);
                        return;
                    }

                    names.Clear();
                    Dictionary<string, ElectricalSystem> circuitsByName = new Dictionary<string, ElectricalSystem>();
                    for (int i = 0; i < circuits.Count; i++)
                    {
                        string circuitName = circuits[i].Name;
                        // Circuit names can repeat, so Values.Space is appended until the name is
                        // unused. Example: three circuits called X map to X, X plus one
                        // Values.Space, and X plus two. The dictionary still leads back to the
                        // right circuit after a.A reorders or changes the list.
                        while (circuitsByName.ContainsKey(circuitName))
                        {
                            circuitName += Values.Space;
                        }
                        names.Add(circuitName);
                        circuitsByName.Add(circuitName, circuits[i]);
                    }

                    names = global::A.a.A(names);
                    picked = global::A.a.A(Values.Text_ChooseElecCirc, names);
                    if (picked < 0 || picked >= names.Count)
                    {
                        return;
                    }

                    // Once set, circuit makes the parsing below keep only entries of this circuit
                    // and drop box entries.
                    circuit = circuitsByName[names[picked]];
                    scheduleSuffix += Values.Text_EC + circuit.Name;
                }
            }
            else if (choice != 2)
            {
                // Choices 0 or below, and cancelled menus, land here. With a null list the guard
                // below returns.
                elementIds = null;
            }

            // Stops on an empty source, and also when choice 4 somehow ended without a power
            // system id.
            if (elementIds == null || elementIds.Count == 0 || (choice == 4 && powerSystemId == null))
            {
                return;
            }

            // lengths accumulates, per trimmed parameter name, occurrence count times the
            // element's scaled value; sizeNames groups the same names under a size parsed from the
            // name.
            Dictionary<string, double> lengths = new Dictionary<string, double>();
            Dictionary<double, List<string>> sizeNames = new Dictionary<double, List<string>>();
            // Names that are always counted, whatever their size text. They are grouped under
            // defaultSize rather than under a parsed size.
            List<string> fixedNames = new List<string>()
            {
                Values.OD_Parameter_ist,
                Values.OD_Parameter_ff,
                Values.OD_Parameter_inae,
                Values.OD_Parameter_qv,
                Values.OD_Parameter_uar,
                Values.OD_Parameter_tp,
                Values.OD_Parameter_fsc2,
                Values.OD_Parameter_m,
                Values.OD_Parameter_umh,
                Values.OD_Parameter_sga,
                Values.OD_Parameter_bm,
                Values.OD_Parameter_mff,
                Values.OD_Parameter_bdb,
                Values.OD_Parameter_gt,
                Values.OD_Parameter_dgb,
                Values.OD_Parameter_vh,
                Values.OD_Parameter_ba,
                Values.OD_Parameter_cf,
                Values.OD_Parameter_jag,
                Values.OD_Parameter_tud,
                Values.OD_Parameter_kf,
                Values.OD_Parameter_pg,
                Values.OD_Parameter_qaw
            };

            // Sentinel size for the fixed names. When every parsed size is below it, the fixed
            // names form the last group after sorting, and their list is never re-sorted.
            double defaultSize = 999999d;
            sizeNames.Add(defaultSize, fixedNames);

            // sizes lists each key of sizeNames once, in insertion order until it is sorted after
            // the loop.
            List<double> sizes = new List<double>() { defaultSize };

            // Maps a fitting id, found through a neighbour's connectors, to the connectors
            // recorded for it at that moment. These are merged into the fitting's own connectors
            // when the fitting is processed later. The first mapping wins.
            Dictionary<ElementId, List<Connector>> connectorMap = new Dictionary<ElementId, List<Connector>>();

            // Cache of electrical systems by integer id, so repeated entries across elements
            // resolve each system once. Ids that fail to resolve are not cached and are retried
            // each time.
            Dictionary<int, ElectricalSystem> systemsById = new Dictionary<int, ElectricalSystem>();

            // Per electrical system, either Values.Text_OVERALL or Values.Text_Null. It is worked
            // out once from the system's size term and reused as a key suffix.
            Dictionary<ElementId, string> overallBySystem = new Dictionary<ElementId, string>();

            // Indexed by the number a.j reads from systemInfo[2]. Only whether the chosen term
            // contains Values.Text_OVERALL matters, and an out-of-range index counts as not
            // overall.
            List<string> sizeTerms = new List<string>()
            {
                SchedTermsMapped_Imperial.CONDUIT_SIZE,
                SchedTermsMapped_Metric.CONDUIT_SIZE,
                SchedTermsMapped_Imperial.CONDUIT_TRADE_SIZE,
                SchedTermsMapped_Metric.CONDUIT_TRADE_SIZE,
                SchedTermsMapped_Imperial.CONDUIT_WIDTH,
                SchedTermsMapped_Metric.CONDUIT_WIDTH,
                SchedTermsMapped_Imperial.CONDUIT_HEIGHT,
                SchedTermsMapped_Metric.CONDUIT_HEIGHT,
                SchedTermsMapped_Imperial.CONDUIT_USABLE_INTERIOR_WIDTH,
                SchedTermsMapped_Metric.CONDUIT_USABLE_INTERIOR_WIDTH,
                SchedTermsMapped_Imperial.CONDUIT_USABLE_INTERIOR_HEIGHT,
                SchedTermsMapped_Metric.CONDUIT_USABLE_INTERIOR_HEIGHT,
                SchedTermsMapped_Imperial.CONDUIT_DUCT_SERVICE_WIDTH,
                SchedTermsMapped_Metric.CONDUIT_DUCT_SERVICE_WIDTH,
                SchedTermsMapped_Imperial.CONDUIT_DUCT_SERVICE_HEIGHT,
                SchedTermsMapped_Metric.CONDUIT_DUCT_SERVICE_HEIGHT,
                SchedTermsMapped_Imperial.CONDUIT_DUCT_SERVICE_CORE_DEPTH,
                SchedTermsMapped_Metric.CONDUIT_DUCT_SERVICE_CORE_DEPTH,
                SchedTermsMapped_Imperial.CONDUIT_OVERALL_DIAMETER,
                SchedTermsMapped_Metric.CONDUIT_OVERALL_DIAMETER,
                SchedTermsMapped_Imperial.CONDUIT_OVERALL_WIDTH,
                SchedTermsMapped_Metric.CONDUIT_OVERALL_WIDTH,
                SchedTermsMapped_Imperial.CONDUIT_OVERALL_HEIGHT,
                SchedTermsMapped_Metric.CONDUIT_OVERALL_HEIGHT
            };

            // anyFound turns true once any parameter gives a positive count. parameterCreated
            // limits the parameter-creation call below to one per run.
            bool anyFound = false, parameterCreated = false;
            // -1 means the demolished-elements question has not been asked. After asking, 1 keeps
            // demolished elements and 0 skips them.
            int demolishedChoice = -1;

            // Count is read on every pass because fittings are appended to elementIds inside this
            // loop. Those new ids are processed in the same loop.
            for (int i = 0; i < elementIds.Count; i++)
            {
                ElementId id1 = elementIds.ElementAt(i);
                Autodesk.Revit.DB.Element element1 = Doc.GetElement(id1);
                // Ids can be stale after elements are deleted, so missing or invalid elements are
                // skipped.
                if (element1 == null || element1.IsValidObject == false)
                {
                    continue;
                }

                // removedOther records that an entry for another power system, or an unreadable
                // entry, was dropped. In that case only mapped counts may be used for this
                // element.
                bool removedOther = false;
                Dictionary<string, int> occurrenceMap = null;
                if (choice == 4)
                {
                    // With a power system chosen, only elements whose schedule-details text is a
                    // non-empty string containing Values.Space take part. All others are skipped
                    // entirely.
                    Autodesk.Revit.DB.Parameter parameter2 = element1.LookupParameter(BOM_Conduits_and_Trays_ParameterNames.Name_ConduitSchedule_Details);

                    if (parameter2 == null || !parameter2.HasValue || parameter2.StorageType != StorageType.String || parameter2.AsString().Trim().Length == 0
                        || !parameter2.AsString().Trim().Contains(Values.Space))
                    {
                        continue;
                    }

                    // The text is split on Values.Text_Separator. An empty result skips the
                    // element.
                    List<string> parameter2Values = global::A.a.bdn(parameter2.AsString().Trim(), Values.Text_Separator, true);
                    if (parameter2Values == null || parameter2Values.Count == 0)
                    {
                        continue;
                    }

                    occurrenceMap = new Dictionary<string, int>();
                    List<string> boxSizes = new List<string>();
                    string boxSuffix = Values.Text_Null;

                    // Walks backwards so that RemoveAt(j) does not shift entries still to be
                    // visited.
                    for (int j = parameter2Values.Count - 1; j >= 0; j--)
                    {
                        // An entry that also appears earlier is dropped, which keeps the first
                        // copy. Example: [a, b, a] at j=2 finds a at index 0 and becomes [a, b].
                        if (parameter2Values.IndexOf(parameter2Values[j]) < j)
                        {
                            parameter2Values.RemoveAt(j);
                        }
                        else if (circuit != null && parameter2Values[j].StartsWith(Values.Text_BoxString))
                        {
                            // With a single circuit chosen, box entries are dropped without
                            // setting removedOther.
                            parameter2Values.RemoveAt(j);
                        }
                        else if (parameter2Values[j].StartsWith(Values.Text_BoxString))
                        {
                            // A box entry needs at least four Values.Space-separated tokens: token
                            // 3 is resolved with a.k and must be the chosen power system, and
                            // token 2 is kept as a box size. Failing either test drops the entry
                            // and sets removedOther.
                            List<string> tokens = global::A.a.bdn(parameter2Values[j], Values.Space, true);
                            if (tokens.Count < 4)
                            {
                                parameter2Values.RemoveAt(j);
                                removedOther = true;
                            }
                            else
                            {
                                Autodesk.Revit.DB.Element boxOwner = global::A.a.k(tokens[3]);
                                if (boxOwner == null || boxOwner.IsValidObject == false || !boxOwner.Id.Equals(powerSystemId))
                                {
                                    parameter2Values.RemoveAt(j);
                                    removedOther = true;
                                }
                                else
                                {
                                    boxSizes.Add(tokens[2]);
                                }
                            }
                        }
                        else if (parameter2Values[j].Contains(Values.Space))
                        {
                            // Other entries are read as a system id from a.j, followed by code
                            // letters after the first Values.Space.
                            int systemId = global::A.a.j(parameter2Values[j]);

                            if (!systemsById.ContainsKey(systemId))
                            {
                                ElectricalSystem system = global::A.a.bdn((long)systemId, true);
                                if (system != null && system.IsValidObject == true)
                                {
                                    systemsById.Add(systemId, system);
                                }
                            }

                            // The entry survives only if its system resolves and its BaseEquipment
                            // is the chosen power system. Otherwise it is dropped and marked as
                            // belonging to another system.
                            if (!systemsById.ContainsKey(systemId) || systemsById[systemId].BaseEquipment == null || systemsById[systemId].BaseEquipment.Id.Equals(powerSystemId) == false)
                            {
                                parameter2Values.RemoveAt(j);
                                removedOther = true;
                            }
                            else if (circuit != null && circuit.Id.Equals(systemsById[systemId].Id) == false)
                            {
                                // Entries of other circuits on the same power system are dropped
                                // without setting removedOther, because filtering by circuit
                                // already forces mapped counts.
                                parameter2Values.RemoveAt(j);
                            }
                            else
                            {
                                // Two lists about the system feed the key sizes and letters below.
                                // Their positions (2, 3, 6 to 8, 13 to 15) are read only after the
                                // count checks beside each use.
                                List<string> systemInfo = global::A.a.c(systemsById[systemId]);
                                List<string> systemData = global::A.a.A(systemsById[systemId], true);

                                // Decided once per system and cached, so later entries for the
                                // same system skip the lookup.
                                if (!overallBySystem.ContainsKey(systemsById[systemId].Id))
                                {
                                    string overallText = Values.Text_Null;
                                    if (systemInfo != null && systemInfo.Count > 2)
                                    {
                                        int termIndex = global::A.a.j(systemInfo[2]);
                                        if (termIndex >= 0 && termIndex < sizeTerms.Count && sizeTerms[termIndex].Contains(Values.Text_OVERALL))
                                        {
                                            overallText = Values.Text_OVERALL;
                                        }
                                    }
                                    overallBySystem.Add(systemsById[systemId].Id, overallText);
                                }

                                double size = 0;
                                double nominalSize = 0;
                                double tradeSize = 0;

                                string letters = Values.Text_Empty_Sched;

                                // Size, nominal size and trade size all start from systemData[3]
                                // as parsed by a.J. They stay 0 when systemData has four or fewer
                                // items.
                                if (systemData != null && systemData.Count > 3)
                                {
                                    size = global::A.a.J(systemData[3]);
                                    nominalSize = size;
                                    tradeSize = size;
                                }

                                // When systemInfo[13] equals Values.Text_ColumnIsChecked, positive
                                // values at 14 and 15 override nominal and trade size. Zero or
                                // negative values keep the base size.
                                if (systemInfo != null && systemInfo.Count > 15 && systemInfo[13] == Values.Text_ColumnIsChecked)
                                {
                                    double value = global::A.a.J(systemInfo[14]);
                                    nominalSize = value > 0 ? value : nominalSize;
                                    value = global::A.a.J(systemInfo[15]);
                                    tradeSize = value > 0 ? value : tradeSize;
                                }
                                if (systemData != null && systemData.Count > 8)
                                {
                                    // letters supplies one letter per F code, from the
                                    // concatenation of systemData items 6 to 8, trimmed.
                                    letters = systemData[6] + systemData[7] + systemData[8];
                                }
                                letters = letters.Trim();

                                string overallSuffix = Values.Text_Null;
                                if (overallBySystem.ContainsKey(systemsById[systemId].Id))
                                {
                                    overallSuffix = overallBySystem[systemsById[systemId].Id];
                                }
                                // If any surviving system is overall, the box keys added after the
                                // loop carry Values.Text_OVERALL too. The last value assigned
                                // before the loop ends is the one used.
                                if (overallSuffix == Values.Text_OVERALL)
                                {
                                    boxSuffix = overallSuffix;
                                }

                                // The code text starts after the first Values.Space and is
                                // upper-cased, so the letter checks below are case-insensitive.
                                string codes = parameter2Values[j].Substring(parameter2Values[j].IndexOf(Values.Space)).Trim().ToUpper();
                                // Each pass reads an optional count, optionally skips a segment
                                // starting with Values.Text_No_Sched up to and including
                                // Values.Text_Dash_Sched, then consumes one code letter.
                                while (codes != Values.Text_Empty)
                                {
                                    int count = 1;

                                    // When a.A accepts the first character, a count is taken from
                                    // a.j and raised to at least 1. Characters a.A accepts are
                                    // then stripped so the letter comes next.
                                    if (global::A.a.A(codes[0]))
                                    {
                                        count = Math.Max(1, global::A.a.j(codes));
                                        while (codes.Length > 0 && global::A.a.A(codes[0]))
                                        {
                                            codes = codes.Substring(1);
                                        }
                                    }
                                    codes = codes.Trim();

                                    if (codes.StartsWith(Values.Text_No_Sched))
                                    {
                                        // Characters are dropped one at a time until
                                        // Values.Text_Dash_Sched starts the text, then one more
                                        // character is removed. If no dash follows, the whole
                                        // remainder is consumed and the loop ends.
                                        while (codes.Length > 0 && !codes.StartsWith((Values.Text_Dash_Sched)))
                                        {
                                            codes = codes.Substring(1);
                                        }
                                        if (codes.StartsWith((Values.Text_Dash_Sched)))
                                        {
                                            codes = codes.Substring(1);
                                        }
                                    }
                                    codes = codes.Trim();
                                    if (codes == Values.Text_Empty)
                                    {
                                        break;
                                    }

                                    string key = Values.Text_Empty;
                                    // F keys combine the formatted size, Values.Text_Unit, the
                                    // next letter, Values.Quote_F and the overall suffix. Letters
                                    // are used one per F, and the last one repeats. Example:
                                    // letters ABC with codes FFFF give A, B, C, C.
                                    if (codes[0] == 'F')
                                    {
                                        key = global::A.a.A(size, 1, false, Values.Text_NOVERALL);
                                        // An empty letter source falls back to
                                        // Values.Text_F_Extracted before the first letter is
                                        // taken.
                                        if (letters == Values.Text_Empty)
                                        {
                                            letters = Values.Text_F_Extracted;
                                        }
                                        key += Values.Text_Unit + letters[0] + Values.Quote_F + overallSuffix;
                                        if (letters.Length > 1)
                                        {
                                            letters = letters.Substring(1);
                                        }
                                    }
                                    else if (codes[0] == 'N')
                                    {
                                        key = global::A.a.A(nominalSize, 1, false, Values.Text_NOVERALL) + Values.Text_NOVERALLDash + overallSuffix;
                                    }
                                    else if (codes[0] == 'T')
                                    {
                                        key = global::A.a.A(tradeSize, 1, false, Values.Text_NOVERALL) + Values.Text_TOVERALLDash + overallSuffix;
                                    }
                                    else if (codes[0] == 'R')
                                    {
                                        key = global::A.a.A(size, 1, false, Values.Text_NOVERALL) + Values.Text_ROVERALLDash + overallSuffix;
                                    }

                                    // Keys are built to match parameter names, because the
                                    // counting step looks parameters up in occurrenceMap by their
                                    // trimmed name. Counts for the same key add up.
                                    if (key != Values.Text_Empty)
                                    {
                                        if (occurrenceMap.ContainsKey(key))
                                        {
                                            occurrenceMap[key] = occurrenceMap[key] + count;
                                        }
                                        else
                                        {
                                            occurrenceMap.Add(key, count);
                                        }
                                    }
                                    // Exactly one character is consumed per pass. A letter other
                                    // than F, N, T or R leaves key at Values.Text_Empty and is
                                    // skipped.
                                    codes = codes.Substring(1);
                                }
                            }
                        }
                    }

                    // If every entry was dropped, the element has nothing for this power system
                    // and is skipped.
                    if (parameter2Values.Count == 0)
                    {
                        continue;
                    }

                    // With no circuit and nothing dropped, the map is discarded, so every
                    // qualifying parameter counts with its own stored integer. Otherwise only
                    // mapped names count, with the mapped numbers.
                    if (circuit == null && removedOther == false)
                    {
                        occurrenceMap = null;
                    }
                    else
                    {
                        // Each kept box size adds one occurrence under a key made from its a.J
                        // size, Values.Text_TOVERALLDash and the box suffix.
                        foreach (string boxSize in boxSizes)
                        {
                            string key = global::A.a.A(global::A.a.J(boxSize), 1, false, Values.Text_NOVERALL);
                            key += Values.Text_TOVERALLDash + boxSuffix;

                            if (occurrenceMap.ContainsKey(key))
                            {
                                occurrenceMap[key] = occurrenceMap[key] + 1;
                            }
                            else
                            {
                                occurrenceMap.Add(key, 1);
                            }
                        }
                    }
                }

                // For straight runs, every partner connector's owner and the elements a.A returns
                // for it are examined. This finds fittings that carry a positive connected-length
                // parameter and queues them for counting.
                if (element1.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || element1.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
                {
                    List<Autodesk.Revit.DB.Connector> connectors = global::A.a.bdn(element1, false, true);
                    if (connectors != null)
                    {
                        foreach (Autodesk.Revit.DB.Connector connector1 in connectors)
                        {
                            // A connector with no partner returned by a.A, or a partner without an
                            // owner, contributes nothing.
                            Autodesk.Revit.DB.Connector connector2 = global::A.a.A(connector1, false, false, -1);
                            if (connector2 != null && connector2.Owner != null)
                            {
                                // Collects the partner connector plus every connector on the
                                // examined elements whose own partner belongs to a conduit or
                                // cable tray. These become the connector set recorded for the
                                // fittings found here.
                                List<Autodesk.Revit.DB.Connector> linkedConnectors = new List<Autodesk.Revit.DB.Connector>() { connector2 };
                                List<Autodesk.Revit.DB.ElementId> linkedIds = new List<ElementId>();
                                List<Autodesk.Revit.DB.Element> _ConnectedToConnectors = global::A.a.A(connector2.Owner, true, true);
                                if (_ConnectedToConnectors == null)
                                {
                                    _ConnectedToConnectors = new List<Autodesk.Revit.DB.Element>();
                                }
                                // The partner's owner itself is examined along with the elements
                                // returned for it.
                                _ConnectedToConnectors.Add(connector2.Owner);
                                foreach (Autodesk.Revit.DB.Element element2 in _ConnectedToConnectors)
                                {
                                    List<Autodesk.Revit.DB.Connector> _Connectors = global::A.a.bdn(element2, false, true);
                                    if (_Connectors != null)
                                    {
                                        foreach (Autodesk.Revit.DB.Connector connector3 in _Connectors)
                                        {
                                            Autodesk.Revit.DB.Connector connector4 = global::A.a.A(connector3, false, false, -1);
                                            if (connector4 != null && connector4.Owner != null)
                                            {
                                                if (connector4.Owner.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || connector4.Owner.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
                                                {
                                                    // Contains prevents the same connector object from
                                                    // being listed twice in this set.
                                                    if (!linkedConnectors.Contains(connector3))
                                                    {
                                                        linkedConnectors.Add(connector3);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Only fittings not already queued qualify, and only when
                                    // their connected-length parameter is a positive double.
                                    if (!elementIds.Contains(element2.Id) && element2.Category != null)
                                    {
                                        if (element2.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_ConduitFitting || element2.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting)
                                        {
                                            Autodesk.Revit.DB.Parameter _ParameterConnectedConduitOrCableTrayID = element2.LookupParameter(SchedulingParameter.TXT_DRADEREX_ConnectedConduitsOrCableTraysID);

                                            if (_ParameterConnectedConduitOrCableTrayID != null && _ParameterConnectedConduitOrCableTrayID.HasValue && _ParameterConnectedConduitOrCableTrayID.StorageType == StorageType.Double
                                                && _ParameterConnectedConduitOrCableTrayID.AsDouble() > 0 && !linkedIds.Contains(element2.Id))
                                            {
                                                linkedIds.Add(element2.Id);
                                            }
                                        }
                                    }
                                }
                                foreach (Autodesk.Revit.DB.ElementId linkedId in linkedIds)
                                {
                                    // Appending here extends the outer loop, so each queued
                                    // fitting is processed in a later pass of this same loop.
                                    elementIds.Add(linkedId);

                                    if (!connectorMap.ContainsKey(linkedId))
                                    {
                                        connectorMap.Add(linkedId, linkedConnectors);
                                    }
                                }
                            }
                        }
                    }
                }

                // Starts with the element itself. The fitting branch below may add neighbours,
                // whose parameters are then counted with this element's value.
                List<Autodesk.Revit.DB.Element> _AllElementsToAnalyze = new List<Autodesk.Revit.DB.Element>() { element1 };

                bool isFitting = (element1.Category != null && (element1.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_ConduitFitting || element1.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting));

                // The per-element value multiplied by every count. A negative value skips the
                // element at the check after this block, unless the fitting branch clamps it to 0.
                double boxLengthEtc = global::A.a.c(element1, true, isFitting);
                double doubledUpConduitFactor = 1;

                if (isFitting == true)
                {
                    Autodesk.Revit.DB.Parameter _ParameterConnectedConduitOrCableTrayID = element1.LookupParameter(BOM_Conduits_and_Trays_ParameterNames.Name_ConduitSchedule_Details);

                    // A fitting counts as doubled up when a.c gave a positive value and the
                    // fitting has no schedule-details text of its own.
                    bool isDoubledUp = boxLengthEtc > 0 && (_ParameterConnectedConduitOrCableTrayID == null || !_ParameterConnectedConduitOrCableTrayID.HasValue || _ParameterConnectedConduitOrCableTrayID.StorageType != StorageType.String || _ParameterConnectedConduitOrCableTrayID.AsString().Trim().Length == 0);

                    _ParameterConnectedConduitOrCableTrayID = element1.LookupParameter(SchedulingParameter.TXT_DRADEREX_ConnectedConduitsOrCableTraysID);

                    // Runs at most once per call, and only for the first fitting lacking the
                    // connected-length parameter. The lookup above has already run, so that
                    // fitting still sees no value in this pass.
                    if (!parameterCreated && _ParameterConnectedConduitOrCableTrayID == null)
                    {
                        parameterCreated = true;

                        resBuf _Value = new resBuf() { v_type = 2, v2_d = 0 };
                        global::A.a.A(element1.Id, SchedulingParameter.TXT_DRADEREX_ConnectedConduitsOrCableTraysID, _Value, true, true, new List<BuiltInCategory> { Autodesk.Revit.DB.BuiltInCategory.OST_ConduitFitting, Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting }, Values.Text_Empty, new ForgeTypeId(string.Empty), null);
                    }

                    // Only doubled-up fittings, or fittings with a positive connected-length
                    // value, get the extra value and the neighbour search.
                    if (isDoubledUp == true || (_ParameterConnectedConduitOrCableTrayID != null && _ParameterConnectedConduitOrCableTrayID.HasValue && _ParameterConnectedConduitOrCableTrayID.StorageType == StorageType.Double
                        && _ParameterConnectedConduitOrCableTrayID.AsDouble() > 0))
                    {
                        if (boxLengthEtc < 0)
                        {
                            boxLengthEtc = 0;
                        }

                        double additionalRightLeftBoxLength = 0;

                        if (_ParameterConnectedConduitOrCableTrayID != null && _ParameterConnectedConduitOrCableTrayID.HasValue && _ParameterConnectedConduitOrCableTrayID.StorageType == StorageType.Double
                        && _ParameterConnectedConduitOrCableTrayID.AsDouble() > 0)
                        {
                            // The stored positive double is added to the value. When its
                            // definition's data type id contains Values.Developer_Parameter, it is
                            // first passed through a.b and divided by 1000.
                            additionalRightLeftBoxLength = _ParameterConnectedConduitOrCableTrayID.AsDouble();

                            InternalDefinition definitionBase = _ParameterConnectedConduitOrCableTrayID.Definition as InternalDefinition;

                            bool isDeveloperParameter = false;

                            // Any exception while reading the data type is ignored, and the raw
                            // double is used unchanged.
                            try
                            {
                                isDeveloperParameter = definitionBase.GetDataType() != null && definitionBase.GetDataType().IsValidObject && definitionBase.GetDataType().TypeId != null && definitionBase.GetDataType().TypeId.ToUpper().Contains(Values.Developer_Parameter);

                            }
                            catch
                            {

                            }

                            if (isDeveloperParameter == true)
                            {
                                additionalRightLeftBoxLength = global::A.a.b(additionalRightLeftBoxLength) / 1000d;
                            }
                        }

                        // Add the additional box length stored on the element
                        boxLengthEtc += additionalRightLeftBoxLength;

                        // Connectors recorded in connectorMap when this fitting was found through
                        // a neighbour are merged with its own. Contains avoids listing the same
                        // connector twice.
                        List<Autodesk.Revit.DB.Connector> _Connectors = global::A.a.bdn(element1, false, true);

                        if (connectorMap.ContainsKey(element1.Id))
                        {
                            if (_Connectors == null)
                            {
                                _Connectors = new List<Autodesk.Revit.DB.Connector>();
                            }

                            foreach (Autodesk.Revit.DB.Connector _DoubledUpConnector in connectorMap[element1.Id])
                            {
                                if (!_Connectors.Contains(_DoubledUpConnector))
                                {
                                    _Connectors.Add(_DoubledUpConnector);
                                }
                            }
                        }

                        // Groups neighbour ids by a key built from their schedule-details entries,
                        // so that neighbours sharing the same set of entries fall into one group.
                        Dictionary<string, List<Autodesk.Revit.DB.ElementId>> _ConnectedConduitAndCabletrayElementIDs = new Dictionary<string, List<Autodesk.Revit.DB.ElementId>>();

                        if (_Connectors != null)
                        {
                            foreach (Autodesk.Revit.DB.Connector connector1 in _Connectors)
                            {
                                Autodesk.Revit.DB.Connector connector2 = global::A.a.A(connector1, false, false, -1);
                                if (connector2 != null && connector2.IsValidObject && connector2.Owner != null && connector2.Owner.IsValidObject)
                                {
                                    Autodesk.Revit.DB.Element element2 = connector2.Owner;

                                    // Only conduits, cable trays and their fittings with non-empty
                                    // schedule-details text are grouped. Other neighbours are
                                    // ignored.
                                    if (element2.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || element2.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray) || (element2.Category != null && (element2.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_ConduitFitting || element2.Category.Id.Value == (long)Autodesk.Revit.DB.BuiltInCategory.OST_CableTrayFitting)))
                                    {
                                        _ParameterConnectedConduitOrCableTrayID = element2.LookupParameter(BOM_Conduits_and_Trays_ParameterNames.Name_ConduitSchedule_Details);

                                        if (_ParameterConnectedConduitOrCableTrayID != null && _ParameterConnectedConduitOrCableTrayID.HasValue && _ParameterConnectedConduitOrCableTrayID.StorageType == StorageType.String && _ParameterConnectedConduitOrCableTrayID.AsString().Trim().Length != 0)
                                        {
                                            List<string> _TextStringValueBase = global::A.a.bdn(_ParameterConnectedConduitOrCableTrayID.AsString().Trim(), (string)null);

                                            if (_TextStringValueBase != null && _TextStringValueBase.Count != 0)
                                            {
                                                for (int j = _TextStringValueBase.Count - 1; j >= 0; j--)
                                                {
                                                    // Entries without Values.Space are dropped. For the
                                                    // rest, when a.j reads a non-negative id, the part
                                                    // before the first Values.Space becomes the name a.A
                                                    // returns for that system, or Values.Text_Unknown if
                                                    // the system does not resolve.
                                                    int indexOfSpace = _TextStringValueBase[j].IndexOf(Values.Space);
                                                    if (indexOfSpace < 0)
                                                    {
                                                        _TextStringValueBase.RemoveAt(j);
                                                        continue;
                                                    }

                                                    int powerSystemID = global::A.a.j(_TextStringValueBase[j]);

                                                    // Replace the system id by the power system name
                                                    if (powerSystemID >= 0)
                                                    {
                                                        string powerSysName = Values.Text_Unknown;
                                                        ElectricalSystem elecSys = global::A.a.bdn((long)powerSystemID, true);

                                                        if (elecSys != null && elecSys.IsValidObject == true)
                                                        {
                                                            powerSysName = global::A.a.A(elecSys.Id, null, false, Values.Text_Empty);
                                                        }

                                                        _TextStringValueBase[j] = powerSysName + _TextStringValueBase[j].Substring(indexOfSpace);
                                                    }
                                                }

                                                // Sorting makes the key independent of entry order.
                                                // Example: entries [S2 x, S1 y] and [S1 y, S2 x]
                                                // join to the same key.
                                                _TextStringValueBase.Sort();

                                                string _TextStringValue = global::A.a.bdn(_TextStringValueBase, Values.Text_PwrSysList);

                                                if (!_ConnectedConduitAndCabletrayElementIDs.ContainsKey(_TextStringValue))
                                                {
                                                    _ConnectedConduitAndCabletrayElementIDs.Add(_TextStringValue, new List<ElementId>() { element2.Id });
                                                }
                                                else
                                                {
                                                    _ConnectedConduitAndCabletrayElementIDs[_TextStringValue].Add(element2.Id);
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // Per group, neighbours other than this fitting are added to the analysis
                        // list when this fitting is not doubled up and the neighbour is not
                        // queued, or when it is doubled up and the neighbour is queued.
                        for (int j = 0; j < _ConnectedConduitAndCabletrayElementIDs.Count; j++)
                        {
                            bool _DoubledUpElementAlreadyMapped = false;

                            foreach (Autodesk.Revit.DB.ElementId _ConnectedElementID in _ConnectedConduitAndCabletrayElementIDs.ElementAt(j).Value)
                            {

                                if (_ConnectedElementID.Equals(element1.Id) == false)
                                {
                                    Autodesk.Revit.DB.Element _ConnectedConduitOrCabletray = Doc.GetElement(_ConnectedElementID);

                                    if (_ConnectedConduitOrCabletray != null && _ConnectedConduitOrCabletray.IsValidObject == true)
                                    {
                                        if ((!elementIds.Contains(_ConnectedConduitOrCabletray.Id) && isDoubledUp == false) || (isDoubledUp == true && elementIds.Contains(_ConnectedConduitOrCabletray.Id)))
                                        {
                                            _AllElementsToAnalyze.Add(_ConnectedConduitOrCabletray);
                                        }
                                        // A queued neighbour marks the group as already mapped,
                                        // whether or not it was added above.
                                        if (elementIds.Contains(_ConnectedConduitOrCabletray.Id))
                                        {
                                            _DoubledUpElementAlreadyMapped = true;
                                        }
                                    }
                                }
                            }
                            // A doubled-up fitting whose group has no queued neighbour takes all
                            // valid neighbours of that group instead.
                            if (!_DoubledUpElementAlreadyMapped && isDoubledUp == true)
                            {
                                KeyValuePair<string, List<Autodesk.Revit.DB.ElementId>> _ConduitOrCabletrayIDs = _ConnectedConduitAndCabletrayElementIDs.ElementAt(j);

                                foreach (Autodesk.Revit.DB.ElementId _ConnectedElementID in _ConduitOrCabletrayIDs.Value)
                                {
                                    if (_ConnectedElementID.Equals(element1.Id) == false)
                                    {
                                        Autodesk.Revit.DB.Element _ConnectedConduitOrCabletray = Doc.GetElement(_ConnectedElementID);

                                        if (_ConnectedConduitOrCabletray != null && _ConnectedConduitOrCabletray.IsValidObject == true)
                                        {
                                            _AllElementsToAnalyze.Add(_ConnectedConduitOrCabletray);
                                            _DoubledUpElementAlreadyMapped = true;
                                        }
                                    }
                                }
                            }

                            // Once any group of a doubled-up fitting has a mapped neighbour, the
                            // fitting's value is halved. Example: 2.5 becomes 1.25, so three
                            // occurrences add 3.75.
                            if (isDoubledUp && _DoubledUpElementAlreadyMapped)
                            {
                                doubledUpConduitFactor = 0.5;
                            }
                        }
                    }
                }

                // Elements whose value stayed negative add nothing and are skipped here, after any
                // neighbour queuing above.
                if (boxLengthEtc < 0)
                {
                    continue;
                }

                boxLengthEtc *= doubledUpConduitFactor;

                foreach (Autodesk.Revit.DB.Element element2 in _AllElementsToAnalyze)
                {
                    foreach (Autodesk.Revit.DB.Parameter parameter2 in element2.Parameters)
                    {
                        string parameter2Name = parameter2.Definition.Name.Trim();
                        // With a map, only parameters whose trimmed name is a key are considered.
                        // Without one, every parameter is checked against the name rules below.
                        if (occurrenceMap == null || occurrenceMap.ContainsKey(parameter2Name))
                        {
                            // A name qualifies if it is a fixed name, or if it contains
                            // Values.MFCTitlePart, ends with one of the two overall endings,
                            // starts with a character a.A accepts, and has integer storage.
                            if (fixedNames.Contains(parameter2Name) || (parameter2Name.Contains(Values.MFCTitlePart) && (parameter2Name.EndsWith(Values.DashOverall) || parameter2Name.EndsWith(Values.DashOverall2)) && (global::A.a.A(parameter2Name[0]) && parameter2.StorageType == StorageType.Integer)))
                            {
                                // The group size is read from the name with a.J. Fixed names
                                // always go to defaultSize, and a size of 0 or below skips the
                                // parameter.
                                double od = global::A.a.J(parameter2Name);

                                if (fixedNames.Contains(parameter2Name))
                                {
                                    od = defaultSize;
                                }

                                if (od <= 0)
                                {
                                    continue;
                                }

                                int occurrences = 0;

                                // The count is the stored integer when positive. A mapped count
                                // replaces it whenever the map has the name.
                                if (parameter2.HasValue && parameter2.AsInteger() > 0)
                                {
                                    occurrences = parameter2.AsInteger();
                                }
                                if (occurrenceMap != null && occurrenceMap.ContainsKey(parameter2Name))
                                {
                                    occurrences = occurrenceMap[parameter2Name];
                                }

                                if (occurrences > 0)
                                {
                                    anyFound = true;

                                    // Ask once whether demolished elements are counted
                                    if (demolishedChoice < 0 && element2.HasPhases() && element2.DemolishedPhaseId != ElementId.InvalidElementId)
                                    {
                                        demolishedChoice = global::A.a.A(Values.Text_Circulating_Weld_Shrink_Shut_Parameter, null, Values.Text_Demolished_Instruction, Values.Text_Demolished, Values.Text_Existing_Treated, null, null);
                                        if (demolishedChoice == 2)
                                        {
                                            demolishedChoice = 1;
                                        }
                                        else
                                        {
                                            demolishedChoice = 0;
                                        }
                                    }

                                    if (demolishedChoice == 0 && element2.HasPhases() && element2.DemolishedPhaseId != ElementId.InvalidElementId)
                                    {
                                        continue;
                                    }
                                }

                                // Names with a zero count are still recorded, at 0 added, so they
                                // enter the size groups; the output step skips totals of 0 or
                                // below.
                                if (lengths.ContainsKey(parameter2Name))
                                {
                                    lengths[parameter2Name] += occurrences * boxLengthEtc;
                                }
                                else
                                {
                                    lengths.Add(parameter2Name, occurrences * boxLengthEtc);
                                }

                                // Each name joins its size group once. A new size also gets an
                                // entry in sizes.
                                if (sizeNames.ContainsKey(od) && !sizeNames[od].Contains(parameter2Name))
                                {
                                    sizeNames[od].Add(parameter2Name);
                                }
                                else if (!sizeNames.ContainsKey(od))
                                {
                                    sizeNames.Add(od, new List<string>() { parameter2Name });
                                    sizes.Add(od);
                                }
                            }
                        }
                    }
                }
            }

            // No positive count at all ends the run with a message; the text differs for the
            // power-system source.
            if (!anyFound)
            {
                if (choice == 4)
                {
                    Autodesk.Revit.UI.TaskDialog.Show(Values.Hurray_Title_X_MFCsCounted, Values.Sorry_ComponentsNaE_X_MFC);
                }
                else
                {
                    Autodesk.Revit.UI.TaskDialog.Show(Values.Hurray_Title_X_MFCsCounted, Values.No_MFC_Found_ForViewV1);
                }

                return;
            }

            // Sizes are sorted ascending, and the names within each real size are sorted. The
            // fixed-name group keeps its listed order.
            sizes.Sort();
            for (int i = 0; i < sizes.Count; i++)
            {
                if (sizeNames.ContainsKey(sizes[i]) && sizes[i] < defaultSize)
                {
                    sizeNames[sizes[i]].Sort();
                }
            }

            // The default name includes the power-system suffix only for choice 4. It is passed
            // through a.A and shown in the save dialog.
            string fileName = global::A.a.A(Values.MFCSchedTitle + (choice == 4 ? Values.Space_Dash_Sched + scheduleSuffix + Values.Text_Angle2 : Values.Text_Empty) + Values.MFCSchedTitleEnd);
            if (n == true)
            {
                FileSaveDialog saveDialog = new FileSaveDialog(Values.MFCTextFiles);
                saveDialog.InitialFileName = fileName;
                saveDialog.Title = Values.MFCSaveDialogTitle;
                // A cancelled dialog returns no model path and ends the run. Otherwise the path is
                // converted to a user-visible file path.
                saveDialog.Show();
                if (saveDialog.GetSelectedModelPath() == null)
                {
                    return;
                }

                fileName = ModelPathUtils.ConvertModelPathToUserVisiblePath(saveDialog.GetSelectedModelPath());
            }

            double pressure = 0;
            // One dialog returns two texts. The first is parsed with a.J as a percentage, and the
            // second, when equal to Values.Text_ColumnIsChecked, turns on description editing.
            List<string> pressureInputs = global::A.a.A(Values.MFC_Content_Filename, new List<string>() { Values.MFCHighPressure, Values.MFCLowPressure }, new List<string>() { Values.Space, Values.Space }, new List<int>() { 5, 5 });
            if (pressureInputs != null && pressureInputs.Count > 0)
            {
                pressure = global::A.a.J(pressureInputs[0]);
            }

            Dictionary<string, string> descriptions = new Dictionary<string, string>();
            // Stored settings hold alternating name and description items. If fewer than two items
            // are stored under the format key, the start key is read instead.
            List<string> stored = global::A.a.g(Values.MFC_Sort_ItemsFormat);
            if (stored == null || stored.Count < 2)
            {
                stored = global::A.a.g(Values.MFC_Sort_ItemsStart);
            }
            if (stored != null)
            {
                // Pairs are read as (i-1, i). A trailing odd item is ignored, and for repeated
                // names the first description wins.
                for (int i = 1; i < stored.Count; i += 2)
                {
                    if (!descriptions.ContainsKey(stored[i - 1]))
                    {
                        descriptions.Add(stored[i - 1], stored[i]);
                    }
                }
            }

            // Every counted name without a description gets Values.MFCNewSortItemCustomFormat
            // followed by the name. If any was added, the whole flattened list is written back to
            // the format key.
            bool addedNew = false;
            for (int i = 0; i < sizes.Count; i++)
            {
                if (sizeNames.ContainsKey(sizes[i]))
                {
                    for (int j = 0; j < sizeNames[sizes[i]].Count; j++)
                    {
                        if (!descriptions.ContainsKey(sizeNames[sizes[i]][j]))
                        {
                            descriptions.Add(sizeNames[sizes[i]][j], Values.MFCNewSortItemCustomFormat + sizeNames[sizes[i]][j]);
                            addedNew = true;
                        }
                    }
                }
            }
            if (addedNew)
            {
                stored = new List<string>();
                for (int i = 0; i < descriptions.Count; i++)
                {
                    stored.Add(descriptions.ElementAt(i).Key);
                    stored.Add(descriptions.ElementAt(i).Value);
                }
                global::A.a.b(Values.MFC_Sort_ItemsFormat, stored);
            }

            if (pressureInputs != null && pressureInputs.Count > 1 && pressureInputs[1] == Values.Text_ColumnIsChecked)
            {
                // Mode 1 edits one description, mode 2 runs find and replace across all
                // descriptions, and mode 3 rewrites descriptions by angle. Other results skip
                // editing.
                int editMode = global::A.a.A(Values.MFCStartingLetters, null, null, Values.MFCSortYesNo, Values.MFCSortYesNo_Prompts, Values.Text_Fitting_ConduitsorCableTrays, null);
                if (editMode >= 1 && editMode <= 3)
                {
                    // The name column is at least 5 wide and as wide as the largest a.e measure of
                    // any name.
                    int keyWidth = 5;
                    for (int i = 0; i < descriptions.Count; i++)
                    {
                        keyWidth = Math.Max(keyWidth, global::A.a.e(descriptions.ElementAt(i).Key));
                    }

                    // rows[i] mirrors descriptions.ElementAt(i). Every edit below rewrites the row
                    // at the same index, so that link must be kept.
                    List<string> rows = new List<string>();
                    int rowWidth = 0;
                    for (int i = 0; i < descriptions.Count; i++)
                    {
                        string paddedKey = descriptions.ElementAt(i).Key;
                        // Names are padded first by string length and then until a.e reaches the
                        // column width, so both measures are satisfied.
                        while (paddedKey.Length < keyWidth)
                        {
                            paddedKey += Values.Space;
                        }

                        while (global::A.a.e(paddedKey) < keyWidth)
                        {
                            paddedKey += Values.Space;
                        }

                        rows.Add(paddedKey + Values.Tab + descriptions.ElementAt(i).Value);
                        rowWidth = Math.Max(rowWidth, (paddedKey + Values.Tab + descriptions.ElementAt(i).Value).Length);
                    }
                    // Row width is capped at 160 here and after every edit. The list dialog is
                    // given this width plus 6.
                    rowWidth = Math.Min(rowWidth, 160);

                    // -2 lets the loop start. In modes 1 and 2 the loop ends when the list dialog
                    // returns -1, and mode 3 leaves only through break.
                    int rowIndex = -2;

                    int angleIndex = 0;
                    while (rowIndex != -1)
                    {
                        if (editMode == 3)
                        {
                            List<string> angles = new List<string>() { Values.TEXT_5Degree, Values.TEXT_8Degree, Values.TEXT_11Degree, Values.TEXT_15Degree, Values.TEXT_22Degree, Values.TEXT_30Degree, Values.TEXT_45Degree, Values.TEXT_90Degree, Values.TEXT_180Degree, Values.TEXT_chains_feet };
                            // The angle picker starts at the last chosen angle. A negative result
                            // ends editing.
                            angleIndex = global::A.a.A(Values.TEXT_FittingsChoose, angles, angleIndex, 0, false, Values.TEXT_FittingsCote, Values.TEXT_FittingsCaption);
                            if (angleIndex < 0)
                            {
                                break;
                            }
                            string angle = angles[angleIndex];
                            string angleKey = Values.Text_Empty;
                            // The first name ending with the chosen angle text serves as the
                            // template. If none matches, angleKey keeps Values.Text_Empty and,
                            // unless that is itself a key, an error dialog ends editing.
                            for (int i = 0; i < descriptions.Count; i++)
                            {
                                if (descriptions.ElementAt(i).Key.EndsWith(angle))
                                {
                                    angleKey = descriptions.ElementAt(i).Key;
                                    break;
                                }
                            }
                            if (!descriptions.ContainsKey(angleKey))
                            {
                                TaskDialog.Show(Values.Text_Error, Values.Text_NoFittingsValue);
                                break;
                            }
                            string prefix = descriptions[angleKey];
                            string suffix = descriptions[angleKey];
                            // Splits the template description around its size text, which is a.J
                            // of the name formatted with a.A. The text before it becomes the
                            // prefix default, and the text after it, minus a leading dash and
                            // spaces, becomes the suffix default.
                            string sizeText = global::A.a.A(global::A.a.J(angleKey), 2, true);
                            if (prefix.Contains(sizeText))
                            {
                                prefix = prefix.Substring(0, prefix.IndexOf(sizeText));
                            }
                            if (suffix.Contains(sizeText))
                            {
                                suffix = suffix.Substring(suffix.IndexOf(sizeText) + sizeText.Length);
                            }
                            if (suffix.StartsWith(Values.DashSpace) || suffix.StartsWith(Values.Text_Dash))
                            {
                                suffix = suffix.Substring(suffix.StartsWith(Values.DashSpace) ? Values.DashSpace.Length : Values.Text_Dash.Length);
                                while (suffix.StartsWith(Values.Space))
                                {
                                    suffix = suffix.Substring(1);
                                }
                            }

                            angles = global::A.a.A(Values.Text_Angle1 + angle + Values.Text_Angle2, new List<string>() { Values.Text_New_Description_Prefix, Values.Text_New_Description_Suffix }, new List<string>() { prefix, suffix }, new List<int>() { 70, 70 });
                            // Nothing changes unless the dialog returns at least one non-empty
                            // text.
                            if (angles != null && angles.Count > 1 && (angles[0].Length > 0 || angles[1].Length > 0))
                            {
                                prefix = angles[0];
                                suffix = angles[1];
                                for (int i = 0; i < descriptions.Count; i++)
                                {
                                    // Each description whose name ends with the angle becomes
                                    // prefix, the size text of its own name, any dash and spaces
                                    // kept from after that size, then suffix. Whatever followed
                                    // the dash is replaced.
                                    angleKey = descriptions.ElementAt(i).Key;
                                    if (angleKey.EndsWith(angle))
                                    {
                                        string value = descriptions.ElementAt(i).Value;

                                        sizeText = global::A.a.A(global::A.a.J(angleKey), 2, true);
                                        if (value.Contains(sizeText))
                                        {
                                            value = value.Substring(value.IndexOf(sizeText) + sizeText.Length);
                                        }
                                        if (value.StartsWith(Values.DashSpace) || value.StartsWith(Values.Text_Dash))
                                        {
                                            string dash = value.StartsWith(Values.DashSpace) ? Values.DashSpace : Values.Text_Dash;
                                            sizeText += dash;
                                            value = value.Substring(dash.Length);
                                            while (value.StartsWith(Values.Space))
                                            {
                                                value = value.Substring(1);
                                                sizeText += Values.Space;
                                            }
                                        }

                                        descriptions[descriptions.ElementAt(i).Key] = prefix + sizeText + suffix;

                                        angleKey = descriptions.ElementAt(i).Key;
                                        while (angleKey.Length < keyWidth)
                                        {
                                            angleKey += Values.Space;
                                        }

                                        while (global::A.a.e(angleKey) < keyWidth)
                                        {
                                            angleKey += Values.Space;
                                        }

                                        rows[i] = angleKey + Values.Tab + descriptions.ElementAt(i).Value;
                                        rowWidth = Math.Max(rowWidth, (angleKey + Values.Tab + descriptions.ElementAt(i).Value).Length);
                                        rowWidth = Math.Min(rowWidth, 160);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The list dialog returns the picked row, starting from the last pick.
                            // A result outside the list does nothing, and -1 ends the loop.
                            rowIndex = global::A.a.A(Values.Text_ItemsToRename, rows, rowIndex, rowWidth + 6, true);
                            if (rowIndex >= 0 && rowIndex < descriptions.Count)
                            {
                                if (editMode == 2)
                                {
                                    string prompt = Values.Text_Enter_New_Description_For;
                                    List<string> labels = new List<string>();
                                    labels.Add(Values.Text_Left_Text_Editor_Title);
                                    labels.Add(Values.Text_Right_Text_Editor_Title);
                                    List<string> defaults = new List<string>();
                                    defaults.Add(descriptions.ElementAt(rowIndex).Value);
                                    defaults.Add(Values.Text_Empty);
                                    List<string> replaceTexts = global::A.a.A(prompt, labels, defaults, new List<int>() { 40, 40 });
                                    // Both the search and the replacement text must be non-empty,
                                    // and the replacement runs only after a Yes in the confirm
                                    // dialog.
                                    if (replaceTexts != null && replaceTexts.Count > 1 && replaceTexts[0].Length > 0 && replaceTexts[1].Length > 0)
                                    {
                                        if (TaskDialog.Show(Values.Text_Confirm, Values.Text_AboutToReplace + replaceTexts[0] + Values.Text_Text_ColumnIsCheckedd + replaceTexts[1] + Values.Text_This, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                                        {
                                            // Matching is case-insensitive: the search text is
                                            // upper-cased and compared with upper-cased text.
                                            // Unmatched characters are copied one at a time with
                                            // their case kept. Example: search ab, replacement Z,
                                            // text xAbyab gives xZyZ.
                                            string search = replaceTexts[0].ToUpper();
                                            for (int i = 0; i < descriptions.Count; i++)
                                            {
                                                string text = descriptions.ElementAt(i).Value;
                                                if (text.ToUpper().Contains(search))
                                                {
                                                    string replaced = Values.Text_Empty;
                                                    while (text != Values.Text_Empty)
                                                    {
                                                        if (text.ToUpper().StartsWith(search))
                                                        {
                                                            replaced += replaceTexts[1];
                                                            text = text.Substring(search.Length);
                                                        }
                                                        else
                                                        {
                                                            replaced += text.Substring(0, 1);
                                                            text = text.Substring(1);
                                                        }
                                                    }
                                                    descriptions[descriptions.ElementAt(i).Key] = replaced;

                                                    text = descriptions.ElementAt(i).Key;
                                                    while (text.Length < keyWidth)
                                                    {
                                                        text += Values.Space;
                                                    }

                                                    while (global::A.a.e(text) < keyWidth)
                                                    {
                                                        text += Values.Space;
                                                    }

                                                    rows[i] = text + Values.Tab + descriptions.ElementAt(i).Value;
                                                    rowWidth = Math.Max(rowWidth, (text + Values.Tab + descriptions.ElementAt(i).Value).Length);
                                                    rowWidth = Math.Min(rowWidth, 160);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    string prompt = Values.Text_Edit_Stock_Tube_Values;
                                    string itemKey = descriptions.ElementAt(rowIndex).Key;
                                    string itemValue = descriptions.ElementAt(rowIndex).Value;
                                    // A single-line editor opens with the name as label and the
                                    // current description. Null or blank results leave the
                                    // description unchanged.
                                    string newValue = global::A.a.A(prompt, null, itemKey, itemValue, 100);
                                    if (newValue != null && newValue.Trim().Length > 0)
                                    {
                                        descriptions[descriptions.ElementAt(rowIndex).Key] = newValue;
                                        newValue = descriptions.ElementAt(rowIndex).Key;
                                        while (newValue.Length < keyWidth)
                                        {
                                            newValue += Values.Space;
                                        }

                                        while (global::A.a.e(newValue) < keyWidth)
                                        {
                                            newValue += Values.Space;
                                        }

                                        rows[rowIndex] = newValue + Values.Tab + descriptions.ElementAt(rowIndex).Value;
                                        rowWidth = Math.Max(rowWidth, (newValue + Values.Tab + descriptions.ElementAt(rowIndex).Value).Length);
                                        rowWidth = Math.Min(rowWidth, 160);
                                    }
                                }
                            }
                        }
                    }

                    // rows is reused as the flattened name and description list and saved under
                    // the format key. This happens whenever editing was entered, even if nothing
                    // changed.
                    rows.Clear();
                    for (int i = 0; i < descriptions.Count; i++)
                    {
                        rows.Add(descriptions.ElementAt(i).Key);
                        rows.Add(descriptions.ElementAt(i).Value);
                    }
                    global::A.a.b(Values.MFC_Sort_ItemsFormat, rows);
                }
            }

            // A negative percentage is treated as 0.
            if (pressure < 0)
            {
                pressure = 0;
            }

            string pressureNote = Values.Text_Empty;
            double pressureFactor = 1;
            if (pressure > 0)
            {
                pressureNote = Values.Text_W_Extracted_for + global::A.a.A(pressure, 2, true) + Values.Text_PressureParenth;
                // A positive percentage p scales every total by 1 + p/100 and adds a note to the
                // header line. Example: 5 gives 1.05, so 40.0 becomes 42.0.
                pressureFactor += pressure / 100.0;
            }

            // Values.Text_PwrSysList divides the two columns in each line. The table step below
            // splits on the same value.
            string separator = Values.Text_PwrSysList;

            global::A.a.D();
            // lines[0] is the title and lines[1] the header row; every later line holds a
            // description and its total.
            List<string> lines = new List<string>
            {
                Values.MFCSchedTitle,
                Values.Space_Dash_Sched_F + separator + Values.Text_U_Title + pressureNote
            };
            // Totals merge by description, so different names with the same description share one
            // row. Example: lengths 10 and 6 with factor 1.05 give 16.8.
            Dictionary<string, double> totals = new Dictionary<string, double>();
            for (int i = 0; i < sizes.Count; i++)
            {
                if (sizeNames.ContainsKey(sizes[i]))
                {
                    List<string> _ItemList = new List<string>(sizeNames[sizes[i]]);
                    for (int j = 0; j < _ItemList.Count; j++)
                    {
                        if (lengths.ContainsKey(_ItemList[j]))
                        {
                            // Names whose accumulated value is 0 or below get no row.
                            if (lengths[_ItemList[j]] <= 0) { continue; }
                            string _Item = _ItemList[j];
                            if (descriptions.ContainsKey(_ItemList[j]))
                            {
                                _Item = descriptions[_ItemList[j]];
                                // Any column divider inside a description is replaced with
                                // Values.MFC_Continuation, so that each line still splits into
                                // exactly two parts.
                                _Item = _Item.Replace(separator, Values.MFC_Continuation);
                            }

                            if (totals.ContainsKey(_Item))
                            {
                                totals[_Item] += lengths[_ItemList[j]] * pressureFactor;
                            }
                            else
                            {
                                totals.Add(_Item, lengths[_ItemList[j]] * pressureFactor);
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < totals.Count; i++)
            {
                // Rows follow the order in which descriptions first appeared, which is size order.
                // The number is formatted by a.A and preceded by Values.MFCSchedEquals.
                lines.Add(totals.ElementAt(i).Key + separator + Values.MFCSchedEquals + global::A.a.A(totals.ElementAt(i).Value, 2, false));
            }
            if (n)
            {
                // For file output the lines go to the chosen path via a.A, followed by a second
                // a.b call on the same path.
                global::A.a.A(fileName, Values.MFCSchedTitleEnd, lines, -1, true, false);
                global::A.a.b(fileName, Values.MFCName_Item_Header_Footer_etc);
            }
            else
            {
                B_Sch1 _TheSched1 = new B_Sch1();
                // The proposed name reuses the title and the power-system suffix. The user can
                // change it in the next dialog.
                _TheSched1.prefix = Values.MFCSchedTitle + (choice == 4 ? Values.Space_Dash_Sched + scheduleSuffix + Values.Text_Angle2 : Values.Text_Empty);

                _TheSched1.prefix = global::A.a.A(Values.MFCSchedMatch, null, Values.MFCSchedName, _TheSched1.prefix, 20);
                // Null means the dialog was cancelled. A blank name shows a message; both end the
                // run before any model change.
                if (_TheSched1.prefix == null)
                {
                    return;
                }
                else if (_TheSched1.prefix.Trim() == Values.Text_Empty)
                {
                    TaskDialog.Show(Values.Text_Blank, Values.Text_NoValSent);
                    return;
                }

                _TheSched1.prefix = global::A.a.A(_TheSched1.prefix) + Values.Text_MFCMARK;

                // A schedule matching the _TheSched1.A predicate is deleted first, in its own
                // transaction.
                ViewSchedule viewSchedule = new FilteredElementCollector(Doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(_TheSched1.A);
                if (viewSchedule != null)
                {
                    using (Autodesk.Revit.DB.Transaction _Transaction = new Autodesk.Revit.DB.Transaction(Doc, Values.Text_Delete_Sched))
                    {
                        _Transaction.Start();

                        try
                        {
                            // If deletion fails, a message is shown and the method returns before
                            // Commit, leaving the transaction uncommitted.
                            Doc.Delete(viewSchedule.Id);
                        }
                        catch
                        {
                            TaskDialog.Show(Values.Text_Error, Values.Text_FailDelete);
                            return;
                        }

                        _Transaction.Commit();
                    }
                }

                global::A.a.A(new List<string> { Values.Segment_Schedule }, false, false, null, false, false);

                // After the a.A call, the schedule to fill is found with FilterFunction. If none
                // is found, the success message is shown and the header is not written.
                viewSchedule = new FilteredElementCollector(Doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(FilterFunction);
                if (viewSchedule == null)
                {
                    Autodesk.Revit.UI.TaskDialog.Show(Values.Hurray_Congrats_Title, Values.Success_Message);
                    return;
                }

                // The rename runs only when the name differs ignoring case, which avoids an empty
                // transaction.
                if (viewSchedule.Name.ToUpper() != _TheSched1.prefix.ToUpper())
                {
                    using (Autodesk.Revit.DB.Transaction _Transaction = new Autodesk.Revit.DB.Transaction(Doc, Values.Text_RenameSchedView))
                    {
                        _Transaction.Start();
                        viewSchedule.Name = _TheSched1.prefix;
                        _Transaction.Commit();
                    }
                }

                using (Autodesk.Revit.DB.Transaction _Transaction = new Autodesk.Revit.DB.Transaction(Doc, Values.Text_AddList))
                {
                    _Transaction.Start();

                    TableSectionData _TableSectionData = viewSchedule.GetTableData().GetSectionData(SectionType.Header);

                    // The header must have exactly two columns. Otherwise an error is shown and
                    // the transaction commits without changes to the table.
                    if (_TableSectionData.NumberOfColumns == 2)
                    {
                        // Row 0 is inserted when the header has no rows. Only its first cell
                        // receives the title.
                        if (0 >= _TableSectionData.NumberOfRows)
                        {
                            _TableSectionData.InsertRow(0);
                        }
                        _TableSectionData.SetCellText(0, 0, lines[0]);

                        for (int i = 1; i < lines.Count; i++)
                        {
                            // Each line is split on the column divider and padded to two parts. A
                            // null split skips the line and leaves that row's old text in place.
                            List<string> _ItemandQuantity = global::A.a.bdn(lines[i], Values.Text_PwrSysList);
                            if (_ItemandQuantity == null)
                            {
                                continue;
                            }

                            while (_ItemandQuantity.Count < 2)
                            {
                                _ItemandQuantity.Add(Values.Text_Empty);
                            }

                            // Missing rows are inserted at the line's index. From row 3 on, height
                            // and cell style are copied from the row above, so new rows match the
                            // earlier list rows.
                            if (i >= _TableSectionData.NumberOfRows)
                            {
                                _TableSectionData.InsertRow(i);
                                if (i > 2)
                                {
                                    for (int j = 0; j < _TableSectionData.NumberOfColumns; j++)
                                    {
                                        double _RowHeight = _TableSectionData.GetRowHeight(i - 1);
                                        _TableSectionData.SetRowHeight(i, _RowHeight);
                                        TableCellStyle _TableCellStyle = _TableSectionData.GetTableCellStyle(i - 1, j);
                                        if (_TableCellStyle != null)
                                        {
                                            _TableSectionData.SetCellStyle(i, j, _TableCellStyle);
                                        }
                                    }
                                }
                            }

                            _TableSectionData.SetCellText(i, 0, _ItemandQuantity[0]);

                            string _Qty = _ItemandQuantity[1];
                            // The leading Values.MFCSchedEquals marker is removed by dropping the
                            // first character of the quantity text.
                            if (_Qty.StartsWith(Values.MFCSchedEquals))
                            {
                                _Qty = _Qty.Substring(1);
                            }

                            _TableSectionData.SetCellText(i, 1, _Qty);
                        }

                        // Remove leftover rows beyond the new list.
                        for (int i = _TableSectionData.NumberOfRows - 1; i >= lines.Count; i--)
                        {
                            try
                            {
                                // Row removal runs bottom-up so that indexes stay valid, and a row
                                // that cannot be removed is left in place.
                                _TableSectionData.RemoveRow(i);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        TaskDialog.Show(Values.Text_Error, Values.Text_2ColsNot);
                    }

                    // Committed in both branches, so any rows written before an early continue are
                    // kept.
                    _Transaction.Commit();
                }
            }
        }
    }
}
