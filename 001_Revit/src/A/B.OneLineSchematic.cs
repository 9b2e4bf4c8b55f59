/*
 * Draws electrical panel schemes in the open Revit model: for each chosen panel it either fills a
 * drafting view with annotation, adds wires and tags on a floor plan, or places one panel symbol
 * at points the user picks. The single method d groups circuits by panel and restores the saved
 * dialog choices from a settings file. It then asks the user for panels and families and loops
 * over the chosen panels. Each pass finds or creates the target view, works out an insert point,
 * reads a parameter mapping file and hands the collected data to helpers on a. Dialog answers,
 * view dictionaries and room caches are kept across passes, and the settings are written back only
 * on the first pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
namespace A
{
    internal partial class B
    {
        /// <summary>
        /// Runs the whole command interactively and returns quietly, with no exception, whenever
        /// the user cancels a dialog or a required view, family or panel is missing. Steps that
        /// change the model each run in their own Transaction, and nothing is committed as one
        /// unit. A return in the middle of the panel loop keeps the changes already committed for
        /// earlier panels and for earlier steps of the current one.
        /// </summary>
        public static void d()
        {
            // The code uses these raw enum casts only through their names. The panel name
            // parameter is read as text, the panel load parameter as a double, and the level
            // parameter of a plan view is compared with level names. The two categories mark the
            // tag families and the elements left in place when a drafting view is cleared.
            const BuiltInParameter panelNameParameter = (BuiltInParameter)(-1140078);
            const BuiltInParameter panelLoadParameter = (BuiltInParameter)(-1140068);
            const BuiltInParameter viewLevelParameter = (BuiltInParameter)(-1005166);
            const BuiltInCategory schemeSymbolCategory = (BuiltInCategory)(-2008057);
            const BuiltInCategory keptViewCategory = (BuiltInCategory)(-2000279);

            /// ВЫДЕЛЕНИЕ: если выбрана одна электрическая установка - использовать ЕЕ характеристики
            Autodesk.Revit.DB.Document curDoc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;

            // The selection is read once here. It is reused later for the point picks, so the same
            // Selection object serves both the panel preselection and PickPoint.
            Autodesk.Revit.UI.Selection.Selection sel = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;
            global::Autodesk.Revit.DB.Element curElement = null;
            //если выделен один элемент и он принадлежит к категории: "Электрическое оборудование" - использ его параметры
            //             в диалоге по умолчанию
            if (sel.GetElementIds().Count == 1)
            {
                curElement = curDoc.GetElement(sel.GetElementIds().ElementAt(0));

                if (curElement != null && curElement.Category != null
                    && curElement.Category.Id.Value != (long)Autodesk.Revit.DB.BuiltInCategory.OST_ElectricalEquipment)
                {
                    curElement = null;
                }
            }

            // These defaults come from asa.auj and may be replaced by the saved settings at 256.
            // The SF, STF and KSSL copies are taken before that restore, so the pt table at 483
            // always pairs names with the built-in defaults and not with the user's saved ones.
            string curDefaultFamilySymbol = asa.auj.abN();
            // настройки фильтров параметров
            string curDefaultParameter0 = asa.auj.abn();
            string curDefaultParameter1 = asa.auj.abO();
            string curDefaultParameter2 = asa.auj.aMZ();
            string curDefaultParameter3 = asa.auj.abo();
            string curDefaultParameter4 = asa.auj.abP();
            string curDefaultParameter5 = asa.auj.abp();
            string curDefaultParameter6 = asa.auj.abQ();

            string curDefaultParameterS1 = asa.auj.abq();
            string curDefaultParameterS2 = asa.auj.abR();

            string curDefaultParameterSF = curDefaultParameter0;
            string curDefaultParameterSTF = curDefaultParameterS1;
            string curDefaultParameterKSSL = curDefaultParameterS2;

            List<string> al = new List<string>();
            al.Add(curDefaultFamilySymbol);
            al.Add(curDefaultParameterS2);
            al.Add(curDefaultParameterS1);
            al.Add(curDefaultParameter0);
            al.Add(curDefaultParameter1);
            al.Add(curDefaultParameter2);
            al.Add(curDefaultParameter3);
            al.Add(curDefaultParameter4);
            al.Add(curDefaultParameter5);
            al.Add(curDefaultParameter6);
            al.Add(asa.auj.aMz());
            string curDefaultParameter7FamilySymbol = asa.auj.abr();

            // The seventh symbol name switches to ama() only when a file exists at a.C() joined
            // with amA(). Whichever name wins is appended to al last.
            if (System.IO.File.Exists(global::A.a.C() + asa.auj.amA()))
            {
                curDefaultParameter7FamilySymbol = asa.auj.ama();
            }
            al.Add(curDefaultParameter7FamilySymbol);

            List<string> ln = new List<string>();

            // Семейства обязательно должны присутствовать в проекте 
            List<List<string>> lcheckFamParams = new List<List<string>>(new List<string>[] { 
                new List<string>(){ asa.auj.BT(),curDefaultFamilySymbol },
                            new List<string>(){ asa.auj.BQ(),curDefaultParameter3 },
                            new List<string>(){ asa.auj.BQ(),curDefaultParameter4 },
                            new List<string>(){ asa.auj.BS(),curDefaultParameter5 }
            });
            // For each pair the first Family with exactly that name is taken. When found, its type
            // ids are counted and only FamilySymbol elements count. If the count is below a.j of
            // the family name, the guarded default moves from al to ln. Example: a.j gives 3 and
            // the family has 2 symbols, so curDefaultParameter3 moves. A family that is missing
            // altogether moves nothing.
            foreach (List<string> lcf in lcheckFamParams)
            {
                Family fam = new FilteredElementCollector(curDoc).OfClass(typeof(Family)).FirstOrDefault(
                 f => f.Name == lcf[0]) as Family;
                if (fam != null)
                {
                    //проверяем наличие типоразмера если нужно
                    ICollection<ElementId> fss = fam.GetFamilySymbolIds();
                    int tCount = 0;
                    foreach (ElementId fsId in fss)
                    {
                        Element curFS = curDoc.GetElement(fsId);
                        if (curFS is FamilySymbol)
                        {
                            tCount++;
                        }
                    }
                    if (tCount < global::A.a.j(lcf[0]))
                    {
                        ln.Add(lcf[1]);
                        al.Remove(lcf[1]);
                    }
                }
            }
            // al and ln go to the same a.A overload and differ only in the last flag. ln is passed
            // only when at least one family fell short of its type count.
            if (al.Count > 0) global::A.a.A(al, true, true, null, false, false);

            if (ln.Count > 0)
            {
                global::A.a.A(ln, true, true, null, false, true);
            }

            // виды: активный, открытые, чертежные
            Autodesk.Revit.DB.View targetView = null;
            Autodesk.Revit.DB.View planView = null;
            Autodesk.Revit.DB.View activeView = curDoc.ActiveView;
            Autodesk.Revit.DB.View draftingView = null;
            List<ElementId> openViewIds = new List<ElementId>();
            foreach (UIView openUiView in Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.GetOpenUIViews())
            {
                openViewIds.Add(openUiView.ViewId);
            }
            // With the project browser active, the open views are scanned in the order Revit
            // returns them, and the first drafting or floor plan view ends the scan. If the first
            // such view is a plan, a drafting view opened later is never looked at, and the
            // reverse also holds.
            if (curDoc.ActiveView.ViewType == ViewType.ProjectBrowser)
            {
                foreach (ElementId openViewId in openViewIds)
                {
                    Element openViewElement = curDoc.GetElement(openViewId);
                    if (openViewElement != null)
                    {
                        Autodesk.Revit.DB.View openView = openViewElement as Autodesk.Revit.DB.View;
                        if (openView.ViewType == ViewType.DraftingView)
                        {
                            draftingView = openView;
                            break;
                        }
                        if (openView.ViewType == ViewType.FloorPlan)
                        {
                            activeView = openView;
                            break;
                        }
                    }
                }
            }
            // An active drafting view always becomes draftingView. The dialog later preselects it
            // when its name matches the scheme view name of the panel.
            if (curDoc.ActiveView.ViewType == ViewType.DraftingView)
            {
                draftingView = curDoc.ActiveView;
            }

            // These dictionaries and name lists are created once, outside the panel loop, and are
            // never cleared. Plan and drafting entries found for one panel are still present when
            // later panels are handled.
            Dictionary<string, Autodesk.Revit.DB.View> viewsByName = null;
            Dictionary<string, Autodesk.Revit.DB.View> planViewsByName = new Dictionary<string, Autodesk.Revit.DB.View>();
            Dictionary<string, Autodesk.Revit.DB.View> draftingViewsByName = new Dictionary<string, Autodesk.Revit.DB.View>();
            List<string> planViewNames = new List<string>();
            List<string> draftingViewNames = new List<string>();
            Autodesk.Revit.DB.View schemeView = null;

            // щиты по цепям
            ICollection<ElementId> circuitIds = global::A.a.bdn(new List<BuiltInCategory>() { BuiltInCategory.OST_ElectricalCircuit });
            List<string> panelNames = new List<string>();
            Dictionary<string, List<ElectricalSystem>> circuitsByPanel = new Dictionary<string, List<ElectricalSystem>>();
            Dictionary<ElementId, string> panelKeyById = new Dictionary<ElementId, string>();
            foreach (ElementId circuitId in circuitIds)
            {
                Element circuitElement = curDoc.GetElement(circuitId);
                if (circuitElement != null && circuitElement.IsValidObject)
                {
                    ElectricalSystem circuit = circuitElement as ElectricalSystem;
                    if (circuit != null && circuit.IsValidObject)
                    {
                        if (circuit.CircuitType == CircuitType.Circuit || circuit.CircuitType == CircuitType.Spare)
                        {
                            if (circuit.BaseEquipment != null)
                            {
                                Element panel = curDoc.GetElement(circuit.BaseEquipment.Id);
                                if (panel != null)
                                {
                                    Parameter panelNameParam = panel.get_Parameter(panelNameParameter);
                                    if (panelNameParam != null && panelNameParam.StorageType == StorageType.String)
                                    {
                                        Level panelLevel = global::A.a.I(panel);
                                        if (panelLevel != null)
                                        {
                                            string panelKey = panelNameParam.AsString() + asa.auj.No() + panelLevel.Name + asa.auj.Cc();
                                            panelKey = panelKey + asa.auj.NP() + panel.Id.Value.ToString();
                                            // Taking the list out and adding it back under the
                                            // same key keeps one list object per panel, so every
                                            // circuit of a panel ends up in the same list.
                                            List<ElectricalSystem> panelCircuitList = null;
                                            if (circuitsByPanel.ContainsKey(panelKey))
                                            {
                                                panelCircuitList = circuitsByPanel[panelKey];
                                                circuitsByPanel.Remove(panelKey);
                                            }
                                            else
                                            {
                                                panelCircuitList = new List<ElectricalSystem>();
                                            }
                                            panelCircuitList.Add(circuit);
                                            circuitsByPanel.Add(panelKey, panelCircuitList);
                                            // panelKeyById keeps the first key seen for each panel
                                            // id. Because the key contains that id, a panel always
                                            // gets the same key anyway.
                                            if (!panelKeyById.ContainsKey(panel.Id))
                                            {
                                                panelKeyById.Add(panel.Id, panelKey);
                                            }
                                            if (!panelNames.Contains(panelKey))
                                            {
                                                panelNames.Add(panelKey);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (panelNames.Count > 0 && curElement != null && panelKeyById.ContainsKey(curElement.Id))
            {
                panelNames.Clear();
                panelNames.Add(panelKeyById[curElement.Id]);
            }
            else
            {
                curElement = null;
            }

            // проверка наличия не менее хотя бы одного щита
            if (panelNames.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.Np());
                return;
            }

            // Start values used when no settings file is read: drafting mode 0, scale 50, point
            // size 1.5, room length 1200, first panel selected. The dialog indexes start at 0, so
            // the first family in each list is preselected.
            int ppIndexParameter0 = 0;
            int ppIndexFamilySymbol = 0;
            int ppIndexParameter3 = 0;
            int ppIndexParameter5 = 0;
            int ppIndexParameter6 = 0;
            int ppIndexParameterS1 = 0;
            int ppIndexParameterS2 = 0;
            int schemeMode = 0;
            int viewScale = 50;
            int viewIndex = 0;
            int Flag_AM_RS = 0;
            int flagClearRows = 1;
            int schemeKind = 1;
            double currPointLetter = 1.5;
            int schemeOption = 1;
            double currLengthRoom = 1200;
            int lastPanelIndex = 0;
            List<int> selectedPanelIndexes = new List<int>() { 0 };
            // The settings folder comes from a.B(true). An empty path turns off reading and
            // writing of both the settings file and the mapping file.
            string paramfilefolderpath = global::A.a.B(true);
            //чтение из резерва
            if (paramfilefolderpath.Length > 0)
            {
                // Slots are restored by position, and a shorter file restores only its leading
                // slots. Example: a file of 10 lines sets slots 0 to 9 (families, mode, scale and
                // view index) and leaves the clear flag, kind, point size, option, room length,
                // panel indexes and Flag_AM_RS at their start values.
                List<string> curSavedValues = global::A.a.g(paramfilefolderpath + asa.auj.amB());
                if (curSavedValues != null)
                {
                    if (curSavedValues.Count > 0) curDefaultFamilySymbol = curSavedValues[0];
                    if (curSavedValues.Count > 1) curDefaultParameter0 = curSavedValues[1];
                    if (curSavedValues.Count > 2) curDefaultParameter3 = curSavedValues[2];
                    if (curSavedValues.Count > 3) curDefaultParameter5 = curSavedValues[3];
                    if (curSavedValues.Count > 4) curDefaultParameter6 = curSavedValues[4];
                    if (curSavedValues.Count > 5) curDefaultParameterS1 = curSavedValues[5];
                    if (curSavedValues.Count > 6) curDefaultParameterS2 = curSavedValues[6];
                    if (curSavedValues.Count > 7) schemeMode = global::A.a.j(curSavedValues[7]);
                    if (curSavedValues.Count > 8) viewScale = global::A.a.j(curSavedValues[8]);
                    if (curSavedValues.Count > 9) viewIndex = global::A.a.j(curSavedValues[9]);
                    if (curSavedValues.Count > 10) flagClearRows = global::A.a.j(curSavedValues[10]);
                    if (curSavedValues.Count > 11) schemeKind = global::A.a.j(curSavedValues[11]);
                    if (curSavedValues.Count > 12) currPointLetter = global::A.a.J(curSavedValues[12]);
                    if (curSavedValues.Count > 13) schemeOption = global::A.a.j(curSavedValues[13]);
                    if (curSavedValues.Count > 14) currLengthRoom = global::A.a.J(curSavedValues[14]);
                    if (curSavedValues.Count > 15)
                    {
                        lastPanelIndex = global::A.a.j(curSavedValues[15]);
                        List<string> curSavedIndexes = global::A.a.bdn(curSavedValues[15], asa.auj.E());
                        selectedPanelIndexes = new List<int>();
                        foreach (string curValueRezInt in curSavedIndexes)
                        {
                            selectedPanelIndexes.Add(global::A.a.j(curValueRezInt));
                        }
                    }
                    if (curSavedValues.Count > 16) Flag_AM_RS = global::A.a.j(curSavedValues[16]);
                }
            }

            // выбор щитов
            panelNames.Sort();
            // A preselected panel skips the dialog and is processed as index 0 of the narrowed
            // list.
            if (curElement != null && panelNames.Count == 1)
            {
                selectedPanelIndexes = new List<int>() { 0 };
            }
            else
            {
                // The dialog returns its choices as text that a.j turns into indexes into the
                // sorted panelNames. A null or empty answer ends the command.
                List<string> chosenPanels = global::A.a.A(asa.auj.amb(), asa.auj.amC(), panelNames, true, false, true, lastPanelIndex, selectedPanelIndexes);
                if (chosenPanels == null || chosenPanels.Count == 0)
                {
                    return;
                }
                selectedPanelIndexes = new List<int>();
                foreach (string chosenPanel in chosenPanels)
                {
                    selectedPanelIndexes.Add(global::A.a.j(chosenPanel));
                }
            }
            // Choosing several panels forces drafting mode, whatever mode was saved. Plan mode,
            // manual picking and the chain option are tied to a single panel further down.
            if (selectedPanelIndexes.Count > 1)
            {
                schemeMode = 0;
            }

            // These caches live outside the loop and are filled by the helpers during manual
            // placement, so results for one panel stay available to the next.
            Dictionary<ElementId, List<string>> dicRooms = new Dictionary<ElementId, List<string>>();
            Dictionary<ElementId, bool> dicRHWC = new Dictionary<ElementId, bool>();
            // allPanelNames is a fixed copy of the sorted list, and the selected indexes are
            // resolved against it for every pass.
            List<string> allPanelNames = new List<string>(panelNames);
            List<string> dialogResultValues = null;

            for (int panelLoop = 0; panelLoop < selectedPanelIndexes.Count; panelLoop++)
            {
                targetView = null;
                // A negative index ends the whole command, including any panels that were not yet
                // processed.
                int panelIndex = selectedPanelIndexes[panelLoop];
                lastPanelIndex = panelIndex;
                if (panelIndex < 0)
                {
                    return;
                }
                string panelKey = allPanelNames[panelIndex];
                // The scheme view name is built from the panel key. The key is cut at the first
                // kj() piece and then at the first m() piece, prefixed with abl() and passed
                // through a.A. The same expression is reused at 804 when the view is renamed.
                string schemeViewName = global::A.a.A(asa.auj.abl() + global::A.a.bdn(global::A.a.bdn(panelKey, asa.auj.kj())[0], asa.auj.m())[0]);
                // Every list in circuitsByPanel holds at least one circuit by construction, so the
                // first circuit's base equipment is always this panel.
                Element panelElement = curDoc.GetElement(circuitsByPanel[panelKey][0].BaseEquipment.Id);

                List<ElectricalSystem> panelCircuits = circuitsByPanel[panelKey];
                // panelPhases is used only at 1264, where a value above 1 becomes part of the
                // symbol type suffix.
                int panelPhases = Convert.ToInt32(global::A.a.A(panelElement.Id, false, 0d, 1, asa.auj.F(), asa.auj.F(), -1));
                global::A.a.I(panelElement);

                // план уровня щита
                if (activeView.ViewType == ViewType.FloorPlan)
                {
                    Parameter activeLevelParam = activeView.get_Parameter(viewLevelParameter);
                    Level activeLevel = null;
                    if (activeLevelParam != null && activeLevelParam.AsString().Trim().Length > 0)
                    {
                        activeLevel = new FilteredElementCollector(curDoc).OfClass(typeof(Level)).FirstOrDefault(
                            lv => lv.Name == activeLevelParam.AsString()) as Level;
                    }
                    if (activeLevel != null && activeLevel.Id.Equals(global::A.a.i(panelElement)))
                    {
                        planView = activeView;
                    }
                }
                // Every floor plan on the panel's level is collected by name, together with any
                // drafting view whose name equals the computed scheme view name. The first view
                // with a given name wins.
                FilteredElementCollector viewCollector = new FilteredElementCollector(curDoc);
                viewCollector.OfClass(typeof(Autodesk.Revit.DB.View));
                foreach (Autodesk.Revit.DB.View curView in viewCollector.Cast<Autodesk.Revit.DB.View>().ToList())
                {
                    if (curView != null && curView.ViewType == ViewType.FloorPlan)
                    {
                        Parameter levelParam = curView.get_Parameter(viewLevelParameter);
                        Level viewLevel = null;
                        if (levelParam != null && levelParam.AsString().Trim().Length > 0)
                        {
                            viewLevel = new FilteredElementCollector(curDoc).OfClass(typeof(Level)).FirstOrDefault(
                                lv => lv.Name == levelParam.AsString()) as Level;
                        }
                        if (viewLevel != null && viewLevel.Id.Equals(global::A.a.i(panelElement)) && !planViewsByName.ContainsKey(curView.Name))
                        {
                            planViewsByName.Add(curView.Name, curView);
                            planViewNames.Add(curView.Name);
                        }
                    }
                    else if (curView != null && curView.ViewType == ViewType.DraftingView && curView.Name.Equals(schemeViewName) && !draftingViewsByName.ContainsKey(curView.Name))
                    {
                        draftingViewsByName.Add(curView.Name, curView);
                        draftingViewNames.Add(curView.Name);
                    }
                }
                if (planViewNames.Count > 1) planViewNames.Sort();
                if (draftingViewNames.Count > 1) draftingViewNames.Sort();
                // When no drafting view has the scheme name yet, that name is still offered in the
                // dialog list. The view itself is created at 785.
                if (draftingViewNames.Count == 0) draftingViewNames.Add(schemeViewName);

                // цепи щита, резервные - в конце
                Dictionary<string, ElectricalSystem> circuitsByName = new Dictionary<string, ElectricalSystem>();
                List<string> circuitNames = new List<string>();
                int spareCount = 0;
                foreach (ElectricalSystem circuit in panelCircuits)
                {
                    if (circuit.IsValidObject && circuit.CircuitType != CircuitType.Spare)
                    {
                        string circuitName = circuit.Name;
                        while (circuitsByName.ContainsKey(circuitName)) circuitName += asa.auj.E();
                        circuitNames.Add(circuitName);
                        circuitsByName.Add(circuitName, circuit);
                    }
                }
                circuitNames = global::A.a.A(circuitNames);
                List<string> spareNames = new List<string>();
                foreach (ElectricalSystem circuit in panelCircuits)
                {
                    if (circuit.IsValidObject && circuit.CircuitType == CircuitType.Spare)
                    {
                        spareCount++;
                        string circuitName = circuit.Name;
                        while (circuitsByName.ContainsKey(circuitName)) circuitName += asa.auj.E();
                        spareNames.Add(circuitName);
                        circuitsByName.Add(circuitName, circuit);
                    }
                }
                if (spareNames.Count > 1) spareNames = global::A.a.A(spareNames);
                if (spareNames.Count > 0) circuitNames.AddRange(spareNames);

                // семейства аннотаций и марок
                Dictionary<string, List<string>> annotationTypes = new Dictionary<string, List<string>>();
                Dictionary<string, List<string>> tagTypes = new Dictionary<string, List<string>>();
                List<string> annotationFamilies = new List<string>();
                List<string> tagFamilies = new List<string>();
                List<string> otherFamilies = new List<string>();
                List<ElementFilter> categoryFilters = new List<ElementFilter>();
                global::A.a.A(BuiltInCategory.OST_GenericAnnotation);
                global::A.a.A(schemeSymbolCategory);
                categoryFilters.Add(new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation));
                categoryFilters.Add(new ElementCategoryFilter(schemeSymbolCategory));
                LogicalOrFilter familyFilter = new LogicalOrFilter(categoryFilters);
                // The collector is not limited to types, so instances also pass the filter. An
                // instance keeps the F() value as its family name and fails the first test at 431.
                // Only ElementType objects with a usable name are recorded.
                foreach (Element curElem in new FilteredElementCollector(curDoc).WherePasses(familyFilter))
                {
                    string famName = asa.auj.F();
                    if (curElem != null)
                    {
                        ElementType curET = curElem as ElementType;
                        if (curET != null)
                        {
                            famName = curET.FamilyName;
                        }
                    }
                    if (famName != asa.auj.F() && famName != null && curElem != null && curElem.IsValidObject
                        && curElem.Name != null && curElem.Name.Trim() != asa.auj.F())
                    {
                        // Elements whose category value, read through a.D, equals the tag category
                        // go to the tag lists. Everything else is treated as annotation.
                        if ((long)global::A.a.D(curElem) == (long)schemeSymbolCategory)
                        {
                            if (tagFamilies.Contains(famName) == false) tagFamilies.Add(famName);
                            List<string> curTName = null;
                            if (tagTypes.ContainsKey(famName))
                            {
                                curTName = tagTypes[famName];
                                tagTypes.Remove(famName);
                            }
                            else
                            {
                                curTName = new List<string>();
                            }
                            if (curTName.Contains(curElem.Name) == false) curTName.Add(curElem.Name);
                            tagTypes.Add(famName, curTName);
                        }
                        else
                        {
                            List<string> curTName = null;
                            if (annotationTypes.ContainsKey(famName))
                            {
                                curTName = annotationTypes[famName];
                                annotationTypes.Remove(famName);
                            }
                            else
                            {
                                curTName = new List<string>();
                            }
                            if (curTName.Contains(curElem.Name) == false) curTName.Add(curElem.Name);
                            annotationTypes.Add(famName, curTName);
                            // Annotation families whose first four characters, lowercased, equal
                            // amc() go to annotationFamilies. Shorter or other names go to
                            // otherFamilies. The type names are recorded in both cases.
                            if (famName.Length >= 4 && famName.Substring(0, 4).ToLower() == asa.auj.amc())
                            {
                                if (annotationFamilies.Contains(famName) == false) annotationFamilies.Add(famName);
                            }
                            else if (otherFamilies.Contains(famName) == false)
                            {
                                otherFamilies.Add(famName);
                            }
                        }
                    }
                }

                // проверка наличия не менее хотя бы одного необходимого семейства
                if (annotationFamilies.Count == 0 && otherFamilies.Count == 0)
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.amD());
                    return;
                }

                // Each pair holds an alternative family name and the built-in default of the same
                // role. The defaults are SF for the first three pairs, STF for the next two and
                // KSSL for the last.
                List<List<string>> pt = new List<List<string>>(new List<string>[] { 
                    new List<string>{asa.auj.amd(), curDefaultParameterSF},
                    new List<string>{asa.auj.amE(), curDefaultParameterSF},
                    new List<string>{asa.auj.ame(), curDefaultParameterSF},
                    new List<string>{asa.auj.amF(), curDefaultParameterSTF},
                    new List<string>{asa.auj.amf(), curDefaultParameterSTF},
                    new List<string>{asa.auj.amG(), curDefaultParameterKSSL}});

                foreach (List<string> funt in pt)
                {
                    // When both names of a pair are present, the alternative is removed from the
                    // list. If the user's current choice was that alternative, the next lines
                    // redirect it to the default so the index lookup at 505 still finds a family.
                    // Example: current parameter 0 is the removed name, starts with amg() and the
                    // default is present, so parameter 0 becomes the default.
                    if (annotationFamilies.Count > 0 && annotationFamilies.Contains(funt[0]) && annotationFamilies.Contains(funt[1])) annotationFamilies.Remove(funt[0]);
                    if (funt[0].StartsWith(asa.auj.amg()) && curDefaultParameter0.Equals(funt[0]) && annotationFamilies.Contains(funt[1])) curDefaultParameter0 = funt[1];
                    if (funt[0].StartsWith(asa.auj.amH()) && curDefaultParameterS1.Equals(funt[0]) && annotationFamilies.Contains(funt[1])) curDefaultParameterS1 = funt[1];
                    if (funt[0].StartsWith(asa.auj.amh()) && curDefaultParameterS2.Equals(funt[0]) && annotationFamilies.Contains(funt[1])) curDefaultParameterS2 = funt[1];
                }

                // The resulting order is the prefixed annotation families sorted, then the other
                // families sorted and appended, then tag families sorted on their own. The dialog
                // indexes and the saved settings refer to this order.
                if (annotationFamilies.Count > 0) annotationFamilies.Sort();
                if (tagFamilies.Count > 0) tagFamilies.Sort();
                if (otherFamilies.Count > 0) otherFamilies.Sort();
                foreach (string otherFamily in otherFamilies) annotationFamilies.Add(otherFamily);

                // порядковые номера для запуска диалога
                List<List<string>> rows = new List<List<string>>();
                if (tagFamilies.Contains(curDefaultFamilySymbol)) ppIndexFamilySymbol = tagFamilies.IndexOf(curDefaultFamilySymbol);
                if (annotationFamilies.Contains(curDefaultParameter0)) ppIndexParameter0 = annotationFamilies.IndexOf(curDefaultParameter0);
                if (annotationFamilies.Contains(curDefaultParameter3)) ppIndexParameter3 = annotationFamilies.IndexOf(curDefaultParameter3);
                if (annotationFamilies.Contains(curDefaultParameter5)) ppIndexParameter5 = annotationFamilies.IndexOf(curDefaultParameter5);
                if (annotationFamilies.Contains(curDefaultParameter6)) ppIndexParameter6 = annotationFamilies.IndexOf(curDefaultParameter6);
                if (annotationFamilies.Contains(curDefaultParameterS1)) ppIndexParameterS1 = annotationFamilies.IndexOf(curDefaultParameterS1);
                if (annotationFamilies.Contains(curDefaultParameterS2)) ppIndexParameterS2 = annotationFamilies.IndexOf(curDefaultParameterS2);

                List<string> dialogValues = null;
                bool manualPlacement = false;
                bool repeatDialog = true;
                // вызов диалога
                while (repeatDialog)
                {
                    repeatDialog = false;
                    int firstIndex = ppIndexParameter0;
                    int tagMode = schemeMode;
                    // With no tag families, tagMode -1 is passed instead of the real mode.
                    // schemeMode itself is not changed here.
                    if (tagFamilies.Count == 0)
                    {
                        tagMode = -1;
                    }
                    List<string> firstList = null;
                    List<string> viewNames = null;
                    // In drafting mode the first list is the annotation families and the view list
                    // is the drafting names. In plan mode they are the tag families and the plans
                    // on the panel's level. The currently open view of that kind is preselected
                    // when its name is in the list.
                    if (schemeMode == 0)
                    {
                        firstList = new List<string>(annotationFamilies);
                        viewNames = draftingViewNames;
                        if (draftingView != null && viewNames.Contains(draftingView.Name))
                        {
                            viewIndex = viewNames.IndexOf(draftingView.Name);
                        }
                    }
                    else if (schemeMode == 1)
                    {
                        firstList = new List<string>(tagFamilies);
                        firstIndex = ppIndexFamilySymbol;
                        viewNames = planViewNames;
                        if (planView != null && viewNames.Contains(planView.Name))
                        {
                            viewIndex = viewNames.IndexOf(planView.Name);
                        }
                    }
                    // The dialog is told with 1 or 0 whether a mapping file exists in the settings
                    // folder.
                    int hasSavedMapping = 0;
                    if (paramfilefolderpath.Length > 0 && new FileInfo(paramfilefolderpath + asa.auj.XW()).Exists)
                    {
                        hasSavedMapping = 1;
                    }
                    // The dialog is shown on the first pass or when the last answer carried the
                    // qg() command. Otherwise later panels reuse the first panel's answer without
                    // asking again.
                    if (dialogResultValues == null || (dialogResultValues.Count == 11 && dialogResultValues[10] == asa.auj.qg()))
                    {
                        dialogResultValues = global::A.a.A(firstList, annotationFamilies, firstIndex, ppIndexParameter3, ppIndexParameter5, ppIndexParameter6,
                            ppIndexParameterS1, ppIndexParameterS2, tagMode, viewNames, viewIndex, currPointLetter, hasSavedMapping, selectedPanelIndexes.Count == 1, Flag_AM_RS);
                    }
                    // An answer with fewer than 10 values counts as a cancel and ends the command.
                    if (dialogResultValues == null || dialogResultValues.Count < 10)
                    {
                        return;
                    }
                    // Slots 0 to 9 are read back into the indexes and modes. Slot 0 means the tag
                    // family in plan mode and the annotation family in drafting mode. Slot 8 can
                    // switch the mode chosen earlier.
                    dialogValues = new List<string>(dialogResultValues);
                    if (schemeMode == 1)
                    {
                        ppIndexFamilySymbol = global::A.a.j(dialogValues[0]);
                    }
                    else
                    {
                        ppIndexParameter0 = global::A.a.j(dialogValues[0]);
                    }
                    ppIndexParameter3 = global::A.a.j(dialogValues[1]);
                    ppIndexParameter5 = global::A.a.j(dialogValues[2]);
                    ppIndexParameter6 = global::A.a.j(dialogValues[3]);
                    ppIndexParameterS1 = global::A.a.j(dialogValues[4]);
                    ppIndexParameterS2 = global::A.a.j(dialogValues[5]);
                    viewIndex = global::A.a.j(dialogValues[6]);
                    currPointLetter = global::A.a.J(dialogValues[7]);
                    schemeMode = global::A.a.j(dialogValues[8]);
                    Flag_AM_RS = global::A.a.j(dialogValues[9]);

                    string dialogCommand = asa.auj.F();
                    if (dialogValues.Count == 11)
                    {
                        dialogCommand = dialogValues[10];
                    }
                    // On the first panel the qg() command reruns the dialog. If a mapping file
                    // exists, the user is asked what to do: answer 2 deletes it, and answer 1
                    // copies the backup file over it when the backup exists. A failed copy shows a
                    // message with both paths and the dialog still reruns.
                    if (dialogCommand == asa.auj.qg() && panelLoop == 0)
                    {
                        repeatDialog = true;
                        if (paramfilefolderpath.Length > 0)
                        {
                            FileInfo mappingFile = new FileInfo(paramfilefolderpath + asa.auj.XW());
                            FileInfo mappingBackupFile = new FileInfo(paramfilefolderpath + asa.auj.amI());
                            if (mappingFile.Exists)
                            {
                                int answer = global::A.a.A(asa.auj.ami(), asa.auj.ami(), asa.auj.amJ(), asa.auj.amj(), asa.auj.amK(), (string)null, (string)null);
                                if (answer == 2)
                                {
                                    mappingFile.Delete();
                                }
                                if (answer == 1 && mappingBackupFile.Exists)
                                {
                                    try
                                    {
                                        System.IO.File.Copy(paramfilefolderpath + asa.auj.amI(), paramfilefolderpath + asa.auj.XW(), true);
                                    }
                                    catch
                                    {
                                        TaskDialog.Show(asa.auj.Bw(), asa.auj.amk() + paramfilefolderpath + asa.auj.amL() + paramfilefolderpath + asa.auj.XW());
                                    }
                                }
                            }
                        }
                    }
                    else if (dialogCommand == asa.auj.qG())
                    {
                        manualPlacement = true;
                    }
                }

                // When a.bdn(19) is false the command shows a message and stops. a.bdn(23) only
                // clears Flag_AM_RS when it is false, and the run goes on.
                if (!global::A.a.bdn(19))
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                    return;
                }
                if (Flag_AM_RS == 1 && selectedPanelIndexes.Count == 1 && !global::A.a.bdn(23))
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                    Flag_AM_RS = 0;
                }
                // rows comes from a.A on the panel. Its first row is the header that overrides
                // scheme kind, clear flag, option, room length and scale.
                rows = global::A.a.A(panelElement, true, (List<List<string>>)null);

                // на плане резервные цепи не показываем
                if (schemeMode == 1 && spareCount > 0)
                {
                    int removedCount = 0;
                    for (int k = circuitNames.Count - 1; k >= 0; k--)
                    {
                        if (circuitsByName.ContainsKey(circuitNames[k]))
                        {
                            ElectricalSystem spareCircuit = circuitsByName[circuitNames[k]];
                            if (spareCircuit.IsValidObject && spareCircuit.CircuitType == CircuitType.Spare)
                            {
                                circuitsByName.Remove(circuitNames[k]);
                                circuitNames.RemoveAt(k);
                                removedCount++;
                            }
                        }
                    }
                    spareCount = removedCount * -1;
                }
                // An empty result from a.A shows a message and ends the command, even when earlier
                // panels are already done.
                if (rows == null || rows.Count == 0)
                {
                    TaskDialog.Show(asa.auj.Hi(), asa.auj.aml());
                    return;
                }
                // The header row is copied and taken out of rows. A data row loses its last cell
                // when that cell is longer than six characters and starts with SE().
                List<string> headerRow = new List<string>(rows[0]);
                rows.RemoveAt(0);
                for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                {
                    List<string> row = rows[rowIndex];
                    if (row[row.Count - 1].Length > 6 && row[row.Count - 1].StartsWith(asa.auj.SE()))
                    {
                        row.RemoveAt(row.Count - 1);
                    }
                }
                // Header cells 0, 5, 6, 7 and 8 set kind, clear flag, option, room length and
                // scale. Cells 1 to 4 and 11 to 13 are passed through a.j or a.J and the results
                // are discarded. The header must hold at least 14 cells.
                schemeKind = global::A.a.j(headerRow[0]);
                global::A.a.j(headerRow[1]);
                global::A.a.j(headerRow[2]);
                global::A.a.j(headerRow[3]);
                global::A.a.J(headerRow[4]);
                flagClearRows = global::A.a.j(headerRow[5]);
                schemeOption = global::A.a.j(headerRow[6]);
                currLengthRoom = global::A.a.J(headerRow[7]);
                viewScale = global::A.a.j(headerRow[8]);
                global::A.a.J(headerRow[11]);
                global::A.a.J(headerRow[12]);
                global::A.a.J(headerRow[13]);
                if (flagClearRows == 1)
                {
                    rows.Clear();
                }
                // With several panels, schemeView is reset on each pass, so each panel looks up or
                // creates its own drafting view by name.
                if (selectedPanelIndexes.Count > 1)
                {
                    schemeView = null;
                }
                // A view picked in the dialog is used only for a single panel, and only when
                // viewIndex is in range and the name is in the dictionary. Otherwise schemeView
                // stays as it was and the lookup at 772 applies.
                if (schemeMode == 0)
                {
                    targetView = draftingView;
                    viewsByName = draftingViewsByName;
                    if (selectedPanelIndexes.Count == 1 && draftingViewNames != null && viewsByName != null && viewIndex >= 0 && viewIndex < draftingViewNames.Count
                        && viewsByName.ContainsKey(draftingViewNames[viewIndex]))
                    {
                        schemeView = viewsByName[draftingViewNames[viewIndex]];
                    }
                }
                else
                {
                    viewsByName = planViewsByName;
                    if (selectedPanelIndexes.Count == 1 && viewIndex >= 0 && viewIndex < planViewNames.Count && viewsByName.ContainsKey(planViewNames[viewIndex]))
                    {
                        planView = viewsByName[planViewNames[viewIndex]];
                    }
                    targetView = planView;
                    schemeView = planView;
                }

                /// сохранение резерва
                if (dialogValues == null)
                {
                    dialogValues = new List<string>();
                }
                else
                {
                    dialogValues.Clear();
                }
                if (tagFamilies.Count == 0)
                {
                    dialogValues.Add(asa.auj.F());
                }
                else
                {
                    dialogValues.Add(tagFamilies[ppIndexFamilySymbol]);
                }
                dialogValues.Add(annotationFamilies[ppIndexParameter0]);
                dialogValues.Add(annotationFamilies[ppIndexParameter3]);
                dialogValues.Add(annotationFamilies[ppIndexParameter5]);
                dialogValues.Add(annotationFamilies[ppIndexParameter6]);
                dialogValues.Add(annotationFamilies[ppIndexParameterS1]);
                dialogValues.Add(annotationFamilies[ppIndexParameterS2]);
                dialogValues.Add(schemeMode.ToString());
                dialogValues.Add(viewScale.ToString());
                dialogValues.Add(viewIndex.ToString());
                dialogValues.Add(flagClearRows.ToString());
                dialogValues.Add(schemeKind.ToString());
                // Point sizes outside the open range 0.1 to 10 fall back to 1.5. Example: 0.05 and
                // 12 both become 1.5, while 2 stays 2. The clamped value is also the one used
                // later for the symbol width.
                if (currPointLetter <= 0.1 || currPointLetter >= 10d)
                {
                    currPointLetter = 1.5;
                }
                dialogValues.Add(global::A.a.A(currPointLetter, false, 1d, 2, true));
                dialogValues.Add(schemeOption.ToString());
                dialogValues.Add(global::A.a.A(currLengthRoom, false, 1d, 2, true));
                dialogValues.Add(lastPanelIndex.ToString());
                dialogValues.Add(Flag_AM_RS.ToString());
                if (panelLoop == 0)
                {
                    dialogValues[15] = global::A.a.A(selectedPanelIndexes, asa.auj.E());
                    if (paramfilefolderpath.Length > 0)
                    {
                        global::A.a.b(paramfilefolderpath + asa.auj.amB(), dialogValues);
                    }
                }
                // Only the tag index and the first annotation index are brought back into range,
                // and only after they were used for saving. The other indexes are used as returned
                // by the dialog.
                if (ppIndexFamilySymbol < 0 || ppIndexFamilySymbol >= tagFamilies.Count)
                {
                    ppIndexFamilySymbol = 0;
                }
                if (ppIndexParameter0 < 0 || ppIndexParameter0 >= annotationFamilies.Count)
                {
                    ppIndexParameter0 = 0;
                }
                // The chosen names become the defaults, so the lookups at 505 for the next panel
                // start from the same families.
                if (tagFamilies.Count > 0)
                {
                    curDefaultFamilySymbol = tagFamilies[ppIndexFamilySymbol];
                }
                curDefaultParameter0 = annotationFamilies[ppIndexParameter0];
                curDefaultParameter3 = annotationFamilies[ppIndexParameter3];
                curDefaultParameter5 = annotationFamilies[ppIndexParameter5];
                curDefaultParameter6 = annotationFamilies[ppIndexParameter6];
                curDefaultParameterS1 = annotationFamilies[ppIndexParameterS1];
                curDefaultParameterS2 = annotationFamilies[ppIndexParameterS2];

                // вид схемы: найти или создать
                if (schemeView == null && draftingViewsByName != null && draftingViewsByName.ContainsKey(schemeViewName))
                {
                    schemeView = draftingViewsByName[schemeViewName];
                }
                if (schemeView != null)
                {
                    // The found view is activated unless it is already active. Changing the active
                    // view happens outside any open transaction, as Revit requires.
                    if (targetView == null || targetView != null && schemeView.Id.Value != curDoc.ActiveView.Id.Value)
                    {
                        Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.UiApp.ActiveUIDocument.ActiveView = schemeView;
                    }
                }
                else
                {
                    // A new drafting view is created from the first drafting ViewFamilyType. A
                    // naming failure, such as a name already in use, is caught, and the view keeps
                    // the name Revit gave it.
                    using (Transaction createViewTransaction = new Transaction(curDoc))
                    {
                        createViewTransaction.Start(asa.auj.mu());
                        ViewFamilyType draftingType = new FilteredElementCollector(curDoc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
                            .FirstOrDefault(vft => vft.ViewFamily == ViewFamily.Drafting);
                        schemeView = ViewDrafting.Create(curDoc, draftingType.Id);
                        bool nameSet = false;
                        try
                        {
                            schemeView.Name = schemeViewName;
                            nameSet = true;
                        }
                        catch
                        {
                        }
                        if (!nameSet)
                        {
                            try
                            {
                                schemeView.Name = global::A.a.A(asa.auj.abl() + global::A.a.bdn(global::A.a.bdn(panelKey, asa.auj.kj())[0], asa.auj.m())[0]);
                            }
                            catch
                            {
                            }
                        }
                        createViewTransaction.Commit();
                    }
                    if (schemeView != null)
                    {
                        Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.UiApp.ActiveUIDocument.ActiveView = schemeView;
                    }
                }
                // Without a view there is nothing to draw on, so the command stops with a message.
                if (schemeView == null)
                {
                    TaskDialog.Show(asa.auj.Bw(), asa.auj.aKF());
                    return;
                }
                targetView = schemeView;
                // In drafting mode the view scale is written from the value in the header. In plan
                // mode the scale is read back from the plan instead. Example: a plan at 1:100
                // gives viewScale 100, which then sets the wire length and the fallback symbol
                // width.
                using (Transaction scaleTransaction = new Transaction(curDoc))
                {
                    scaleTransaction.Start(asa.auj.aKf());
                    Parameter scaleParam = global::A.a.A(targetView);
                    if (scaleParam != null && !scaleParam.IsReadOnly)
                    {
                        if (schemeMode == 0)
                        {
                            scaleParam.Set(viewScale);
                        }
                        else if (scaleParam.StorageType == StorageType.Integer)
                        {
                            viewScale = scaleParam.AsInteger();
                        }
                        else if (scaleParam.StorageType == StorageType.Double)
                        {
                            viewScale = Convert.ToInt32(scaleParam.AsDouble());
                        }
                    }
                    try
                    {
                        // A view type whose uppercased name contains amM() is renamed to amm().
                        // Any failure, such as a duplicate type name, is ignored and the scale
                        // change still commits.
                        ViewFamilyType schemeViewType = curDoc.GetElement(schemeView.GetTypeId()) as ViewFamilyType;
                        if (schemeViewType != null && schemeViewType.Name.ToUpper().Contains(asa.auj.amM()))
                        {
                            schemeViewType.Name = asa.auj.amm();
                        }
                    }
                    catch
                    {
                    }
                    scaleTransaction.Commit();
                }

                // точка вставки
                ObjectSnapTypes snapTypes = ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Nearest
                    | ObjectSnapTypes.Intersections | ObjectSnapTypes.Centers | ObjectSnapTypes.Perpendicular
                    | ObjectSnapTypes.Tangents | ObjectSnapTypes.Quadrants | ObjectSnapTypes.Points;
                XYZ insertPoint = null;
                // Manual placement asks for two points. A cancelled first pick ends the panel
                // loop. A failed second pick reuses the first point. When a.A on the two points
                // with a.C(1d) returns false, a.A is called on the document with both points. The
                // insert point then becomes a.B of the two.
                if (manualPlacement)
                {
                    try
                    {
                        insertPoint = sel.PickPoint(snapTypes, asa.auj.amN());
                    }
                    catch (Exception)
                    {
                        // break leaves the for loop over the panels, so the remaining panels are
                        // skipped and the final call at 1459 is not made.
                        break;
                    }
                    if (insertPoint == null)
                    {
                        return;
                    }
                    XYZ secondPoint = null;
                    try
                    {
                        secondPoint = sel.PickPoint(snapTypes, asa.auj.amn());
                    }
                    catch (Exception)
                    {
                        secondPoint = insertPoint;
                    }
                    if (!global::A.a.A(insertPoint, secondPoint, global::A.a.C(1d), true))
                    {
                        global::A.a.A(curDoc, false, insertPoint, secondPoint, 0, 0, 0, (Transaction)null, true, asa.auj.F(), 1, asa.auj.F());
                    }
                    insertPoint = global::A.a.B(insertPoint, secondPoint);
                }
                else if (schemeMode == 1)
                {
                    try
                    {
                        insertPoint = sel.PickPoint(snapTypes, asa.auj.amO());
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
                else
                {
                    ICollection<ElementId> oldSchemeIds = global::A.a.B(targetView);
                    if (oldSchemeIds != null && oldSchemeIds.Count > 0)
                    {
                        using (Transaction clearTransaction = new Transaction(curDoc))
                        {
                            clearTransaction.Start(asa.auj.sE());
                            FailureHandlingOptions failureOptions = clearTransaction.GetFailureHandlingOptions();
                            failureOptions.SetFailuresPreprocessor(new global::A.a.asj());
                            clearTransaction.SetFailureHandlingOptions(failureOptions);
                            foreach (ElementId oldId in oldSchemeIds)
                            {
                                try
                                {
                                    Element oldElement = curDoc.GetElement(oldId);
                                    if (oldElement != null && oldElement.Category != null && oldElement.Category.Id.Value != (long)keptViewCategory)
                                    {
                                        curDoc.Delete(oldId);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            clearTransaction.Commit();
                        }
                    }
                    insertPoint = new XYZ(0d, 0d, 0d);
                }

                // соответствие параметров
                Dictionary<string, string> parameterMapping = new Dictionary<string, string>();
                if (paramfilefolderpath.Length > 0)
                {
                    List<string> mappingLines = global::A.a.g(paramfilefolderpath + asa.auj.XW());
                    if (mappingLines != null)
                    {
                        foreach (string mappingLine in mappingLines)
                        {
                            List<string> mappingPair = global::A.a.bdn(mappingLine, asa.auj.ap());
                            if (mappingPair.Count > 1 && mappingPair[0].Trim().Length > 1 && mappingPair[1].Trim().Length > 1)
                            {
                                if (parameterMapping.ContainsKey(mappingPair[0].Trim()))
                                {
                                    parameterMapping.Remove(mappingPair[0].Trim());
                                }
                                parameterMapping.Add(mappingPair[0].Trim(), mappingPair[1].Trim());
                            }
                        }
                    }
                }

                // провода на плане
                Dictionary<string, Wire> wiresByCircuit = new Dictionary<string, Wire>();
                // Wires are drawn only in plan mode without manual placement. Any exception leaves
                // the using block without Commit, which rolls back every wire and parameter of
                // this transaction, and the catch hides it.
                if (schemeMode == 1 && !manualPlacement)
                {
                    try
                    {
                        using (Transaction wireTransaction = new Transaction(curDoc))
                        {
                            wireTransaction.Start(asa.auj.amo());
                            foreach (string circuitName in circuitNames)
                            {
                                if (circuitsByName.ContainsKey(circuitName))
                                {
                                    ElectricalSystem circuit = circuitsByName[circuitName];
                                    // For each circuit, the members are tried in order until one
                                    // has an electrical connector. That member gets one wire, and
                                    // the break at 1085 moves on to the next circuit.
                                    foreach (Element circuitMember in circuit.Elements)
                                    {
                                        Connector electricalConnector = null;
                                        FamilyInstance memberInstance = circuitMember as FamilyInstance;
                                        if (memberInstance != null && memberInstance.MEPModel.ConnectorManager != null)
                                        {
                                            ConnectorSetIterator connectorIterator = memberInstance.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                                            while (connectorIterator.MoveNext())
                                            {
                                                Connector curConnector = connectorIterator.Current as Connector;
                                                if (curConnector != null && curConnector.Domain == Domain.DomainElectrical)
                                                {
                                                    electricalConnector = curConnector;
                                                    break;
                                                }
                                            }
                                        }
                                        if (electricalConnector != null)
                                        {
                                            Wire wire = null;
                                            FilteredElementCollector wireTypeCollector = new FilteredElementCollector(curDoc);
                                            // The first wire type in the model is used. First
                                            // throws when there is none, which ends up in the
                                            // outer catch.
                                            WireType wireType = wireTypeCollector.OfCategory(BuiltInCategory.OST_Wire).WhereElementIsElementType().ToElements().First() as WireType;
                                            if (wireType != null)
                                            {
                                                IList<XYZ> wirePoints = new List<XYZ>();
                                                wirePoints.Add(electricalConnector.Origin);
                                                // The wire is an arc from the connector origin to a
                                                // second point that a.A computes from that origin,
                                                // an angle of π/4 and a.C of the view scale. A
                                                // larger scale gives a different end point for the
                                                // same circuit.
                                                wirePoints.Add(global::A.a.A(electricalConnector.Origin, Math.PI / 4, global::A.a.C((double)viewScale)));
                                                wire = Wire.Create(curDoc, wireType.Id, targetView.Id, WiringType.Arc, wirePoints, electricalConnector, null);
                                            }
                                            if (wire != null)
                                            {
                                                List<List<string>> paramNames = new List<List<string>>();
                                                List<Revit.SDK.Samples.DALVAVAN.CS.resBuf> paramValues = new List<Revit.SDK.Samples.DALVAVAN.CS.resBuf>();
                                                List<int> paramModes = new List<int>();
                                                List<int> paramFlags = new List<int>();
                                                List<string> paramPair = null;
                                                Revit.SDK.Samples.DALVAVAN.CS.resBuf paramValue = null;
                                                // The first a.A call passes the circuit id with the
                                                // aCJ()/aCj() pair, mode and flag -1 and no values.
                                                // The lists are then cleared and refilled for the
                                                // wire itself.
                                                paramPair = new List<string>();
                                                paramPair.Add(asa.auj.aCJ());
                                                paramPair.Add(asa.auj.aCj());
                                                paramNames.Add(paramPair);
                                                paramModes.Add(-1);
                                                paramFlags.Add(-1);
                                                global::A.a.A(circuit.Id, paramNames, (List<Revit.SDK.Samples.DALVAVAN.CS.resBuf>)null, parameterMapping, paramModes, (List<string>)null, paramFlags, wireTransaction);
                                                paramNames.Clear();
                                                paramModes.Clear();
                                                paramFlags.Clear();
                                                // The values are tagged by type: code 1 fills
                                                // v1_i_yn, 2 fills v2_d and 3 fills v3_s. The
                                                // circuit's apparent load goes in as a double, in
                                                // Revit internal units.
                                                paramPair = new List<string>();
                                                paramPair.Add(asa.auj.amP());
                                                paramPair.Add(asa.auj.amp());
                                                paramNames.Add(paramPair);
                                                paramModes.Add(0);
                                                paramFlags.Add(0);
                                                paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                                paramValue.v_type = 2;
                                                paramValue.v2_d = circuit.ApparentLoad;
                                                paramValues.Add(paramValue);
                                                paramPair = new List<string>();
                                                paramPair.Add(asa.auj.amQ());
                                                paramPair.Add(asa.auj.amq());
                                                paramNames.Add(paramPair);
                                                paramModes.Add(0);
                                                paramFlags.Add(0);
                                                paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                                paramValue.v_type = 3;
                                                // The phase text starts from F() and appends the a.O
                                                // string for each phase with a positive apparent
                                                // load. Example: load only on phases A and C gives
                                                // the aG() and oS() parts in that order.
                                                string phases = asa.auj.F();
                                                if (circuit.ApparentLoadPhaseA > 0d)
                                                {
                                                    phases += global::A.a.O(asa.auj.aG());
                                                }
                                                if (circuit.ApparentLoadPhaseB > 0d)
                                                {
                                                    phases += global::A.a.O(asa.auj.rc());
                                                }
                                                if (circuit.ApparentLoadPhaseC > 0d)
                                                {
                                                    phases += global::A.a.O(asa.auj.oS());
                                                }
                                                paramValue.v3_s = phases;
                                                paramValues.Add(paramValue);
                                                // When the mapping has the aCJ() key, its value
                                                // without the first character is looked up on the
                                                // circuit. A value is copied by storage type, and
                                                // any other storage type falls back to the display
                                                // string.
                                                if (parameterMapping.ContainsKey(asa.auj.aCJ()) && parameterMapping[asa.auj.aCJ()].Length > 1)
                                                {
                                                    Parameter mappedParam = circuit.LookupParameter(parameterMapping[asa.auj.aCJ()].Substring(1));
                                                    if (mappedParam != null && mappedParam.HasValue)
                                                    {
                                                        paramPair = new List<string>();
                                                        paramPair.Add(asa.auj.amR());
                                                        paramPair.Add(asa.auj.amr());
                                                        paramNames.Add(paramPair);
                                                        paramModes.Add(0);
                                                        paramFlags.Add(0);
                                                        paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                                        if (mappedParam.StorageType == StorageType.String)
                                                        {
                                                            paramValue.v_type = 3;
                                                            paramValue.v3_s = mappedParam.AsString();
                                                        }
                                                        else if (mappedParam.StorageType == StorageType.Integer)
                                                        {
                                                            paramValue.v_type = 1;
                                                            paramValue.v1_i_yn = mappedParam.AsInteger();
                                                        }
                                                        else if (mappedParam.StorageType == StorageType.Double)
                                                        {
                                                            paramValue.v_type = 2;
                                                            paramValue.v2_d = mappedParam.AsDouble();
                                                        }
                                                        else
                                                        {
                                                            paramValue.v_type = 3;
                                                            paramValue.v3_s = mappedParam.AsValueString();
                                                        }
                                                        paramValues.Add(paramValue);
                                                    }
                                                }
                                                // All values collected for the wire are written in
                                                // one call within wireTransaction. The wire is
                                                // recorded under its circuit name for the scheme
                                                // builder.
                                                global::A.a.A(wire.Id, paramNames, paramValues, parameterMapping, paramModes, (List<string>)null, paramFlags, wireTransaction);
                                                wiresByCircuit.Add(circuitName, wire);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            wireTransaction.Commit();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                List<string> createdNames = new List<string>();
                // The automatic path builds the whole scheme through a.A. The else branch only
                // places one panel symbol at the picked point.
                if (!manualPlacement)
                {
                    List<ElementId> selectedChains = new List<ElementId>();
                    // The feed chains are only built when Flag_AM_RS is 1 and exactly one panel is
                    // processed.
                    if (Flag_AM_RS == 1 && selectedPanelIndexes.Count == 1)
                    {
                        // цепочки питания щитов
                        List<ElementId> chainStarts = new List<ElementId>();
                        Dictionary<ElementId, ElementId> feeds = new Dictionary<ElementId, ElementId>();
                        Dictionary<ElementId, Element> chainElements = new Dictionary<ElementId, Element>();
                        // feeds maps each piece of equipment fed by a system to that system's base
                        // equipment. The first system found for a fed element wins. chainElements
                        // keeps the element objects for naming.
                        foreach (ElectricalSystem system in new FilteredElementCollector(curDoc).OfClass(typeof(ElectricalSystem)).Cast<ElectricalSystem>().ToList())
                        {
                            if (system.BaseEquipment != null && system.BaseEquipment.IsValidObject && system.Elements.Size != 0)
                            {
                                foreach (Element fedElement in system.Elements)
                                {
                                    if (fedElement != null && fedElement.IsValidObject && fedElement.Category != null
                                        && fedElement.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment && !feeds.ContainsKey(fedElement.Id))
                                    {
                                        feeds.Add(fedElement.Id, system.BaseEquipment.Id);
                                        chainStarts.Add(fedElement.Id);
                                        if (!chainElements.ContainsKey(fedElement.Id))
                                        {
                                            chainElements.Add(fedElement.Id, fedElement);
                                        }
                                        if (!chainElements.ContainsKey(system.BaseEquipment.Id))
                                        {
                                            chainElements.Add(system.BaseEquipment.Id, system.BaseEquipment);
                                        }
                                    }
                                }
                            }
                        }
                        List<List<ElementId>> chains = new List<List<ElementId>>();
                        // Each chain climbs from a fed element through its feeders and stops at
                        // the current panel or when no feeder is known. Only chains that end at
                        // the panel are kept. They are reversed, so the panel comes first.
                        foreach (ElementId chainStart in chainStarts)
                        {
                            List<ElementId> chain = new List<ElementId>() { chainStart };
                            while (feeds.ContainsKey(chain[chain.Count - 1]))
                            {
                                chain.Add(feeds[chain[chain.Count - 1]]);
                                if (chain[chain.Count - 1].Equals(panelElement.Id))
                                {
                                    break;
                                }
                            }
                            if (chain.Count != 0 && chain[chain.Count - 1].Equals(panelElement.Id))
                            {
                                chain.Reverse();
                                chains.Add(chain);
                            }
                        }
                        chainStarts.Clear();
                        List<string> chainNames = new List<string>();
                        Dictionary<string, ElementId> chainIds = new Dictionary<string, ElementId>();
                        // The chains are unwound one level per round. Each round takes and removes
                        // the head of every chain, names each new element once and orders that
                        // round's names with a.A. Example: chains P-P1, P-P1-P2 and P-P3 yield P,
                        // then P1 and P3, then P2.
                        while (chains.Count > 0)
                        {
                            List<string> levelNames = new List<string>();
                            for (int chainIndex = chains.Count - 1; chainIndex >= 0; chainIndex--)
                            {
                                ElementId elemId = chains[chainIndex][0];
                                chains[chainIndex].RemoveAt(0);
                                if (chains[chainIndex].Count == 0)
                                {
                                    chains.RemoveAt(chainIndex);
                                }
                                if (!chainStarts.Contains(elemId))
                                {
                                    chainStarts.Add(elemId);
                                    // A name is the element text from a.A plus Ce(). When the
                                    // feeder is known, the feeder's text and ams() are put in
                                    // front. E() is appended until the name is unique.
                                    string chainName = global::A.a.A(chainElements[elemId], true, true, asa.auj.amS(), asa.auj.No()) + asa.auj.Ce();
                                    if (feeds.ContainsKey(elemId) && chainElements.ContainsKey(feeds[elemId]))
                                    {
                                        chainName = global::A.a.A(chainElements[feeds[elemId]], false, false, asa.auj.F()) + asa.auj.ams() + chainName;
                                    }
                                    while (chainIds.ContainsKey(chainName))
                                    {
                                        chainName += asa.auj.E();
                                    }
                                    chainIds.Add(chainName, elemId);
                                    levelNames.Add(chainName);
                                }
                            }
                            if (levelNames.Count != 0)
                            {
                                levelNames = global::A.a.A(levelNames);
                                chainNames.AddRange(levelNames);
                            }
                        }
                        // Because every kept chain starts at the panel, the first name is always
                        // the panel itself and is removed. The chain dialog appears only when at
                        // least one other element remains. Cancelling it ends the command.
                        if (chainNames.Count > 1)
                        {
                            chainNames.RemoveAt(0);
                            List<string> chosenChains = global::A.a.A(asa.auj.amT(), asa.auj.amt(), chainNames, true, true, true);
                            if (chosenChains == null)
                            {
                                return;
                            }
                            foreach (string chosenChain in chosenChains)
                            {
                                selectedChains.Add(chainIds[chainNames[global::A.a.j(chosenChain)]]);
                            }
                        }
                    }
                    // Eleven family names are passed in a fixed order: symbol, parameters 0 to 6,
                    // S1, S2 and the seventh symbol. Parameters 1, 2, 4 and the seventh symbol are
                    // never changed by the dialog.
                    List<string> familyNames = new List<string>(){ curDefaultFamilySymbol, curDefaultParameter0, curDefaultParameter1, curDefaultParameter2,
                        curDefaultParameter3, curDefaultParameter4, curDefaultParameter5, curDefaultParameter6,
                        curDefaultParameterS1, curDefaultParameterS2, curDefaultParameter7FamilySymbol };
                    // The scheme builder gets the raw dialog answer, not the rebuilt settings
                    // list. It also gets the wires made on the plan and the chain elements chosen
                    // above, and it adds the names it creates to createdNames.
                    List<List<ElementId>> schemeGroups = global::A.a.A(targetView, insertPoint, panelElement, dialogResultValues, familyNames, wiresByCircuit, parameterMapping,
                        annotationFamilies, tagFamilies, annotationTypes, tagTypes, createdNames, Flag_AM_RS == 1 && selectedPanelIndexes.Count == 1,
                        (List<List<ElementId>>)null, -1, selectedChains, new List<ElementId>());
                    // With Flag_AM_RS set, the groups from the builder go through a.A. Each group
                    // in the result is then passed to a.A with no transaction.
                    if (Flag_AM_RS == 1)
                    {
                        List<List<ElementId>> groupsToJoin = global::A.a.A(schemeGroups);
                        if (groupsToJoin != null)
                        {
                            foreach (List<ElementId> groupToJoin in groupsToJoin)
                            {
                                global::A.a.A(groupToJoin, (Transaction)null);
                            }
                        }
                    }
                }
                else
                {
                    // ручное размещение обозначения щита
                    bool hasMarkedCircuits = false;
                    bool hasExtraLoads = false;
                    foreach (ElectricalSystem circuit in panelCircuits)
                    {
                        if (circuit.IsValidObject)
                        {
                            if (global::A.a.A(circuit, dicRooms, dicRHWC))
                            {
                                hasMarkedCircuits = true;
                            }
                            if (global::A.a.bdn(circuit, dicRooms)[2] > 0)
                            {
                                hasExtraLoads = true;
                            }
                        }
                    }
                    double panelLoad = 0d;
                    Parameter panelParam = panelElement.get_Parameter(panelLoadParameter);
                    if (panelParam != null && panelParam.StorageType == StorageType.Double && panelParam.HasValue)
                    {
                        panelLoad = panelParam.AsDouble();
                    }
                    double panelData7 = 0d;
                    double panelData6 = 0d;
                    // Values 6 and 7 are read only when a.bdn returns at least eight items.
                    // Otherwise both stay 0.
                    List<string> panelData = global::A.a.bdn(panelElement, false);
                    if (panelData != null && panelData.Count >= 8)
                    {
                        panelData6 = global::A.a.J(panelData[6]);
                        panelData7 = global::A.a.J(panelData[7]);
                    }
                    global::A.a.A(global::A.a.N(panelElement), panelData6);
                    ElectricalSystem feederCircuit = null;
                    if (panelElement != null && panelElement.IsValidObject)
                    {
                        // The feeder circuit comes from a.K on the panel id and may be null.
                        // Without it, the feeder and panel parameter calls and the first fallback
                        // at 1353 are skipped.
                        feederCircuit = global::A.a.K(panelElement.Id);
                    }
                    XYZ basePoint = insertPoint;
                    string symbolFamily = curDefaultParameter5;
                    string symbolType = asa.auj.F();
                    if (annotationTypes.ContainsKey(symbolFamily))
                    {
                        List<string> familyTypes = annotationTypes[symbolFamily];
                        string typeSuffix = asa.auj.F();
                        // The type suffix is the phase count when above 1, then or(), then oR()
                        // and in() for the two flags. Example: a three-phase panel with marked
                        // circuits and no extra loads gives "3" + or() + oR().
                        if (panelPhases > 1)
                        {
                            typeSuffix += panelPhases.ToString();
                        }
                        typeSuffix += asa.auj.@or();
                        if (hasMarkedCircuits)
                        {
                            typeSuffix += asa.auj.oR();
                        }
                        if (hasExtraLoads)
                        {
                            typeSuffix += asa.auj.@in();
                        }
                        foreach (string familyType in familyTypes)
                        {
                            if (familyType == typeSuffix)
                            {
                                symbolType = familyType;
                            }
                            else if (familyType.Length > typeSuffix.Length && familyType.Substring(familyType.Length - typeSuffix.Length) == typeSuffix)
                            {
                                char before = familyType.ToUpper()[familyType.Length - typeSuffix.Length - 1];
                                if (before < '0' || before > '9')
                                {
                                    if (before < 'A' || before > 'Z')
                                    {
                                        symbolType = familyType;
                                    }
                                }
                            }
                            if (symbolType.Length > 0)
                            {
                                break;
                            }
                        }
                        // When nothing matches, the first type of the family is used and a message
                        // names the missing suffix and family.
                        if (symbolType == asa.auj.F())
                        {
                            symbolType = familyTypes[0];
                            TaskDialog.Show(asa.auj.Bw(), asa.auj.aCG() + typeSuffix + asa.auj.aCg() + symbolFamily + asa.auj.aCH());
                        }
                    }
                    // The symbol is placed by a.A outside any transaction here. The parameter
                    // writes and the move below run in their own transaction, which is rolled back
                    // by any exception and hidden by the catch.
                    Element placedSymbol = global::A.a.A(symbolFamily, symbolType, basePoint, 0d, (Level)null, targetView, createdNames, false, false, false, (Transaction)null);
                    if (placedSymbol != null)
                    {
                        double symbolWidth = 0d;
                        try
                        {
                            using (Transaction symbolTransaction = new Transaction(curDoc))
                            {
                                symbolTransaction.Start(asa.auj.aCX());
                                List<List<string>> paramNames = new List<List<string>>();
                                List<Revit.SDK.Samples.DALVAVAN.CS.resBuf> paramValues = new List<Revit.SDK.Samples.DALVAVAN.CS.resBuf>();
                                List<int> paramModes = new List<int>();
                                List<int> paramFlags = new List<int>();
                                List<string> paramPair = null;
                                Revit.SDK.Samples.DALVAVAN.CS.resBuf paramValue = null;
                                // When a feeder circuit exists, a.A is first called for the feeder
                                // circuit with the aCJ() pair and then for the panel with the
                                // acd() pair, each with mode and flag -1 and no values.
                                if (feederCircuit != null)
                                {
                                    paramPair = new List<string>();
                                    paramPair.Add(asa.auj.aCJ());
                                    paramPair.Add(asa.auj.aCj());
                                    paramNames.Add(paramPair);
                                    paramModes.Add(-1);
                                    paramFlags.Add(-1);
                                    global::A.a.A(feederCircuit.Id, paramNames, (List<Revit.SDK.Samples.DALVAVAN.CS.resBuf>)null, parameterMapping, paramModes, (List<string>)null, paramFlags, symbolTransaction);
                                    paramNames.Clear();
                                    paramModes.Clear();
                                    paramFlags.Clear();
                                    paramPair = new List<string>();
                                    paramPair.Add(asa.auj.acd());
                                    paramPair.Add(asa.auj.acE());
                                    paramNames.Add(paramPair);
                                    paramModes.Add(-1);
                                    paramFlags.Add(-1);
                                    global::A.a.A(panelElement.Id, paramNames, (List<Revit.SDK.Samples.DALVAVAN.CS.resBuf>)null, parameterMapping, paramModes, (List<string>)null, paramFlags, symbolTransaction);
                                    paramNames.Clear();
                                    paramModes.Clear();
                                    paramFlags.Clear();
                                }
                                paramPair = new List<string>();
                                paramPair.Add(asa.auj.amU());
                                paramPair.Add(asa.auj.amu());
                                paramNames.Add(paramPair);
                                paramModes.Add(0);
                                paramFlags.Add(-1);
                                paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                paramValue.v_type = 2;
                                paramValue.v2_d = panelData7;
                                paramValues.Add(paramValue);
                                // When value 6 is still 0, the mapped parameter of the feeder (key
                                // aCJ()) and then of the panel (key acd()) is tried. The name is
                                // the mapping value without its first character, and the largest
                                // value read wins. It is written to the symbol only when it ends
                                // up above 0.
                                if (feederCircuit != null && panelData6 == 0d && parameterMapping.ContainsKey(asa.auj.aCJ()) && parameterMapping[asa.auj.aCJ()].Length > 1)
                                {
                                    Parameter feederParam = feederCircuit.LookupParameter(parameterMapping[asa.auj.aCJ()].Substring(1));
                                    if (feederParam != null && feederParam.HasValue)
                                    {
                                        if (feederParam.StorageType == StorageType.String)
                                        {
                                            panelData6 = Math.Max(panelData6, global::A.a.J(feederParam.AsString()));
                                        }
                                        else if (feederParam.StorageType == StorageType.Integer)
                                        {
                                            panelData6 = Math.Max(panelData6, Convert.ToDouble(feederParam.AsInteger()));
                                        }
                                        else if (feederParam.StorageType == StorageType.Double)
                                        {
                                            panelData6 = Math.Max(panelData6, feederParam.AsDouble());
                                        }
                                    }
                                }
                                if (panelElement != null && panelData6 == 0d && parameterMapping.ContainsKey(asa.auj.acd()) && parameterMapping[asa.auj.acd()].Length > 1)
                                {
                                    Parameter panelMappedParam = panelElement.LookupParameter(parameterMapping[asa.auj.acd()].Substring(1));
                                    if (panelMappedParam != null && panelMappedParam.HasValue)
                                    {
                                        if (panelMappedParam.StorageType == StorageType.String)
                                        {
                                            panelData6 = Math.Max(panelData6, global::A.a.J(panelMappedParam.AsString()));
                                        }
                                        else if (panelMappedParam.StorageType == StorageType.Integer)
                                        {
                                            panelData6 = Math.Max(panelData6, Convert.ToDouble(panelMappedParam.AsInteger()));
                                        }
                                        else if (panelMappedParam.StorageType == StorageType.Double)
                                        {
                                            panelData6 = Math.Max(panelData6, panelMappedParam.AsDouble());
                                        }
                                    }
                                }
                                if (panelData6 > 0d)
                                {
                                    paramPair = new List<string>();
                                    paramPair.Add(asa.auj.amV());
                                    paramPair.Add(asa.auj.amv());
                                    paramNames.Add(paramPair);
                                    paramModes.Add(0);
                                    paramFlags.Add(-1);
                                    paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                    paramValue.v_type = 2;
                                    paramValue.v2_d = panelData6;
                                    paramValues.Add(paramValue);
                                }
                                // The panel load is converted from internal units to volt-amperes
                                // and rounded to an integer. Example: 12345.6 VA is written as
                                // 12346. A missing load parameter gives 0.
                                paramPair = new List<string>();
                                paramPair.Add(asa.auj.amW());
                                paramPair.Add(asa.auj.amw());
                                paramNames.Add(paramPair);
                                paramModes.Add(0);
                                paramFlags.Add(-1);
                                paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                paramValue.v_type = 1;
                                paramValue.v1_i_yn = Convert.ToInt32(Math.Round(UnitUtils.ConvertFromInternalUnits(panelLoad, UnitTypeId.VoltAmperes)));
                                paramValues.Add(paramValue);
                                // The panel name is written only when the parameter holds a
                                // string.
                                panelParam = panelElement.get_Parameter(panelNameParameter);
                                if (panelParam != null && panelParam.StorageType == StorageType.String)
                                {
                                    paramPair = new List<string>();
                                    paramPair.Add(asa.auj.amX());
                                    paramPair.Add(asa.auj.amx());
                                    paramNames.Add(paramPair);
                                    paramModes.Add(0);
                                    paramFlags.Add(-1);
                                    paramValue = new Revit.SDK.Samples.DALVAVAN.CS.resBuf();
                                    paramValue.v_type = 3;
                                    paramValue.v3_s = panelParam.AsString();
                                    paramValues.Add(paramValue);
                                }
                                global::A.a.A(placedSymbol.Id, paramNames, paramValues, parameterMapping, paramModes, (List<string>)null, paramFlags, symbolTransaction);

                                // сдвиг обозначения к точке вставки
                                BoundingBoxXYZ symbolBox = placedSymbol.get_BoundingBox(targetView);
                                if (symbolBox != null)
                                {
                                    symbolWidth = Math.Abs(symbolBox.Max.X - symbolBox.Min.X);
                                }
                                else
                                {
                                    // Without a bounding box, the width is estimated as a.C(point
                                    // size × 10 × 3 × scale). Example: 1.5 × 10 × 3 × 50 = 2250
                                    // goes to a.C, and the symbol moves left by half the result.
                                    symbolWidth = global::A.a.C(currPointLetter * 10d * 3d * viewScale);
                                }
                                XYZ moveVector = null;
                                if (symbolBox != null)
                                {
                                    moveVector = new XYZ((symbolBox.Max.X + symbolBox.Min.X) * 0.5, basePoint.Y, 0d);
                                    moveVector = global::A.a.A(basePoint, Math.PI, symbolWidth * 0.5) - moveVector;
                                }
                                else
                                {
                                    moveVector = new XYZ(symbolWidth * -0.5, 0d, 0d);
                                }
                                ElementTransformUtils.MoveElement(curDoc, placedSymbol.Id, moveVector);
                                symbolTransaction.Commit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // After an automatic scheme, A is called on the panel when a file exists at
                // a.B(true) joined with qd(). Manual placement never reaches this call.
                if (!manualPlacement && System.IO.File.Exists(global::A.a.B(true) + asa.auj.qd()))
                {
                    A(panelElement, false);
                }
            }
        }
    }
}
