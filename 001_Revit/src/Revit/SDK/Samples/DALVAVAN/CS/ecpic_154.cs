/*
 * Lets the user pick lighting devices in a floor plan and passes each one to a.A with a chosen
 * lighting-device-tag type, offsets and flags. Execute checks that the view is a floor plan tied
 * to a Level and gathers the types in OST_LightingDeviceTags. get_valor then shows a modal
 * GetValorForm, and the form's values come back through the GetValorParam it shares with that
 * form. The settings list is passed to a.b under the same name given to a.g. Execute then builds
 * candidate names and loops through a name dialog and a pick until one of them is cancelled.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    using Autodesk.Revit.Attributes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI.Selection;
    using Autodesk.Revit.ApplicationServices;
    using System.Windows;
    using Autodesk.Revit.DB.Electrical;
    using asa;
    using PIC_V;
    using A;

    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual), Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_154 : IExternalCommand
    {
        /// <summary>
        /// Returns null for a null or empty list or when the form is cancelled. Otherwise it fills
        /// a GetValorParam from PIC.Get_l_Dat_Zerar_Variaveis, shows GetValorForm over it and
        /// returns fields 01 to 07 in order.
        /// </summary>
        public List<string> get_valor(List<string> lst, int ilst, int irei, double dx, double dy, int irot, int seta)
        {
            if (lst == null || lst.Count == 0) return null;
            GetValorParam valorParam = PIC.Get_l_Dat_Zerar_Variaveis();

            valorParam.m_tip01 = auj.CL();
            valorParam.m_tit01 = auj.MO();
            int imaxlenlst = 20;
            for (int ii = 0; ii < lst.Count; ii++)
            {
                // imaxlenlst starts at 20 and only grows to the largest a.e result, so the edit
                // width is never under 24; an entry giving 31 makes it 35.
                imaxlenlst = Math.Max(imaxlenlst, a.e(lst[ii]));
            }
            valorParam.m_edt_w01 = imaxlenlst + 4;
            // Height is the entry count capped at 10: three entries give 3, twenty-five give 10.
            valorParam.m_h01 = Math.Min(lst.Count, 10);
            valorParam.m_lst01 = lst;
            valorParam.m_i_d01 = 3;
            // An out-of-range index becomes the last entry, e.g. -1 with five entries gives 4;
            // Execute already resets such indexes to 0 before calling.
            if (ilst < 0 || ilst >= lst.Count) ilst = lst.Count - 1;
            valorParam.m_val01 = ilst.ToString();

            valorParam.m_tip03 = auj.Ck();
            valorParam.m_tit03 = auj.MP();
            valorParam.m_w03 = a.e(auj.MP());
            valorParam.m_val03 = irei.ToString();
            valorParam.m_lin03 = 2;

            valorParam.m_tip04 = auj.CK();
            valorParam.m_tit04 = auj.MW();
            valorParam.m_edt_w04 = 5;
            valorParam.m_val04 = a.A(dx, false, 0.1, 2);
            valorParam.m_act04 = auj.DW();
            valorParam.m_lin04 = 3;

            valorParam.m_tip05 = auj.CK();
            valorParam.m_tit05 = auj.Mw();
            valorParam.m_edt_w05 = 5;
            valorParam.m_val05 = a.A(dy, false, 0.1, 2);
            valorParam.m_act05 = auj.DW();
            valorParam.m_lin05 = 4;

            valorParam.m_tip06 = auj.Ck();
            valorParam.m_tit06 = auj.MX();
            valorParam.m_w06 = a.e(auj.Mx());
            valorParam.m_val06 = irot.ToString();
            valorParam.m_lin06 = 5;

            valorParam.m_tip07 = auj.Ck();
            valorParam.m_tit07 = auj.Pa();
            valorParam.m_w07 = a.e(auj.PB());
            valorParam.m_val07 = seta.ToString();
            valorParam.m_lin07 = 6;

            valorParam.m_Titulo = auj.fJ();
            valorParam.m_tit_ok = auj.IE();
            valorParam.m_tit_cancel = auj.lQ();


            // The form is disposed on leaving the block; any result other than Cancel reads back
            // the values the form left in valorParam.
            using (GetValorForm form = new GetValorForm(valorParam))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return null;
            }
            // Fields 04 and 05 go back through a.J and a.A with different arguments from those
            // that filled them. Execute reads this list by position, with 3 and 4 being the
            // offsets.
            return new List<string> { valorParam.m_val01, valorParam.m_val02, valorParam.m_val03, a.A(a.J(valorParam.m_val04), false, 10, 1), a.A(a.J(valorParam.m_val05), false, 10, 1), valorParam.m_val06, valorParam.m_val07 };
        }
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            V.Doc = commandData.Application.ActiveUIDocument;
            if (V.Doc == null)
            {
                TaskDialog.Show(auj.ak(), auj.jM()); return Result.Succeeded;
            }
            V.App = commandData.Application.Application;
            V.UiApp = commandData.Application;
            Document doc = V.Doc.Document;
            
            Selection sel = V.Doc.Selection;
            View activeview = doc.ActiveView;

            // When a.A yields any view, the first one replaces the active view for the check
            // below.
            List<View> views = a.A(ViewType.FloorPlan, 1, 2, true, 3, auj.My());
            if (views != null && views.Count > 0) activeview = views[0];

            Parameter parlevelview = activeview.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level lvnivelplantaatv = null;
            // The level is found by matching the PLAN_VIEW_LEVEL text to a Level name; unless the
            // view is a floor plan with such a level, the command stops with a message.
            if (parlevelview != null && parlevelview.AsString().Trim().Length > 0)
                lvnivelplantaatv = new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstOrDefault(x => x.Name == parlevelview.AsString()) as Level;
            if (parlevelview == null || lvnivelplantaatv == null || activeview.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show(auj.ak(), auj.MT());
                return Result.Succeeded;
            }

            List<string> nomelecbd = new List<string>();
            Dictionary<string, string> famlecbd = new Dictionary<string, string>();
            Dictionary<string, string> doclecbd = new Dictionary<string, string>();

            #region loop fam
            List<ElementFilter> lstef = new List<ElementFilter>();
            a.A(BuiltInCategory.OST_LightingDeviceTags);
            lstef.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingDeviceTags));
            LogicalOrFilter filterub = new LogicalOrFilter(lstef);

            foreach (Element ele in new FilteredElementCollector(doc).WherePasses(filterub))
            {
                if (ele == null) continue;
                ElementType tipoele = ele as ElementType;
                string famname = auj.F();
                if (tipoele != null) famname = tipoele.FamilyName;
                // Instances fail the ElementType cast and are skipped, as are invalid elements,
                // null names and family names equal to auj.F().
                if (tipoele == null || !ele.IsValidObject || ele.Name == null || famname == auj.F()) continue;
                // The length check keeps Substring from throwing on family names shorter than six
                // characters.
                if (famname.Length >= 6 && famname.Substring(0, 6) ==
                    auj.Mt()
                    ) continue;
                if (ele.Name.Trim() == auj.F() || tipoele.Name.Trim().Length <= 5) continue;
                string namelec = tipoele.Name;
                // A repeated type name gets auj.E() plus the first free counter: if the name and
                // its counter-1 form are already keys, counter 2 is used. doclecbd maps each key
                // to the real type name and famlecbd maps it to the family name.
                if (famlecbd.ContainsKey(namelec))
                {
                    int icont = 1;
                    while (famlecbd.ContainsKey(namelec + auj.E() + icont.ToString())) icont++;
                    doclecbd.Add(namelec + auj.E() + icont.ToString(), namelec);
                    namelec = namelec + auj.E() + icont.ToString();
                }
                else
                {
                    doclecbd.Add(namelec, namelec);
                }
                famlecbd.Add(namelec, famname);
                nomelecbd.Add(namelec);
            }
            #endregion

            // Both keep their starting value when no tag type is found; their joined value decides
            // later whether a.A runs for a picked device.
            string codeet = auj.F();
            string nometipo = auj.F();

            // Defaults used when nothing is stored: ic is a list index, iselac, irot and iprint
            // are compared with 1 later, and dx and dy are offsets.
            int ic = 0;
            int irei = 1;
            int iselac = 1;
            int iconn = 0;
            double dx = 1;
            double dy = 0;
            int irot = 0;
            int iprint = 1;

            #region get_arq
            // With no tag types only a message is shown, and the command still goes on to picking.
            if (nomelecbd.Count == 0)
            {
                TaskDialog.Show(auj.ja(), auj.Pb());
            }
            else
            {
                nomelecbd.Sort();
                // When a.B gives a non-empty name, the list from a.g is read by position. Missing
                // trailing entries keep the defaults, so a three-item list sets only ic, irei and
                // iselac.
                string fname2 = a.B(true);
                if (fname2.Length > 0)
                {
                    var lst = a.g(fname2 + auj.Mz());
                    if (lst != null)
                    {
                        if (lst.Count > 0) ic = a.j(lst[0]);
                        if (lst.Count > 1) irei = a.j(lst[1]);
                        if (lst.Count > 2) iselac = a.j(lst[2]);
                        if (lst.Count > 3) dx = a.J(lst[3]);
                        if (lst.Count > 4) dy = a.J(lst[4]);
                        if (lst.Count > 5) irot = a.j(lst[5]);
                        if (lst.Count > 6) iprint = a.j(lst[6]);
                    }
                }
                // A stored index past the current list, e.g. 12 with eight names, becomes 0.
                if (ic < 0 || ic >= nomelecbd.Count) ic = 0;
                var lstsaida = get_valor(nomelecbd, ic, iselac, dx, dy, irot, iprint);
                if (lstsaida == null || lstsaida.Count < 7) return Result.Succeeded;
                ic = a.j(lstsaida[0]);
                // Index 1 is overwritten with irei before the list goes to a.b, so the form cannot
                // change that stored value.
                lstsaida[1] = irei.ToString();
                iselac = a.j(lstsaida[2]);
                dx = a.J(lstsaida[3]); dy = a.J(lstsaida[4]);
                irot = a.j(lstsaida[5]); iprint = a.j(lstsaida[6]);
                if (fname2.Length > 0) a.b(fname2 + auj.Mz(), lstsaida);

                if (iconn == 1)
                {
                    dx = 0;
                    dy = 0;
                }

                // The chosen key maps back to the real type name and family name that are passed
                // to a.A for each device.
                codeet = doclecbd[nomelecbd[ic]];
                nometipo = famlecbd[nomelecbd[ic]];
            }
            #endregion get_arq

            Element elsel = null;
            // Only a single selected element of category ElectricalEquipment is kept; if one is
            // kept, the name collection below is skipped.
            if (sel.GetElementIds().Count() == 1)
            {
                elsel = doc.GetElement(sel.GetElementIds().ElementAt(0));
                if (elsel == null || !elsel.IsValidObject || elsel.Category == null || elsel.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalEquipment)
                    elsel = null;
            }

            string familetf = auj.PC();
            List<string> lstcbd1 = new List<string>();
            List<ElementId> lstelec1 = new List<ElementId>();

            if (elsel == null)
            {
                Dictionary<string, List<ElectricalSystem>> dicwire = a.bdn(false);
                // A null dicwire sets doingall and goes straight to the lighting device branch.
                bool doingall = dicwire == null;
                if (dicwire != null)
                {
                    List<string> lsttip1 = new List<string>();
                    if (dicwire != null && dicwire.Count > 0)
                    {
                        for (int ii = 0; ii < dicwire.Count; ii++) { lsttip1.Add(dicwire.ElementAt(ii).Key); }
                    }
                    // Sort, reverse, append and reverse put auj.Pc() before the sorted keys: B, A
                    // becomes A, B, then B, A, then B, A, Pc, then Pc, A, B. Choosing index 0
                    // means doingall.
                    lsttip1.Sort();
                    lsttip1.Reverse();
                    lsttip1.Add(auj.Pc());
                    lsttip1.Reverse();
                    int ficodi = a.A(auj.PD(), lsttip1, 1);
                    doingall = ficodi == 0;
                    // A valid index above 0 picks one key. Elements of each valid, non-empty
                    // system under that key that pass a.H or a.g and have a non-blank a.D name go
                    // to lstelec1, and their names go once to lstcbd1.
                    if (ficodi > 0 && ficodi < lsttip1.Count && dicwire.ContainsKey(lsttip1[ficodi]))
                    {
                        foreach (ElectricalSystem ew in dicwire[lsttip1[ficodi]])
                        {
                            if (!ew.IsValidObject || ew.Elements.Size == 0) continue;
                            foreach (Element ele in ew.Elements)
                            {
                                if (!ele.IsValidObject) continue;
                                if (!a.H(ele) && !a.g(ele)) continue;
                                string noweel1 = a.D(ele.Id);
                                if (noweel1 == null || noweel1.Trim() == auj.F()) continue;
                                lstelec1.Add(ele.Id);
                                if (!lstcbd1.Contains(noweel1)) lstcbd1.Add(noweel1);
                            }
                        }
                    }
                }
                if (doingall)
                {
                    ICollection<ElementId> eqids = a.bdn(new List<BuiltInCategory> { BuiltInCategory.OST_LightingDevices });
                    if (eqids != null && eqids.Count > 0)
                    {
                        foreach (ElementId id in eqids)
                        {
                            string noweel1 = a.D(id);
                            if (noweel1 == null || noweel1.Trim() == auj.F()) continue;
                            lstelec1.Add(id);
                            if (!lstcbd1.Contains(noweel1)) lstcbd1.Add(noweel1);

                        }
                    }
                }
            }
            sel.SetElementIds(new List<ElementId>());
            var listref = a.A(true, new List<BuiltInCategory> { BuiltInCategory.OST_LightingDevices }, true);
            if (listref == null)
            {
                TaskDialog.Show(auj.ja(),
                        auj.Pd());
                return Result.Succeeded;
            }
            V.ter_conector_livre = false;
            string sufix = auj.d();
            List<string> lsttipo = null;
            int icod1 = 5;
            // The loop ends only by returning: a cancelled name dialog, a failed pick or an empty
            // multi-pick ends the command.
            while (true)
            {
                // familetf is recomputed from lstcbd1 on each pass and offered with the last
                // suffix as dialog defaults; the entered name joins lstcbd1 if it is new.
                familetf = a.bdn(lstcbd1);
                lsttipo = a.A(auj.PE(), new List<string> { auj.Pe(), auj.PF() }, new List<string> { familetf, sufix }, new List<int> { icod1, 0 });
                if (lsttipo == null) return Result.Succeeded;
                familetf = lsttipo[0];
                if (!lstcbd1.Contains(familetf)) lstcbd1.Add(familetf);
                sufix = lsttipo[1];
                List<Element> listanow = new List<Element>();
                // A suffix equal to auj.ab() takes several references from a.A; otherwise one
                // element is picked. If PickObject throws, as it does when the user cancels, the
                // command ends.
                if (sufix == auj.ab())
                {
                    var listrefef = a.A(listref, auj.mA(), new List<BuiltInCategory> { BuiltInCategory.OST_LightingDevices });
                    if (listrefef == null || listrefef.Count == 0) return Result.Succeeded;
                    foreach (Reference re in listrefef) listanow.Add(doc.GetElement(re));
                }
                else
                {
                    Reference refe1 = null;

                    try
                    {
                        refe1 = sel.PickObject(ObjectType.Element, listref, auj.mA());
                    }
                    catch { return Result.Succeeded; }
                    if (refe1 != null) listanow.Add(doc.GetElement(refe1));
                }
                bool dialogaviso = false;
                foreach (var elenow in listanow)
                {
                    if (!lstelec1.Contains(elenow.Id)) lstelec1.Add(elenow.Id);
                    // Only devices for which a.A with familetf gives a non-null result go on.
                    // iprint 1 adds the point step, and iselac 1 and irot 1 become bool arguments
                    // of the later a.A call.
                    if (a.A(elenow.Id, familetf, null) != null)
                    {
                        if (iprint == 1)
                        {
                            XYZ pp = a.A(elenow, null, true);
                            if (pp != null) a.A(doc, auj.Pf(),
                                a.A(null, true, -10), new List<XYZ> { pp }, 0,
                                255, 0, 0, false, true, auj.F(), auj.F());
                        }
                        if ((nometipo.Trim() + codeet.Trim()) != auj.F())
                        {
                            a.A(BuiltInCategory.OST_LightingDevices,
                                BuiltInCategory.OST_LightingDeviceTags,
                                elenow, nometipo, codeet, false, iselac == 1,
                                false, dx, dy, null, false, TagOrientation.Horizontal, irot == 1);
                        }
                    }
                    else
                    {
                        if (!dialogaviso)
                        {
                            TaskDialog.Show(auj.ak(), auj.PG() + familetf);
                            dialogaviso = true;
                        }
                    }
                }
                // lstcbd1 is rebuilt from every recorded id, including new picks, keeping only
                // distinct non-blank names as the next pass's source.
                lstcbd1.Clear();
                foreach (var el in lstelec1)
                {
                    string noweel1 = a.D(el);
                    if (noweel1 != null && noweel1.Trim() != auj.F() && !lstcbd1.Contains(noweel1))
                        lstcbd1.Add(noweel1);
                }
            }
        }
    }
}
