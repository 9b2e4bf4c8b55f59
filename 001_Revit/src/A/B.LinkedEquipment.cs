/*
 * Gathers electrical equipment load data from linked Revit models into one text record per
 * equipment instance. D first picks which link instances to read. These are the selected links
 * that hold electrical equipment, kept after a Yes/No prompt, or else every link instance in the
 * host document. For each loaded link, it pairs apparent power and current parameters by load
 * name. It then reads panel totals from built-in parameters and passes all fields, in a fixed
 * order, to a.bdn. The document and selection come from the shared V.Doc object.
 */
namespace A ;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

internal partial class B
{
    /// <summary>
    /// Returns one record per equipment instance across the chosen links, or null when none is
    /// produced. With fromSelection false, or with nothing selected, every link in the host
    /// document is read.
    /// </summary>
    public static List<string> D(bool fromSelection)
    {
        var doc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
        var selection = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;
        List<RevitLinkInstance> links = [];

        // The selection path only narrows the link set; if it adds nothing, the fallback below
        // reads all links.
        if (fromSelection && selection.GetElementIds().Count > 0)
        {
            foreach (var elementId in selection.GetElementIds())
            {
                var element = doc.GetElement(elementId);
                // Only elements in the Revit links category can be link instances, so anything
                // else selected is ignored.
                if (element == null || !element.IsValidObject || element.Category == null || element.Category.Id.Value != (long)BuiltInCategory.OST_RvtLinks)
                {
                    continue;
                }

                if (element is RevitLinkInstance rvtLinkInst && rvtLinkInst.IsValidObject)
                {
                    var rvtLinkDoc = rvtLinkInst.GetLinkDocument();
                    // GetLinkDocument is null for an unloaded link, so such links are skipped here
                    // and again in the main loop.
                    if (rvtLinkDoc != null)
                    {
                        var collector = new FilteredElementCollector(rvtLinkDoc)
                            .OfCategory(BuiltInCategory.OST_ElectricalEquipment)
                            .OfClass(typeof(FamilyInstance)
                            );

                        var elecEquips = collector.Cast<FamilyInstance>();
                        // hasEquip becomes true once any valid equipment instance exists in the
                        // link; no other data is taken from this scan.
                        bool hasEquip = false;
                        foreach (var equipInst in elecEquips)
                        {
                            element = equipInst;
                            if (element == null || !element.IsValidObject)
                            {
                                continue;
                            }

                            hasEquip = true;
                        }

                        if (hasEquip)
                        {
                            // The prompt appears only before the first link is accepted. Answering
                            // No stops the selection scan with links still empty, so the code
                            // falls back to all links in the document. Answering Yes keeps this
                            // link, and later qualifying links are added without asking.
                            if (links.Count == 0 && TaskDialog.Show(asa.auj.Bw(), asa.auj.aRa(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
                            {
                                break;
                            }

                            links.Add(rvtLinkInst);
                        }
                    }
                }
            }
        }

        // Reached when selection was not used, held no qualifying link, or the prompt was
        // declined.
        if (links.Count == 0)
        {
            var linkCollector = new FilteredElementCollector(doc)
            .OfClass(typeof(RevitLinkInstance)
            );

            foreach (var rvtLink in linkCollector.Cast<RevitLinkInstance>())
            {
                links.Add(rvtLink);
            }
        }

        var result = new List<string>();
        foreach (var link in links)
        {
            var linkDoc = link.GetLinkDocument();
            if (linkDoc != null)
            {
                var collector = new FilteredElementCollector(linkDoc)
                    .OfCategory(BuiltInCategory.OST_ElectricalEquipment)
                    .OfClass(typeof(FamilyInstance)
                    );

                var elecEquips = collector.Cast<FamilyInstance>();
                foreach (var equipInst in elecEquips)
                {
                    Element labels = equipInst;
                    if (labels == null || !labels.IsValidObject)
                    {
                        continue;
                    }

                    // Maps a load name to two slots: index 0 holds apparent power in volt-amperes
                    // and index 1 holds current in amperes, each passed through a.A with 2.
                    Dictionary<string, List<string>> label = [];

                    foreach (Parameter item in labels.Parameters)
                    {
                        // An exception while handling one parameter is swallowed by the empty
                        // catch, so only that parameter is skipped.
                        try
                        {
                            // Only parameters in the Electrical Loads group with a value above
                            // zero take part.
                            if (!item.Definition.GetGroupTypeId().Equals(GroupTypeId.ElectricalLoads) || !item.HasValue || item.AsDouble() <= 0)
                            {
                                continue;
                            }

                            // groupNumber stays -1 unless both a name suffix and the data type
                            // match, and then it selects slot 0 or slot 1.
                            int groupNumber = -1;
                            var loadValue = asa.auj.F();
                            var loadName = asa.auj.F();
                            if (item.Definition.Name.Trim().ToUpper().EndsWith(asa.auj.aRB()) || item.Definition.Name.Trim().ToUpper().EndsWith(asa.auj.aRb()))
                            {
                                if (item.Definition.GetDataType().Equals(SpecTypeId.ApparentPower))
                                {
                                    groupNumber = 0;
                                    loadValue = global::A.a.A(UnitUtils.ConvertFromInternalUnits(item.AsDouble(), UnitTypeId.VoltAmperes), 2);
                                    loadName = item.Definition.Name.Trim();
                                    // Drops the last 9 characters and trims the rest, so a
                                    // 20-character name keeps its first 11 characters. A power
                                    // parameter and a current parameter that leave the same name
                                    // share one key.
                                    loadName = loadName.Substring(0, loadName.Length - 9).Trim();
                                }
                            }

                            // The current check runs only when the power check did not already
                            // claim the parameter.
                            if (groupNumber < 0 && (item.Definition.Name.Trim().ToUpper().EndsWith(asa.auj.aRC()) || item.Definition.Name.Trim().ToUpper().EndsWith(asa.auj.aRc())))
                            {
                                if (item.Definition.GetDataType().Equals(SpecTypeId.Current))
                                {
                                    groupNumber = 1;
                                    loadValue = global::A.a.A(UnitUtils.ConvertFromInternalUnits(item.AsDouble(), UnitTypeId.Amperes), 2);
                                    loadName = item.Definition.Name.Trim();
                                    // The two accepted suffixes differ in length, so 17 characters
                                    // are cut for the aRC() form and 15 for the other.
                                    if (loadName.ToUpper().EndsWith(asa.auj.aRC()))
                                    {
                                        loadName = loadName.Substring(0, loadName.Length - 17).Trim();
                                    }
                                    else
                                    {
                                        loadName = loadName.Substring(0, loadName.Length - 15).Trim();
                                    }
                                }
                            }

                            if (groupNumber < 0)
                            {
                                continue;
                            }

                            // A later parameter with the same name and kind overwrites the earlier
                            // value in that slot.
                            if (label.ContainsKey(loadName))
                            {
                                label[loadName][groupNumber] = loadValue;
                            }
                            else
                            {
                                // New entries start with both slots at F(), so the filter below
                                // can tell which slots were filled.
                                List<string> list = [asa.auj.F(), asa.auj.F()];
                                list[groupNumber] = loadValue;
                                label.Add(loadName, list);
                            }
                        }
                        catch
                        {
                        }
                    }

                    var list1 = new List<string>();
                    for (int i = 0; i < label.Count; i++)
                    {
                        // A name is kept only when both slots were filled. Each kept entry is
                        // built from the name, the power and the current, separated by CT().
                        if (!label.ElementAt(i).Value[0].Equals(asa.auj.F()) && !label.ElementAt(i).Value[1].Equals(asa.auj.F()))
                        {
                            list1.Add(label.ElementAt(i).Key + asa.auj.CT() + label.ElementAt(i).Value[0] + asa.auj.CT() + label.ElementAt(i).Value[1]);
                        }
                    }

                    var tags = global::A.a.b(labels);
                    // Missing panel parameters fall back to 1 for the demand factor and 0 for the
                    // others, so equipment without them still yields a record.
                    double demandFactor = equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_TOTAL_DEMAND_FACTOR_PARAM)?.AsDouble() ?? 1;
                    double totalLoad = UnitUtils.ConvertFromInternalUnits(equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_TOTALLOAD_PARAM)?.AsDouble() ?? 0, UnitTypeId.VoltAmperes);
                    double estimatedLoad = UnitUtils.ConvertFromInternalUnits(equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_TOTALESTLOAD_PARAM)?.AsDouble() ?? 0, UnitTypeId.VoltAmperes);
                    double connectedCurrent = UnitUtils.ConvertFromInternalUnits(equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_TOTAL_CONNECTED_CURRENT_PARAM)?.AsDouble() ?? 0, UnitTypeId.Amperes);
                    double demandCurrent = UnitUtils.ConvertFromInternalUnits(equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_TOTAL_DEMAND_CURRENT_PARAM)?.AsDouble() ?? 0, UnitTypeId.Amperes);
                    double estimatedDemandCurrent = UnitUtils.ConvertFromInternalUnits(equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_TOTAL_ESTIMATED_DEMAND_CURRENT_PARAM)?.AsDouble() ?? 0, UnitTypeId.Amperes);
                    double mcbRating = UnitUtils.ConvertFromInternalUnits(equipInst.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_MCB_RATING_PARAM)?.AsDouble() ?? 0, UnitTypeId.Amperes);

                    // Field order is link id, equipment id, tags, estimated load, and demand
                    // factor as a percent (0.8 becomes 80, passed with 4). These are followed by
                    // connected, demand and estimated demand current, total load, MCB rating, and
                    // finally the load entries.
                    result.Add(global::A.a.bdn([link.Id.Value.ToString(), labels.Id.Value.ToString(), global::A.a.bdn(tags, asa.auj.RQ()),
                        global::A.a.A(estimatedLoad, 2), global::A.a.A(demandFactor * 100, 4), global::A.a.A(connectedCurrent, 2), global::A.a.A(demandCurrent, 2), global::A.a.A(estimatedDemandCurrent, 2), global::A.a.A(totalLoad, 2), global::A.a.A(mcbRating, 2), global::A.a.bdn(list1, asa.auj.RQ())], null));
                }
            }
        }
        // An empty result becomes null, so callers must test for null rather than an empty list.
        if (result.Count == 0)
        {
            return null;
        }

        return result;
    }
}
