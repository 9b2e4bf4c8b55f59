/*
 * Two commands on the active Revit document and selection held by DBPUBLIC.Doc. l gathers conduits
 * from the selection or a pick, expands each through a.bdn into a group that is handled only once,
 * and asks bfn whether a member's digit-named integer parameters span more than two steps of a
 * fixed value series; it then selects the members that do. d finds electrical equipment, either
 * directly or from a sorted list of panels built from the document's circuits, and lets the user
 * choose circuits. It then either selects their elements or writes a chosen load classification
 * into matching parameters, detaching connectors around the write. Nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using DBPUBLIC = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;
using DTB = Revit.SDK.Samples.DALVAVAN.CS.conduit_SelFilter;
using WD    = System.Windows;
using CUI = Revit.SDK.Samples.DALVAVAN.CS;
using doiTuong = asa.auj;


namespace A
{
    partial class B
    {
        /// <summary>
        /// Takes no arguments and works on the current selection. Returns early when the a.bdn(21)
        /// gate fails, when picking is cancelled or yields nothing, or when no conduit is left.
        /// Otherwise it ends by reporting how many elements it selected, or that none were
        /// selected.
        /// </summary>
        public static void l()
        {



 
                // Document and selection are read from the shared DBPUBLIC.Doc, so the command
                // acts on whatever document and view are active when it runs.
                Document revitDoc = DBPUBLIC.Doc.Document;
                Selection pickedObjs = DBPUBLIC.Doc.Selection;



                // The gate is checked before any selection work, so nothing is read or changed
                // when it fails; a dialog is shown and the command stops.
                if (!global::A.a.bdn(21))
                {
                    TaskDialog.Show(doiTuong.Bw(), doiTuong.lu());
                    return;
                }


                // Only elements whose runtime type is exactly Conduit are kept from the existing
                // selection. The test is type equality, not a cast, so fittings and any other
                // element class are dropped here.
                List<ElementId> conduitIdList = new List<ElementId>();
                if (pickedObjs.GetElementIds().Count > 0)
                {
                    foreach (ElementId id in pickedObjs.GetElementIds())
                    {
                        Element ele = revitDoc.GetElement(id);
                        if (ele != null && ele.IsValidObject && ele.GetType() == typeof(Conduit))
                        {
                            conduitIdList.Add(id);
                        }
                    }
                }

                // With no conduit preselected the user is told to pick. The DTB filter passed to
                // PickObjects decides what can be picked, so picked elements are added below
                // without a further type check.
                if (conduitIdList.Count == 0)
                {
                    DTB sel = new DTB();
                    IList<Reference> pickedReferenceList = null;
                    bool flag = false;

                    TaskDialog.Show(doiTuong.Bw(), doiTuong.arl());
                    // PickObjects throws when the user cancels the pick. Any exception only sets
                    // flag, so the command ends quietly instead of failing.
                    try
                    {
                        pickedReferenceList = DBPUBLIC.Doc.Selection.PickObjects(ObjectType.Element, sel, doiTuong.aES() + global::A.a.b(doiTuong.mw()) + doiTuong.mX());
                    }
                    catch
                    {
                        flag = true;
                    }
                    if (flag || pickedReferenceList == null || pickedReferenceList.Count == 0)
                    {
                        return;
                    }
                    foreach (Reference reference in pickedReferenceList)
                    {
                        Element pickedElement = DBPUBLIC.Doc.Document.GetElement(reference);
                        conduitIdList.Add(pickedElement.Id);
                    }
                }
                if (conduitIdList.Count == 0)
                {
                    return;
                }

                // selectList collects the elements flagged for the final selection.
                // fixConduitIdList holds every element already covered by a processed group.
                // fixLineList gets one point per flagged element and is used only when it is
                // non-empty.
                List<ElementId> selectList = new List<ElementId>();
                List<ElementId> fixConduitIdList = new List<ElementId>();
                List<XYZ> fixLineList = new List<XYZ>();

                foreach (ElementId id in conduitIdList)
                {
                    // Skipping ids that already belong to a processed group means two selected
                    // conduits from the same a.bdn group are checked once, not twice.
                    if (fixConduitIdList.Contains(id))
                    {
                        continue;
                    }
                    Element selEle = revitDoc.GetElement(id);

                    // elements1 is the group that is marked as processed and searched for a
                    // conduit. elements2 is tried with two other flag combinations and falls back
                    // to elements1; its first item is the candidate checked first. If elements1 is
                    // empty the conduit is skipped, even when elements2 found something.
                    List<Element> elements1 = global::A.a.bdn(selEle, false, false, false);
                    List<Element> elements2 = global::A.a.bdn(selEle, true, true, false);
                    if (elements2 == null || elements2.Count == 0)
                    {
                        elements2 = global::A.a.bdn(selEle, false, true, false);
                    }
                    if (elements2 == null || elements2.Count == 0)
                    {
                        elements2 = elements1;
                    }
                    if (elements1 == null || elements1.Count == 0)
                    {
                        continue;
                    }
                    foreach (Element el in elements1)
                    {
                        if (!fixConduitIdList.Contains(el.Id))
                        {
                            fixConduitIdList.Add(el.Id);
                        }
                    }

                    // elements2 cannot be empty here: it was either filled by a.bdn or replaced by
                    // elements1, which has just passed the emptiness check.
                    Element firstEle = elements2[0];

                    // When the candidate is not a Conduit, the first Conduit in elements1 is used
                    // instead. If there is none, the candidate stays, and bfn still examines it if
                    // its category is conduit fitting.
                    if (firstEle.GetType() != typeof(Conduit))
                    {
                        foreach (Element el in elements1)
                        {
                            if (el.GetType() == typeof(Conduit))
                            {
                                firstEle = el;
                                break;
                            }
                        }
                    }
                    // Only a result of -1 flags the element. A result of 0 (not applicable, no
                    // matching parameters, or bounds outside the series) and a result of 1 (spread
                    // within two steps) both leave it unselected.
                    if (bfn(firstEle) < 0)
                    {
                        selectList.Add(firstEle.Id);

                        // A point is recorded only when a.d returns at least two connectors; it is
                        // built by a.B from the first two origins. An exception there is swallowed
                        // so one element cannot abort the loop, and the element stays in
                        // selectList either way.
                        List<Connector> Csub = global::A.a.d(firstEle, false);
                        if (Csub.Count > 1)
                            try
                            {
                                fixLineList.Add(global::A.a.B(Csub[0].Origin, Csub[1].Origin));
                            }
                            catch
                            {
                            }

                    }
                }
                // viewText keeps its default fragment unless points exist and the active view is a
                // floor plan or legend. In any other view the flagged elements are still selected,
                // but nothing is passed to a.A.
                string viewText = doiTuong.arM();
                if (fixLineList.Count > 0)
                {
                    if (revitDoc.ActiveView.ViewType == ViewType.FloorPlan || revitDoc.ActiveView.ViewType == ViewType.Legend)
                    {
                        viewText = doiTuong.arm();
                        XYZ offset = null;
                        // With several points the offset is derived from the point list itself.
                        // With a single point a.A is asked for an offset, given a null view, true
                        // and -10.0.
                        if (fixLineList.Count > 1)
                        {
                            offset = global::A.a.b(fixLineList);
                        }
                        else
                        {
                            offset = global::A.a.A((View)null, true, -10.0);
                        }
                        // Hands the points and offset to a.A together with 0.0, the integers 255,
                        // 0 and 0, two true flags and text fragments.
                        global::A.a.A(revitDoc, doiTuong.arN(), offset, fixLineList, 0.0, 255, 0, 0, true, true, doiTuong.F(), doiTuong.F());

                    }
                }

                // The selection is replaced even when selectList is empty, which clears whatever
                // was selected before the command ran.
                pickedObjs.SetElementIds(selectList);


                if (selectList.Count == 0)
                {
                    TaskDialog.Show(doiTuong.Bw(), doiTuong.arn());
                    return;
                }
                // The report starts with the count, so three flagged elements give a text
                // beginning with "3", followed by the fixed fragments and the view-dependent
                // viewText.
                TaskDialog.Show(doiTuong.Bw(), selectList.Count.ToString() + doiTuong.arO() + viewText + doiTuong.aro());


 
        }

        /// <summary>
        /// Rates one conduit or conduit fitting by the spread of its size-like parameters: 0 means
        /// not applicable, 1 means within tolerance, -1 means too wide. A parameter counts only if
        /// it is writable, has a positive integer value, and has a name that starts with a digit
        /// and contains one of three marker strings. The number compared is parsed from the name by
        /// a.J, not taken from the parameter value.
        /// </summary>
        public static int bfn(Element ele)
        {
            // An element passes only when its runtime type is exactly Conduit or its category id
            // equals the conduit fitting category. A null or invalid element, or any other kind of
            // element, returns 0.
            if (ele == null || !ele.IsValidObject || (ele.GetType() != typeof(Conduit) && (ele.Category == null || ele.Category.Id.Value != (int)BuiltInCategory.OST_ConduitFitting)))
            {
                return 0;
            }
            // A fixed ascending series of 24 values, in which IndexOf positions 0 to 23 measure
            // the spread. A parsed value must equal an entry exactly, because Contains and IndexOf
            // use double equality.
            List<double> intValues = new List<double> { 0.5, 0.75, 1, 1.5, 2.5, 4, 6, 10, 16, 25, 35, 50, 70, 95, 120, 150, 185, 240, 300, 400, 500, 630, 800, 1000 };
            IList<Parameter> parameterList = ele.GetOrderedParameters();
            if (parameterList == null || parameterList.Count == 0)
            {
                return 0;
            }
            // Zero means "no value yet". The first match sets minValue and later matches keep the
            // minimum. A parsed 0 would therefore be overwritten by the next match instead of
            // staying as the minimum.
            double minValue = 0;
            double maxValue = 0;

            foreach (Parameter parameter in parameterList)
            {
                if (parameter.HasValue && !parameter.IsReadOnly && parameter.StorageType == StorageType.Integer && parameter.AsInteger() > 0 && parameter.Definition != null && parameter.Definition.Name != null && parameter.Definition.Name.Length > 0)
                {
                    string name = parameter.Definition.Name;
                    if (name[0] >= '0' && name[0] <= '9' && (name.Contains(doiTuong.bG()) || name.Contains(doiTuong.bg()) || name.Contains(doiTuong.bH())))
                    {
                        double strValue = global::A.a.J(name);
                        minValue = minValue == 0 ? strValue : Math.Min(minValue, strValue);
                        maxValue = Math.Max(maxValue, strValue);
                    }
                }
            }
            if (intValues.Count < 2)
            {
                return 1;
            }
            // With no matching parameters both bounds stay 0, which is not in the series, so the
            // result is 0. The same happens when the smallest or largest parsed value is off the
            // series; values in between are not checked.
            if (!intValues.Contains(minValue) || !intValues.Contains(maxValue))
            {
                return 0;
            }
            // Example: names giving 1.5, 2.5 and 4 sit at positions 3, 4 and 5, a gap of 2, so the
            // result is 1. Names giving 1.5 and 6 sit at positions 3 and 6, a gap of 3, so the
            // result is -1. A single matching parameter gives a gap of 0 and returns 1.
            if (intValues.IndexOf(maxValue) - intValues.IndexOf(minValue) <= 2)
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Lets the user choose electrical equipment and some of its circuits, then either selects
        /// the circuits' elements or assigns one load classification to them. Every return before
        /// the classification prompt is answered leaves the document unchanged.
        /// </summary>
        public static void d(bool isCharge)
        {
            Document revitDoc = DBPUBLIC.Doc.Document;
            Selection pickedObjs = DBPUBLIC.Doc.Selection;

            Element selEle = null;
            // A single selected element is used as the equipment only if its category is
            // electrical equipment; an element without any category is also kept. Anything else,
            // or a selection of zero or several elements, falls back to the list prompt.
            if (pickedObjs.GetElementIds().Count == 1)
            {
                selEle = revitDoc.GetElement(pickedObjs.GetElementIds().ElementAt(0));
                if (selEle != null)
                {
                    if (selEle.Category != null && (selEle.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalEquipment))
                    {
                        selEle = null;
                    }
                }
            }


            if (selEle == null)
            {
                // Builds one list entry per base equipment from all electrical circuit elements.
                // An entry is made only for a proper circuit (CircuitType.Circuit) whose base
                // equipment has a string panel-name parameter and a level returned by a.I.
                ICollection<ElementId> elementIds = global::A.a.bdn(new List<BuiltInCategory> { BuiltInCategory.OST_ElectricalCircuit });


                List<string> eleNames = new List<string>();
                Dictionary<string, List<ElectricalSystem>> electricalSystemDict = new Dictionary<string, List<ElectricalSystem>>();

                int maxWidth = 10;
                foreach (ElementId id in elementIds)
                {
                    Element ele = revitDoc.GetElement(id);

                    if (ele == null || !ele.IsValidObject)
                    {
                        continue;
                    }
                    ElectricalSystem circuit = ele as ElectricalSystem;
                    if (circuit == null || !circuit.IsValidObject || circuit.CircuitType != CircuitType.Circuit || circuit == null || circuit.BaseEquipment == null)
                    {
                        continue;
                    }

                    Element baseEle = revitDoc.GetElement(circuit.BaseEquipment.Id);
                    if (baseEle == null)
                    {
                        continue;
                    }

                    Parameter param = baseEle.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME);
                    if (param == null || param.StorageType != StorageType.String)
                    {
                        continue;
                    }
                    Level level = global::A.a.I(baseEle);
                    if (level == null)
                    {
                        continue;
                    }


                    // The shown text is the panel name and the level name joined by two fragments.
                    // The equipment id is then appended, so two panels with the same name and
                    // level still get distinct keys.
                    string strValue = param.AsString() + doiTuong.No() + level.Name + doiTuong.Cc();
                    maxWidth = Math.Max(maxWidth, strValue.Length);
                    strValue += doiTuong.NP() + baseEle.Id.Value.ToString();
                    // The circuit list stored under a key is removed and re-added with the new
                    // circuit appended. eleNames holds each key once, in the order first seen,
                    // until it is sorted below.
                    List<ElectricalSystem> tempList = null;
                    if (electricalSystemDict.ContainsKey(strValue))
                    {
                        tempList = electricalSystemDict[strValue];
                        electricalSystemDict.Remove(strValue);
                    }
                    else
                    {
                        tempList = new List<ElectricalSystem>();
                    }
                    tempList.Add(circuit);
                    electricalSystemDict.Add(strValue, tempList);

                    if (!eleNames.Contains(strValue))
                    {
                        eleNames.Add(strValue);
                    }
                }

                // When no circuit in the document yields a listable equipment, a message is shown
                // and the command ends.
                if (eleNames.Count == 0)
                {
                    TaskDialog.Show(doiTuong.Bw(), doiTuong.Np());
                    return;
                }


                // Sorting must come before the prompt. The prompt answers with a string that a.j
                // turns into an index, and that index is looked up in this sorted eleNames.
                eleNames.Sort();
                List<string> selNameList = global::A.a.A(doiTuong.Oa(), eleNames, -1, null);


                if (selNameList == null || selNameList.Count < 1)
                {
                    return;
                }

                int selIndex = global::A.a.j(selNameList[0]);
                // An index outside the list, including a negative one, ends the command without a
                // message.
                if (selIndex < 0 || selIndex >= eleNames.Count)
                {
                    return;
                }

                // Every circuit under one key has the same base equipment, because the key embeds
                // that equipment's id, so the first circuit is enough to recover it.
                selEle = electricalSystemDict[eleNames[selIndex]][0].BaseEquipment;


            }


            if (selEle != null)
            {
                // The equipment's circuits come from a.A. If there are none, or none of them is
                // valid, the command stops with the same message.
                List<ElectricalSystem> electricalSystemList = global::A.a.A(selEle);
                if (electricalSystemList == null || electricalSystemList.Count == 0)
                {
                    TaskDialog.Show(doiTuong.Bw(), doiTuong.OB());
                    return;
                }

                List<string> names = new List<string>();
                Dictionary<string, ElectricalSystem> eleDic = new Dictionary<string, ElectricalSystem>();
                foreach (ElectricalSystem circuitEle in electricalSystemList)
                {
                    if (circuitEle != null && circuitEle.IsValidObject)
                    {
                        string name = circuitEle.Name;
                        // A duplicate circuit name gets doiTuong.E() appended until it is unique.
                        // This keeps names and eleDic aligned one-to-one, with names in the order
                        // of electricalSystemList.
                        while (eleDic.ContainsKey(name))
                        {
                            name += doiTuong.E();
                        }
                        names.Add(name);
                        eleDic.Add(name, circuitEle);
                    }
                }

                if (names.Count == 0)
                {
                    TaskDialog.Show(doiTuong.Bw(), doiTuong.OB());
                    return;
                }


                List<string> selNameList = null;
                // The user is asked only when there are two or more circuits. With a single
                // circuit, the fixed entry from doiTuong.d() is used instead and read by a.j like
                // any other answer.
                if (names.Count > 1)
                {
                    selNameList = global::A.a.A(doiTuong.aGw(), doiTuong.arP(), names, true, true, true);
                }
                else
                {
                    selNameList = new List<string> { doiTuong.d() };

                }
                List<ElementId> selEleIdList = new List<ElementId>();

                if (selNameList == null || selNameList.Count == 0)
                {
                    return;
                }

                // Each answer is turned into an index into names by a.j. A bad index or a missing
                // key throws, and that answer is simply skipped, so selEleIdList can end up empty.
                foreach (string str in selNameList)
                {
                    try
                    {
                        foreach (Element cirEle in eleDic[names[global::A.a.j(str)]].Elements)
                        {
                            selEleIdList.Add(cirEle.Id);
                        }
                    }
                    catch
                    {
                    }
                }


                // Choosing every circuit leads straight to mode 1, selection. For example,
                // choosing 2 of 5 circuits asks a.A for a mode: 1 selects, 2 goes on to the
                // classification step, and any other value ends without action.
                int isZerolineExported = names.Count > selNameList.Count ? 2 : 1;
                if (isZerolineExported == 2)
                {
                    isZerolineExported = global::A.a.A(doiTuong.Qw(), null, null, doiTuong.Oa(), doiTuong.arp(), null, null);
                }

                if (isZerolineExported == 1)
                {
                    // Mode 1 only replaces the selection with the gathered circuit elements;
                    // nothing in the document is written.
                    pickedObjs.SetElementIds(selEleIdList);
                    return;
                }
                if (isZerolineExported == 2)
                {
                    // The candidates are all load classification elements in the document.
                    List<Element> tmpZerolineCircuitList = new FilteredElementCollector(revitDoc).OfCategory(BuiltInCategory.OST_ElectricalLoadClassifications).ToElements().ToList();
                    if (tmpZerolineCircuitList == null)
                    {
                        TaskDialog.Show(doiTuong.Bw(), doiTuong.arQ());
                        return;
                    }

                    Dictionary<ElementId, string> eleId2eleNameDict = new Dictionary<ElementId, string>();
                    Dictionary<string, Element> zerolineCircuitDict = new Dictionary<string, Element>();
                    List<string> zerolineCircuitNameList = new List<string>();
                    // Names that are blank after trimming, compared with doiTuong.F(), are
                    // skipped, and duplicates get doiTuong.E() appended as above.
                    // eleId2eleNameDict maps each classification id to its listed name, so a
                    // parameter's current value can be turned back into a list position.
                    foreach (Element emptyLineEle in tmpZerolineCircuitList)
                    {
                        if (emptyLineEle.IsValidObject)
                        {
                            if (emptyLineEle.Name == null || emptyLineEle.Name.Trim() == doiTuong.F())
                            {
                                continue;
                            }
                            string name = emptyLineEle.Name;
                            while (zerolineCircuitDict.ContainsKey(name))
                            {
                                name += doiTuong.E();
                            }
                            zerolineCircuitDict.Add(name, emptyLineEle);
                            zerolineCircuitNameList.Add(name);

                            if (!eleId2eleNameDict.ContainsKey(emptyLineEle.Id))
                            {
                                eleId2eleNameDict.Add(emptyLineEle.Id, name);
                            }

                        }
                    }

                    if (zerolineCircuitNameList.Count == 0)
                    {
                        TaskDialog.Show(doiTuong.Bw(), doiTuong.arQ());
                        return;
                    }
                    else
                    {
                        // Sorted so that the position found below, the index returned by the
                        // prompt and the final lookup all refer to the same order.
                        zerolineCircuitNameList.Sort();
                    }
                    // selIndex becomes the entry preselected in the prompt. It stays -1 when no
                    // element already refers to a listed classification.
                    int selIndex = -1;


                    List<string> conduitNumNames = null;
                    // Pass 0 examines the circuit element itself, and pass 1 examines the element
                    // returned by a.B(conduitEle, true). The search stops at the first element and
                    // pass that yields a position.
                    foreach (ElementId id in selEleIdList)
                    {
                        Element conduitEle = revitDoc.GetElement(id);

                        if (conduitEle != null && conduitEle.IsValidObject)
                        {
                            Parameter param = null;

                            for (int i = 0; i < 2; i++)
                            {
                                Element tmpEle = conduitEle;
                                // conduitNumNames is reset on each pass and stays null on pass 0.
                                // Its null value makes the later name test fall back to the two
                                // fixed prefixes.
                                conduitNumNames = null;

                                if (i == 1)
                                {
                                    tmpEle = global::A.a.B(conduitEle, true);
                                }
                                if (tmpEle == null || !tmpEle.IsValidObject)
                                {
                                    continue;
                                }

                                ParameterSetIterator paraInterator = null;
                                if (i == 1)
                                {
                                    // On pass 1, conduitEle's integer parameters equal to 1 are
                                    // collected when the name contains the doiTuong.E() separator
                                    // and ends in a character accepted by a.A. The last separated
                                    // segment, run through a.j and written back with ToString,
                                    // must also equal itself. selNameList is reused here as
                                    // scratch, because the circuit answers it held are no longer
                                    // needed.
                                    paraInterator = conduitEle.Parameters.ForwardIterator();
                                    if (paraInterator != null)
                                    {
                                        while (paraInterator.MoveNext())
                                        {
                                            param = paraInterator.Current as Parameter;
                                            if (param != null && param.HasValue && param.StorageType == StorageType.Integer && param.AsInteger() == 1 && param.Definition != null &&
                                                param.Definition.Name != null && param.Definition.Name.Length > 2 &&
                                                param.Definition.Name.Contains(doiTuong.E()) && global::A.a.A(
                                                    param.Definition.Name[param.Definition.Name.Length - 1]))
                                            {
                                                selNameList = global::A.a.bdn(param.Definition.Name, doiTuong.E());
                                                if (selNameList[selNameList.Count - 1] == global::A.a.j(selNameList[selNameList.Count - 1]).ToString())
                                                {
                                                    conduitNumNames ??= new List<string>();
                                                    conduitNumNames.Add(param.Definition.Name);
                                                }
                                            }
                                        }
                                    }
                                }


                                // First scan: writable ElementId parameters whose data type is the
                                // load classification reference. GetDataType can throw, which
                                // leaves isCheck false. On pass 1 the name must also start with a
                                // collected name plus doiTuong.Rt(), so nothing qualifies in this
                                // scan if no names were collected.
                                paraInterator = tmpEle.Parameters.ForwardIterator();
                                if (paraInterator != null)
                                {
                                    while (paraInterator.MoveNext())
                                    {
                                        param = paraInterator.Current as Parameter;

                                        if (param != null && !param.IsReadOnly && param.StorageType == StorageType.ElementId)
                                        {
                                            InternalDefinition internalDef = param.Definition as InternalDefinition;

                                            bool isCheck = false;
                                            try
                                            {
                                                isCheck = internalDef.GetDataType() != null && internalDef.GetDataType().IsValidObject && internalDef.GetDataType().Equals(SpecTypeId.Reference.LoadClassification);
                                            }
                                            catch
                                            {

                                            }
                                            if (isCheck && i == 1)
                                            {
                                                isCheck = false;
                                                if (conduitNumNames != null)
                                                {
                                                    foreach (string name in conduitNumNames)
                                                    {
                                                        if (internalDef.Name.StartsWith(name + doiTuong.Rt()))
                                                        {
                                                            isCheck = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // The parameter's current value must be a listed
                                            // classification. Its position in the sorted list
                                            // becomes the preselection.
                                            if (isCheck && eleId2eleNameDict.ContainsKey(param.AsElementId()) && zerolineCircuitNameList.Contains(eleId2eleNameDict[param.AsElementId()]))
                                            {
                                                selIndex = zerolineCircuitNameList.IndexOf(eleId2eleNameDict[param.AsElementId()]);
                                                break;
                                            }
                                        }
                                    }
                                }


                                // The second scan matches by name instead of data type. It accepts
                                // an uppercased prefix from doiTuong.aat() or doiTuong.aaU(), or,
                                // once conduitNumNames exist, a collected name plus doiTuong.arq()
                                // or doiTuong.arR(). It runs even after the first scan found a
                                // position, so a match here replaces that position.
                                paraInterator = tmpEle.Parameters.ForwardIterator();
                                if (paraInterator != null)
                                {
                                    while (paraInterator.MoveNext())
                                    {
                                        param = paraInterator.Current as Parameter;
                                        if (param != null && !param.IsReadOnly && param.StorageType == StorageType.ElementId)
                                        {
                                            InternalDefinition internalDef = param.Definition as InternalDefinition;
                                            bool isCheck = internalDef.Name.ToUpper().StartsWith(doiTuong.aat()) || internalDef.Name.ToUpper().StartsWith(doiTuong.aaU());

                                            if (conduitNumNames != null)
                                            {
                                                isCheck = false;
                                                foreach (string name in conduitNumNames)
                                                {
                                                    if (internalDef.Name.ToUpper().StartsWith(name.ToUpper() + doiTuong.arq()) || internalDef.Name.ToUpper().StartsWith(name.ToUpper() + doiTuong.arR()))
                                                    {
                                                        isCheck = true;
                                                        break;
                                                    }
                                                }
                                            }


                                            if (isCheck && eleId2eleNameDict.ContainsKey(param.AsElementId()) && zerolineCircuitNameList.Contains(eleId2eleNameDict[param.AsElementId()]))
                                            {
                                                selIndex = zerolineCircuitNameList.IndexOf(eleId2eleNameDict[param.AsElementId()]);
                                                break;
                                            }
                                        }
                                    }
                                }

                                // A found position ends both the pass loop and the element loop,
                                // so only the first element with a match decides the preselection.
                                if (selIndex >= 0)
                                {
                                    break;
                                }
                            }
                            if (selIndex >= 0)
                            {
                                break;
                            }
                        }
                    }

                    // The prompt receives the preselected position, or -1, and returns the index
                    // the user chose. A value out of range stops the command here, before anything
                    // in the document is changed.
                    selIndex = global::A.a.A(doiTuong.aau(), zerolineCircuitNameList, selIndex);

                    if (selIndex < 0 || selIndex >= zerolineCircuitNameList.Count)
                    {
                        return;
                    }

                    Element zerolineCircuit = zerolineCircuitDict[zerolineCircuitNameList[selIndex]];


                    // Second walk over the same elements, using the same two passes and the same
                    // two matching rules. This time every matching parameter is collected whatever
                    // its current value; the Contains check keeps out a parameter already in the
                    // list.
                    foreach (ElementId id in selEleIdList)
                    {
                        Element conduitEle = revitDoc.GetElement(id);

                        if (conduitEle != null && conduitEle.IsValidObject)
                        {
                            Parameter param = null;
                            List<Parameter> changeParamList = new List<Parameter>();
                            for (int i = 0; i < 2; i++)
                            {
                                Element tmpEle = conduitEle;
                                conduitNumNames = null;
                                if (i == 1)
                                {
                                    tmpEle = global::A.a.B(conduitEle, true);
                                }

                                if (tmpEle == null || !tmpEle.IsValidObject)
                                {
                                    continue;
                                }
                                ParameterSetIterator paraInterator = null;
                                if (i == 1)
                                {
                                    paraInterator = conduitEle.Parameters.ForwardIterator();
                                    if (paraInterator != null)
                                    {
                                        while (paraInterator.MoveNext())
                                        {
                                            param = paraInterator.Current as Parameter;
                                            if (param != null && param.HasValue && param.StorageType == StorageType.Integer && param.AsInteger() == 1 && param.Definition != null &&
                                                param.Definition.Name != null && param.Definition.Name.Length > 2 &&
                                                param.Definition.Name.Contains(doiTuong.E()) && global::A.a.A(
                                                    param.Definition.Name[param.Definition.Name.Length - 1]))
                                            {
                                                selNameList = global::A.a.bdn(param.Definition.Name, doiTuong.E());
                                                if (selNameList[selNameList.Count - 1] == global::A.a.j(selNameList[selNameList.Count - 1]).ToString())
                                                {
                                                    conduitNumNames ??= new List<string>();
                                                    conduitNumNames.Add(param.Definition.Name);
                                                }
                                            }
                                        }
                                    }
                                }


                                paraInterator = tmpEle.Parameters.ForwardIterator();
                                if (paraInterator != null)
                                {
                                    while (paraInterator.MoveNext())
                                    {
                                        param = paraInterator.Current as Parameter;

                                        if (param != null && !param.IsReadOnly && param.StorageType == StorageType.ElementId)
                                        {
                                            InternalDefinition internalDef = param.Definition as InternalDefinition;
                                            bool isCheck = false;
                                            try
                                            {
                                                isCheck = internalDef.GetDataType() != null && internalDef.GetDataType().IsValidObject && internalDef.GetDataType().Equals(SpecTypeId.Reference.LoadClassification);
                                            }
                                            catch
                                            {
                                            }

                                            if (isCheck && i == 1)
                                            {
                                                isCheck = false;
                                                if (conduitNumNames != null)
                                                {
                                                    foreach (string name in conduitNumNames)
                                                    {
                                                        if (internalDef.Name.StartsWith(name + doiTuong.Rt()))
                                                        {
                                                            isCheck = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            if (isCheck && !changeParamList.Contains(param))
                                            {
                                                changeParamList.Add(param);
                                            }
                                        }
                                    }
                                }



                                paraInterator = tmpEle.Parameters.ForwardIterator();
                                if (paraInterator != null)
                                {
                                    while (paraInterator.MoveNext())
                                    {
                                        param = paraInterator.Current as Parameter;
                                        if (param != null && !param.IsReadOnly && param.StorageType == StorageType.ElementId)
                                        {
                                            InternalDefinition internalDef = param.Definition as InternalDefinition;
                                            bool isCheck = internalDef.Name.ToUpper().StartsWith(doiTuong.aat()) || internalDef.Name.ToUpper().StartsWith(doiTuong.aaU());

                                            if (conduitNumNames != null)
                                            {
                                                isCheck = false;
                                                foreach (string name in conduitNumNames)
                                                {
                                                    if (internalDef.Name.ToUpper().StartsWith(name.ToUpper() + doiTuong.arq()) || internalDef.Name.ToUpper().StartsWith(name.ToUpper() + doiTuong.arR()))
                                                    {
                                                        isCheck = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (isCheck && !changeParamList.Contains(param))
                                            {
                                                changeParamList.Add(param);
                                            }
                                        }
                                    }
                                }
                            }
                            {
                                // sub pairs each connector of the related element with the
                                // connector a.A(conn, false, false, -1.0) finds for it. The pairs
                                // let those links be restored after the parameter write.
                                Dictionary<Connector, Connector> sub = new Dictionary<Connector, Connector>();
                                {
                                    // a.B(conduitEle, false) supplies the element whose connectors
                                    // are detached. When it is missing or invalid, csub stays null
                                    // and both the detach and reattach transactions are skipped,
                                    // while the parameter write still runs.
                                    Element asub = global::A.a.B(conduitEle, false);
                                    {
                                        List<Connector> csub = null;
                                        if (asub != null && asub.IsValidObject)
                                        {
                                            csub = global::A.a.bdn(asub, false, true);
                                        }
                                        {
                                            Transaction tran = null;
                                            {
                                                FailureHandlingOptions failureHandlingOptions = null;
                                                if (csub != null)
                                                {
                                                    // Detaching is committed in its own transaction
                                                    // before the write. Each of the three transactions
                                                    // installs a.asj as its failures preprocessor. A
                                                    // connector is recorded once and disconnected only
                                                    // when a partner was found and is valid.
                                                    tran = new Transaction(revitDoc);
                                                    tran.Start(doiTuong.arr());
                                                    failureHandlingOptions = tran.GetFailureHandlingOptions();
                                                    failureHandlingOptions.SetFailuresPreprocessor(new global::A.a.asj
                                                        ());
                                                    tran.SetFailureHandlingOptions(failureHandlingOptions);

                                                    foreach (Connector conn in csub)
                                                    {
                                                        if (conn != null && conn.IsValidObject)
                                                        {
                                                            Connector subConn = global::A.a.A(conn, false, false, -1.0);
                                                            if (subConn != null && subConn.IsValidObject)
                                                            {
                                                                if (!sub.ContainsKey(conn))
                                                                {
                                                                    sub.Add(conn, subConn);
                                                                    conn.DisconnectFrom(subConn);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    tran.Commit();
                                                }
                                                // Each collected parameter is set to the chosen
                                                // classification id. A failing Set is swallowed so
                                                // the remaining parameters are still written, and
                                                // the commit keeps whatever succeeded.
                                                tran = new Transaction(revitDoc);
                                                tran.Start(doiTuong.arS());
                                                failureHandlingOptions = tran.GetFailureHandlingOptions();
                                                failureHandlingOptions.SetFailuresPreprocessor(new global::A.a.asj
                                                    ());
                                                tran.SetFailureHandlingOptions(failureHandlingOptions);
                                                foreach (Parameter changeParam in changeParamList)
                                                {
                                                    try
                                                    {
                                                        changeParam.Set(zerolineCircuit.Id);

                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                tran.Commit();
                                                // Reattaching runs only when something was detached,
                                                // in a third transaction. A failing ConnectTo is
                                                // swallowed, so a link that cannot be restored stays
                                                // disconnected after the commit. Because the three
                                                // transactions commit separately, they form separate
                                                // undo steps.
                                                if (sub.Count > 0)
                                                {
                                                    tran = new Transaction(revitDoc);
                                                    tran.Start(doiTuong.ars());
                                                    failureHandlingOptions = tran.GetFailureHandlingOptions();
                                                    failureHandlingOptions.SetFailuresPreprocessor(new global::A.a.asj
                                                        ());
                                                    tran.SetFailureHandlingOptions(failureHandlingOptions);

                                                    for (int i = 0; i < sub.Count; i++)
                                                    {
                                                        try
                                                        {
                                                            sub.ElementAt(i).Key.ConnectTo(sub.ElementAt(i).Value);

                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    tran.Commit();
                                                }
                                            }

                                        }
                                    }
                                }

                            }



                        }
                    }
                }

            }



        }









    }






}
