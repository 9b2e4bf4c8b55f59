/*
 * Revit external command that tags elements in the lighting fixtures category on a floor plan.
 * Execute needs an active document and a floor plan view tied to a named level. It builds a sorted
 * list of unique display names from the lighting fixture tag types and loads last-used settings
 * from the key given by a.B. get_valor shows those settings, and the edited values are saved back.
 * When the icen option is on, the offsets are then zeroed. Tagging is either one tag-all call to
 * a.A, or a loop over selected instances or picked elements. A single pick can expand into several
 * elements through a.B.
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
    // CLASSE PARA INSERIR TAG DE LUMINARIA
    //*********************************************************
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_146 : IExternalCommand
    {
        //*********************************************************
        // Get_valor
        //*********************************************************
        public List<string> get_valor(List<string> lst, int ilst, int iall, int irei, int icen, double dx, double dy)
        {
            // A null or empty list returns null, which Execute handles like a cancelled dialog.
            if ((lst == null) || (lst.Count == 0))
            {
                return null;
            }
            GetValorParam par = PIC.Get_l_Dat_Zerar_Variaveis();
            par.m_tip01 = auj.CL();
            par.m_tit01 = auj.MO();
            // The list width is the widest entry measured by a.e, at least 20, plus 4. For
            // example, a widest entry of 31 gives 35, and entries all under 20 give 24.
            int tam_tot = 20;
            for (int i = 0; i < lst.Count; i++)
            {
                tam_tot = Math.Max(tam_tot, a.e(lst[i]));
            }
            par.m_edt_w01 = tam_tot + 4;
            // The list shows at most 10 rows.
            par.m_h01 = Math.Min(lst.Count, 10);
            par.m_lst01 = lst;
            par.m_i_d01 = 3;
            // An out-of-range index selects the last entry. Execute resets such an index to 0
            // before calling, so from Execute this branch is not reached.
            if ((ilst < 0) || (ilst >= lst.Count))
            {
                ilst = lst.Count - 1;
            }
            par.m_val01 = ilst.ToString();

            par.m_tip02 = auj.Ck();
            par.m_tit02 = auj.Mo();
            par.m_w02 = a.e(auj.Mo());
            par.m_val02 = iall.ToString();

            par.m_tip03 = auj.Ck();
            par.m_tit03 = auj.MP();
            par.m_w03 = a.e(auj.MP());
            par.m_val03 = irei.ToString();

            par.m_tip04 = auj.Ck();
            par.m_tit04 = auj.Mp();
            par.m_w04 = a.e(auj.Mp());
            par.m_act04 = auj.MQ();
            par.m_val04 = icen.ToString();

            par.m_tip05 = auj.CK();
            par.m_tit05 = auj.Mq();
            par.m_edt_w05 = 5;
            // Fields 5 and 6, which hold dx and dy, get m_dis set when icen is 1 on entry.
            par.m_dis05 = (icen == 1);
            par.m_val05 = a.A(dx, false, 0.1, 2);
            par.m_act05 = auj.DW();

            par.m_tip06 = auj.CK();
            par.m_tit06 = auj.MR();
            par.m_edt_w06 = 5;
            par.m_dis06 = (icen == 1);
            par.m_val06 = a.A(dy, false, 0.1, 2);
            par.m_act06 = auj.DW();

            par.m_tip07 = auj.Ck();
            par.m_tit07 = auj.Mr();
            par.m_w07 = a.e(auj.Mr());
            par.m_act07 = auj.MS();
            par.m_val07 = auj.d();

            par.m_Titulo = auj.Fz();
            par.m_tit_ok = auj.IE();
            par.m_tit_cancel = auj.lQ();

            DialogResult di;
            // Only a Cancel result discards the edits. Any other result returns the values the
            // form wrote back into par.
            using (GetValorForm diag = new GetValorForm(par))
            {
                di = diag.ShowDialog();
                if (di == DialogResult.Cancel)
                {
                    return null;
                }
            }
            // The seven values come back in this order: list index, tag-all flag, irei, icen, dx,
            // dy, field seven. dx and dy pass through a.J and a.A with 10 and 1, unlike the 0.1
            // and 2 used when filling the fields.
            List<string> ret = new List<string> {
				par.m_val01,
				par.m_val02,
				par.m_val03,
				par.m_val04,
				a.A(a.J(par.m_val05), false, 10, 1),
				a.A(a.J(par.m_val06), false, 10, 1),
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
            // When a.A returns any floor plan views, the first replaces the active view as the
            // target.
            List<View> vs = a.A(ViewType.FloorPlan, 1, 2, true, 3, auj.Ms());
            if ((vs != null) && (vs.Count > 0))
            {
                pltSel = vs[0];
            }
            Parameter VP = pltSel.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level nivelDoPavimento = null;
            // The level is the first one whose name equals the view's level parameter text.
            if ((VP != null) && (VP.AsString().Trim().Length > 0))
            {
                nivelDoPavimento = new FilteredElementCollector(doc).OfClass(typeof(Level))
                              .FirstOrDefault(p => p.Name == VP.AsString()) as Level;
            }
            // The command stops with a message unless the level parameter exists, the level was
            // found, and the view is a floor plan.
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
            a.A(BuiltInCategory.OST_LightingFixtureTags);
            ftipos.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingFixtureTags));
            LogicalOrFilter filterClasses = new LogicalOrFilter(ftipos);
            // A tag type is kept only if all of these hold: it is an ElementType; its family name
            // differs from auj.F() and its first six characters do not equal auj.Mt(); its name
            // differs from auj.F(); and its trimmed type name has more than five characters.
            foreach (Element tagCol in new FilteredElementCollector(doc).WherePasses(filterClasses))
            {
                if (tagCol != null)
                {
                    ElementType etp = tagCol as ElementType;
                    string nomeFamilia = auj.F();
                    if (etp != null)
                    {
                        nomeFamilia = etp.FamilyName;
                    }
                    if ((etp != null) && (tagCol.IsValidObject) && (tagCol.Name != null))
                    {
                        if ((nomeFamilia != auj.F()))
                        {
                            if ((nomeFamilia.Length >= 6) && (nomeFamilia.Substring(0, 6) == auj.Mt()))
                            {
                                continue;
                            }
                            if ((tagCol.Name.Trim() != auj.F()) && (etp.Name.Trim().Length > 5))
                            {
                                string chtag = etp.Name;
                                // A repeated type name becomes name plus auj.E() plus the lowest
                                // free counter from 1, so the third X becomes X+E+2. dicncls keeps
                                // the bare name under each suffixed key.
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
                TaskDialog.Show(auj.iz(), auj.MU());
                return Result.Succeeded;
            }
            // The stored index is applied after sorting, so it refers to a position in the sorted
            // list.
            tt.Sort();

            #region PADRÕES
            // An empty key skips both loading and saving of the settings.
            string chave_dir = a.B(true);
            int ilst = 0;
            int iall = 1;
            int irei = 1;
            // The defaults are: first entry, tag all, irei on, icen on, and zero offsets.
            int icen = 1;
            double dx = 0;
            double dy = 0;
            bool rot90 = false;
            // Stored values are read by position, and missing trailing items keep their defaults.
            if (chave_dir.Length > 0)
            {
                List<string> lst_d = a.g(chave_dir + auj.Mu());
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
                        icen = a.j(lst_d[3]);
                    }
                    if (lst_d.Count > 4)
                    {
                        dx = a.J(lst_d[4]);
                    }
                    if (lst_d.Count > 5)
                    {
                        dy = a.J(lst_d[5]);
                    }
                }
            }
            // A saved index outside the current list is reset to 0.
            if ((ilst < 0) || (ilst >= tt.Count))
            {
                ilst = 0;
            }
            List<string> ret = get_valor(tt, ilst, iall, irei, icen, dx, dy);
            // Cancel, or fewer than seven values, ends the command with nothing tagged or saved.
            if ((ret == null) || (ret.Count < 7))
            {
                return Result.Succeeded;
            }
            ilst = a.j(ret[0]);
            iall = a.j(ret[1]);
            irei = a.j(ret[2]);
            icen = a.j(ret[3]);
            dx = a.J(ret[4]);
            dy = a.J(ret[5]);
            // rot90 holds only when the seventh value equals auj.ab().
            rot90 = (ret[6] == auj.ab());
            if (chave_dir.Length > 0)
            {
                // Saving happens before the icen check below, so the stored dx and dy keep the
                // typed offsets even when they are ignored for this run.
                a.b(chave_dir + auj.Mu(), ret);
            }
            #endregion
            // For example, icen 1 with dx 2 and dy 3 stores 2 and 3 but tags with 0 and 0.
            if (icen == 1)      //central - desprezar deslocamento
            {
                dx = 0;
                dy = 0;
            }
            // fm is the bare type name and atag is the family name for the chosen display key.
            string fm = dicncls[tt[ilst]];
            string atag = dictag[tt[ilst]];
            // With iall equal to 1, one a.A call with a null element and true tags everything, and
            // the selection is not used.
            if (iall == 1)
            {
                //TaggeAll
                a.A(BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingFixtureTags, null, atag, fm, true, (irei == 1), rot90, dx, dy);
                return Result.Succeeded;
            }

            // A selected family instance is added itself, not its subcomponents, when any
            // subcomponent has one of the twelve category ids listed. Instances without such a
            // subcomponent are skipped.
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
                            if ((eSub.Category.Id.Value == -2008128) || (eSub.Category.Id.Value == -2008126) ||
		                        (eSub.Category.Id.Value == -2008083) || (eSub.Category.Id.Value == -2001040) || (eSub.Category.Id.Value == -2001060) || (eSub.Category.Id.Value == -2008085) || (eSub.Category.Id.Value == -2008087) || (eSub.Category.Id.Value == -2001120) || (eSub.Category.Id.Value == -2008077) || (eSub.Category.Id.Value == -2008079) || (eSub.Category.Id.Value == -2008075) || (eSub.Category.Id.Value == -2008081))
                            {
		                        achouTl = true;
                            }
                        }
                        if (achouTl)
                        {
                            subIds0.Add(id);
                        }
                    }
                }
            }

            #region INSERIR_TAG_LUMINARIA
            List<ElementId> subIds = new List<ElementId>();
            selecao.SetElementIds(subIds);

            // With ids from the selection, each is tagged once and the loop ends after the last.
            // Otherwise picking repeats until a pick gives no element.
            bool usSel = (subIds0.Count > 0);
            bool first = true;
            while (first)
            {
                Element elt = null;
                if (usSel)
                {
                    elt = doc.GetElement(subIds0[0]);
                    subIds0.RemoveAt(0);
                    // first turns false as the list empties, but the element just removed is still
                    // tagged below.
                    first = (subIds0.Count > 0);
                    if (elt != null)
                    {
                        a.A(BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingFixtureTags, elt, atag, fm, false, true, rot90, dx, dy);
                    }
                }
                else
                {
                    // Picks are limited by cnxSelFilter, and V.ter_conector_livre is reset to
                    // false before every pick.
                    cnxSelFilter selCnx = new cnxSelFilter();
                    V.ter_conector_livre = false;
                    Reference refer_col = null;
                    // Any exception from PickObject, including a user cancel, leaves refer_col
                    // null, and that ends the loop.
                    try
                    {
                        refer_col = selecao.PickObject(ObjectType.Element, selCnx, auj.MV());
                    }
                    catch (Exception)
                    {
                    }
                    if (refer_col != null)
                    {
                        elt = doc.GetElement(refer_col);
                        if (elt != null)
                        {
                            // The picked element's id goes through a.B with false, and every
                            // returned id that resolves to an element is tagged. One pick can
                            // therefore tag several elements, or none if the list is empty.
                            List<ElementId> idd = a.B(elt.Id, false);
                            foreach (ElementId id in idd)
                            {
                                Element eid = doc.GetElement(id);
                                if (eid != null)
                                {
                                    a.A(BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingFixtureTags, eid, atag, fm, false, true, rot90, dx, dy);
                                }
                            }
                        }
                    }
                    // The loop continues while picks produce an element, even if a.B returned no
                    // ids for it.
                    first = (elt != null);
                }
            }
            #endregion
            return Result.Succeeded;
        }
    }
}
