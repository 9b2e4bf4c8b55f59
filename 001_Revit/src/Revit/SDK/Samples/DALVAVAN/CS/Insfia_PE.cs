/*
 * Revit external command that annotates conduit and cable tray runs on one floor-plan level with
 * wiring symbols or tags. Each run carries a wiring description in its "XDATA_S" parameter.
 * Numeric references in that description are matched to fixtures through their "XDATA_I" value,
 * and each conductor code becomes a symbol, either placed along the run, beside it with a leader,
 * or in a lettered legend column. Execute loads defaults from RVT_INS_FIA.DEF, shows the options
 * dialog built by get_valor, and saves the choices back. It then either removes earlier wiring
 * annotations or lays out every run in two passes: the first measures the symbols and the second
 * places them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode means every model change in Execute has to be wrapped in its own
    /// Transaction, as each insert, delete, move, rotate and parameter write below is.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class Insfia_PE : IExternalCommand
    {
        /// <summary>
        /// Builds nine dialog rows into a GetValorParam obtained from PIC.Get_l_Dat_Zerar_Variaveis
        /// and shows it in a GetValorForm. It returns null on Cancel; otherwise it returns nine
        /// strings in a fixed order (all-level flag, mode index, first legend letter, grouping
        /// flag, line spacing, lines per column, arrow name, outline flag, delete flag), which
        /// Execute reads back by index 0 to 8.
        /// </summary>
        public List<string> get_valor(int iall, int il_c, string sLeg, int i_res, double e_lin, int n_lin, string sSeta, List<string> lSetas, int i_cnt)
        {
            GetValorParam Par = PIC.Get_l_Dat_Zerar_Variaveis();
            Par.m_tip01 = "CHK"; Par.m_tit01 = "Inserir em todo o Pavimento"; Par.m_val01 = iall.ToString();
            Par.m_tip02 = "LST"; Par.m_tit02 = "";
            List<string> l_str = new List<string>(); l_str.Add("Inserir sobre a linha do Eletroduto"); l_str.Add("Inserir com Linha de Chamada"); l_str.Add("Inserir com Legenda");
            // The list row is three items high, and its edit width comes from the length of the
            // first entry plus 4.
            Par.m_h02 = 3; Par.m_lst02 = l_str; Par.m_edt_w02 = PIC.strlen_real(l_str[0]) + 4;
            // The mode index il_c is 0, 1 or 2 for the three list entries. Rows 3 to 8 hold
            // legend-only options and start disabled unless il_c is 2, in line with this action
            // string.
            Par.m_val02 = il_c.ToString(); Par.m_act02 = "0 1:disable 3 4 5 6 7 8,2:enable 3 4 5 6 7 8";
            Par.m_tip03 = "EDT"; Par.m_tit03 = "Letra inicial da Legenda:"; Par.m_edt_w03 = 5; Par.m_dis03 = il_c != 2; Par.m_val03 = sLeg;
            Par.m_tip04 = "CHK"; Par.m_tit04 = "Agrupar Fiações iguais"; Par.m_dis04 = il_c != 2; Par.m_val04 = Convert.ToString(i_res);
            // The spacing is passed through num_to_str with 0.1 here and again with 10.0 when the
            // results are returned, so the two scalings cancel for a value the user leaves
            // unchanged.
            Par.m_tip05 = "EDT"; Par.m_tit05 = "Esp.das Linhas (cm plotados):"; Par.m_edt_w05 = 5; Par.m_dis05 = il_c != 2; Par.m_val05 = PIC.num_to_str(e_lin, false, 0.1, 1, true); Par.m_act05 = "[double+]";
            Par.m_tip06 = "EDT"; Par.m_tit06 = "Limite de Linhas por coluna:"; Par.m_edt_w06 = 5; Par.m_dis06 = il_c != 2; Par.m_val06 = Convert.ToString(n_lin); Par.m_act06 = "[int+]";
            // The arrow popup stores an index into lSetas. An arrow name that is not in the list
            // falls back to index 0, which Execute fills with "[Nenhuma]".
            Par.m_tip07 = "POP"; Par.m_tit07 = "Seta:"; Par.m_lst07 = lSetas; if (lSetas.Contains(sSeta)) { Par.m_val07 = lSetas.IndexOf(sSeta).ToString(); } else { Par.m_val07 = "0"; } Par.m_dis07 = il_c != 2;
            Par.m_tip08 = "CHK"; Par.m_tit08 = "Contorno na Letra da Legenda"; Par.m_val08 = Convert.ToString(i_cnt); Par.m_dis08 = il_c != 2;
            // The delete checkbox always starts at "0", and Execute does not save it to the
            // defaults file, so each run of the command begins in insert mode.
            Par.m_tip09 = "CHK"; Par.m_tit09 = "Apagar Fiação"; Par.m_act09 = "true:disable 1 2 -3 -4 -5 -6 -7 -8,false:enable 1 2 -3 -4 -5 -6 -7 -8"; Par.m_val09 = "0";
            Par.m_Titulo = "Indicação de Fiação"; Par.m_tit_ok = "Continuar"; Par.m_tit_cancel = "Sair";
            // ShowDialog edits Par in place, so the m_val fields read below hold the user's
            // choices once the form is closed and disposed.
            using (GetValorForm Janela = new GetValorForm(Par)) { if (Janela.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return null; } }
            // The popup index is converted back into the arrow type name, so callers get a name
            // and never an index.
            return new List<string>() { Par.m_val01, Par.m_val02, Par.m_val03, Par.m_val04, PIC.num_to_str(PIC.str_to_num(Par.m_val05), false, 10.0, 1, true), Par.m_val06, lSetas[Convert.ToInt32(Par.m_val07)], Par.m_val08, Par.m_val09 };
        }

        /// <summary>
        /// Entry point of the command. Every early exit, including cancellations and wrong views,
        /// returns Result.Succeeded.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Fills the shared state in PIC_V.V before any PIC helper is called below.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            Document doc = PIC_V.V.Doc.Document;
            Selection sel = PIC_V.V.Doc.Selection;
            View view = doc.ActiveView;
            // Asks for a floor-plan view. When one is returned it replaces the active view as the
            // target for all later work.
            List<View> lViews = PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, "Vista a indicar a Fiação:");
            if (lViews != null && lViews.Count > 0) { view = lViews[0]; }
            // Finds the view's level by matching the PLAN_VIEW_LEVEL string against level names;
            // the first level with an equal name wins.
            Parameter pLevel = view.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level level = null;
            if (pLevel != null && pLevel.AsString().Trim().Length > 0)
            {
                level = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(lv => lv.Name == pLevel.AsString()) as Level;
            }
            // Only a floor plan with a resolvable level can continue, because runs are later
            // filtered by this level's Id.
            if (pLevel == null || level == null || view.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show("Alerta", "É necessário estar na vista da planta baixa do nível!");
                return Result.Succeeded;
            }
            // Loads the four wiring annotation families that the lookups and insertions below
            // refer to by name.
            PIC.fcn_load_family(new List<string>() { "Fiação_PIC", "Fiação_PIC_EF", "Fiação_PIC_LF", "Fiação_PIC_LD" }, true, true, null, false);

            // Each dictionary maps a family name to the distinct type names found in one category:
            // generic annotation, electrical fixture tags, lighting fixture tags and lighting
            // device tags.
            Dictionary<string, List<string>> dFamGen = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> dFamEF = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> dFamLF = new Dictionary<string, List<string>>();
            Dictionary<string, List<string>> dFamLD = new Dictionary<string, List<string>>();
            BuiltInCategory catGen = BuiltInCategory.OST_GenericAnnotation;
            BuiltInCategory catEF = BuiltInCategory.OST_ElectricalFixtureTags;
            BuiltInCategory catLF = BuiltInCategory.OST_LightingFixtureTags;
            BuiltInCategory catLD = BuiltInCategory.OST_LightingDeviceTags;
            // Pass i picks one category: 0 electrical fixture tags, 1 lighting fixture tags, 2
            // lighting device tags, 3 generic annotations. It then collects element types whose
            // family name begins with "fiação", compared in lower case.
            for (int i = 0; i < 4; i++)
            {
                Dictionary<string, List<string>> dFam = new Dictionary<string, List<string>>();
                List<ElementFilter> lFilters = new List<ElementFilter>();
                BuiltInCategory cat = BuiltInCategory.OST_GenericAnnotation;
                if (i == 0) { cat = BuiltInCategory.OST_ElectricalFixtureTags; }
                else if (i == 1) { cat = BuiltInCategory.OST_LightingFixtureTags; }
                else if (i == 2) { cat = BuiltInCategory.OST_LightingDeviceTags; }
                else if (i == 3) { cat = BuiltInCategory.OST_GenericAnnotation; }
                lFilters.Add(new ElementCategoryFilter(cat));
                LogicalOrFilter filter = new LogicalOrFilter(lFilters);
                foreach (Element el in new FilteredElementCollector(doc).WherePasses(filter))
                {
                    string sFam = "";
                    // Only ElementType objects get a family name. Instances keep the empty sFam,
                    // which fails the length test below, so they are never collected.
                    if (el != null) { ElementType et = el as ElementType; if (et != null) { sFam = et.FamilyName; } }
                    if (el != null && el.IsValidObject && el.Name != null && sFam.Length >= 6 && sFam.Substring(0, 6).ToLower() == "fiação" && el.Name.Trim() != "")
                    {
                        List<string> lTyp = null;
                        // Removes and re-adds the entry so each family keeps a single list. Type
                        // names already in the list are not added again.
                        if (dFam.ContainsKey(sFam)) { lTyp = dFam[sFam]; dFam.Remove(sFam); } else { lTyp = new List<string>(); }
                        if (!lTyp.Contains(el.Name)) { lTyp.Add(el.Name); }
                        dFam.Add(sFam, lTyp);
                    }
                }
                // Stores the pass result into the dictionary and category variable for the
                // matching family group.
                if (i == 0) { dFamEF = dFam; catEF = cat; }
                else if (i == 1) { dFamLF = dFam; catLF = cat; }
                else if (i == 2) { dFamLD = dFam; catLD = cat; }
                else if (i == 3) { dFamGen = dFam; catGen = cat; }
            }
            // Default family per group. The "2" names are the fallback families used when a
            // conductor code matches no type name and has to be spelled out symbol by symbol.
            string famGen = "Fiação_PIC", famEF = "Fiação_PIC_EF", famLF = "Fiação_PIC_LF", famLD = "Fiação_PIC_LD";
            string famEF2 = "Fiação_PIC_EF", famLF2 = "Fiação_PIC_LF", famLD2 = "Fiação_PIC_LD";
            List<string> lTypGen = null, lTypEF = null, lTypLF = null, lTypLD = null;
            // Built-in defaults. The DEF file and then the dialog override them: all level on,
            // mode 1, legend starting at "A", grouping on, 10 mm spacing, 20 rows per column, no
            // arrow, letter outline on.
            int iAll = 1, iModo = 1;
            string sLeg = "A", sLegAnt = "A";
            double eLin = 10.0;
            int iRes = 1, nLin = 20;
            string sSeta = "[Nenhuma]";
            int iCnt = 1;

            List<string> lSetas = new List<string>();
            // Collects arrowhead types: element types whose family-name parameter equals the
            // localized "Arrowhead" string. Types named the same as the family are skipped, and
            // each name is kept once.
            ParameterValueProvider provider = new ParameterValueProvider(new ElementId(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM));
            FilterStringRuleEvaluator evaluator = new FilterStringEquals();
            string sArrow = PIC.fcn_string_in_lang("Arrowhead");
            ElementParameterFilter arrowFilter = new ElementParameterFilter(new FilterStringRule(provider, evaluator, sArrow, false));
            foreach (ElementId id in new FilteredElementCollector(doc).OfClass(typeof(ElementType)).WherePasses(arrowFilter).ToElementIds())
            {
                Element el = doc.GetElement(id);
                if (el != null)
                {
                    ElementType et = el as ElementType;
                    if (et != null && et.FamilyName == sArrow && el.Name != sArrow && !lSetas.Contains(el.Name)) { lSetas.Add(el.Name); }
                }
            }
            // Places "[Nenhuma]" first and keeps the rest in ascending order. For example, [B, A]
            // sorts to [A, B], reverses to [B, A], gains the entry as [B, A, N], and reverses to
            // [N, A, B].
            lSetas.Sort(); lSetas.Reverse(); lSetas.Add("[Nenhuma]"); lSetas.Reverse();

            string sPath = PIC.get_path_app(true);
            if (sPath.Length > 0)
            {
                // Reads up to eight values in the same order they are written after the dialog. A
                // shorter file leaves the later settings at their defaults, and Convert.ToInt32
                // throws on a non-numeric line.
                List<string> lDef = PIC.le_arq_dat(sPath + "RVT_INS_FIA.DEF");
                if (lDef != null)
                {
                    if (lDef.Count > 0) { iAll = Convert.ToInt32(lDef[0]); }
                    if (lDef.Count > 1) { iModo = Convert.ToInt32(lDef[1]); }
                    if (lDef.Count > 2) { sLeg = lDef[2].Trim(); }
                    if (lDef.Count > 3) { iRes = Convert.ToInt32(lDef[3]); }
                    if (lDef.Count > 4) { eLin = PIC.str_to_num(lDef[4]); }
                    if (lDef.Count > 5) { nLin = Convert.ToInt32(lDef[5]); }
                    if (lDef.Count > 6) { sSeta = lDef[6]; }
                    if (lDef.Count > 7) { iCnt = Convert.ToInt32(lDef[7]); }
                }
            }

            List<Element> lSelTub = new List<Element>();
            // A pre-selection containing conduits or cable trays switches to selected-only mode
            // and supplies the runs directly. The test compares exact runtime types, and the
            // selection is cleared afterwards.
            if (sel.GetElementIds().Count > 0)
            {
                for (int i = 0; i < sel.GetElementIds().Count; i++)
                {
                    Element el = doc.GetElement(sel.GetElementIds().ElementAt(i));
                    if (el.GetType() == typeof(Conduit) || el.GetType() == typeof(CableTray)) { iAll = 0; lSelTub.Add(el); }
                }
                sel.SetElementIds(new List<ElementId>());
            }

            List<string> lRes = get_valor(iAll, iModo, sLeg, iRes, eLin, nLin, sSeta, lSetas, iCnt);
            // Cancel, or fewer than nine results, ends the command without changes.
            if (lRes == null || lRes.Count < 9) { return Result.Succeeded; }
            iAll = Convert.ToInt32(lRes[0]);
            iModo = Convert.ToInt32(lRes[1]);
            sLeg = lRes[2];
            iRes = Convert.ToInt32(lRes[3]);
            eLin = PIC.str_to_num(lRes[4]);
            nLin = Convert.ToInt32(lRes[5]);
            sSeta = lRes[6];
            iCnt = Convert.ToInt32(lRes[7]);
            bool bApagar = lRes[8] == "1";
            // Saves the eight settings, without the delete flag, in the order they are read back
            // above.
            if (sPath.Length > 0)
            {
                List<string> lDef = new List<string>();
                lDef.Add(iAll.ToString()); lDef.Add(iModo.ToString()); lDef.Add(sLeg); lDef.Add(iRes.ToString());
                lDef.Add(PIC.num_to_str(eLin, false, 1.0, 1, true)); lDef.Add(nLin.ToString()); lDef.Add(sSeta); lDef.Add(iCnt.ToString());
                PIC.grava_arq_dat(sPath + "RVT_INS_FIA.DEF", lDef);
            }

            // Delete mode: calls fcn_ins_tag with an empty type name for each of the four wiring
            // families and for type "Fiação" of "Unifilar_DES_PIC". Their flag arguments differ
            // from the insertion calls. It then removes legend text notes from the view and stops.
            if (bApagar)
            {
                PIC.fcn_ins_tag(BuiltInCategory.INVALID, catGen, null, famGen, "", true, false, true, 0.0, 0.0, null, false, TagOrientation.Horizontal);
                PIC.fcn_ins_tag(BuiltInCategory.INVALID, catEF, null, famEF, "", true, false, true, 0.0, 0.0, null, false, TagOrientation.Horizontal);
                PIC.fcn_ins_tag(BuiltInCategory.INVALID, catLF, null, famLF, "", true, false, true, 0.0, 0.0, null, false, TagOrientation.Horizontal);
                PIC.fcn_ins_tag(BuiltInCategory.INVALID, catLD, null, famLD, "", true, false, true, 0.0, 0.0, null, false, TagOrientation.Horizontal);
                PIC.fcn_ins_tag(BuiltInCategory.INVALID, catGen, null, "Unifilar_DES_PIC", "Fiação", true, false, true, 1.0, 1.0, null, false, TagOrientation.Horizontal);
                List<BuiltInCategory> lCatTxt = new List<BuiltInCategory>();
                lCatTxt.Add(BuiltInCategory.OST_TextNotes);
                ICollection<ElementId> lTxt = PIC.fcn_get_all(view, lCatTxt);
                if (lTxt != null)
                {
                    using (Transaction t = new Transaction(doc))
                    {
                        t.Start("delete symbol");
                        foreach (ElementId id in lTxt)
                        {
                            TextNote note = doc.GetElement(id) as TextNote;
                            if (note != null && note.Text != null)
                            {
                                string sTxt = note.Text.Replace("\r", "");
                                // Deletes a note only when, after removing "\r", it is 2 to 4
                                // characters long and its only space is the last character. "A "
                                // and "B12 " are deleted; "A B" and "AB" are not. This matches the
                                // legend letters, which are inserted as the letter plus a trailing
                                // space.
                                if (sTxt.Length > 1 && sTxt.Length < 5 && sTxt.Contains(" ") && !sTxt.Substring(0, sTxt.Length - 1).Contains(" ")) { doc.Delete(id); }
                            }
                        }
                        t.Commit();
                    }
                }
                return Result.Succeeded;
            }

            // Mode 0 puts symbols on the run line using the generic family. Modes 1 and 2 always
            // draw them away from the run, with a leader in mode 1 or in a legend column in mode
            // 2.
            bool bSep = iModo != 0;
            if (sSeta == "[Nenhuma]") { sSeta = null; }
            bool bCnt = iCnt == 1;
            XYZ ptLeg = null;
            // Mode 2 needs the top-left corner of the legend. Cancelling the pick ends the
            // command.
            if (iModo == 2)
            {
                try
                {
                    TaskDialog.Show("Informação", "Informe a seguir o Canto superior esquerdo da Legenda da Fiação.");
                    ObjectSnapTypes snap = ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Nearest | ObjectSnapTypes.WorkPlaneGrid | ObjectSnapTypes.Intersections | ObjectSnapTypes.Centers;
                    ptLeg = sel.PickPoint(snap, "Canto superior esquerdo da Legenda da Fiação:");
                }
                catch (Exception) { return Result.Succeeded; }
                if (ptLeg == null) { return Result.Succeeded; }
            }
            // Type lists for the chosen families stay null when a family has no collected types.
            if (dFamEF.ContainsKey(famEF)) { lTypEF = dFamEF[famEF]; }
            if (dFamLF.ContainsKey(famLF)) { lTypLF = dFamLF[famLF]; }
            if (dFamLD.ContainsKey(famLD)) { lTypLD = dFamLD[famLD]; }
            if (dFamGen.ContainsKey(famGen)) { lTypGen = dFamGen[famGen]; }
            // Keeps the category-specific families. Mode 0 collapses everything to the generic
            // family below, but a run too short for its symbols switches to the leader layout,
            // which then uses these originals.
            string famEFOri = famEF, famLFOri = famLF, famLDOri = famLD;
            string famEF2Ori = famEF2, famLF2Ori = famLF2, famLD2Ori = famLD2;
            List<string> lTypEFOri = lTypEF, lTypLFOri = lTypLF, lTypLDOri = lTypLD;
            BuiltInCategory catEFOri = catEF, catLFOri = catLF, catLDOri = catLD;
            if (!bSep)
            {
                famEF = famGen; famLF = famGen; famLD = famGen;
                famEF2 = famGen; famLF2 = famGen; famLD2 = famGen;
                lTypEF = lTypGen; lTypLF = lTypGen; lTypLD = lTypGen;
                catEF = catGen; catLF = catGen; catLD = catGen;
            }

            // dScale defaults to 50 when the view has no scale. Offsets below are written as
            // mm_to_unit_int(dScale * plotted mm), so at scale 50 a 7 mm leader offset becomes
            // mm_to_unit_int(350).
            Parameter pScale = view.get_Parameter(BuiltInParameter.VIEW_SCALE);
            double dScale = 50.0;
            if (pScale != null) { dScale = Convert.ToDouble(pScale.AsInteger()); }
            // Starts from every conduit and cable tray instance in the document. The run loop then
            // keeps only those on the view's level.
            IList<Element> lTub = new FilteredElementCollector(doc).OfClass(typeof(Conduit)).WhereElementIsNotElementType().ToElements();
            foreach (Element el in new FilteredElementCollector(doc).OfClass(typeof(CableTray)).WhereElementIsNotElementType().ToElements()) { lTub.Add(el); }

            // Maps each XDATA_I number found on devices and fittings in the view to its element;
            // the -1 sentinel means the parameter was absent. When a number repeats, the first
            // element keeps it.
            Dictionary<int, ElementId> dXdata = new Dictionary<int, ElementId>();
            List<BuiltInCategory> lCats = new List<BuiltInCategory>();
            lCats.Add(BuiltInCategory.OST_LightingFixtures);
            lCats.Add(BuiltInCategory.OST_CommunicationDevices);
            lCats.Add(BuiltInCategory.OST_ConduitFitting);
            lCats.Add(BuiltInCategory.OST_CableTrayFitting);
            lCats.Add(BuiltInCategory.OST_DataDevices);
            lCats.Add(BuiltInCategory.OST_ElectricalEquipment);
            lCats.Add(BuiltInCategory.OST_ElectricalFixtures);
            lCats.Add(BuiltInCategory.OST_FireAlarmDevices);
            lCats.Add(BuiltInCategory.OST_LightingDevices);
            lCats.Add(BuiltInCategory.OST_LightingFixtures);
            lCats.Add(BuiltInCategory.OST_NurseCallDevices);
            lCats.Add(BuiltInCategory.OST_SecurityDevices);
            lCats.Add(BuiltInCategory.OST_TelephoneDevices);
            foreach (ElementId id in PIC.fcn_get_all(view, lCats))
            {
                resBuf rbX = new resBuf(); rbX.v_type = 1; rbX.v1_i = -1;
                rbX = PIC.fcn_parameter_add(id, "XDATA_I", rbX, false);
                if (rbX != null && rbX.v1_i >= 0 && !dXdata.ContainsKey(rbX.v1_i)) { dXdata.Add(rbX.v1_i, id); }
            }

            // lDone holds every element already handled as part of a run, so a run reached again
            // through another of its segments is skipped.
            List<ElementId> lDone = new List<ElementId>();
            if (iAll == 0) { lTub.Clear(); }
            // In selected-only mode, pre-selected runs are used if there are any; otherwise the
            // user picks them. A cancelled pick is caught and leaves the list empty.
            if (iAll == 0 && lSelTub.Count > 0) { lTub = lSelTub; }
            else if (iAll == 0)
            {
                tub_SelFilter filterTub = new tub_SelFilter();
                IList<Reference> lRefs = null;
                try
                {
                    TaskDialog.Show("Informação", "A seguir, selecione os Eletrodutos a indicar a Fiação.");
                    lRefs = sel.PickObjects(ObjectType.Element, filterTub, "Selecione os Eletrodutos a indicar a Fiação:");
                }
                catch (Exception) { }
                if (lRefs != null)
                {
                    foreach (Reference r in lRefs) { Element el = doc.GetElement(r); if (el != null) { lTub.Add(el); } }
                }
            }

            // dLegs maps a run's symbol key to its legend letter for grouping. lIdsAll collects
            // every legend element for the final frame, lIdsCol those of the current column, nCol
            // the rows in that column and nCols the completed columns.
            Dictionary<string, string> dLegs = new Dictionary<string, string>();
            List<ElementId> lIdsAll = new List<ElementId>();
            List<ElementId> lIdsCol = new List<ElementId>();
            int nCol = 0, nCols = 0;
            XYZ ptLeg0 = ptLeg;
            bool bFound = false;
            foreach (Element tub in lTub)
            {
                if (tub == null || lDone.Contains(tub.Id) || !tub.LevelId.Equals(level.Id)) { continue; }
                // get_trecho_tub returns the whole run for this segment. All of its elements are
                // marked done, and its first element gives the geometry and the wiring
                // description.
                List<Element> lTrecho = PIC.get_trecho_tub(tub, true, true, false);
                if (lTrecho == null) { continue; }
                foreach (Element el in lTrecho) { if (el != null && !lDone.Contains(el.Id)) { lDone.Add(el.Id); } }
                Element tub0 = lTrecho[0];
                XYZ pt1 = null, pt2 = null, ptMed = null;
                if (tub0 != null)
                {
                    List<Connector> lCon = PIC.get_lconectores(tub0, false);
                    // Only an element with exactly two connectors yields endpoints. They are
                    // flattened to Z = 0, and ptMed is their midpoint.
                    if (lCon != null && lCon.Count == 2)
                    {
                        pt1 = new XYZ(lCon[0].Origin.X, lCon[0].Origin.Y, 0.0);
                        pt2 = new XYZ(lCon[1].Origin.X, lCon[1].Origin.Y, 0.0);
                        ptMed = PIC.get_pt_medio(pt1, pt2);
                        // When the angle from pt1 to pt2 lies inside this open interval, the ends
                        // are swapped, which reverses the run direction used for layout.
                        if (PIC.ang_plano_XY(pt1, pt2) > 1.6022122533307945 && PIC.ang_plano_XY(pt1, pt2) < 4.743804906920587) { XYZ ptTmp = pt1; pt1 = pt2; pt2 = ptTmp; }
                    }
                }
                if (pt1 == null) { continue; }
                // The description is one string whose items are joined by "##sep_str##". A run
                // without one is skipped, and the first run that has one sets bFound.
                resBuf rb = new resBuf(); rb.v_type = 3; rb.v3_s = "";
                rb = PIC.fcn_parameter_add(tub0.Id, "XDATA_S", rb, false);
                if (rb == null || rb.v3_s == null || rb.v3_s == "") { continue; }
                List<string> lStr = PIC.str_to_list(rb.v3_s, "##sep_str##");
                if (lStr == null) { continue; }
                bFound = true;

                List<List<resBuf>> lFia = new List<List<resBuf>>();
                int k = 0;
                // Each item is split on spaces: the first token is a circuit reference number (or
                // -1 for none) and the rest are conductor codes. lStr can grow while this loop
                // runs.
                while (k < lStr.Count)
                {
                    string sItem = lStr[k];
                    k++;
                    List<string> lItem = PIC.str_to_list(sItem, " ");
                    if (lItem == null || lItem.Count == 0) { continue; }
                    // A trailing "T" code is moved into its own appended item "-1 T", so the
                    // ground conductor becomes a circuit-less entry handled last. For example, "12
                    // 3F T" becomes ["12", "3F"] plus a later "-1 T".
                    if (lItem.Count > 2 && lItem[2].Trim() == "T" && (lItem.Count == 3 || lItem.Count == 4 && lItem[3][0] == '#')) { lStr.Add("-1 T"); lItem.RemoveAt(2); }
                    sItem = lItem[0].Trim();
                    // Accepts items that start with "-1 " or whose first token begins with a
                    // digit. A non-negative number unknown to dXdata drops the item.
                    if (lStr[k - 1].Length >= 4 && lStr[k - 1].Substring(0, 3) == "-1 " || sItem.Length != 0 && sItem[0] >= '0' && sItem[0] <= '9')
                    {
                        int iXd = Convert.ToInt32(sItem);
                        if (iXd < 0 || dXdata.ContainsKey(iXd))
                        {
                            lItem.RemoveAt(0);
                            // Entry layout: element [0] has type 4 and holds the circuit element
                            // Id, or null for -1. Each later element has type 3 and holds one code
                            // string.
                            List<resBuf> lRb = new List<resBuf>();
                            resBuf rbI = new resBuf(); rbI.v_type = 4;
                            if (iXd < 0) { rbI.v4_id = null; } else { rbI.v4_id = dXdata[iXd]; }
                            lRb.Add(rbI);
                            foreach (string s in lItem) { rbI = new resBuf(); rbI.v_type = 3; rbI.v3_s = s; lRb.Add(rbI); }
                            lFia.Add(lRb);
                        }
                    }
                }
                if (lFia.Count == 0) { continue; }

                // dComp accumulates the symbol widths measured in pass 0. dEsp takes the first
                // symbol's width, with -0.01 meaning not yet set.
                double dComp = 0.0;
                double dEsp = -0.01;
                XYZ pt1Ori = pt1, pt2Ori = pt2, ptLegOri = ptLeg;
                XYZ ptIni = ptMed;
                List<Element> lIns = new List<Element>();
                XYZ ptLegIni = ptIni;
                string sKey = "";
                string sLegIns = "";
                // Pass 0 inserts each symbol only to measure its width and deletes it at once.
                // Pass 1 uses dComp and dEsp to place the symbols for good.
                for (int iPass = 0; iPass < 2; iPass++)
                {
                    pt1 = pt1Ori; pt2 = pt2Ori; ptLeg = ptLegOri;
                    sKey = "";
                    // The leader start sits 7 mm plotted from the run's midpoint.
                    double dDist = PIC.mm_to_unit_int(dScale * 7.0);
                    bool bChamada = false;
                    // In pass 0, and always in modes 1 and 2, the leader layout follows bSep. In
                    // pass 1 of mode 0 it is used only when the measured row is longer than the
                    // run; for example, a 2.5 row on a 2.0 run gets a leader.
                    if (bSep || iPass == 0) { bChamada = bSep; } else { bChamada = dComp > pt1.DistanceTo(pt2); }
                    if (bChamada)
                    {
                        // Picks one of four fixed directions from ptMed for the leader start,
                        // according to the range the run angle falls in.
                        double angTub = PIC.ang_plano_XY(pt1, pt2);
                        if (angTub >= 0.47123889803846897 && angTub <= 1.6022122533307945) { pt1 = PIC.polar_plano_XY(ptMed, 5.969026041820607, dDist); }
                        else if (angTub >= 4.680973053848792 && angTub <= 5.811946409141117) { pt1 = PIC.polar_plano_XY(ptMed, 0.3141592653589793, dDist); }
                        else if (angTub > Math.PI || PIC.equal_ang_rad(angTub, 0.0, 0.017453292519943295)) { pt1 = PIC.polar_plano_XY(ptMed, 0.6283185307179586, dDist); }
                        else { pt1 = PIC.polar_plano_XY(ptMed, 5.654866776461628, dDist); }
                        if (iModo == 2)
                        {
                            // Once a column holds nLin rows, the finished column's bounding box is
                            // measured. From the second column onward a separator line is drawn at
                            // its left edge. The cursor then moves right past xMax by eLin + 20 mm
                            // plotted and returns to the legend's top Y.
                            if (iPass == 1 && nCol >= nLin)
                            {
                                double xMax = 0.0, xMin = 0.0, yMax = 0.0, yMin = 0.0;
                                bool bFirst = true;
                                foreach (ElementId id in lIdsCol)
                                {
                                    Element el = doc.GetElement(id);
                                    if (el != null && el.IsValidObject)
                                    {
                                        BoundingBoxXYZ bb = el.get_BoundingBox(view);
                                        if (bFirst) { xMax = bb.Max.X; xMin = bb.Min.X; yMax = bb.Max.Y; yMin = bb.Min.Y; bFirst = false; }
                                        else { xMax = Math.Max(xMax, bb.Max.X); xMin = Math.Min(xMin, bb.Min.X); yMax = Math.Max(yMax, bb.Max.Y); yMin = Math.Min(yMin, bb.Min.Y); }
                                    }
                                }
                                if (nCols > 0)
                                {
                                    XYZ ptA = new XYZ(xMin - PIC.mm_to_unit_int(dScale * 2.5), yMin - PIC.mm_to_unit_int(dScale * 5.0), 0.0);
                                    XYZ ptB = new XYZ(xMin - PIC.mm_to_unit_int(dScale * 2.5), yMax + PIC.mm_to_unit_int(dScale * 5.0), 0.0);
                                    PIC.fcn_ins_line(doc, false, ptA, ptB, 0, 0, 0, null, true, "", 1, "Fiação");
                                }
                                ptLeg = new XYZ(xMax + PIC.mm_to_unit_int(dScale * (eLin + 20.0)), ptLeg0.Y, ptLeg0.Z);
                                nCol = 0;
                                nCols++;
                                lIdsCol.Clear();
                            }
                            // In legend mode ptIni keeps the leader start near the run for the
                            // letter label, while the symbols themselves start at the legend
                            // cursor.
                            ptIni = pt1;
                            pt1 = ptLeg;
                        }
                        // The leader and legend layouts lay the row out horizontally from pt1 for
                        // the measured length.
                        pt2 = PIC.polar_plano_XY(pt1, 0.0, dComp);
                    }
                    else
                    {
                        // Along the run, the row is centred on the midpoint: with dComp = 1.0, pt1
                        // sits 0.5 behind ptMed and pt2 1.0 ahead of pt1.
                        pt1 = PIC.polar_plano_XY(ptMed, PIC.ang_plano_XY(pt2, pt1), dComp * 0.5);
                        pt2 = PIC.polar_plano_XY(pt1, PIC.ang_plano_XY(pt1, pt2), dComp);
                    }
                    double ang = PIC.ang_plano_XY(pt1, pt2);
                    // In pass 1 both ends shift by half the first symbol's width, backwards when a
                    // leader row points along π, so symbols appear to be placed by their centres.
                    if (iPass == 1 && bChamada && PIC.equal_ang_rad(ang, Math.PI, 0.017453292519943295))
                    {
                        pt1 = PIC.polar_plano_XY(pt1, ang + Math.PI, dEsp * 0.5);
                        pt2 = PIC.polar_plano_XY(pt2, ang + Math.PI, dEsp * 0.5);
                    }
                    else if (iPass == 1)
                    {
                        pt1 = PIC.polar_plano_XY(pt1, ang, dEsp * 0.5);
                        pt2 = PIC.polar_plano_XY(pt2, ang, dEsp * 0.5);
                    }
                    // nIns counts the symbols placed in this pass, so the leader line or tag
                    // leader is made only for the first one. dSecMax tracks the largest numeric
                    // conductor section.
                    int nIns = 0;
                    double dSecMax = 0.0;
                    for (int i = 0; i < lFia.Count; i++)
                    {
                        // Skips entries with no code or whose first code starts with '#'.
                        if (lFia[i].Count < 2 || lFia[i][1].v3_s.Trim() == "" || lFia[i][1].v3_s[0] == '#') { continue; }
                        Element elCir = null;
                        if (lFia[i][0].v4_id != null)
                        {
                            elCir = doc.GetElement(lFia[i][0].v4_id);
                            if (elCir == null || !elCir.IsValidObject) { continue; }
                        }
                        Element elDisp = null;
                        string sLast = lFia[i][lFia[i].Count - 1].v3_s;
                        // A last code "#n" selects the n-th nested subcomponent of the circuit
                        // element, counting from 1 and only among electrical fixture, lighting
                        // fixture and lighting device categories. For "#2" that is the second such
                        // one; if none is found the entry is skipped.
                        if (elCir != null && lFia[i].Count > 1 && sLast.Length > 1 && sLast[0] == '#' && sLast[1] >= '0' && sLast[1] <= '9')
                        {
                            FamilyInstance fi = elCir as FamilyInstance;
                            if (fi == null || !fi.IsValidObject) { continue; }
                            ICollection<ElementId> lSub = fi.GetSubComponentIds();
                            int n = 1;
                            int iSub = Convert.ToInt32(sLast.Substring(1));
                            foreach (ElementId idSub in lSub)
                            {
                                Element elSub = doc.GetElement(idSub);
                                if (elSub != null)
                                {
                                    int iCat = elSub.Category.Id.IntegerValue;
                                    if (iCat == (int)BuiltInCategory.OST_ElectricalFixtures || iCat == (int)BuiltInCategory.OST_LightingFixtures || iCat == (int)BuiltInCategory.OST_LightingDevices)
                                    {
                                        if (iSub == n) { elDisp = elSub; break; }
                                        n++;
                                    }
                                }
                            }
                            if (elDisp == null) { continue; }
                        }
                        if (elDisp == null) { elDisp = elCir; }

                        // The section parameter name defaults to "Seção do Condutor Adotado" and
                        // can be overridden by the circuit element's PAR_CIR value.
                        string sPar = "Seção do Condutor Adotado";
                        string sCir = "", sSec = "", sInt = "";
                        rb = new resBuf(); rb.v_type = 3; rb.v3_s = "";
                        if (elCir != null) { rb = PIC.fcn_parameter_add(elCir.Id, "PAR_CIR", rb, false); }
                        if (rb != null && rb.v3_s != null && rb.v3_s != "") { sPar = rb.v3_s; }
                        // Reads circuit number, section, switch ID and panel name from the device
                        // by their localized names. The panel name is used as the circuit only
                        // when no circuit number was found.
                        for (int j = 0; j < 4; j++)
                        {
                            Parameter par = null;
                            string sNome = "";
                            if (j == 0) { sNome = PIC.fcn_string_in_lang("Circuit Number"); }
                            else if (j == 1) { sNome = sPar; }
                            else if (j == 2) { sNome = PIC.fcn_string_in_lang("Switch ID"); }
                            else if (j == 3) { sNome = PIC.fcn_string_in_lang("Panel Name"); }
                            if (elDisp != null) { par = elDisp.LookupParameter(sNome); }
                            if (par != null)
                            {
                                if (par.StorageType == StorageType.String) { sNome = par.AsString(); }
                                else if (par.StorageType == StorageType.Integer) { sNome = Convert.ToString(par.AsInteger()); }
                                else if (par.StorageType == StorageType.Double) { sNome = PIC.num_to_str(par.AsDouble(), false, 1.0, 1, true); }
                                if (sNome != "" && sNome != null)
                                {
                                    if (j == 0) { sCir = sNome; }
                                    else if (j == 1) { sSec = sNome; }
                                    else if (j == 2) { sInt = sNome; }
                                    else if (j == 3 && sCir == "") { sCir = sNome; }
                                }
                            }
                        }
                        if (sSec != "") { dSecMax = Math.Max(dSecMax, PIC.str_to_num(sSec)); }

                        // Chooses tag category, type list and families from the device category.
                        // Mode 0 rows that switched to the leader layout use the category-specific
                        // originals; everything else uses the generic family.
                        List<string> lTyp = null;
                        string sFam = "", sFam2 = "";
                        BuiltInCategory catDisp = BuiltInCategory.INVALID;
                        if (elDisp != null) { catDisp = PIC.fcn_getBuiltInCategory(elDisp.Id); }
                        BuiltInCategory catTag = catGen;
                        if (bChamada && !bSep && catDisp == BuiltInCategory.OST_ElectricalFixtures) { catTag = catEFOri; lTyp = lTypEFOri; sFam = famEFOri; sFam2 = famEF2Ori; }
                        else if (bChamada && !bSep && catDisp == BuiltInCategory.OST_LightingFixtures) { catTag = catLFOri; lTyp = lTypLFOri; sFam = famLFOri; sFam2 = famLF2Ori; }
                        else if (bChamada && !bSep && catDisp == BuiltInCategory.OST_LightingDevices) { catTag = catLDOri; lTyp = lTypLDOri; sFam = famLDOri; sFam2 = famLD2Ori; }
                        else if (catDisp == BuiltInCategory.OST_ElectricalFixtures) { catTag = catEF; lTyp = lTypEF; sFam = famEF; sFam2 = famEF2; }
                        else if (catDisp == BuiltInCategory.OST_LightingFixtures) { catTag = catLF; lTyp = lTypLF; sFam = famLF; sFam2 = famLF2; }
                        else if (catDisp == BuiltInCategory.OST_LightingDevices) { catTag = catLD; lTyp = lTypLD; sFam = famLD; sFam2 = famLD2; }
                        else { catTag = catGen; lTyp = lTypGen; sFam = famGen; sFam2 = famGen; }

                        string sFia = lFia[i][1].v3_s.Trim();
                        if (sFia == "" || sFia[0] == '#') { continue; }
                        List<string> lSym = new List<string>();
                        foreach (string sTyp in lTyp)
                        {
                            string sCod = "";
                            int nSkip = 0;
                            // Extracts a code from the end of each type name: uppercase letters,
                            // digits that come before an already collected uppercase letter, and a
                            // final 'i'. The scan stops after two non-matching characters in a
                            // row; for "Fio 3F" the code is "3F".
                            for (int m = sTyp.Length - 1; m >= 0; m--)
                            {
                                if (sTyp[m] >= 'A' && sTyp[m] <= 'Z' || sTyp[m] >= '0' && sTyp[m] <= '9' && sCod.Length > 0 && sCod[0] >= 'A' && sCod[0] <= 'Z' || m == sTyp.Length - 1 && sTyp[m] == 'i')
                                {
                                    sCod = sTyp.Substring(m, 1) + sCod;
                                    nSkip = 0;
                                }
                                else { nSkip++; }
                                if (nSkip > 1) { break; }
                            }
                            if (sFia == sCod) { lSym.Add(sTyp); break; }
                        }
                        // With no matching type, the fallback family is used and the code is
                        // spelled out. An 'N' group is first moved to the front, so "3F2N" becomes
                        // "2N3F". Digits then repeat the next character, giving N, N, F, F, F.
                        if (lSym.Count == 0)
                        {
                            sFam = sFam2;
                            int nRep = 1;
                            int p = sFia.IndexOf("N");
                            if (p > 0)
                            {
                                int q = p;
                                while (q > 0 && sFia[q - 1] >= '0' && sFia[q - 1] <= '9') { q--; }
                                if (q > 0) { sFia = sFia.Substring(q, p - q + 1) + sFia.Substring(0, q) + sFia.Substring(p + 1); }
                            }
                            p = 0;
                            while (p < sFia.Length)
                            {
                                int r = p;
                                while (r < sFia.Length && sFia[r] >= '0' && sFia[r] <= '9') { r++; }
                                if (r > p) { nRep = Convert.ToInt32(sFia.Substring(p, r - p)); p = r; }
                                else
                                {
                                    for (int c = 0; c < nRep; c++) { lSym.Add(sFia.Substring(p, 1)); }
                                    nRep = 1;
                                    p++;
                                }
                            }
                        }

                        for (int s = 0; s < lSym.Count; s++)
                        {
                            string sSym = lSym[s];
                            // bInv marks a leader row pointing along π; such rows are filled from
                            // pt2 instead of pt1.
                            bool bInv = bChamada && PIC.equal_ang_rad(ang, Math.PI, 0.017453292519943295);
                            XYZ ptIns = bInv ? pt2 : pt1;
                            string sNomeSym = sSym;
                            // Adds an "i" suffix in two cases: to a standalone ground "T" when a
                            // section is known and a "Ti" type exists, and to the first
                            // single-character symbol of a multi-symbol row.
                            if (lFia[i].Count == 2 && lFia[i][0].v4_id == null && lFia[i][1].v3_s.Trim() == "T" && sSym == "T" && dSecMax > 0.0 && lTyp.Contains("Ti") || lSym.Count > 1 && sSym.Length == 1 && s == 0) { sNomeSym += "i"; }
                            if (sNomeSym == "Ti" && lTypGen.Contains("Ti")) { sFam = famGen; catTag = BuiltInCategory.OST_GenericAnnotation; }
                            Element elIns = null;
                            // Generic annotations, or entries without a device, are placed as free
                            // symbols. Otherwise a tag is attached to the device.
                            bool bSym = catTag == BuiltInCategory.OST_GenericAnnotation || elDisp == null;
                            if (bSym) { elIns = PIC.fcn_ins_sym(sFam, sNomeSym, ptIns, 0.0, null, view, null, false, false, false, null); }
                            else { elIns = PIC.fcn_ins_tag(catDisp, catTag, elDisp, sFam, sNomeSym, false, false, false, 0.0, 0.0, ptIns, false, TagOrientation.Horizontal); }
                            if (elIns == null) { continue; }
                            try
                            {
                                // Short symbols advance by 1.5 mm plotted, or by 4 mm when they
                                // are the last of an entry followed by a circuit-less one. Longer
                                // ones use their bounding-box width, or 4 mm without a box.
                                bool bCurto = sNomeSym.Length == 1 || sNomeSym.Length == 2 && sNomeSym[1] == 'i' && lSym.Count > 1;
                                double dLarg = 0.0;
                                if (bCurto && s == lSym.Count - 1 && i + 1 < lFia.Count && lFia[i + 1][0].v4_id == null) { dLarg = PIC.mm_to_unit_int(dScale * 4.0); }
                                else if (bCurto) { dLarg = PIC.mm_to_unit_int(dScale * 1.5); }
                                else
                                {
                                    BoundingBoxXYZ bb = elIns.get_BoundingBox(view);
                                    if (bb != null) { dLarg = bb.Max.X - bb.Min.X; } else { dLarg = PIC.mm_to_unit_int(dScale * 4.0); }
                                }
                                if (bInv) { pt2 = PIC.polar_plano_XY(pt2, ang + Math.PI, dLarg); } else { pt1 = PIC.polar_plano_XY(pt1, ang, dLarg); }
                                // In pass 0 the symbol is measured and then deleted, so this pass
                                // adds nothing to the model.
                                if (iPass == 0)
                                {
                                    dComp += dLarg;
                                    if (dEsp < 0.0) { dEsp = dLarg; }
                                    using (Transaction t = new Transaction(doc))
                                    {
                                        t.Start("delete symbol");
                                        doc.Delete(elIns.Id);
                                        t.Commit();
                                    }
                                    continue;
                                }
                                // The key joins circuit, section, switch, symbol name and
                                // symbol-or-tag kind across the whole run. Two runs with equal
                                // keys share one legend letter when grouping is on.
                                sKey = sKey + "|" + sCir + "|" + sSec + "|" + sInt + "|" + sNomeSym;
                                if (bSym) { sKey += "|s"; } else { sKey += "|t"; }
                                lIns.Add(elIns);
                                lIdsAll.Add(elIns.Id);
                                // For the first symbol of the first entry in legend mode, the
                                // current letter is placed twice. One copy goes at ptIni, with a
                                // leader to the run midpoint and the chosen arrow. The other goes
                                // at the legend row, moved left by half its own width.
                                if (iModo == 2 && i == 0 && s == 0)
                                {
                                    lIdsCol.Add(elIns.Id);
                                    lIdsAll.Add(elIns.Id);
                                    ptLegIni = ptIni;
                                    sLegIns = sLeg;
                                    sLegAnt = sLeg;
                                    List<XYZ> lPts = new List<XYZ>();
                                    lPts.Add(ptMed);
                                    Element elLeg = PIC.fcn_ins_leader(doc, sLeg + " ", ptIni, lPts, PIC.mm_to_unit_int(dScale * 0.5), 0, 0, 0, bCnt, false, sSeta, "Leg_Fia_PE");
                                    if (elLeg != null) { lIns.Add(elLeg); }
                                    elLeg = PIC.fcn_ins_leader(doc, sLeg + " ", PIC.polar_plano_XY(ptIns, ang + Math.PI, dLarg * 0.5), null, PIC.mm_to_unit_int(dScale * 0.5), 0, 0, 0, bCnt, false, "", "Leg_Fia_PE");
                                    if (elLeg != null)
                                    {
                                        BoundingBoxXYZ bbLeg = elLeg.get_BoundingBox(view);
                                        using (Transaction t = new Transaction(doc))
                                        {
                                            t.Start("move symbol");
                                            XYZ vMove = new XYZ((bbLeg.Max.X - bbLeg.Min.X) * -0.5, 0.0, 0.0);
                                            ElementTransformUtils.MoveElement(doc, elLeg.Id, vMove);
                                            t.Commit();
                                        }
                                        lIns.Add(elLeg);
                                        lIdsCol.Add(elLeg.Id);
                                        lIdsAll.Add(elLeg.Id);
                                    }
                                    // Single letters from A to Y advance by one character, so "A"
                                    // becomes "B" and "y" becomes "z".
                                    if (sLeg.Length == 1 && sLeg.ToUpper()[0] >= 'A' && sLeg.ToUpper()[0] < 'Z')
                                    {
                                        sLeg = Convert.ToString((char)(sLeg[0] + 1));
                                    }
                                    else if (sLeg.ToUpper() == "Z" || sLeg.Length == 2 && sLeg.ToUpper()[0] >= 'A' && sLeg.ToUpper()[0] < 'Z' && sLeg[1] >= '0' && sLeg[1] <= '9')
                                    {
                                        // "Z" and "z" become "A1" and "a1": the characters before
                                        // 'A' and 'a' are used so the increment lands on them. A
                                        // letter before Z followed by one digit advances the
                                        // letter, so "B3" becomes "C3". A next character past 'Z'
                                        // restarts at "A" or "a" with the number plus one.
                                        if (sLeg == "Z") { sLeg = "@1"; } else if (sLeg == "z") { sLeg = "`1"; }
                                        string sNext = Convert.ToString((char)(sLeg[0] + 1));
                                        if (sNext.ToUpper()[0] > 'Z' && sNext == sNext.ToUpper()) { sLeg = "A" + Convert.ToString(Convert.ToInt32(sLeg.Substring(1)) + 1); }
                                        else if (sNext.ToUpper()[0] > 'Z') { sLeg = "a" + Convert.ToString(Convert.ToInt32(sLeg.Substring(1)) + 1); }
                                        else { sLeg = sNext + sLeg.Substring(1); }
                                    }
                                    else
                                    {
                                        // Anything else increments its numeric suffix: "AB"
                                        // becomes "AB1", "A10" becomes "A11", and "Z3" becomes
                                        // "Z4".
                                        string sNum = "";
                                        while (sLeg.Length > 1 && sLeg[sLeg.Length - 1] >= '0' && sLeg[sLeg.Length - 1] <= '9')
                                        {
                                            sNum = sLeg.Substring(sLeg.Length - 1) + sNum;
                                            sLeg = sLeg.Substring(0, sLeg.Length - 1);
                                        }
                                        if (sNum == "") { sNum = "0"; }
                                        sLeg += Convert.ToString(Convert.ToInt32(sNum) + 1);
                                    }
                                    // Moves the legend cursor one row down by eLin mm plotted and
                                    // counts the row.
                                    ptLeg = PIC.polar_plano_XY(ptLeg, 4.71238898038469, PIC.mm_to_unit_int(dScale * eLin));
                                    nCol++;
                                }
                                if (bSym)
                                {
                                    // Symbol parameters are looked up by fixed names, with the
                                    // localized Switch ID as the fallback for the switch.
                                    Parameter pCir = elIns.LookupParameter("Circuito");
                                    Parameter pSec = elIns.LookupParameter("Seçao do Condutor");
                                    Parameter pInt = elIns.LookupParameter("switch id");
                                    if (pInt == null) { pInt = elIns.LookupParameter(PIC.fcn_string_in_lang("Switch ID")); }
                                    try
                                    {
                                        // The first symbol of a leader row outside legend mode
                                        // gets a line from the run midpoint to a point about half
                                        // the symbol width before ptIns.
                                        if (bChamada && nIns == 0 && iModo != 2)
                                        {
                                            BoundingBoxXYZ bbSym = elIns.get_BoundingBox(view);
                                            XYZ ptFim = PIC.polar_plano_XY(ptIns, ang + Math.PI, (bbSym.Max.X - bbSym.Min.X) * 0.5 - PIC.mm_to_unit_int(dScale * 0.14));
                                            PIC.fcn_ins_line(doc, false, ptMed, ptFim, 0, 0, 0, null, true, "", 1, "Fiação");
                                        }
                                        // Rotates the symbol about a vertical axis through its
                                        // insertion point so it follows the row angle.
                                        if (ang != 0.0)
                                        {
                                            XYZ ptZ0 = new XYZ(ptIns.X, ptIns.Y, 0.0);
                                            XYZ ptZ1 = new XYZ(ptIns.X, ptIns.Y, 30.0);
                                            Line axis = Line.CreateBound(ptZ0, ptZ1);
                                            using (Transaction t = new Transaction(doc))
                                            {
                                                t.Start("rotate");
                                                ElementTransformUtils.RotateElement(doc, elIns.Id, axis, ang);
                                                t.Commit();
                                            }
                                        }
                                        using (Transaction t = new Transaction(doc))
                                        {
                                            t.Start("change parameters");
                                            // Writes circuit, section and switch according to each
                                            // parameter's storage type, skipping empty values. A
                                            // "Ti" symbol gets no circuit, and its section is the
                                            // largest one found.
                                            for (int n = 0; n < 3; n++)
                                            {
                                                Parameter p = null;
                                                string sVal = "";
                                                if (n == 0)
                                                {
                                                    p = pCir;
                                                    if (sNomeSym == "Ti") { sVal = ""; } else { sVal = sCir; }
                                                }
                                                else if (n == 1)
                                                {
                                                    p = pSec;
                                                    if (sNomeSym == "Ti") { if (dSecMax > 0.0) { sVal = Convert.ToString(dSecMax); } else { sVal = ""; } }
                                                    else { sVal = sSec; }
                                                }
                                                else if (n == 2)
                                                {
                                                    p = pInt;
                                                    sVal = sInt;
                                                }
                                                if (p != null && sVal != "")
                                                {
                                                    if (p.StorageType == StorageType.String) { p.Set(sVal); }
                                                    else if (p.StorageType == StorageType.Integer) { p.Set(Convert.ToInt32(sVal)); }
                                                    else if (p.StorageType == StorageType.Double) { p.Set(PIC.str_to_num(sVal)); }
                                                }
                                            }
                                            t.Commit();
                                        }
                                        nIns++;
                                    }
                                    catch (Exception) { }
                                }
                                else
                                {
                                    // Tags on leader rows that are not horizontal are made
                                    // vertical. Outside legend mode, the first tag gets a free
                                    // leader ending at the run midpoint.
                                    IndependentTag tag = elIns as IndependentTag;
                                    if (bChamada)
                                    {
                                        if (!PIC.equal_ang_rad(ang, 0.0, 0.017453292519943295))
                                        {
                                            using (Transaction t = new Transaction(doc))
                                            {
                                                t.Start("orientation");
                                                tag.TagOrientation = TagOrientation.Vertical;
                                                t.Commit();
                                            }
                                        }
                                        if (nIns == 0 && iModo != 2)
                                        {
                                            using (Transaction t = new Transaction(doc))
                                            {
                                                t.Start("leader");
                                                tag.HasLeader = true;
                                                tag.LeaderEndCondition = LeaderEndCondition.Free;
                                                tag.LeaderEnd = ptMed;
                                                t.Commit();
                                            }
                                        }
                                    }
                                    nIns++;
                                }
                                // Symbols filled from pt2 are moved one width in −X so they line
                                // up with the reversed fill order.
                                if (bInv)
                                {
                                    using (Transaction t = new Transaction(doc))
                                    {
                                        t.Start("move symbol");
                                        XYZ vMove = new XYZ(dLarg * -1.0, 0.0, 0.0);
                                        ElementTransformUtils.MoveElement(doc, elIns.Id, vMove);
                                        t.Commit();
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
                // When grouping in legend mode and an identical key already exists, the run's
                // symbols and both letters are deleted. Only a letter reusing the earlier one is
                // placed, with a leader. The cursor and row count step back, and sLeg is restored
                // so no letter is used up.
                if (iModo == 2 && iRes == 1)
                {
                    if (dLegs.ContainsKey(sKey))
                    {
                        using (Transaction t = new Transaction(doc))
                        {
                            t.Start("delete symbol");
                            foreach (Element el in lIns) { doc.Delete(el.Id); }
                            t.Commit();
                        }
                        sLegIns = dLegs[sKey];
                        List<XYZ> lPts = new List<XYZ>();
                        lPts.Add(ptMed);
                        PIC.fcn_ins_leader(doc, sLegIns + " ", ptLegIni, lPts, PIC.mm_to_unit_int(dScale * 0.5), 0, 0, 0, bCnt, false, sSeta, "Leg_Fia_PE");
                        ptLeg = PIC.polar_plano_XY(ptLeg, 1.5707963267948966, PIC.mm_to_unit_int(dScale * eLin));
                        nCol--;
                        sLeg = sLegAnt;
                    }
                    else { dLegs.Add(sKey, sLegIns); }
                }
            }
            // Warns when no run in scope carried a wiring description.
            if (!bFound)
            {
                TaskDialog.Show("Alerta", "Nenhuma referência de fiação encontrada.\n\nExecute o reconhecimento do Caminhamento da Fiação ou Importe o projeto do ProElétrica no CAD com a fiação inserida!");
            }
            // Frames all legend elements with a rectangle 5 mm plotted beyond their box. Elements
            // deleted by grouping fail the IsValidObject test and are ignored.
            if (iModo == 2 && lIdsAll.Count > 0)
            {
                double xMax = 0.0, xMin = 0.0, yMax = 0.0, yMin = 0.0;
                bool bFirst = true;
                foreach (ElementId id in lIdsAll)
                {
                    Element el = doc.GetElement(id);
                    if (el != null && el.IsValidObject)
                    {
                        BoundingBoxXYZ bb = el.get_BoundingBox(view);
                        if (bFirst) { xMax = bb.Max.X; xMin = bb.Min.X; yMax = bb.Max.Y; yMin = bb.Min.Y; bFirst = false; }
                        else { xMax = Math.Max(xMax, bb.Max.X); xMin = Math.Min(xMin, bb.Min.X); yMax = Math.Max(yMax, bb.Max.Y); yMin = Math.Min(yMin, bb.Min.Y); }
                    }
                }
                XYZ ptA = new XYZ(xMin - PIC.mm_to_unit_int(dScale * 5.0), yMin - PIC.mm_to_unit_int(dScale * 5.0), 0.0);
                XYZ ptB = new XYZ(xMax + PIC.mm_to_unit_int(dScale * 5.0), yMax + PIC.mm_to_unit_int(dScale * 5.0), 0.0);
                PIC.fcn_ins_rectang(doc, false, ptA, ptB, 0, 0, 0, null, true, "", 1, "Fiação");
                // With more than one column, a separator line is drawn at the left edge of the
                // last column, spanning the full legend height.
                if (lIdsCol.Count > 0 && nCols > 0)
                {
                    xMin = 0.0;
                    bFirst = true;
                    foreach (ElementId id in lIdsCol)
                    {
                        Element el = doc.GetElement(id);
                        if (el != null && el.IsValidObject)
                        {
                            BoundingBoxXYZ bb = el.get_BoundingBox(view);
                            if (bFirst) { xMin = bb.Min.X; bFirst = false; } else { xMin = Math.Min(xMin, bb.Min.X); }
                        }
                    }
                    XYZ ptC = new XYZ(xMin - PIC.mm_to_unit_int(dScale * 2.5), yMin - PIC.mm_to_unit_int(dScale * 5.0), 0.0);
                    XYZ ptD = new XYZ(xMin - PIC.mm_to_unit_int(dScale * 2.5), yMax + PIC.mm_to_unit_int(dScale * 5.0), 0.0);
                    if (!bFirst) { PIC.fcn_ins_line(doc, false, ptC, ptD, 0, 0, 0, null, true, "", 1, "Fiação"); }
                }
            }
            return Result.Succeeded;
        }
    }
}
