/*
 * Revit external command that tags elements in the lighting devices category on a floor plan.
 * Execute needs an active document and a floor plan view tied to a named level. It collects tag
 * types of the lighting device tag category into a sorted list of unique display names, loads the
 * last-used settings stored under a key from a.B, and lets the user edit them through get_valor.
 * The edited values are saved back. Then either one call to a.A tags everything, or a loop tags
 * elements taken from the selection or picked one at a time. dicncls and dictag share the display
 * names as keys and carry the chosen type name and family name to each tagging call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using PIC_V;
using A;
using asa;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    //*********************************************************
    // CLASSE PARA INSERIR TAG DE DISPOSITIVO DE ILUMINACAO
    //*********************************************************
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_145 : IExternalCommand
    {
        //*********************************************************
        // Get_valor
        //*********************************************************
        public List<string> get_valor(List<string> lst, int ilst, int iall, int irei, double dx, double dy, int irot)
        {
            // A null or empty list returns null, which Execute treats the same as a cancelled
            // dialog.
            if ((lst == null) || (lst.Count == 0))
            {
                return null;
            }
            GetValorParam par = PIC.Get_l_Dat_Zerar_Variaveis();
            par.m_tip01 = auj.CL();
            par.m_tit01 = auj.MO();
            // The list width starts at 20, grows to the widest entry as measured by a.e, and adds
            // 4. For example, entries measuring 12 and 31 give max(20, 12, 31) + 4 = 35.
            int tam_tot = 20;
            for (int i = 0; i < lst.Count; i++)
            {
                tam_tot = Math.Max(tam_tot, a.e(lst[i]));
            }
            par.m_edt_w01 = tam_tot + 4;
            // The list shows at most 10 rows, or fewer when the list is shorter.
            par.m_h01 = Math.Min(lst.Count, 10);
            par.m_lst01 = lst;
            par.m_i_d01 = 3;
            // An out-of-range index falls back to the last entry. Execute already resets such an
            // index to 0 before calling, so from Execute this branch is not reached.
            if ((ilst < 0) || (ilst >= lst.Count))
            {
                ilst = lst.Count - 1;
            }
            par.m_val01 = ilst.ToString();

            par.m_tip02 = auj.Ck();
            par.m_tit02 = auj.Mv();
            par.m_w02 = a.e(auj.Mv());
            par.m_val02 = iall.ToString();

            par.m_tip03 = auj.Ck();
            par.m_tit03 = auj.MP();
            par.m_w03 = a.e(auj.MP());
            par.m_val03 = irei.ToString();

            par.m_tip04 = auj.CK();
            par.m_tit04 = auj.MW();
            par.m_edt_w04 = 5;
            // dx and dy are written into the fields through a.A with 0.1 and 2. The returned list
            // reads them back through a.J and a.A with 10 and 1, so the stored text is not the
            // text shown in the field.
            par.m_val04 = a.A(dx, false, 0.1, 2);
            par.m_act04 = auj.DW();

            par.m_tip05 = auj.CK();
            par.m_tit05 = auj.Mw();
            par.m_edt_w05 = 5;
            par.m_val05 = a.A(dy, false, 0.1, 2);
            par.m_act05 = auj.DW();

            par.m_tip06 = auj.Ck();
            par.m_tit06 = auj.MX();
            par.m_w06 = a.e(auj.Mx());
            par.m_val06 = irot.ToString();

            par.m_tip07 = auj.Ck();
            par.m_tit07 = auj.Mr();
            par.m_w07 = a.e(auj.Mr());
            par.m_act07 = auj.MY();
            par.m_val07 = auj.d();

            par.m_Titulo = auj.fJ();
            par.m_tit_ok = auj.IE();
            par.m_tit_cancel = auj.lQ();

            DialogResult di;
            // The form writes the user's entries back into par. Any result other than Cancel
            // counts as acceptance, and par is read only after that.
            using (GetValorForm diag = new GetValorForm(par))
            {
                di = diag.ShowDialog();
                if (di == DialogResult.Cancel)
                {
                    return null;
                }
            }
            // Execute reads these seven values by position: list index, tag-all flag, irei, dx,
            // dy, irot, and field seven. It rejects a list of fewer than seven.
            List<string> ret = new List<string> {
				par.m_val01,
				par.m_val02,
				par.m_val03,
				a.A(a.J(par.m_val04), false, 10, 1),
				a.A(a.J(par.m_val05), false, 10, 1),
				par.m_val06,
				par.m_val07
			};
            return ret;
        }
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument Doc;
            Document doc;
            UIApplication uiapp;
            Application app;
            #region OBTER_DADOS_REVIT
            Doc = commandData.Application.ActiveUIDocument;
            // V.Doc is set before the null check, so it is null when no document is open.
            V.Doc = Doc;
            if (Doc == null)
            {
                TaskDialog.Show(auj.ak(), auj.jM());
                return Result.Succeeded;
            }
            app = commandData.Application.Application;
            uiapp = commandData.Application;
            V.App = app;
            V.UiApp = uiapp;
            doc = Doc.Document;
            Selection selecao = Doc.Selection;
            #endregion

            #region OBTER_PLANTAS_BALANCO
            //OBTER A VISTA CORRENTE
            View pltSel = doc.ActiveView;
            // When a.A returns any views, the first one replaces the active view as the plan to
            // work on.
            List<View> vs = a.A(ViewType.FloorPlan, 1, 2, true, 3, auj.My());
            if ((vs != null) && (vs.Count > 0))
            {
                pltSel = vs[0];
            }
            Parameter VP = pltSel.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level nivelDoPavimento = null;
            // The level is found by matching the view's level parameter text against level names,
            // and the first match wins.
            if ((VP != null) && (VP.AsString().Trim().Length > 0))
            {
                nivelDoPavimento = new FilteredElementCollector(doc).OfClass(typeof(Level))
                              .FirstOrDefault(p => p.Name == VP.AsString()) as Level;
            }
            // The command stops with a message unless the level parameter exists, a level of that
            // name was found, and the view is a floor plan.
            if ((VP == null) || (nivelDoPavimento == null) || (pltSel.ViewType != ViewType.FloorPlan))
            {
                TaskDialog.Show(auj.ak(), auj.MT());
                return Result.Succeeded;
            }
            #endregion

            #region ESCOLHER_TAGS
            List<string> tt = new List<string>();
            Dictionary<string, string> dicncls = new Dictionary<string, string>();
            Dictionary<string, string> dictag = new Dictionary<string, string>();
            List<ElementFilter> ftipos = new List<ElementFilter>();
            a.A(BuiltInCategory.OST_LightingDeviceTags);
            ftipos.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingDeviceTags));
            LogicalOrFilter filterClasses = new LogicalOrFilter(ftipos);
            // An element is kept only if all of these hold: it is an ElementType; its family name
            // differs from auj.F() and does not start with the six characters equal to auj.Mt();
            // its name differs from auj.F(); and its trimmed type name is longer than five
            // characters.
            foreach (Element tagVig in new FilteredElementCollector(doc).WherePasses(filterClasses))
            {
                if (tagVig != null)
                {
                    ElementType etp = tagVig as ElementType;
                    string nomeFamilia = auj.F();
                    if (etp != null)
                    {
                        nomeFamilia = etp.FamilyName;
                    }
                    if ((etp != null) && (tagVig.IsValidObject) && (tagVig.Name != null))
                    {
                        if ((nomeFamilia != auj.F()))
                        {
                            if ((nomeFamilia.Length >= 6) && (nomeFamilia.Substring(0, 6) == auj.Mt()))
                            {
                                continue;
                            }
                            if ((tagVig.Name.Trim() != auj.F()) && (etp.Name.Trim().Length > 5))
                            {
                                string chtag = etp.Name;
                                // Duplicate type names get auj.E() plus the lowest unused counter
                                // from 1. A second and third X become X+E+1 and X+E+2. dicncls
                                // maps each suffixed key back to the bare name X.
                                if (dictag.ContainsKey(chtag))
                                {
                                    int ichave = 1;
                                    while (dictag.ContainsKey(chtag + auj.E() + ichave.ToString()))
                                    {
                                        ichave = ichave + 1;
                                    }
                                    dicncls.Add(chtag + auj.E() + ichave.ToString(), chtag);
                                    chtag = chtag + auj.E() + ichave.ToString();
                                }
                                else
                                {
                                    dicncls.Add(chtag, chtag);
                                }
                                dictag.Add(chtag, nomeFamilia);
                                tt.Add(chtag);
                            }
                        }
                    }
                }
            }
            #endregion

            // When no usable tag type exists, the command shows a message and ends.
            if (tt.Count == 0)
            {
                //Nenhum Tag encontrado ! Abortando.
                TaskDialog.Show(auj.iz(), auj.MZ());
                return Result.Succeeded;
            }
            // The list is sorted before the stored index is applied, so a saved index means a
            // position in the sorted list. It can point at another type once the set of tag types
            // changes.
            tt.Sort();

            #region PADRÕES
            // An empty key means no settings are loaded or saved, and the defaults below are used.
            string chave_dir = a.B(true);
            int ilst = 0;
            int iall = 1;
            int irei = 1;
            // The defaults are: first list entry, tag all, irei on, dx 1, dy 0, and irot off.
            double dx = 1;
            double dy = 0;
            int irot = 0;
            bool rot90 = false;
            // Stored values are read by position, so a shorter stored list keeps the defaults for
            // the missing trailing items.
            if (chave_dir.Length > 0)
            {
                List<string> lst_d = a.g(chave_dir + auj.Mz());
                if (lst_d != null)
                {
                    if (lst_d.Count > 0)
                    {
                        ilst = a.j(lst_d[0]);
                    }
                    if (lst_d.Count > 1)
                    {
                        iall = a.j(lst_d[1]);
                    }
                    if (lst_d.Count > 2)
                    {
                        irei = a.j(lst_d[2]);
                    }
                    if (lst_d.Count > 3)
                    {
                        dx = a.J(lst_d[3]);
                    }
                    if (lst_d.Count > 4)
                    {
                        dy = a.J(lst_d[4]);
                    }
                    if (lst_d.Count > 5)
                    {
                        irot = a.j(lst_d[5]);
                    }
                }
            }
            // A saved index that falls outside the current list is reset to 0.
            if ((ilst < 0) || (ilst >= tt.Count))
            {
                ilst = 0;
            }
            List<string> ret = get_valor(tt, ilst, iall, irei, dx, dy, irot);
            // Cancel, or fewer than seven values, ends the command with nothing tagged and nothing
            // saved.
            if ((ret == null) || (ret.Count < 7))
            {
                return Result.Succeeded;
            }
            ilst = a.j(ret[0]);
            iall = a.j(ret[1]);
            irei = a.j(ret[2]);
            dx = a.J(ret[3]);
            dy = a.J(ret[4]);
            irot = a.j(ret[5]);
            // rot90 is on only when the seventh value equals auj.ab().
            rot90 = (ret[6] == auj.ab());
            if (chave_dir.Length > 0)
            {
                // The whole returned list, including the converted dx and dy text, is saved under
                // the key it was read from. The next run starts from these choices.
                a.b(chave_dir + auj.Mz(), ret);
            }
            #endregion
            // tt[ilst] is the display key. dicncls gives the bare type name (fm) and dictag gives
            // the family name (atag).
            string fm = dicncls[tt[ilst]];
            string atag = dictag[tt[ilst]];
            // With iall equal to 1, a single a.A call with a null element and true does the work,
            // and the selection is never consulted.
            if (iall == 1)
            {
                //TaggeAll
                a.A(BuiltInCategory.OST_LightingDevices, BuiltInCategory.OST_LightingDeviceTags, null, atag, fm, true, (irei == 1), rot90, dx, dy, null, false, TagOrientation.Horizontal, (irot == 1));
                return Result.Succeeded;
            }

            // For each selected family instance, its subcomponents with category id -2008087 are
            // collected. The instance itself is added only when it has no such subcomponent and
            // its own category id is -2008087.
            List<ElementId> subIds0 = new List<ElementId>();
            foreach (ElementId id in selecao.GetElementIds())
            {
                Element e = doc.GetElement(id);
                if (e != null)
                {
                    FamilyInstance m_fam = e as FamilyInstance;
                    if (m_fam != null)
                    {
                        bool achouTl = false;
                        foreach (ElementId idSub in m_fam.GetSubComponentIds())
                        {
                            Element eSub = doc.GetElement(idSub);
                            if (eSub.Category.Id.Value == -2008087)
                            {
                                achouTl = true;
                                subIds0.Add(idSub);
                            }
                        }
                        if (!(achouTl))
                        {
                            if (m_fam.Category != null)
                            {
                                if (m_fam.Category.Id.Value == -2008087)
                                {
                                    subIds0.Add(id);
                                }
                            }
                        }
                    }
                }
            }

            #region INSERIR_TAG_DISPOSITIVO
            List<ElementId> subIds = new List<ElementId>();
            // The Revit selection is cleared before tagging. The ids taken from it already sit in
            // subIds0.
            selecao.SetElementIds(subIds);

            // With ids from the selection, the loop tags them in order and stops after the last
            // one. Otherwise it keeps asking for picks until a pick yields no element.
            bool usSel = (subIds0.Count > 0);
            bool first = true;
            while (first)
            {
                Element elt = null;
                if (usSel)
                {
                    elt = doc.GetElement(subIds0[0]);
                    subIds0.RemoveAt(0);
                    // first turns false when the list empties, but the element just removed is
                    // still tagged in this pass.
                    first = (subIds0.Count > 0);
                }
                else
                {
                    List<BuiltInCategory> cats = new List<BuiltInCategory>();
                    cats.Add(BuiltInCategory.OST_LightingDevices);
                    // The pick is restricted by a filter that a.A builds from the lighting devices
                    // category.
                    listIdSelFilter selCnx = a.A(true, cats, true);
                    V.ter_conector_livre = false;
                    Reference refer_vig = null;
                    // Any exception from PickObject, such as the user cancelling, leaves refer_vig
                    // null, and that ends the loop.
                    try
                    {
                        refer_vig = selecao.PickObject(ObjectType.Element, selCnx, auj.mA());
                    }
                    catch (Exception)
                    {
                    }
                    if (refer_vig != null)
                    {
                        elt = doc.GetElement(refer_vig);
                    }
                    first = (elt != null);
                }
                if (elt != null)
                {
                    // Each element is tagged individually, with false where the tag-all call
                    // passes true, and with irei forced to true.
                    a.A(BuiltInCategory.OST_LightingDevices, BuiltInCategory.OST_LightingDeviceTags, elt, atag, fm, false, true, rot90, dx, dy, null, false, TagOrientation.Horizontal, (irot == 1));
                }
            }
            #endregion
            return Result.Succeeded;
        }
    }
}
