/*
 * Revit external command that collects conduit types with their sizes, ladder or trough cable tray
 * types with fittings, and parameter filters for the Conduit category from the active document. It
 * merges these with previously saved settings and opens a modeless GetValorForm. Execute fills the
 * shared PIC_V.V fields (document, selection, level, type names, size lists, filters) that the
 * form reads after Execute has returned, and then calls get_valor. get_valor turns the lists and
 * indices into a GetValorParam and shows the form. PIC_V.V.Doc must be set before get_valor runs,
 * because get_valor reads PIC_V.V.Doc.Document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using A;
using asa;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_139 : IExternalCommand
    {
        // Use platform invoke to call Win32 functions SetWindowText and FindWindowEx.
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string text);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        /// <summary>
        /// Builds the GetValorParam for the form, shows the form without waiting, and returns null
        /// on every path. ltub lists conduit names first and tray names after them, and idut is the
        /// number of conduit entries. So an index below idut means a conduit and any other index
        /// means a tray, which is what several m_dis flags test.
        /// </summary>
        public List<string> get_valor(List<string> ltub, int itub, Dictionary<string, List<
        string>> ldia, int idia, int itrj, double ctz, double ctz_piso, int idut, int ialt, int ivarios, List<int> lityp, List<string> ltyp, int ipar, int icur, int icnt)
        {
            // With no type names or no size lists, nothing is shown; a form that is already open
            // stays open, because the close below is not reached.
            if (ltub == null || ltub.Count == 0)
            {
                return null;
            }
            if (ldia == null || ldia.Count == 0)
            {
                return null;
            }
            // Only one modeless form is kept in PIC_V.V.FormInsTubM, so an earlier one is closed
            // first; a failure while closing is swallowed so the new form still opens.
            if (PIC_V.V.FormInsTubM != null && !PIC_V.V.FormInsTubM.IsDisposed)
            {
                try
                {
                    PIC_V.V.FormInsTubM.Close();
                }
                catch
                {
                }
            }
            GetValorParam m_para = PIC.Get_l_Dat_Zerar_Variaveis();
            m_para.m_tip01 = auj.CL();
            m_para.m_tit01 = auj.Ls();
            // m_edt_w01 is 9 more than the larger of 48 and the largest a.e result over the names;
            // for example, if every result is at most 48, it becomes 57.
            int i2 = 48;
            for (int i = 0; i < ltub.Count; i++)
            {
                i2 = Math.Max(i2, a.e(ltub[i]));
            }
            m_para.m_edt_w01 = i2 + 9;
            // m_h01 is capped at 10, so 14 names give 10 and 3 names give 3.
            m_para.m_h01 = Math.Min(ltub.Count, 10);
            m_para.m_lst01 = ltub;
            m_para.m_dic01 = ldia;
            m_para.m_i_d01 = 3;
            // An out-of-range selection falls back to the last name (itub -1 with 5 names gives
            // 4); this must happen before ltub[itub] is used below.
            if (itub < 0 || itub >= ltub.Count)
            {
                itub = ltub.Count - 1;
            }
            m_para.m_val01 = itub.ToString();
            m_para.str_aux = idut.ToString();
            // m_act01 is built from two index lists. The first holds indices 0 to idut-1, each
            // with auj.E() in front of it. The second holds idut to the last index, with auj.E()
            // between entries only. With idut 2 and 4 names, the first list is E,0,E,1 and the
            // second is 2,E,3. s10 and s12 receive both lists, while s13 and s14 receive only the
            // first.
            if (idut >= 0)
            {
                m_para.m_str01 = auj.Cm() + idut.ToString() + auj.LT();
                string s10 = auj.F();
                string s11 = auj.F();
                string s12 = auj.F();
                string s13 = auj.F();
                string s14 = auj.F();
                for (int j = 0; j < idut; j++)
                {
                    s11 = s11 +
                    auj.E() +
                    j.ToString();
                }
                s10 = s10 + s11 + auj.Lt();
                s12 = s12 + s11 + auj.LU();
                s13 = s13 + s11 + auj.Lu();
                s14 = s14 + s11 + auj.LV();
                // s11 is reset here so that the second list does not include the first.
                s11 = auj.F();
                for (int j = idut; j < ltub.Count; j++)
                {
                    if (j == idut)
                    {
                        s11 = s11 +
                        j.ToString();
                    }
                    else
                    {
                        s11 = s11 +
                        auj.E() + j.ToString();
                    }
                }
                s10 = s10 + s11 + auj.Lv();
                s12 = s12 + s11 + auj.LW();
                m_para.m_act01 = auj.Lw() + s10 + auj.CF() + s12 + auj.CF() + s13 + auj.CF() + s14 + auj.MM();
            }
            m_para.m_tip02 = auj.de();
            m_para.m_tit02 = auj.LX();
            m_para.m_w02 = 8;
            m_para.m_h02 = 2;
            m_para.m_tip03 = auj.CL();
            m_para.m_tit03 = auj.F();
            m_para.m_lin03 = 2.0;
            m_para.m_edt_w03 = 6;
            m_para.m_h03 = 5;
            // Fields 03 and 05 share the size list of the selected type; idia and ialt fall back
            // to the last size when they are out of range.
            m_para.m_lst03 = ldia[ltub[itub]];
            if (idia < 0 || idia >= ldia[ltub[itub]].Count)
            {
                idia = ldia[ltub[itub]].Count - 1;
            }
            m_para.m_val03 = idia.ToString();
            m_para.m_act03 = auj.Mm();
            m_para.m_tip04 = auj.de();
            m_para.m_tit04 = auj.Lx();
            m_para.m_lin04 = 2.0;
            m_para.m_w04 = 8;
            m_para.m_tip05 = auj.CL();
            m_para.m_tit05 = auj.F();
            m_para.m_lin05 = 2.0;
            m_para.m_edt_w05 = 6;
            m_para.m_h05 = 5;
            m_para.m_lst05 = ldia[ltub[itub]];
            if (ialt < 0 || ialt >= ldia[ltub[itub]].Count)
            {
                ialt = ldia[ltub[itub]].Count - 1;
            }
            m_para.m_val05 = ialt.ToString();
            // m_dis05 is set when the selected entry lies among the first idut entries.
            m_para.m_dis05 = itub < idut;
            m_para.m_act05 = auj.Mm();
            m_para.m_tip06 = auj.CL();
            m_para.m_tit06 = auj.F();
            m_para.m_lin06 = 2.0;
            m_para.m_edt_w06 = 11;
            // ltrj has six fixed entries; itrj also indexes lityp at the m_val09 step, so it must
            // lie in 0..5.
            List<string> ltrj = new List<string>() { auj.LY(), auj.Ly(), auj.LZ(), auj.Lz(), auj.lA(), auj.la() };
            m_para.m_h06 = 5;
            m_para.m_lst06 = ltrj;
            m_para.m_val06 = itrj.ToString();
            // m_act06 includes all six lityp values, so lityp needs at least six entries.
            string s1 = auj.lB();
            s1 = s1 + auj.lb() + lityp[0].ToString() + auj.CF();
            s1 = s1 + auj.lC() + lityp[1].ToString() + auj.CF();
            s1 = s1 + auj.lc() + lityp[2].ToString() + auj.CF();
            s1 = s1 + auj.lD() + lityp[3].ToString() + auj.CF();
            s1 = s1 + auj.ld() + lityp[4].ToString() + auj.CF();
            s1 = s1 + auj.lE() + lityp[5].ToString() + auj.MM();
            m_para.m_act06 = s1;
            // The a.k result is read at indices 0 to 2, so it needs at least three entries. d3 and
            // i3 are passed to a.A for both stored values.
            List<string> lunidade = a.k();
            double d3 = a.J(lunidade[1]);
            int i3 = a.j(lunidade[2]);
            m_para.m_tip07 = auj.CK();
            m_para.m_lin07 = 3.0;
            m_para.m_tit07 = auj.le() + lunidade[0] + auj.lF();
            m_para.m_edt_w07 = 5;
            // The stored value is scaled by 0.1 before it is passed to a.A; for example, 25
            // becomes 2.5.
            m_para.m_val07 = a.A(ctz * 0.1, false, d3, i3);
            m_para.m_act07 = auj.MN();
            // m_dis07 is false only when itrj is 3, and m_dis08 is false only when itrj is 1.
            m_para.m_dis07 = !(itrj == 3);
            m_para.m_tip08 = auj.CK();
            m_para.m_lin08 = 3.0;
            m_para.m_tit08 = auj.lG() + lunidade[0] + auj.lF();
            m_para.m_edt_w08 = 5;
            m_para.m_val08 = a.A(ctz_piso * 0.1, false, d3, i3);
            m_para.m_act08 = auj.MN();
            m_para.m_dis08 = !(itrj == 1);
            m_para.m_tip09 = auj.Cl();
            m_para.m_tit09 = auj.lg();
            m_para.m_lin09 = 4.0;
            m_para.m_lst09 = ltyp;
            // The saved filter position for the current itrj is used; if it is outside ltyp, it
            // falls back to 0, the leading entry that Execute puts in ltyp.
            int i1 = lityp[itrj];
            if (i1 < 0 || i1 >= ltyp.Count)
            {
                i1 = 0;
            }
            m_para.m_val09 = i1.ToString();
            m_para.m_act09 = auj.Mm();
            m_para.m_tip10 = auj.Ck();
            m_para.m_tit10 = auj.lH();
            m_para.m_val10 = auj.d();
            // ipar is 1 only when Execute found a saved conduit name that still exists.
            if (ipar > 0)
            {
                m_para.m_val10 = auj.ab();
            }
            m_para.m_lin10 = 5.0;
            m_para.m_w10 = 25;
            m_para.m_act10 = auj.Mn();
            // m_dis10 is false only when itrj is 1, 2 or 3 and a conduit entry is selected; for
            // example, itrj 2 with itub below idut enables it.
            m_para.m_dis10 = itrj < 1 || itrj > 3 || !(itub < idut);
            m_para.m_val11 = auj.d();
            int iline = 6;
            // Fields 13 and 14 are filled only for a non-negative ivarios, and iline advances once
            // for them.
            if (ivarios >= 0)
            {
                m_para.m_tip13 = auj.dE();
                m_para.m_lin13 = 7.0;
                m_para.m_w13 = 18;
                m_para.m_tip14 = auj.Cl();
                m_para.m_tit14 = auj.F();
                m_para.m_val14 = ivarios < 0 ? auj.d() : ivarios.ToString();
                m_para.m_lst14 = new List<string>() { auj.li(), auj.lJ(), auj.lj(), auj.lK() };
                m_para.m_dis14 = ivarios < 0;
                m_para.m_lin14 = iline;
                m_para.m_act14 = auj.Mm();
                m_para.m_w14 = 25;
                iline = iline + 1;
            }
            m_para.m_tip15 = auj.Cl();
            m_para.m_tit15 = auj.lk();
            m_para.m_lin15 = 6.0;
            m_para.m_lst15 = new List<string>() { auj.lL(), auj.ll(), auj.lM(), auj.lm(), auj.lN(), auj.ln() };
            m_para.m_val15 = icur.ToString();
            // m_dis15 is false only when itrj is 2 and a conduit entry is selected.
            m_para.m_dis15 = itrj != 2 || !(itub < idut);
            m_para.m_act15 = auj.Mm();
            // Field 16 gets a title and line only for icnt 0 or 1; any other value only sets
            // m_val16.
            if (icnt == 0 || icnt == 1)
            {
                m_para.m_tip16 = auj.Ck();
                m_para.m_tit16 = auj.lO();
                m_para.m_val16 = icnt.ToString();
                m_para.m_lin16 = 7.0;
            }
            else
            {
                m_para.m_val16 = auj.d();
            }
            m_para.m_tip17 = auj.Cq();
            m_para.m_tit17 = auj.lo();
            m_para.m_act17 = auj.CQ();
            m_para.m_lin17 = 8.0;
            m_para.m_w17 = -2;
            m_para.m_Titulo = auj.lP();
            m_para.m_tit_ok = auj.lp();
            m_para.m_tit_cancel = auj.Fg();
            m_para.m_actOk = auj.CQ();
            // Because the form is modeless, Show returns at once; posX and posY come from the
            // first two entries of PIC_V.V.PosDCL03.
            m_para.modeless = true;
            m_para.posX = PIC_V.V.PosDCL03[0];
            m_para.posY = PIC_V.V.PosDCL03[1];
            GetValorForm forminsertRatchos = new GetValorForm(m_para);
            // The form is stored so that the next call can close it at the start of get_valor.
            PIC_V.V.FormInsTubM = forminsertRatchos;
            PIC_V.V.docInsTubM = PIC_V.V.Doc.Document;
            forminsertRatchos.Show();
            return null;
        }
        /// <summary>
        /// Reads the saved settings, the types and the filters from the document, fills the PIC_V.V
        /// fields and opens the form through get_valor. It returns Succeeded even when it shows a
        /// message and stops.
        /// </summary>
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            // ActiveUIDocument is null when no project is open, so the command shows a message and
            // ends.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            if (PIC_V.V.Doc == null)
            {
                TaskDialog.Show(auj.ak(), auj.jM());
                return Result.Succeeded;
            }
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            // a.bdm is cleared and replaced with an empty Dictionary<string, Connector> on every
            // run.
            if (a.bdm != null)
            {
                a.bdm.Clear();
            }
            a.bdm = new Dictionary<string, Connector>();
            Document document = PIC_V.V.Doc.Document;
            Selection selection = PIC_V.V.Doc.Selection;
            // s0 is parsed only when it is non-empty; otherwise the defaults below stay in place.
            string s0 = a.B(true);
            Autodesk.Revit.DB.View activeView = document.ActiveView;
            // When a.A returns any views, the first one replaces the document's active view for
            // the level lookup.
            List<Autodesk.Revit.DB.View> uacv = a.A(new List<ViewType> { ViewType.FloorPlan, ViewType.ThreeD }, 1, 2, true, 3, auj.lr());
            if (uacv != null && uacv.Count > 0)
            {
                activeView = uacv[0];
            }
            if (activeView == null)
            {
                TaskDialog.Show(auj.ak(), auj.lS());
                return Result.Succeeded;
            }
            // parLevelAct can be null for a view without a plan level; the level lookup catches
            // the resulting exception and leaves cLevel null.
            Autodesk.Revit.DB.Parameter parLevelAct = activeView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            ViewType vtipo = activeView.ViewType;
            double ctz = 0;
            double ctz_piso = 0;
            int itub0 = 0;
            int idia0 = 0;
            int itrj0 = 0;
            // Defaults that apply when no saved data exists: itub_ref 2, ivar0 1, all other
            // indices 0, and six copies of auj.lT() for the filter names.
            int itub_ref = 2;
            int ivar0 = 1;
            int utilinh0 = 0;
            int icur0 = 0;
            int icnt0 = 0;
            List<string> lparc0 = new List<string> { auj.lT(), auj.lT(), auj.lT(), auj.lT(), auj.lT(), auj.lT() };
            List<string> lpar0 = new List<string>(lparc0);
            string s00 = auj.F();
            // The saved fields are positional: 0 itub, 1 idia, 2 itrj, 3 ctz, 4 itub_ref, 5 ivar0,
            // 6 filter names, 7 saved name, 8 second name list, 9 utilinh0, 10 ctz_piso, 11 icur,
            // 12 icnt. A shorter list keeps the defaults for the rest; for example, with 5 fields
            // ivar0 stays 1.
            if (s0.Length > 0)
            {
                List<string> ldd0 = a.g(s0 + auj.lt());
                if (ldd0 != null)
                {
                    if (ldd0.Count > 0)
                    {
                        itub0 = a.j(ldd0[0]);
                    }
                    if (ldd0.Count > 1)
                    {
                        idia0 = a.j(ldd0[1]);
                    }
                    if (ldd0.Count > 2)
                    {
                        itrj0 = a.j(ldd0[2]);
                    }
                    if (ldd0.Count > 3)
                    {
                        ctz = a.J(ldd0[3]);
                    }
                    if (ldd0.Count > 4)
                    {
                        itub_ref = a.j(ldd0[4]);
                    }
                    if (ldd0.Count > 5)
                    {
                        ivar0 = a.j(ldd0[5]);
                    }
                    if (ldd0.Count > 6)
                    {
                        lparc0 = a.bdn(ldd0[6], auj.Cn());
                        // The list is padded to six by repeating its first item, so [x, y] becomes
                        // [x, y, x, x, x, x].
                        while (lparc0.Count < 6)
                        {
                            lparc0.Add(lparc0[0]);
                        }
                    }
                    if (ldd0.Count > 7)
                    {
                        s00 = ldd0[7];
                    }
                    if (ldd0.Count > 8)
                    {
                        lpar0 = a.bdn(ldd0[8], auj.Cn());
                        while (lpar0.Count < 6)
                        {
                            lpar0.Add(lpar0[0]);
                        }
                    }
                    if (ldd0.Count > 9)
                    {
                        utilinh0 = a.j(ldd0[9]);
                    }
                    if (ldd0.Count > 10)
                    {
                        ctz_piso = a.J(ldd0[10]);
                    }
                    if (ldd0.Count > 11)
                    {
                        icur0 = a.j(ldd0[11]);
                    }
                    if (ldd0.Count > 12)
                    {
                        icnt0 = a.j(ldd0[12]);
                    }
                }
            }
            List<string> ltub = new List<string>();
            Dictionary<string, List<string>> ldia = new Dictionary<string, List<string>>();
            FilteredElementCollector collector0 = new FilteredElementCollector(document);
            IList<Element> ListaTipos = collector0.OfClass(typeof(ConduitType)).ToElements();
            ConduitSizeSettings sizeSettings = ConduitSizeSettings.GetConduitSizeSettings(document);
            // Each conduit type is matched to a size table through its material's name. Only sizes
            // flagged UsedInSizeLists are kept. A type is listed only if it has at least one size
            // and its name is not already listed.
            foreach (Element ielem0 in ListaTipos)
            {
                ConduitType tipoTub = null;
                if (ielem0 != null)
                {
                    tipoTub = ielem0 as ConduitType;
                }
                if (ielem0 == null || tipoTub == null)
                {
                    continue;
                }
                Element eMat = null;
                Autodesk.Revit.DB.ParameterSetIterator paramIterator = tipoTub.Parameters.ForwardIterator();
                while (paramIterator.MoveNext())
                {
                    Parameter param = paramIterator.Current as Parameter;
                    if ((param != null) && param.HasValue)
                    {
                        BuiltInParameter builtInParam = ((param.Definition) as InternalDefinition).BuiltInParameter;
                        if (builtInParam.Equals(BuiltInParameter.CONDUIT_MATERIAL_PARAM))
                        {
                            eMat = tipoTub.Document.GetElement(param.AsElementId());
                            break;
                        }
                    }
                }
                // With no material, ncampoM stays auj.F() and is compared against the trimmed
                // size-table keys.
                string ncampoM = auj.F();
                if (eMat != null)
                {
                    ncampoM = eMat.Name;
                }
                ConduitSizes tabmat = null;
                foreach (KeyValuePair<string, ConduitSizes> pp in sizeSettings)
                {
                    if (pp.Key.Trim() == ncampoM)
                    {
                        tabmat = pp.Value;
                        break;
                    }
                }
                List<string> lbitola = new List<string>();
                if (tabmat != null)
                {
                    foreach (ConduitSize sizeD0 in tabmat)
                    {
                        if (sizeD0.UsedInSizeLists)
                        {
                            lbitola.Add(a.b(sizeD0.NominalDiameter).ToString());
                        }
                    }
                }
                if (lbitola.Count > 0 && !ltub.Contains(tipoTub.Name))
                {
                    ltub.Add(tipoTub.Name);
                    ldia.Add(tipoTub.Name, lbitola);
                }
            }
            // Sizes from every CableTraySizes element are pooled into one list.
            List<string> lsizes = new List<string>();
            FilteredElementCollector collector3 = new FilteredElementCollector(document);
            foreach (Element ielem3 in collector3.OfClass(typeof(CableTraySizes)).ToElements())
            {
                CableTraySizes tamanhoEh = null;
                if (ielem3 != null)
                {
                    tamanhoEh = ielem3 as CableTraySizes;
                }
                if (ielem3 == null || tamanhoEh == null)
                {
                    continue;
                }
                foreach (MEPSize sizeD3 in tamanhoEh)
                {
                    if (sizeD3.UsedInSizeLists)
                    {
                        lsizes.Add(a.A(sizeD3.NominalDiameter, true, 1, 0));
                    }
                }
            }
            FilteredElementCollector collector2 = new FilteredElementCollector(document);
            IList<Element> lrato = collector2.OfClass(typeof(CableTrayType)).ToElements();
            List<string> ltratoc = new List<string>();
            foreach (Element ielem2 in lrato)
            {
                // With no tray sizes, no tray type is listed.
                if (lsizes.Count == 0)
                {
                    break;
                }
                CableTrayType tipoEh = null;
                if (ielem2 != null)
                {
                    tipoEh = ielem2 as CableTrayType;
                }
                if (ielem2 == null || tipoEh == null)
                {
                    continue;
                }
                // Trays without fittings, trays named like a listed conduit type, and shapes other
                // than Ladder or Trough are skipped.
                if (!tipoEh.IsWithFitting || ltub.Contains(tipoEh.Name))
                {
                    continue;
                }
                if (!tipoEh.ShapeType.Equals(CableTrayShape.Ladder) && !tipoEh.ShapeType.Equals(CableTrayShape.Trough))
                {
                    continue;
                }
                ltratoc.Add(tipoEh.Name);
                // Every tray key maps to the same lsizes object, so a change to one entry's list
                // shows up under all tray entries.
                ldia.Add(tipoEh.Name, lsizes);
            }
            Dictionary<string, ParameterFilterElement> dparfil = new Dictionary<string, ParameterFilterElement>();
            List<string> lparfil = new List<string>();
            // The filter collection runs at most twice. If the first pass finds no filter for the
            // Conduit category, a.A(null, null, true) is called and the collection is repeated
            // once.
            for (int ii = 0; ii < 2; ii++)
            {
                FilteredElementCollector collector1 = new FilteredElementCollector(document);
                foreach (Element ielem1 in collector1.OfClass(typeof(ParameterFilterElement)).ToElements())
                {
                    ParameterFilterElement pfe1 = null;
                    if (ielem1 != null)
                    {
                        pfe1 = ielem1 as ParameterFilterElement;
                    }
                    if (ielem1 == null || pfe1 == null)
                    {
                        continue;
                    }
                    foreach (ElementId ic0 in pfe1.GetCategories())
                    {
                        if (Autodesk.Revit.DB.Category.GetCategory(document, ic0).Id.Value == (long)BuiltInCategory.OST_Conduit)
                        {
                            if (!lparfil.Contains(pfe1.Name))
                            {
                                lparfil.Add(pfe1.Name);
                                dparfil.Add(pfe1.Name, pfe1);
                            }
                        }
                    }
                }
                if (ii == 0 && lparfil.Count == 0)
                {
                    a.A((Document)null, (Transaction)null, true);
                    continue;
                }
                break;
            }
            if (lparfil.Count > 1)
            {
                lparfil.Sort();
            }
            // ltyp0 starts with auj.lT(), so filter names begin at position 1. lityp0[jj] becomes
            // the position of saved name lparc0[jj]. For example, with sorted filters [A, B] and
            // lparc0[2] equal to B, lityp0[2] is 2. Names that are not found stay 0.
            List<string> ltyp0 = new List<string>();
            List<int> lityp0 = new List<int> { 0, 0, 0, 0, 0, 0 };
            ltyp0.Add(auj.lT());
            for (int ii = 0; ii < lparfil.Count; ii++)
            {
                ltyp0.Add(lparfil[ii]);
                for (int jj = 0; jj < 6; jj++)
                {
                    if (lparfil[ii].Equals(lparc0[jj]))
                    {
                        lityp0[jj] = ii + 1;
                    }
                }
            }
            // ominit is the sorted conduit names followed by the sorted tray names; itub00, the
            // conduit count, marks the boundary that get_valor receives as idut.
            ltub.Sort();
            ltratoc.Sort();
            int itub00 = ltub.Count;
            List<string> ominit = new List<string>();
            foreach (string s01 in ltub)
            {
                ominit.Add(s01);
            }
            int isel_t = 0;
            // isel_t is 1 only when utilinh0 is 1, s00 differs from auj.F(), and s00 is a current
            // conduit name; ominit holds only conduit names at this point.
            if (utilinh0 == 1 && s00 != auj.F() && ominit.Contains(s00))
            {
                isel_t = 1;
            }
            foreach (string s01 in ltratoc)
            {
                ominit.Add(s01);
            }
            if (ominit.Count == 0 || ldia.Count == 0)
            {
                TaskDialog.Show(auj.ak(), auj.lU());
                return Result.Succeeded;
            }
            Level cLevel = null;
            try
            {
                // Any exception while finding the level named by the view's level parameter leaves
                // cLevel null.
                cLevel = new FilteredElementCollector(document).OfClass(typeof(Level)).FirstOrDefault(a => a.Name == parLevelAct.AsString()) as Level;
            }
            catch
            {
            }
            PIC_V.V.LvInsTubM = cLevel;
            PIC_V.V.docInsTubM = document;
            PIC_V.V.selectionInsTubM = selection;
            PIC_V.V.ltypInsTubM = ltyp0;
            PIC_V.V.ltubgInsTubM = ominit;
            // lstdat holds the saved name, the conduit count, and the conduit and tray names, each
            // list joined by a.bdn with auj.Cn().
            List<string> lstdat = new List<string>();
            lstdat.Add(s00);
            lstdat.Add(itub00.ToString());
            lstdat.Add(a.bdn(ltub, auj.Cn()));
            lstdat.Add(a.bdn(ltratoc, auj.Cn()));
            PIC_V.V.ldiaInsTubM = ldia;
            PIC_V.V.lstdatInsTubM = lstdat;
            PIC_V.V.dtypInsTubM = dparfil;
            // itub_ref is passed as ialt, and isel_t as ipar. Execute returns while the modeless
            // form stays open.
            get_valor(ominit, itub0, ldia, idia0, itrj0, ctz, ctz_piso, itub00, itub_ref, ivar0, lityp0, ltyp0, isel_t, icur0, icnt0);
            return Result.Succeeded;
        }
    }
}
