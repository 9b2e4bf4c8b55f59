/*
 * Lays out conduit or cable tray runs in Revit between picked elements or points, and keeps its
 * dialog settings in a file between runs. Execute sorts the current selection into candidate ends
 * and existing runs, lists conduit types (with the sizes of each type's standard) and cable tray
 * types, and collects parameter filters. It hands these to the fifteen-argument get_valor, which
 * configures a GetValorParam, shows GetValorForm and returns a fixed-order list of answers; the
 * four-argument get_valor asks for an alternate conduit type and filter when needed. Depending on
 * the answers, Execute deletes runs, selects runs, or loops over routes: it gathers two ends,
 * prepares them, builds the run through A.a or A.B, writes filter rule strings into parameters,
 * retypes and resizes segments, and may continue from the new run. At its start Execute stores the
 * UI document and both applications in PIC_V.V and replaces A.a.bdm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Linq;
using System.Runtime.InteropServices;
using asa;
using A;
using Autodesk.Revit.DB.Electrical;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so every model
    /// change below is wrapped in its own Transaction that is started and committed locally, and
    /// each committed deletion, parameter write or type change becomes its own undo step.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public class ecpic_148 : Autodesk.Revit.UI.IExternalCommand
    {
        /// <summary>
        /// Binds the Win32 SetWindowText function from user32.dll; CharSet.Auto selects the Unicode
        /// entry point on current Windows, and SetLastError lets Marshal.GetLastWin32Error report
        /// the cause when the call returns zero.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int SetWindowText(IntPtr hWnd, string text);

        /// <summary>
        /// Binds Win32 FindWindowEx, which searches the child windows of hwndParent that follow
        /// hwndChildAfter for a matching class name and window title; it returns IntPtr.Zero when
        /// no window matches.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Builds the main dialog and returns the choices as fourteen strings, or null when ltub or
        /// ldia is null or empty or the dialog is cancelled. Result positions: 0 type, 1 size, 2
        /// path option, 3 elevation, 4 second size, 5 button flag, 6 multi option, 7 filter index,
        /// 8 and 9 two check values, 10 a fixed auj.d() value, 11 floor elevation, 12 curve option,
        /// 13 connect value. Execute reads them by these positions, so the order here and there
        /// must change together.
        /// </summary>
        public List<string> get_valor(List<string> ltub, int itub, Dictionary<string, List<string>> ldia, int idia, int itrj, double ctz, double ctz_piso, int idut, int ialt, int ivarios, List<int> lityp, List<string> ltyp, int ipar, int icur, int icnt)
        {
            List<string> result;
            if (ltub == null || ltub.Count == 0)
            {
                result = null;
            }
            else if (ldia == null || ldia.Count == 0)
            {
                result = null;
            }
            else
            {
                // Each group of fields that ends in the same two-digit number configures one
                // dialog control; this same object is handed to the form, and the choices are read
                // back from its m_valNN fields once the dialog closes.
                GetValorParam SetVal = PIC.Get_l_Dat_Zerar_Variaveis();
                SetVal.m_tip01 = auj.CL();
                SetVal.m_tit01 = auj.Ls();
                // The list's edit width is the largest value A.a.e returns for any type name,
                // never below 48, plus 9: values of 30 and 60 give 69, and values all under 48
                // give 57.
                int width = 48;
                for (int i = 0; i < ltub.Count; i++)
                {
                    width = Math.Max(width, A.a.e(ltub[i]));
                }
                SetVal.m_edt_w01 = width + 9;
                // At most ten rows are shown: three types give a height of 3, twenty-five give 10.
                SetVal.m_h01 = Math.Min(ltub.Count, 10);
                SetVal.m_lst01 = ltub;
                // m_dic01 holds a size list for each entry of m_lst01, keyed by name; ldia needs
                // an entry for every name in ltub, because ldia[ltub[itub]] is read below and a
                // missing key throws KeyNotFoundException.
                SetVal.m_dic01 = ldia;
                SetVal.m_i_d01 = 3;
                // An index outside the list falls back to the last entry: a saved 7 with five
                // types, or -1, both become 4.
                if (itub < 0 || itub >= ltub.Count)
                {
                    itub = ltub.Count - 1;
                }
                SetVal.m_val01 = itub.ToString();
                // As called from Execute, idut is the number of leading entries of ltub that are
                // conduit types, and entries from idut on are cable tray types. A negative idut
                // leaves m_str01 and m_act01 unset.
                if (idut >= 0)
                {
                    SetVal.m_str01 = auj.Cm() + idut.ToString() + auj.LT();
                    string firstAction = auj.F();
                    string indexList = auj.F();
                    string secondAction = auj.F();
                    string thirdAction = auj.F();
                    string fourthAction = auj.F();
                    // Builds the conduit index list, each index preceded by auj.E(): with idut 3
                    // it is auj.F() followed by auj.E() and "0", auj.E() and "1", auj.E() and "2".
                    for (int j = 0; j < idut; j++)
                    {
                        indexList = indexList + auj.E() + j.ToString();
                    }
                    // The four action strings share this conduit index list and differ only in
                    // their leading text and suffix.
                    firstAction = firstAction + indexList + auj.Lt();
                    secondAction = secondAction + indexList + auj.LU();
                    thirdAction = thirdAction + indexList + auj.Lu();
                    fourthAction = fourthAction + indexList + auj.LV();
                    // The tray index list starts over, and its first index gets no separator: idut
                    // 3 with five types gives "3", then auj.E(), then "4". With idut equal to the
                    // list count it stays at auj.F().
                    indexList = auj.F();
                    for (int k = idut; k < ltub.Count; k++)
                    {
                        if (k == idut)
                        {
                            indexList += k.ToString();
                        }
                        else
                        {
                            indexList = indexList + auj.E() + k.ToString();
                        }
                    }
                    // Only the first and second actions get a tray part; the third and fourth
                    // cover conduit indexes alone. m_act01 joins all four behind auj.Lw(), with
                    // auj.CF() between them.
                    firstAction = firstAction + indexList + auj.Lv();
                    secondAction = secondAction + indexList + auj.LW();
                    SetVal.m_act01 = auj.Lw() + firstAction + auj.CF() + secondAction + auj.CF() + thirdAction + auj.CF() + fourthAction;
                }
                SetVal.m_tip02 = auj.de();
                SetVal.m_tit02 = auj.LX();
                SetVal.m_w02 = 8;
                SetVal.m_h02 = 2;
                SetVal.m_tip03 = auj.CL();
                SetVal.m_tit03 = auj.F();
                SetVal.m_lin03 = 2.0;
                SetVal.m_edt_w03 = 6;
                SetVal.m_h03 = 5;
                // The first size list holds the sizes of the selected type; itub has already been
                // clamped, so it is a valid position in ltub.
                SetVal.m_lst03 = ldia[ltub[itub]];
                // Same fallback as for the type: an out-of-range size index becomes the last size
                // of that type.
                if (idia < 0 || idia >= ldia[ltub[itub]].Count)
                {
                    idia = ldia[ltub[itub]].Count - 1;
                }
                SetVal.m_val03 = idia.ToString();
                SetVal.m_tip04 = auj.de();
                SetVal.m_tit04 = auj.Lx();
                SetVal.m_lin04 = 2.0;
                SetVal.m_w04 = 8;
                SetVal.m_tip05 = auj.CL();
                SetVal.m_tit05 = auj.F();
                SetVal.m_lin05 = 2.0;
                SetVal.m_edt_w05 = 6;
                SetVal.m_h05 = 5;
                // The second size control offers the same sizes with the same fallback; its value
                // returns in position 4, and Execute uses it only for cable tray types.
                SetVal.m_lst05 = ldia[ltub[itub]];
                if (ialt < 0 || ialt >= ldia[ltub[itub]].Count)
                {
                    ialt = ldia[ltub[itub]].Count - 1;
                }
                SetVal.m_val05 = ialt.ToString();
                // m_dis05 is set exactly when a conduit entry (index below idut) is selected; the
                // same itub < idut test also feeds m_dis10, m_dis11 and m_dis15 below.
                SetVal.m_dis05 = (itub < idut);
                SetVal.m_tip06 = auj.CL();
                SetVal.m_tit06 = auj.F();
                SetVal.m_lin06 = 2.0;
                SetVal.m_edt_w06 = 11;
                // Six path options; itrj picks one, and Execute later maps option 5 to path 1 and
                // options 3 and 4 to paths 2 and 3.
                List<string> lst = new List<string>
                {
                    auj.LY(),
                    auj.Ly(),
                    auj.LZ(),
                    auj.Lz(),
                    auj.lA(),
                    auj.la()
                };
                SetVal.m_h06 = 5;
                SetVal.m_lst06 = lst;
                // itrj is passed on without a range check, and it also indexes lityp below, so it
                // must lie between 0 and 5.
                SetVal.m_val06 = itrj.ToString();
                // The type action carries the saved filter index of each path option, lityp[0]
                // through lityp[5], so lityp needs at least six entries; Execute passes exactly
                // six.
                string typeAction = auj.lB();
                typeAction = typeAction + auj.lb() + lityp[0].ToString() + auj.CF();
                typeAction = typeAction + auj.lC() + lityp[1].ToString() + auj.CF();
                typeAction = typeAction + auj.lc() + lityp[2].ToString() + auj.CF();
                typeAction = typeAction + auj.lD() + lityp[3].ToString() + auj.CF();
                typeAction = typeAction + auj.ld() + lityp[4].ToString() + auj.CF();
                typeAction = typeAction + auj.lE() + lityp[5].ToString();
                SetVal.m_act06 = typeAction;
                // From the list A.a.k returns, entry 0 is placed as text in the field titles,
                // entry 1 is parsed as a double factor and entry 2 as an integer count; both are
                // passed to the A.a.A formatting calls.
                List<string> unitInfo = A.a.k();
                double unitFactor = A.a.J(unitInfo[1]);
                int unitDecimals = A.a.j(unitInfo[2]);
                SetVal.m_tip07 = auj.CK();
                SetVal.m_lin07 = 3.0;
                SetVal.m_tit07 = auj.le() + unitInfo[0] + auj.lF();
                SetVal.m_edt_w07 = 5;
                // The stored elevation is scaled by 0.1 before formatting with unitFactor. On
                // return, the reply is formatted with the opposite factor 10 / unitFactor and one
                // decimal, so Execute receives it in the scale of the stored value.
                SetVal.m_val07 = A.a.A(ctz * 0.1, false, unitFactor, unitDecimals);
                SetVal.m_act07 = auj.lf();
                // m_dis07 is set for every path option except 3, and m_dis08 below for every
                // option except 1, so each elevation field is tied to one option.
                SetVal.m_dis07 = (itrj != 3);
                SetVal.m_tip08 = auj.CK();
                SetVal.m_lin08 = 3.0;
                SetVal.m_tit08 = auj.lG() + unitInfo[0] + auj.lF();
                SetVal.m_edt_w08 = 5;
                SetVal.m_val08 = A.a.A(ctz_piso * 0.1, false, unitFactor, unitDecimals);
                SetVal.m_act08 = auj.lf();
                SetVal.m_dis08 = (itrj != 1);
                SetVal.m_tip09 = auj.Cl();
                SetVal.m_tit09 = auj.lg();
                SetVal.m_lin09 = 4.0;
                SetVal.m_lst09 = ltyp;
                // The filter shown is the one saved for the current path option, and an index past
                // the filter list or below zero falls back to 0. For example, lityp {0,2,0,0,0,0}
                // with itrj 1 and three filters gives 2.
                int typeIndex = lityp[itrj];
                if (typeIndex < 0 || typeIndex >= ltyp.Count)
                {
                    typeIndex = 0;
                }
                SetVal.m_val09 = typeIndex.ToString();
                SetVal.m_tip10 = auj.Ck();
                SetVal.m_tit10 = auj.lH();
                SetVal.m_val10 = auj.d();
                // A positive ipar makes m_val10 start as auj.ab() instead of auj.d(); Execute
                // passes 1 when the saved alternate type is valid.
                if (ipar > 0)
                {
                    SetVal.m_val10 = auj.ab();
                }
                SetVal.m_lin10 = 5.0;
                SetVal.m_w10 = 25;
                SetVal.m_act10 = auj.lh();
                // m_dis10 is set unless the path option is 1, 2 or 3 and a conduit type is
                // selected.
                SetVal.m_dis10 = ((itrj != 1 && itrj != 2 && itrj != 3) || !(itub < idut));
                SetVal.m_tip11 = auj.Ck();
                SetVal.m_tit11 = auj.lI();
                SetVal.m_val11 = auj.d();
                SetVal.m_lin11 = 5.0;
                SetVal.m_w11 = 33;
                // m_dis11 is set in every case where m_dis10 is, and also for path option 3 and
                // while m_val10 still holds the default auj.d().
                SetVal.m_dis11 = ((itrj != 1 && itrj != 2) || itub >= idut || SetVal.m_val10 == auj.d());
                // Execute passes -1 when two elements are preselected, so controls 13 and 14 are
                // left unconfigured, and the same -1 is returned as text in position 6.
                if (ivarios >= 0)
                {
                    SetVal.m_tip13 = auj.dE();
                    SetVal.m_lin13 = 7.0;
                    SetVal.m_w13 = 18;
                    SetVal.m_tip14 = auj.Cl();
                    SetVal.m_tit14 = auj.F();
                    SetVal.m_val14 = ((ivarios >= 0) ? ivarios.ToString() : auj.d());
                    SetVal.m_lst14 = new List<string>
                    {
                        auj.li(),
                        auj.lJ(),
                        auj.lj(),
                        auj.lK()
                    };
                    if (ivarios < 0)
                    {
                        SetVal.m_dis14 = true;
                    }
                    SetVal.m_lin14 = 6.0;
                    SetVal.m_w14 = 25;
                }
                SetVal.m_tip15 = auj.Cl();
                SetVal.m_tit15 = auj.lk();
                SetVal.m_lin15 = 6.0;
                SetVal.m_lst15 = new List<string>
                {
                    auj.lL(),
                    auj.ll(),
                    auj.lM(),
                    auj.lm(),
                    auj.lN(),
                    auj.ln()
                };
                // icur is shown as is; m_dis15 is set unless path option 2 and a conduit type are
                // both selected.
                SetVal.m_val15 = icur.ToString();
                SetVal.m_dis15 = (itrj != 2 || !(itub < idut));
                // The check box in control 16 is configured only for icnt 0 or 1. Execute passes
                // -1 with two preselected ends, which leaves position 13 at auj.d().
                if (icnt == 0 || icnt == 1)
                {
                    SetVal.m_tip16 = auj.Ck();
                    SetVal.m_tit16 = auj.lO();
                    SetVal.m_val16 = icnt.ToString();
                    SetVal.m_lin16 = 7.0;
                }
                else
                {
                    SetVal.m_val16 = auj.d();
                }
                // Control 17 has no value field; whether it closed the dialog is read from
                // press_button after ShowDialog returns.
                SetVal.m_tip17 = auj.Cq();
                SetVal.m_tit17 = auj.lo();
                SetVal.m_lin17 = 8.0;
                SetVal.m_w17 = -2;
                SetVal.m_Titulo = auj.lP();
                SetVal.m_tit_ok = auj.lp();
                SetVal.m_tit_cancel = auj.lQ();
                // The using block disposes the form even when the Cancel path returns from inside
                // it; on Cancel no answers are built.
                using (GetValorForm getValorForm = new GetValorForm(SetVal))
                {
                    if (getValorForm.ShowDialog() == DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                // This order is the contract with Execute, which refuses any reply with fewer than
                // fourteen entries.
                List<string> values = new List<string>();
                values.Add(SetVal.m_val01);
                values.Add(SetVal.m_val03);
                values.Add(SetVal.m_val06);
                // The elevation reply is parsed with A.a.J and formatted back with 10 / unitFactor
                // and one decimal, reversing the 0.1 and unitFactor used when it was shown.
                values.Add(A.a.A(A.a.J(SetVal.m_val07), false, 1.0 / unitFactor * 10.0, 1));
                values.Add(SetVal.m_val05);
                // Position 5 records whether control 17 closed the dialog: auj.ab() when
                // press_button is 17, otherwise auj.d(). Execute parses it as deleteMode and runs
                // the delete branch when it equals 1.
                if (SetVal.press_button == 17)
                {
                    values.Add(auj.ab());
                }
                else
                {
                    values.Add(auj.d());
                }
                // When the multi controls were left out, the negative ivarios goes back as text;
                // Execute only reads position 6 when its own multi option is not negative, so that
                // value is ignored.
                if (ivarios >= 0)
                {
                    values.Add(SetVal.m_val14);
                }
                else
                {
                    values.Add(System.Convert.ToString(ivarios));
                }
                values.Add(SetVal.m_val09);
                values.Add(SetVal.m_val10);
                values.Add(SetVal.m_val11);
                // Position 10 is always auj.d(); Execute parses it with int.Parse as the
                // select-only flag.
                values.Add(auj.d());
                values.Add(A.a.A(A.a.J(SetVal.m_val08), false, 1.0 / unitFactor * 10.0, 1));
                values.Add(SetVal.m_val15);
                values.Add(SetVal.m_val16);
                result = values;
            }
            return result;
        }

        /// <summary>
        /// Smaller dialog for the alternate conduit type and its filter. It returns the type index
        /// and the filter index as text, or null when ltub is null or empty or the dialog is
        /// cancelled; ltyp must not be null, because its Count is read.
        /// </summary>
        public List<string> get_valor(List<string> ltub, int itub, int ityp, List<string> ltyp)
        {
            List<string> result;
            if (ltub == null || ltub.Count == 0)
            {
                result = null;
            }
            else
            {
                GetValorParam SetVal = PIC.Get_l_Dat_Zerar_Variaveis();
                SetVal.m_tip01 = auj.CL();
                SetVal.m_tit01 = auj.lq();
                // Same width rule as the main dialog but with a floor of 20 instead of 48: values
                // of 15 and 30 give 39.
                int width = 20;
                for (int i = 0; i < ltub.Count; i++)
                {
                    width = Math.Max(width, A.a.e(ltub[i]));
                }
                SetVal.m_edt_w01 = width + 9;
                SetVal.m_h01 = Math.Min(ltub.Count, 10);
                SetVal.m_lst01 = ltub;
                SetVal.m_i_d01 = 3;
                // An out-of-range type index falls back to the last type.
                if (itub < 0 || itub >= ltub.Count)
                {
                    itub = ltub.Count - 1;
                }
                SetVal.m_val01 = itub.ToString();
                SetVal.m_tip08 = auj.Cl();
                SetVal.m_tit08 = auj.lg();
                SetVal.m_lin08 = 2.0;
                SetVal.m_lst08 = ltyp;
                // Unlike the type, an out-of-range filter index falls back to 0, the first entry,
                // which in Execute's list is the auj.lT() placeholder.
                if (ityp < 0 || ityp >= ltyp.Count)
                {
                    ityp = 0;
                }
                SetVal.m_val08 = ityp.ToString();
                SetVal.m_Titulo = auj.lR();
                SetVal.m_tit_ok = auj.ks();
                SetVal.m_tit_cancel = auj.Ie();
                using (GetValorForm getValorForm = new GetValorForm(SetVal))
                {
                    if (getValorForm.ShowDialog() == DialogResult.Cancel)
                    {
                        return null;
                    }
                }
                // Controls 1 and 8 are the only ones configured here, so only their two values are
                // returned, in that order.
                result = new List<string>
                {
                    SetVal.m_val01,
                    SetVal.m_val08
                };
            }
            return result;
        }

        /// <summary>
        /// Every exit returns Result.Succeeded, whether the user cancels, a message is shown or
        /// routing finishes; anything committed in earlier transactions stays in the model.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Assigned from the chosen view's PLAN_VIEW_LEVEL parameter and read only in the level
            // fallback inside the routing loop, where it is fetched again.
            Parameter viewLevelParam = null;
            // PIC_V.V keeps the UI document and applications for other code; with no active
            // document, a message is shown and the command ends.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            if (PIC_V.V.Doc == null)
            {
                Autodesk.Revit.UI.TaskDialog.Show(auj.ak(), auj.jM());
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            // A.a.bdm is cleared and then replaced with an empty dictionary on every run, so no
            // connector entries carry over from an earlier run.
            if (A.a.bdm != null)
            {
                A.a.bdm.Clear();
            }
            A.a.bdm = new Dictionary<string, Connector>();
            Document document = PIC_V.V.Doc.Document;
            Autodesk.Revit.UI.Selection.Selection selection = PIC_V.V.Doc.Selection;
            // An empty folder path turns off both reading and writing of the saved settings.
            string configFolder = A.a.B(true);
            List<ElementId> connectorIds = new List<ElementId>();
            List<ElementId> runIds = new List<ElementId>();
            // Each selected element is sorted on its own. An element whose category id from A.a.D
            // is one of the four listed ids goes into runIds, which the delete and select-only
            // branches use. Separately, it becomes a candidate end when A.a.d(element, true) is
            // not null, or when it is a family instance with a nested part in one of the listed
            // categories and A.a.G accepts it.
            foreach (ElementId elementId in selection.GetElementIds())
            {
                Element element = document.GetElement(elementId);
                long categoryId = (long)A.a.D(element);
                if (categoryId == -2008130L || categoryId == -2008132L || categoryId == -2008126L || categoryId == -2008128L)
                {
                    runIds.Add(element.Id);
                }
                if (A.a.d(element, true) != null)
                {
                    connectorIds.Add(elementId);
                }
                else if (element != null)
                {
                    FamilyInstance familyInstance = element as FamilyInstance;
                    if (familyInstance != null)
                    {
                        // One matching nested component is enough; the scan goes on, but
                        // hasMepPart never returns to false.
                        bool hasMepPart = false;
                        foreach (ElementId subId in familyInstance.GetSubComponentIds())
                        {
                            Element subElement = document.GetElement(subId);
                            long value = subElement.Category.Id.Value;
                            if (value == -2008081L || value == -2008128L || value == -2008126L || value == -2008083L || value == -2001040L || value == -2001060L || value == -2008085L || value == -2008087L || value == -2001120L || value == -2008077L || value == -2008079L || value == -2008075L)
                            {
                                hasMepPart = true;
                            }
                        }
                        if (hasMepPart && A.a.G(element, true))
                        {
                            connectorIds.Add(elementId);
                        }
                    }
                }
            }
            List<ElementId> emptyIds = new List<ElementId>();
            // The selection is emptied so the prompts that follow start clear; the candidates
            // found above live on in connectorIds and runIds.
            selection.SetElementIds(emptyIds);
            // Three or more candidates are dropped, so the user picks the ends instead. With
            // exactly two, the multi and connect options are withheld and the pair is routed
            // without prompts.
            if (connectorIds.Count > 2)
            {
                connectorIds.Clear();
            }
            Autodesk.Revit.DB.View view = document.ActiveView;
            // A.a.A returns views of the floor plan or 3D kind; the first one replaces the active
            // view, which is kept when the list is null or empty.
            List<Autodesk.Revit.DB.View> views = A.a.A(new List<ViewType>
            {
                ViewType.FloorPlan,
                ViewType.ThreeD
            }, 1, 2, true, 3, auj.lr());
            if (views != null && views.Count > 0)
            {
                view = views[0];
            }
            // Without any view the command ends with a message.
            if (view == null)
            {
                Autodesk.Revit.UI.TaskDialog.Show(auj.ak(), auj.lS());
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            viewLevelParam = view.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            // is3D changes the picking and height handling below: in 3D, cancelling an element
            // prompt ends the command instead of offering a point pick, and the corrections made
            // only outside 3D are skipped.
            bool is3D = view.ViewType == ViewType.ThreeD;
            // These defaults are used when no settings file exists or it has fewer entries;
            // conduitTypeCount holds a placeholder until the real number of conduit types is
            // known.
            string typeName = auj.F();
            string size = auj.@as();
            string size2 = auj.F();
            string size3 = auj.F();
            string routeMode = auj.ls();
            double elevation = 0.0;
            double floorElevation = 0.0;
            bool keepHeight = false;
            int typeIndex = 0;
            int sizeIndex = 0;
            int pathIndex = 0;
            int altSizeIndex = 2;
            int conduitTypeCount = 99;
            int deleteMode = 0;
            int multiMode = 1;
            int filterIndex = 0;
            int changeType = 0;
            int curveMode = 0;
            int connectMode = 0;
            // There is one saved filter name per path option, six in all. The default auj.lT() is
            // also the text placed at index 0 of filterOptions, so it resolves to filter index 0.
            List<string> savedFilters = new List<string>
            {
                auj.lT(),
                auj.lT(),
                auj.lT(),
                auj.lT(),
                auj.lT(),
                auj.lT()
            };
            // The alternate filter names start as a separate list with the same six defaults.
            List<string> savedAltFilters = new List<string>(savedFilters);
            string altTypeName = auj.F();
            if (configFolder.Length > 0)
            {
                // Settings are read by position, in the order they are written back after the
                // dialog: 0 type index, 1 size index, 2 path option, 3 elevation, 4 second size, 5
                // multi mode, 6 filter names, 7 alternate type, 8 alternate filter names, 9
                // change-type flag, 10 floor elevation, 11 curve option, 12 connect value. A file
                // with fewer entries leaves the later values at their defaults.
                List<string> settings = A.a.g(configFolder + auj.lt());
                if (settings != null)
                {
                    if (settings.Count > 0)
                    {
                        typeIndex = A.a.j(settings[0]);
                    }
                    if (settings.Count > 1)
                    {
                        sizeIndex = A.a.j(settings[1]);
                    }
                    if (settings.Count > 2)
                    {
                        pathIndex = A.a.j(settings[2]);
                    }
                    if (settings.Count > 3)
                    {
                        elevation = A.a.J(settings[3]);
                    }
                    if (settings.Count > 4)
                    {
                        altSizeIndex = A.a.j(settings[4]);
                    }
                    if (settings.Count > 5)
                    {
                        multiMode = A.a.j(settings[5]);
                    }
                    if (settings.Count > 6)
                    {
                        // The joined filter names are split on auj.Cn(), the same separator used
                        // when they are saved.
                        savedFilters = A.a.bdn(settings[6], auj.Cn());
                    }
                    if (settings.Count > 7)
                    {
                        altTypeName = settings[7];
                    }
                    if (settings.Count > 8)
                    {
                        savedAltFilters = A.a.bdn(settings[8], auj.Cn());
                    }
                    if (settings.Count > 9)
                    {
                        changeType = A.a.j(settings[9]);
                    }
                    if (settings.Count > 10)
                    {
                        floorElevation = A.a.J(settings[10]);
                    }
                    if (settings.Count > 11)
                    {
                        curveMode = A.a.j(settings[11]);
                    }
                    if (settings.Count > 12)
                    {
                        connectMode = A.a.j(settings[12]);
                    }
                    // Short lists are padded to six by repeating the first name: a file holding
                    // four names yields names 0 to 3 followed by name 0 twice.
                    while (savedFilters.Count < 6)
                    {
                        savedFilters.Add(savedFilters[0]);
                    }
                    while (savedAltFilters.Count < 6)
                    {
                        savedAltFilters.Add(savedAltFilters[0]);
                    }
                }
            }
            List<string> conduitTypeNames = new List<string>();
            Dictionary<string, List<string>> sizesByType = new Dictionary<string, List<string>>();
            Dictionary<string, List<List<double>>> diametersByType = new Dictionary<string, List<List<double>>>();
            // Only conduit types whose standard has at least one size flagged UsedInSizeLists are
            // offered.
            IList<Element> conduitTypes = new FilteredElementCollector(document).OfClass(typeof(ConduitType)).ToElements();
            ConduitSizeSettings conduitSizeSettings = ConduitSizeSettings.GetConduitSizeSettings(document);
            foreach (Element typeElement in conduitTypes)
            {
                ConduitType conduitType = null;
                if (typeElement != null)
                {
                    conduitType = (typeElement as ConduitType);
                }
                if (typeElement != null && conduitType != null)
                {
                    Element standard = null;
                    // The standard is found by walking the type's parameters until the
                    // RBS_CONDUIT_STANDARD_TYPE_PARAM one that has a value; its element id points
                    // to the standard element.
                    ParameterSetIterator parameterSetIterator = conduitType.Parameters.ForwardIterator();
                    while (parameterSetIterator.MoveNext())
                    {
                        Parameter parameter = parameterSetIterator.Current as Parameter;
                        if (parameter != null && parameter.HasValue)
                        {
                            BuiltInParameter builtInParameter = (parameter.Definition as InternalDefinition).BuiltInParameter;
                            if (builtInParameter.Equals(BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))
                            {
                                standard = conduitType.Document.GetElement(parameter.AsElementId());
                                break;
                            }
                        }
                    }
                    // Without a standard, the name stays auj.F(), and the size settings are then
                    // searched for a key that trims to that text.
                    string standardName = auj.F();
                    if (standard != null)
                    {
                        standardName = standard.Name;
                    }
                    ConduitSizes conduitSizes = null;
                    foreach (KeyValuePair<string, ConduitSizes> keyValuePair in conduitSizeSettings)
                    {
                        // Keys are trimmed before they are compared, so a key with surrounding
                        // spaces still matches; the first match wins.
                        if (keyValuePair.Key.Trim() == standardName)
                        {
                            conduitSizes = keyValuePair.Value;
                            break;
                        }
                    }
                    List<string> sizeNames = new List<string>();
                    List<List<double>> diameters = new List<List<double>>();
                    if (conduitSizes != null)
                    {
                        foreach (ConduitSize conduitSize in conduitSizes)
                        {
                            if (conduitSize.UsedInSizeLists)
                            {
                                // Each usable size gives its nominal diameter, passed through
                                // A.a.b, as display text, plus the pair [inner, nominal]; the
                                // later size match for the alternate type relies on this pair
                                // order.
                                sizeNames.Add(A.a.b(conduitSize.NominalDiameter).ToString());
                                diameters.Add(new List<double>
                                {
                                    A.a.b(conduitSize.InnerDiameter),
                                    A.a.b(conduitSize.NominalDiameter)
                                });
                            }
                        }
                    }
                    // Duplicate type names keep the first type found, since the dictionaries
                    // cannot hold the same key twice.
                    if (sizeNames.Count > 0 && !conduitTypeNames.Contains(conduitType.Name))
                    {
                        conduitTypeNames.Add(conduitType.Name);
                        sizesByType.Add(conduitType.Name, sizeNames);
                        diametersByType.Add(conduitType.Name, diameters);
                    }
                }
            }
            // Cable tray sizes are gathered from every CableTraySizes element into one list, and
            // that same list object is given to each tray type.
            List<string> traySizes = new List<string>();
            foreach (Element sizesElement in new FilteredElementCollector(document).OfClass(typeof(CableTraySizes)).ToElements())
            {
                CableTraySizes cableTraySizes = null;
                if (sizesElement != null)
                {
                    cableTraySizes = (sizesElement as CableTraySizes);
                }
                if (sizesElement != null && cableTraySizes != null)
                {
                    foreach (MEPSize mepsize in cableTraySizes)
                    {
                        if (mepsize.UsedInSizeLists)
                        {
                            traySizes.Add(A.a.A(mepsize.NominalDiameter, true, 1.0, 0));
                        }
                    }
                }
            }
            // Tray types are offered only when at least one tray size exists; otherwise the loop
            // breaks at once.
            IList<Element> trayTypes = new FilteredElementCollector(document).OfClass(typeof(CableTrayType)).ToElements();
            List<string> trayTypeNames = new List<string>();
            foreach (Element trayElement in trayTypes)
            {
                if (traySizes.Count == 0)
                {
                    break;
                }
                CableTrayType cableTrayType = null;
                if (trayElement != null)
                {
                    cableTrayType = (trayElement as CableTrayType);
                }
                // A tray type is kept when it has fittings, its name is not yet a key of
                // sizesByType (a conduit type or an earlier tray type), and its shape is value 1
                // or value 2; any other shape is skipped.
                if (trayElement != null && cableTrayType != null && cableTrayType.IsWithFitting && !sizesByType.ContainsKey(cableTrayType.Name))
                {
                    CableTrayShape shapeType = cableTrayType.ShapeType;
                    if (!shapeType.Equals((CableTrayShape)1))
                    {
                        shapeType = cableTrayType.ShapeType;
                        if (!shapeType.Equals((CableTrayShape)2))
                        {
                            continue;
                        }
                    }
                    trayTypeNames.Add(cableTrayType.Name);
                    sizesByType.Add(cableTrayType.Name, traySizes);
                }
            }
            Dictionary<string, ParameterFilterElement> filtersByName = new Dictionary<string, ParameterFilterElement>();
            List<string> filterNames = new List<string>();
            // Filters whose categories include the category with id -2008132 are collected by
            // name, and the first filter with a given name wins. If the first pass finds none,
            // A.a.A(null, null, true) is called and the document is scanned once more; the second
            // pass always ends the loop.
            for (int attempt = 0; attempt < 2; attempt++)
            {
                foreach (Element filterElement in new FilteredElementCollector(document).OfClass(typeof(ParameterFilterElement)).ToElements())
                {
                    ParameterFilterElement parameterFilterElement = null;
                    if (filterElement != null)
                    {
                        parameterFilterElement = (filterElement as ParameterFilterElement);
                    }
                    if (filterElement != null && parameterFilterElement != null)
                    {
                        foreach (ElementId categoryElementId in parameterFilterElement.GetCategories())
                        {
                            if (Category.GetCategory(document, categoryElementId).Id.Value == -2008132L && !filtersByName.ContainsKey(parameterFilterElement.Name))
                            {
                                filterNames.Add(parameterFilterElement.Name);
                                filtersByName.Add(parameterFilterElement.Name, parameterFilterElement);
                            }
                        }
                    }
                }
                if (attempt != 0 || filterNames.Count != 0)
                {
                    break;
                }
                A.a.A((Document)null, (Transaction)null, true);
            }
            // Saved filters are stored by name and turned into positions in this sorted list, so
            // the order does not depend on the order of elements in the document.
            if (filterNames.Count > 1)
            {
                filterNames.Sort();
            }
            // filterOptions holds the auj.lT() placeholder at 0, then the sorted names, so name j
            // sits at j + 1. filterIndexes[k] becomes the position of savedFilters[k], and
            // unmatched names leave 0: with names [X, Y] and savedFilters[2] equal to Y,
            // filterIndexes[2] is 2.
            List<string> filterOptions = new List<string>();
            List<int> filterIndexes = new List<int>
            {
                0,
                0,
                0,
                0,
                0,
                0
            };
            filterOptions.Add(auj.lT());
            for (int j = 0; j < filterNames.Count; j++)
            {
                filterOptions.Add(filterNames[j]);
                for (int k = 0; k < 6; k++)
                {
                    if (filterNames[j].Equals(savedFilters[k]))
                    {
                        filterIndexes[k] = j + 1;
                    }
                }
            }
            // Conduit names come first, sorted, then tray names, sorted; conduitTypeCount marks
            // the boundary. With three conduit and two tray types, indexes 3 and 4 are trays.
            conduitTypeNames.Sort();
            trayTypeNames.Sort();
            conduitTypeCount = conduitTypeNames.Count;
            List<string> typeOptions = new List<string>();
            foreach (string item in conduitTypeNames)
            {
                typeOptions.Add(item);
            }
            // The alternate type is preselected only when the saved flag is 1, a saved name exists
            // and it is one of the conduit names. The check runs before tray names are appended,
            // so a tray name cannot match.
            int useAltType = 0;
            if (changeType == 1 && altTypeName != auj.F() && typeOptions.Contains(altTypeName))
            {
                useAltType = 1;
            }
            foreach (string item2 in trayTypeNames)
            {
                typeOptions.Add(item2);
            }
            // Without any type or any size list there is nothing to route.
            if (typeOptions.Count == 0 || sizesByType.Count == 0)
            {
                Autodesk.Revit.UI.TaskDialog.Show(auj.ak(), auj.lU());
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            // With exactly two preselected ends, -1 goes in for both the multi option and the
            // connect value, so get_valor leaves out those controls.
            int multiOption = multiMode;
            if (connectorIds.Count == 2)
            {
                multiOption = -1;
                connectMode = -1;
            }
            List<string> answers = get_valor(typeOptions, typeIndex, sizesByType, sizeIndex, pathIndex, elevation, floorElevation, conduitTypeCount, altSizeIndex, multiOption, filterIndexes, filterOptions, useAltType, curveMode, connectMode);
            // A cancelled dialog gives null, and fewer than fourteen answers would make the
            // position reads below run past the list.
            if (answers == null || answers.Count < 14)
            {
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            // A.a.bdn(19) must return true before any answer is applied; otherwise a message is
            // shown and nothing is saved or changed.
            if (!A.a.bdn(19))
            {
                Autodesk.Revit.UI.TaskDialog.Show(auj.Bw(), auj.lu());
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            // pathChoice keeps the dialog option, 0 to 5, and indexes the saved filter lists;
            // pathIndex is the routing path. Option 5 maps to 1, options 3 and 4 map to 2 and 3,
            // and options 0 to 2 stay as they are.
            typeIndex = A.a.j(answers[0]);
            typeName = typeOptions[typeIndex];
            sizeIndex = A.a.j(answers[1]);
            pathIndex = int.Parse(answers[2]);
            int pathChoice = pathIndex;
            if (pathIndex == 5)
            {
                pathIndex = 1;
            }
            else if (pathIndex >= 3)
            {
                pathIndex--;
            }
            elevation = A.a.J(answers[3]);
            floorElevation = A.a.J(answers[11]);
            altSizeIndex = int.Parse(answers[4]);
            deleteMode = int.Parse(answers[5]);
            // answers[10] is the fixed value get_valor puts there; a value of 1 turns on the
            // select-only branch below.
            int selectOnly = int.Parse(answers[10]);
            // The multi option is read back only when it was offered; with two preselected ends it
            // stays -1.
            if (multiOption >= 0)
            {
                multiMode = int.Parse(answers[6]);
                multiOption = multiMode;
            }
            filterIndex = int.Parse(answers[7]);
            // The chosen filter replaces the saved name for this path option only; the other five
            // keep theirs.
            savedFilters[pathChoice] = filterOptions[filterIndex];
            string filterName = savedFilters[pathChoice];
            useAltType = int.Parse(answers[8]);
            curveMode = int.Parse(answers[12]);
            connectMode = int.Parse(answers[13]);
            changeType = useAltType;
            string savedAltType = altTypeName;
            // The alternate filter is also remembered per path option.
            string altFilterName = savedAltFilters[pathChoice];
            // With the alternate type off, both alternate names are reset to their defaults;
            // savedAltType, copied just before, keeps the old name for the settings file.
            if (useAltType == 0)
            {
                altTypeName = auj.F();
                altFilterName = auj.lT();
            }
            // The second dialog is needed when the alternate type is on and either the check value
            // in position 9 equals auj.ab(), or neither an alternate type nor an alternate filter
            // is known yet.
            bool askAltType = useAltType == 1 && (answers[9].Equals(auj.ab()) || (altTypeName.Equals(auj.F()) && altFilterName.Equals(auj.lT())));
            size = sizesByType[typeName][sizeIndex];
            // Tray types come after all conduit types in typeOptions, so the index alone tells
            // them apart.
            bool isCableTray = typeIndex >= conduitTypeCount;
            if (isCableTray)
            {
                // For trays, size2 is the main size and size3 the second size from the same tray
                // list; conduit routes leave both at their defaults.
                size2 = size;
                size3 = sizesByType[typeName][altSizeIndex];
            }
            else if (askAltType && deleteMode != 1)
            {
                // The last conduit name equal to the saved alternate type is used. Without a
                // match, the dialog starts on the main type, which is a conduit index here because
                // tray types never reach this branch.
                int altTypeIndex = -1;
                for (int l = 0; l < conduitTypeNames.Count; l++)
                {
                    if (altTypeName.Equals(conduitTypeNames[l]))
                    {
                        altTypeIndex = l;
                    }
                }
                if (altTypeIndex < 0)
                {
                    altTypeIndex = typeIndex;
                }
                if (altTypeIndex < 0 || altTypeIndex >= conduitTypeNames.Count)
                {
                    altTypeIndex = 0;
                }
                // Finds the saved alternate filter among the options, placeholder included; an
                // unknown name starts the list on the placeholder.
                int altFilterIndex = 0;
                for (int n = 0; n < filterOptions.Count; n++)
                {
                    if (filterOptions[n].Equals(altFilterName))
                    {
                        altFilterIndex = n;
                    }
                }
                // Cancelling the alternate dialog ends the command before anything is saved or
                // created.
                List<string> altAnswers = get_valor(conduitTypeNames, altTypeIndex, altFilterIndex, filterOptions);
                if (altAnswers == null || altAnswers.Count < 2)
                {
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                // The chosen alternate type and filter are stored as names, and the filter goes
                // into the slot of the current path option.
                altTypeName = conduitTypeNames[A.a.j(altAnswers[0])];
                savedAltType = altTypeName;
                altFilterName = filterOptions[A.a.j(altAnswers[1])];
                savedAltFilters[pathChoice] = altFilterName;
            }
            // The placeholder at index 0 is removed once all dialog indexes have been turned into
            // names.
            filterOptions.RemoveAt(0);
            // Delete mode. Preselected runs are expanded with A.a.bdn and deleted, one transaction
            // per run, and the loop ends if anything was deleted. Otherwise the user picks runs
            // one after another, each deleted in its own transaction, until a prompt is cancelled;
            // the cancel throws, and the catch returns.
            if (deleteMode == 1)
            {
                bool pickMore = true;
                while (pickMore)
                {
                    if (runIds.Count > 0)
                    {
                        foreach (ElementId runId in runIds)
                        {
                            List<Element> runElements = A.a.bdn(document.GetElement(runId), false, false, false);
                            using (Transaction transaction = new Transaction(document))
                            {
                                transaction.Start(auj.KD());
                                foreach (Element runElement in runElements)
                                {
                                    // pickMore is cleared only when an expanded run actually held
                                    // elements, so preselected runs that expand to nothing still
                                    // lead to the prompt.
                                    pickMore = false;
                                    document.Delete(runElement.Id);
                                }
                                transaction.Commit();
                            }
                        }
                    }
                    if (pickMore)
                    {
                        ISelectionFilter selectionFilter = new tub_SelFilter();
                        Reference reference = null;
                        try
                        {
                            reference = selection.PickObject(ObjectType.Element, selectionFilter, auj.lV());
                            List<Element> pickedRun = A.a.bdn(document.GetElement(reference), false, false, false);
                            using (Transaction transaction2 = new Transaction(document))
                            {
                                transaction2.Start(auj.KD());
                                foreach (Element pickedElement in pickedRun)
                                {
                                    document.Delete(pickedElement.Id);
                                }
                                transaction2.Commit();
                            }
                        }
                        catch (Exception)
                        {
                            return Autodesk.Revit.UI.Result.Succeeded;
                        }
                    }
                }
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            // Select-only mode gathers the elements of the preselected runs, or of one picked run,
            // selects them and ends without changing the model.
            if (selectOnly == 1)
            {
                bool mustPick = true;
                List<ElementId> runElementIds = new List<ElementId>();
                if (runIds.Count > 0)
                {
                    foreach (ElementId runId2 in runIds)
                    {
                        List<Element> runElements2 = A.a.bdn(document.GetElement(runId2), false, false, false);
                        if (runElements2 != null && runElements2.Count != 0)
                        {
                            mustPick = false;
                            foreach (Element runElement2 in runElements2)
                            {
                                runElementIds.Add(runElement2.Id);
                            }
                        }
                    }
                }
                // A prompt appears only when no preselected run expanded to any element;
                // cancelling it ends the command without changing the selection.
                if (mustPick)
                {
                    ISelectionFilter selectionFilter2 = new tub_SelFilter();
                    Reference reference2 = null;
                    try
                    {
                        reference2 = selection.PickObject(ObjectType.Element, selectionFilter2, auj.lv());
                        List<Element> pickedRun2 = A.a.bdn(document.GetElement(reference2), false, false, false);
                        if (pickedRun2 != null && pickedRun2.Count > 0)
                        {
                            foreach (Element pickedElement2 in pickedRun2)
                            {
                                runElementIds.Add(pickedElement2.Id);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                }
                if (runElementIds.Count > 0)
                {
                    selection.SetElementIds(runElementIds);
                }
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            // Curve option 5 on path option 2 is refused for a conduit type that A.a.l returns
            // with IsWithFitting set.
            if (pathChoice == 2 && curveMode == 5)
            {
                ConduitType curveType = A.a.l(typeName);
                if (curveType != null && curveType.IsWithFitting)
                {
                    Autodesk.Revit.UI.TaskDialog.Show(auj.iz(), auj.lW());
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
            }
            // pathIndex is 1 for options 1 and 5, so the first test holds only for option 1.
            // keepHeight therefore starts true for options 1 and 3, and the height tests inside
            // the loop can still clear it.
            keepHeight = (pathIndex == 1 && pathChoice == 1) || pathChoice == 3;
            // offset is 0 when PIC_V.V.sidpg[8] equals 68 and 1 otherwise, because Math.Min caps
            // any other distance at 1; for pathIndex 3 a 1 becomes -1. The same offset is added to
            // pathIndex, sizeIndex and pathChoice, so with 68 all three stay as chosen.
            int offset = Math.Min(1, Math.Abs(PIC_V.V.sidpg[8] - 68));
            if (pathIndex == 3)
            {
                offset = -offset;
            }
            pathIndex += offset;
            sizeIndex += offset;
            // The shifted size index can run past either end of the list, so it is clamped to the
            // first or last size. For example, with four sizes and sizeIndex 3 plus offset 1, index
            // 3 is used; with sizeIndex 0 and offset -1 (path index 3), index 0 is used.
            size = sizesByType[typeName][Math.Max(0, Math.Min(sizesByType[typeName].Count - 1, sizeIndex))];
            // The shifted values, not the dialog ones, are what the settings file receives below.
            pathChoice += offset;
            // Only pathIndex 0 to 3 add a suffix. The routeMode.Contains tests for auj.MH(),
            // auj.Mh() and auj.MI() below decide the height handling, the builder used and the
            // retyping, so this suffix selects among those branches.
            if (pathIndex == 0)
            {
                routeMode += auj.lw();
            }
            if (pathIndex == 1)
            {
                routeMode += auj.lX();
            }
            if (pathIndex == 2)
            {
                routeMode += auj.lx();
            }
            if (pathIndex == 3)
            {
                routeMode += auj.lY();
            }
            // Written in the same positional order as read at the start; savedAltType is written
            // even when the alternate type is off, so the name is kept for a later run.
            if (configFolder.Length > 0)
            {
                List<string> newSettings = new List<string>();
                newSettings.Add(typeIndex.ToString());
                newSettings.Add(sizeIndex.ToString());
                newSettings.Add(pathChoice.ToString());
                newSettings.Add(A.a.A(elevation, false, 1.0, 2));
                newSettings.Add(altSizeIndex.ToString());
                newSettings.Add(multiMode.ToString());
                newSettings.Add(A.a.bdn(savedFilters, auj.Cn()));
                newSettings.Add(savedAltType);
                newSettings.Add(A.a.bdn(savedAltFilters, auj.Cn()));
                newSettings.Add(changeType.ToString());
                newSettings.Add(A.a.A(floorElevation, false, 1.0, 2));
                newSettings.Add(curveMode.ToString());
                newSettings.Add(connectMode.ToString());
                A.a.b(configFolder + auj.lt(), newSettings);
            }
            // From here multiMode is -1 with two preselected ends, otherwise the dialog option: 1
            // repeats single routes, 2 and 3 route picked elements in rows, and any other value
            // runs one route plus any continuation.
            multiMode = multiOption;
            // State that survives between routes: the level, the names collected by the builders,
            // the continuation answer and point, and the remaining pairs.
            Level level = null;
            List<string> createdNames = new List<string>();
            bool repeat = true;
            Autodesk.Revit.UI.TaskDialogResult continueAnswer = Autodesk.Revit.UI.TaskDialogResult.No;
            bool skipQuestion = false;
            bool firstPick = true;
            XYZ continuePoint = null;
            List<List<Element>> pairs = null;
            // Modes 2 and 3 ask for many elements at once; PIC_V.V.ter_conector_livre is set
            // before the prompt, and cancelling ends the command.
            if (multiMode >= 2 && multiMode <= 3)
            {
                ISelectionFilter multiFilter = new InsTubC_SelFilter();
                PIC_V.V.ter_conector_livre = true;
                IList<Reference> references = null;
                try
                {
                    references = selection.PickObjects(ObjectType.Element, multiFilter, auj.ly() + ((multiMode == 2) ? auj.lz() : auj.lZ()));
                }
                catch
                {
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                Dictionary<string, Element> elementsByKey = new Dictionary<string, Element>();
                Dictionary<string, XYZ> pointsByKey = new Dictionary<string, XYZ>();
                // An element is kept only when A.a.d finds connectors and A.a.J a location. Its
                // key is that location formatted by A.a.A, so two picks with the same formatted
                // location keep just the first.
                if (references != null)
                {
                    foreach (Reference pickedReference in references)
                    {
                        Element pickedElement3 = document.GetElement(pickedReference);
                        if (pickedElement3 != null)
                        {
                            List<Connector> pickedConnectors = A.a.d(pickedElement3, true);
                            if (pickedConnectors != null && pickedConnectors.Count != 0)
                            {
                                XYZ pickedLocation = A.a.J(pickedElement3);
                                if (pickedLocation != null)
                                {
                                    string key = A.a.A(pickedLocation, true, 1.0, 0);
                                    if (!elementsByKey.ContainsKey(key))
                                    {
                                        elementsByKey.Add(key, pickedElement3);
                                        pointsByKey.Add(key, pickedLocation);
                                    }
                                }
                            }
                        }
                    }
                }
                // With fewer than two distinct elements, pairs stays null and the loop falls back
                // to the ordinary prompts for a single route.
                if (elementsByKey.Count > 1)
                {
                    Dictionary<int, List<string>> rows = new Dictionary<int, List<string>>();
                    // tolerance starts at 15 and is offered as 15 / 10 × unitFactor. The reply is
                    // converted back as round(value / unitFactor × 10), so a reply parsed as 2.5
                    // with unitFactor 1 gives 25. A null reply means the prompt was cancelled.
                    int tolerance = 15;
                    List<string> unitInfo = A.a.k();
                    double unitFactor = A.a.J(unitInfo[1]);
                    int unitDecimals = A.a.j(unitInfo[2]);
                    string toleranceText = A.a.A(auj.MA(), null, auj.Ma() + unitInfo[0] + auj.lF(), A.a.A((double)tolerance / 10.0 * unitFactor, unitDecimals, true), 6);
                    if (toleranceText == null)
                    {
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                    tolerance = Convert.ToInt32(Math.Round(A.a.J(toleranceText) / unitFactor * 10.0));
                    // Each point joins the closest existing row whose key lies within tolerance,
                    // or else opens a new row keyed by its own rounded coordinate: Y in mode 2, X
                    // in mode 3. With tolerance 15 and values 100, 110 and 130, the first opens
                    // row 100, 110 joins it at distance 10, and 130 opens row 130 because 30
                    // exceeds 15. A row keeps the key of the point that opened it.
                    for (int pointIndex = 0; pointIndex < elementsByKey.Count; pointIndex++)
                    {
                        int rowKey = 0;
                        if (multiMode == 2)
                        {
                            KeyValuePair<string, XYZ> pointEntry = pointsByKey.ElementAt(pointIndex);
                            rowKey = Convert.ToInt32(Math.Round(A.a.b(pointEntry.Value.Y)));
                        }
                        else
                        {
                            KeyValuePair<string, XYZ> pointEntry = pointsByKey.ElementAt(pointIndex);
                            rowKey = Convert.ToInt32(Math.Round(A.a.b(pointEntry.Value.X)));
                        }
                        // bestRow starts past the end, meaning no row found, and bestDistance at
                        // twice the tolerance so that any row within tolerance can win the
                        // comparison.
                        int bestRow = rows.Count + 1;
                        int bestDistance = tolerance * 2;
                        for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                        {
                            KeyValuePair<int, List<string>> rowEntry = rows.ElementAt(rowIndex);
                            if (Math.Abs(rowEntry.Key - rowKey) <= tolerance)
                            {
                                rowEntry = rows.ElementAt(rowIndex);
                                if (Math.Abs(rowEntry.Key - rowKey) < bestDistance)
                                {
                                    rowEntry = rows.ElementAt(rowIndex);
                                    bestDistance = Math.Abs(rowEntry.Key - rowKey);
                                    bestRow = rowIndex;
                                }
                            }
                        }
                        if (bestRow < rows.Count)
                        {
                            KeyValuePair<int, List<string>> rowEntry = rows.ElementAt(bestRow);
                            List<string> rowKeys = rows[rowEntry.Key];
                            KeyValuePair<string, Element> elementEntry = elementsByKey.ElementAt(pointIndex);
                            rowKeys.Add(elementEntry.Key);
                        }
                        else
                        {
                            List<string> newRow = new List<string>();
                            KeyValuePair<string, Element> elementEntry = elementsByKey.ElementAt(pointIndex);
                            newRow.Add(elementEntry.Key);
                            rows.Add(rowKey, newRow);
                        }
                    }
                    // Within each row, the points are chained. The first point returned by
                    // A.a.A(rowPoints) seeds the chain; then the remaining point with the smallest
                    // A.a.A distance to the chain's end is taken each time, and it is appended
                    // unless A.a.A with A.a.C(tolerance) holds against that end. Every point
                    // leaves rowPoints after one look, so the loop runs once per point.
                    pairs = new List<List<Element>>();
                    for (int rowIndex2 = 0; rowIndex2 < rows.Count; rowIndex2++)
                    {
                        List<XYZ> rowPoints = new List<XYZ>();
                        Dictionary<XYZ, Element> elementsByPoint = new Dictionary<XYZ, Element>();
                        for (int keyIndex = 0; keyIndex < rows.ElementAt(rowIndex2).Value.Count; keyIndex++)
                        {
                            rowPoints.Add(pointsByKey[rows.ElementAt(rowIndex2).Value[keyIndex]]);
                            if (!elementsByPoint.ContainsKey(pointsByKey[rows.ElementAt(rowIndex2).Value[keyIndex]]))
                            {
                                elementsByPoint.Add(pointsByKey[rows.ElementAt(rowIndex2).Value[keyIndex]], elementsByKey[rows.ElementAt(rowIndex2).Value[keyIndex]]);
                            }
                        }
                        if (rowPoints.Count >= 2)
                        {
                            List<XYZ> ordered = A.a.A(rowPoints);
                            if (ordered != null && ordered.Count >= 2)
                            {
                                XYZ firstOrdered = ordered[0];
                                ordered.Clear();
                                ordered.Add(firstOrdered);
                                while (rowPoints.Count > 0)
                                {
                                    int nearest = 0;
                                    for (int candidate = 0; candidate < rowPoints.Count; candidate++)
                                    {
                                        if (A.a.A(ordered[ordered.Count - 1], rowPoints[candidate]) < A.a.A(ordered[ordered.Count - 1], rowPoints[nearest]))
                                        {
                                            nearest = candidate;
                                        }
                                    }
                                    if (!A.a.A(ordered[ordered.Count - 1], rowPoints[nearest], A.a.C((double)tolerance)))
                                    {
                                        ordered.Add(rowPoints[nearest]);
                                    }
                                    rowPoints.RemoveAt(nearest);
                                }
                                // Consecutive chain points become pairs: a chain P0, P1, P2 gives
                                // (P0, P1) and (P1, P2), so a middle element is routed twice, once
                                // to each neighbour.
                                while (ordered.Count > 1)
                                {
                                    List<Element> pair = new List<Element>();
                                    if (elementsByPoint.ContainsKey(ordered[0]))
                                    {
                                        pair.Add(elementsByPoint[ordered[0]]);
                                    }
                                    if (elementsByPoint.ContainsKey(ordered[1]))
                                    {
                                        pair.Add(elementsByPoint[ordered[1]]);
                                    }
                                    if (pair.Count == 2)
                                    {
                                        pairs.Add(pair);
                                    }
                                    ordered.RemoveAt(0);
                                }
                            }
                        }
                    }
                    // When no row yields a pair, the command ends with a message that includes the
                    // tolerance in display units.
                    if (pairs.Count == 0)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show(auj.ak(), auj.MB() + ((multiMode == 2) ? auj.MC() : auj.Mb()) + auj.Mc() + A.a.A((double)tolerance / 10.0 * unitFactor, unitDecimals) + auj.E() + unitInfo[0]);
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                }
            }
            while (repeat)
            {
                // In single mode each new route starts fresh. The state is cleared here unless
                // the previous route is being continued from its new run.
                if (multiMode == 1 && !(continueAnswer == Autodesk.Revit.UI.TaskDialogResult.Yes && connectorIds.Count == 1))
                {
                    level = null;
                    createdNames = new List<string>();
                    continueAnswer = Autodesk.Revit.UI.TaskDialogResult.No;
                    skipQuestion = false;
                    continuePoint = null;
                    connectorIds.Clear();
                }
                // In row modes, each pass fills both ends from the next pair and removes it, which
                // skips both prompts; when none remain, the command ends.
                if (multiMode > 1 && pairs != null)
                {
                    if (pairs.Count == 0)
                    {
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                    connectorIds.Clear();
                    connectorIds.Add(pairs[0][0].Id);
                    connectorIds.Add(pairs[0][1].Id);
                    pairs.RemoveAt(0);
                }
                XYZ startPoint = null;
                XYZ endPoint = null;
                Element startElement = null;
                Element endElement = null;
                // Point prompts snap to all of these object kinds.
                ObjectSnapTypes snapFilters = ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Nearest | ObjectSnapTypes.WorkPlaneGrid | ObjectSnapTypes.Intersections | ObjectSnapTypes.Centers | ObjectSnapTypes.Perpendicular | ObjectSnapTypes.Tangents | ObjectSnapTypes.Quadrants | ObjectSnapTypes.Points;
                Element crossLine1 = null;
                Element crossLine2 = null;
                Connector startConnector = null;
                Connector endConnector = null;
                XYZ firstPoint = null;
                // Two ends are gathered, and an end is asked for only when connectorIds does not
                // already hold it, so preselected ends, pairs and a continued run skip their
                // prompts.
                for (int pickIndex = 0; pickIndex < 2; pickIndex++)
                {
                    if (connectorIds.Count < pickIndex + 1)
                    {
                        ISelectionFilter pickFilter = new InsTub_SelFilter();
                        PIC_V.V.ter_conector_livre = true;
                        Reference pickedReference2 = null;
                        XYZ pickedPoint = null;
                        // With one end already known, pickedPoint is prefilled through A.a.A from
                        // that element's location; a point prompt below overwrites it.
                        if (connectorIds.Count == 1)
                        {
                            pickedPoint = A.a.A(document.GetElement(connectorIds[0]).Location);
                        }
                        try
                        {
                            string promptEnd = auj.MD();
                            // In 3D, and on every route after the first in single mode, cancelling
                            // the element prompt ends the command; otherwise the cancel falls
                            // through to picking a free point.
                            if (is3D || (multiMode == 1 && !firstPick))
                            {
                                promptEnd = auj.Md();
                            }
                            pickedReference2 = selection.PickObject(ObjectType.Element, pickFilter, auj.ME() + (pickIndex + 1).ToString() + promptEnd);
                        }
                        catch (Exception)
                        {
                            if (is3D || (multiMode == 1 && !firstPick))
                            {
                                return Autodesk.Revit.UI.Result.Succeeded;
                            }
                            // Before the second point prompt, two temporary lines are drawn around
                            // the first point, built with A.a.A at angles 0 and π and at π/2 and
                            // 3π/2 with A.a.C(100.0). They are deleted in their own transaction
                            // whether the point pick succeeds or is cancelled.
                            if (pickIndex == 1 && firstPoint != null)
                            {
                                crossLine1 = A.a.A(document, is3D, A.a.A(firstPoint, 0.0, A.a.C(100.0)), A.a.A(firstPoint, Math.PI, A.a.C(100.0)), 255, 0, 0, null, false, auj.F(), 1, auj.F());
                                crossLine2 = A.a.A(document, is3D, A.a.A(firstPoint, 1.5707963267948966, A.a.C(100.0)), A.a.A(firstPoint, 4.71238898038469, A.a.C(100.0)), 255, 0, 0, null, false, auj.F(), 1, auj.F());
                            }
                            try
                            {
                                pickedPoint = selection.PickPoint(snapFilters, auj.Me());
                            }
                            catch (Exception)
                            {
                                if (crossLine1 != null || crossLine2 != null)
                                {
                                    using (Transaction transaction3 = new Transaction(document))
                                    {
                                        transaction3.Start(auj.KD());
                                        if (crossLine1 != null)
                                        {
                                            document.Delete(crossLine1.Id);
                                        }
                                        if (crossLine2 != null)
                                        {
                                            document.Delete(crossLine2.Id);
                                        }
                                        transaction3.Commit();
                                    }
                                }
                                // Cancelling the point prompt leaves the loop, and the check after
                                // the loop decides whether enough ends exist.
                                break;
                            }
                            if (crossLine1 != null || crossLine2 != null)
                            {
                                using (Transaction transaction4 = new Transaction(document))
                                {
                                    transaction4.Start(auj.KD());
                                    if (crossLine1 != null)
                                    {
                                        document.Delete(crossLine1.Id);
                                    }
                                    if (crossLine2 != null)
                                    {
                                        document.Delete(crossLine2.Id);
                                    }
                                    transaction4.Commit();
                                }
                            }
                            if (pickIndex == 0)
                            {
                                firstPoint = pickedPoint;
                            }
                            // The first point fills startPoint and the second fills endPoint.
                            if (startPoint == null)
                            {
                                startPoint = pickedPoint;
                            }
                            else
                            {
                                endPoint = pickedPoint;
                            }
                        }
                        if (pickedReference2 != null)
                        {
                            Element pickedElement4 = document.GetElement(pickedReference2);
                            // With connect value 1, or curve option 5 on path option 2, an element
                            // that A.a.f accepts asks for a specific connector; a valid one
                            // becomes the start or end connector depending on which pick this is.
                            if (connectMode == 1 || (pathChoice == 2 && curveMode == 5))
                            {
                                if (pickedElement4 != null && A.a.f(pickedElement4))
                                {
                                    int pickNumber = pickIndex + 1;
                                    string connectorPrompt = auj.MF() + pickNumber.ToString() + auj.Mf();
                                    Connector pickedConnector = A.a.A(pickedElement4, connectorPrompt, pickNumber.ToString() + auj.MG(), true);
                                    if (pickedConnector != null && pickedConnector.IsValidObject)
                                    {
                                        if (pickIndex == 0)
                                        {
                                            startConnector = pickedConnector;
                                        }
                                        else
                                        {
                                            endConnector = pickedConnector;
                                        }
                                    }
                                }
                            }
                            // A picked element is appended, so after an element pick for the first
                            // end connectorIds holds one entry and the second prompt still runs.
                            if (pickedElement4 != null)
                            {
                                connectorIds.Add(pickedElement4.Id);
                            }
                        }
                    }
                }
                // From here on, prompts use the variant for later routes.
                firstPick = false;
                // Ends the command when there are too few ends: no element and fewer than two
                // points, or one element and no point at all.
                if ((connectorIds.Count == 0 && (startPoint == null || endPoint == null)) || (connectorIds.Count == 1 && startPoint == null && endPoint == null))
                {
                    return Autodesk.Revit.UI.Result.Succeeded;
                }
                if (connectorIds.Count > 0)
                {
                    startElement = document.GetElement(connectorIds[0]);
                }
                if (connectorIds.Count > 1)
                {
                    endElement = document.GetElement(connectorIds[1]);
                }
                // With one element and a point, the element becomes the start and the point moves
                // to the end: a point picked first and an element picked second become element
                // start and point end.
                if (startElement != null && startPoint != null)
                {
                    endPoint = startPoint;
                    startPoint = null;
                }
                // The level comes from the ends through A.a.I. It is reset only when a single-mode
                // route starts fresh, so row modes and continued routes reuse it.
                if (level == null)
                {
                    level = A.a.I(startElement);
                    if (level == null)
                    {
                        level = A.a.I(endElement);
                    }
                }
                // The originals are kept to detect replacement. A.a.A prepares each end, and the
                // end's call already sees the prepared start; it returns the element the route
                // starts from, and a null result ends the command.
                Element originalStart = startElement;
                Element originalEnd = endElement;
                if (startElement != null)
                {
                    startElement = A.a.A(startElement, isCableTray, size2, size3, size, endElement, endPoint, endConnector, typeName);
                    if (startElement == null)
                    {
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                }
                if (endElement != null)
                {
                    endElement = A.a.A(endElement, isCableTray, size2, size3, size, startElement, startPoint, startConnector, typeName);
                    if (endElement == null)
                    {
                        return Autodesk.Revit.UI.Result.Succeeded;
                    }
                }
                XYZ startPointTop = null;
                XYZ endPointTop = null;
                // When the start element was replaced (the original is no longer valid) and the
                // route ends at a point, that point takes the Z of the highest connector of the
                // new start element: an end at Z 3 with connectors at 10 and 12 ends up at 12. The
                // next block mirrors this for a replaced end.
                if (originalStart != null && startElement != null && !originalStart.IsValidObject && endElement == null && endPoint != null)
                {
                    List<Connector> startConnectors = A.a.d(startElement, true);
                    XYZ highest = null;
                    foreach (Connector connector4 in startConnectors)
                    {
                        if (highest == null || connector4.Origin.Z > highest.Z)
                        {
                            highest = connector4.Origin;
                        }
                    }
                    endPointTop = new XYZ(endPoint.X, endPoint.Y, highest.Z);
                }
                if (originalEnd != null && endElement != null && !originalEnd.IsValidObject && startElement == null && startPoint != null)
                {
                    List<Connector> endConnectors = A.a.d(endElement, true);
                    XYZ highest2 = null;
                    foreach (Connector connector5 in endConnectors)
                    {
                        if (highest2 == null || connector5.Origin.Z > highest2.Z)
                        {
                            highest2 = connector5.Origin;
                        }
                    }
                    startPointTop = new XYZ(startPoint.X, startPoint.Y, highest2.Z);
                }
                // Outside 3D, a route from one element to a point takes the point's height from
                // A.a.A(startElement.Id, endPoint).
                if (!is3D && connectorIds.Count == 1 && endPoint != null)
                {
                    endPoint = new XYZ(endPoint.X, endPoint.Y, A.a.A(startElement.Id, endPoint));
                }
                // The level fallback goes in this order: the two ends through A.a.I; the level
                // whose name equals the view's PLAN_VIEW_LEVEL text; the ElementId parameter with
                // id -1001365 on the start and then on the end element. If none is found, a
                // message ends the command.
                if (level == null)
                {
                    level = A.a.I(startElement);
                    if (level == null)
                    {
                        level = A.a.I(endElement);
                    }
                    if (level == null)
                    {
                        viewLevelParam = view.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
                        if (viewLevelParam != null)
                        {
                            level = (new FilteredElementCollector(document).OfClass(typeof(Level)).FirstOrDefault((Element lv) => lv.Name == viewLevelParam.AsString()) as Level);
                        }
                        if (level == null)
                        {
                            Parameter levelParam = startElement.get_Parameter((BuiltInParameter)(-1001365));
                            if (levelParam != null && levelParam.HasValue && levelParam.StorageType == StorageType.ElementId)
                            {
                                level = (document.GetElement(levelParam.AsElementId()) as Level);
                            }
                            if (level == null)
                            {
                                levelParam = endElement.get_Parameter((BuiltInParameter)(-1001365));
                                if (levelParam != null && levelParam.HasValue && levelParam.StorageType == StorageType.ElementId)
                                {
                                    level = (document.GetElement(levelParam.AsElementId()) as Level);
                                }
                            }
                        }
                        if (level == null)
                        {
                            Autodesk.Revit.UI.TaskDialog.Show(auj.ak(), auj.Mg());
                            return Autodesk.Revit.UI.Result.Succeeded;
                        }
                    }
                }
                // A.a.j supplies a point list for each element; a point end whose list is null
                // gets its own point as a one-item list.
                List<XYZ> startPoints = A.a.j(startElement);
                List<XYZ> endPoints = A.a.j(endElement);
                if (startPoints == null && startPoint != null)
                {
                    startPoints = new List<XYZ>();
                    startPoints.Add(startPoint);
                }
                if (endPoints == null && endPoint != null)
                {
                    endPoints = new List<XYZ>();
                    endPoints.Add(endPoint);
                }
                // baseElevation keeps the elevation as it stood before this route adjusts it.
                double baseElevation = elevation;
                // The height test compares the Z of the first start or end point through A.a.A,
                // using A.a.C(1.5 × size) as the third argument: for auj.MH() routes against both
                // 0 and the floor elevation, for auj.Mh() routes against the elevation. When it
                // holds, keepHeight is cleared, and outside 3D the free point ends of auj.MH()
                // routes go to minus the converted size.
                if ((startPoints != null && routeMode.Contains(auj.MH()) && A.a.A(0.0, startPoints[0].Z, A.a.C(A.a.J(size) * 1.5)) && A.a.A(A.a.C(floorElevation), startPoints[0].Z, A.a.C(A.a.J(size) * 1.5))) || (endPoints != null && routeMode.Contains(auj.MH()) && A.a.A(0.0, endPoints[0].Z, A.a.C(A.a.J(size) * 1.5)) && A.a.A(A.a.C(floorElevation), endPoints[0].Z, A.a.C(A.a.J(size) * 1.5))) || (startPoints != null && routeMode.Contains(auj.Mh()) && A.a.A(A.a.C(elevation), startPoints[0].Z, A.a.C(A.a.J(size) * 1.5))) || (endPoints != null && routeMode.Contains(auj.Mh()) && A.a.A(A.a.C(elevation), endPoints[0].Z, A.a.C(A.a.J(size) * 1.5))))
                {
                    keepHeight = false;
                    if (routeMode.Contains(auj.MH()) && startElement == null && !is3D)
                    {
                        startPoint = new XYZ(startPoint.X, startPoint.Y, 0.0 - A.a.C(A.a.J(size)));
                    }
                    if (routeMode.Contains(auj.MH()) && endElement == null && !is3D)
                    {
                        endPoint = new XYZ(endPoint.X, endPoint.Y, 0.0 - A.a.C(A.a.J(size)));
                    }
                }
                else if (routeMode.Contains(auj.MH()))
                {
                    elevation = floorElevation - A.a.J(size);
                }
                else if (routeMode.Contains(auj.Mh()))
                {
                    elevation += A.a.J(size);
                }
                // Outside 3D, a free point end of an auj.Mh() route whose Z passes A.a.A against 0
                // with A.a.C(10.0) is set to A.a.C(baseElevation + size).
                if (routeMode.Contains(auj.Mh()) && startElement == null && !is3D && A.a.A(startPoint.Z, 0.0, A.a.C(10.0)))
                {
                    keepHeight = false;
                    startPoint = new XYZ(startPoint.X, startPoint.Y, A.a.C(baseElevation + A.a.J(size)));
                }
                if (routeMode.Contains(auj.Mh()) && endElement == null && !is3D && A.a.A(endPoint.Z, 0.0, A.a.C(10.0)))
                {
                    keepHeight = false;
                    endPoint = new XYZ(endPoint.X, endPoint.Y, A.a.C(baseElevation + A.a.J(size)));
                }
                // A continued route starts from the free connector point chosen at the end of the
                // previous pass.
                if (startPoint == null)
                {
                    startPoint = continuePoint;
                }
                if (startPointTop != null)
                {
                    startPoint = new XYZ(startPoint.X, startPoint.Y, startPointTop.Z);
                }
                if (endPointTop != null)
                {
                    endPoint = new XYZ(endPoint.X, endPoint.Y, endPointTop.Z);
                }
                // Points are made relative to the level by subtracting its elevation and then
                // passed through A.a.A; without a valid level, only A.a.A is applied.
                if (startPoint != null && level != null && level.IsValidObject)
                {
                    startPoint = A.a.A(startPoint - new XYZ(0.0, 0.0, level.Elevation));
                }
                else if (startPoint != null)
                {
                    startPoint = A.a.A(startPoint);
                }
                if (endPoint != null && level != null && level.IsValidObject)
                {
                    endPoint = A.a.A(endPoint - new XYZ(0.0, 0.0, level.Elevation));
                }
                else if (endPoint != null)
                {
                    endPoint = A.a.A(endPoint);
                }
                // There are three builders. The tray builder gets both tray sizes. A.B.A handles
                // curved conduit when a curve option is set, the route is auj.Mh(), both ends are
                // elements and keepHeight is off. The plain conduit builder covers the rest.
                // createdNames is shared with each call and reset whenever a route starts fresh.
                List<Element> created = null;
                if (isCableTray)
                {
                    created = A.a.A(typeName, size2, size3, startElement, endElement, startPoint, endPoint, elevation, keepHeight, level, null, null, routeMode, createdNames, null, null, startConnector, endConnector);
                }
                else if (curveMode > 0 && routeMode.Contains(auj.Mh()) && startElement != null && endElement != null && !keepHeight)
                {
                    created = A.B.A(startElement, endElement, startPoint, endPoint, elevation, curveMode, routeMode, typeName, size, level, createdNames, keepHeight, startConnector, endConnector);
                }
                else
                {
                    created = A.a.A(typeName, size, startElement, endElement, startPoint, endPoint, elevation, keepHeight, level, null, null, routeMode, createdNames, null, null, true, startConnector, endConnector);
                }
                // For an auj.MI() route between two elements that came out as one conduit, the run
                // may be rebuilt in three parts when it is longer than A.a.C(100.0) and nearly
                // level: the height difference must stay under a fifth of the horizontal distance,
                // so 150 over 1000 qualifies and 250 does not.
                if (!isCableTray && created != null && created.Count == 1 && routeMode.Contains(auj.MI()) && startElement != null && endElement != null)
                {
                    // Any exception in this rebuild is swallowed, and created keeps whatever value
                    // it had at that moment.
                    try
                    {
                        List<Connector> runConnectors = A.a.d(created[0], false);
                        if (runConnectors != null && runConnectors.Count == 2 && runConnectors[0].IsValidObject && runConnectors[1].IsValidObject && runConnectors[0].Origin.DistanceTo(runConnectors[1].Origin) > A.a.C(100.0) && Math.Abs(runConnectors[0].Origin.Z - runConnectors[1].Origin.Z) < runConnectors[0].Origin.DistanceTo(new XYZ(runConnectors[1].Origin.X, runConnectors[1].Origin.Y, runConnectors[0].Origin.Z)) * 0.2)
                        {
                            // A.a.A returns the connector facing each end of the run; if the first
                            // one belongs to the end element, start and end swap so that
                            // startElement owns connector6.
                            Connector connector6 = A.a.A(runConnectors[0], false, true, -1.0);
                            Connector connector7 = A.a.A(runConnectors[1], false, true, -1.0);
                            if (connector6.Owner.Id.Equals(endElement.Id))
                            {
                                Element swap = startElement;
                                startElement = endElement;
                                endElement = swap;
                            }
                            // The rebuild goes on only when neither facing connector points
                            // opposite to its run end, the two face each other's opposite
                            // direction, and both directions have a Z component below 0.001.
                            if (!connector6.CoordinateSystem.BasisZ.IsAlmostEqualTo(runConnectors[0].CoordinateSystem.BasisZ * -1.0) && !connector7.CoordinateSystem.BasisZ.IsAlmostEqualTo(runConnectors[1].CoordinateSystem.BasisZ * -1.0) && connector6.CoordinateSystem.BasisZ.IsAlmostEqualTo(connector7.CoordinateSystem.BasisZ * -1.0) && connector6.CoordinateSystem.BasisZ.Z < 0.001 && connector7.CoordinateSystem.BasisZ.Z < 0.001)
                            {
                                // The two direction angles must differ by π within one degree
                                // (0.01745… radians), so the ends point in opposite directions in
                                // plan.
                                double angle1 = A.a.bdn(XYZ.Zero, connector6.CoordinateSystem.BasisZ);
                                double angle2 = A.a.bdn(XYZ.Zero, connector7.CoordinateSystem.BasisZ);
                                if (A.a.bdn(angle1, angle2 + 3.141592653589793, 0.017453292519943295))
                                {
                                    XYZ point1 = A.a.b(connector6);
                                    XYZ point2 = A.a.b(connector7);
                                    // A.a.A derives a point from point1 with A.a.A(point1, angle1,
                                    // 10.0) and from point2 with A.a.A(point2, angle1 + π/2,
                                    // 10.0). That point is flattened to point1's height, and both
                                    // points then move a third of point1's distance to it, point1
                                    // at angle1 and point2 at angle2: a distance of 900 gives a
                                    // step of 300.
                                    XYZ crossing = A.a.A(point1, A.a.A(point1, angle1, 10.0), point2, A.a.A(point2, angle1 + 1.5707963267948966, 10.0), false);
                                    crossing = new XYZ(crossing.X, crossing.Y, point1.Z);
                                    double stepLength = point1.DistanceTo(crossing) / 3.0;
                                    point1 = A.a.A(point1, angle1, stepLength);
                                    point2 = A.a.A(point2, angle2, stepLength);
                                    List<Element> middleRun;
                                    using (Transaction transaction5 = new Transaction(document))
                                    {
                                        transaction5.Start(auj.KD());
                                        // The original run is deleted in its own transaction
                                        // before the middle run is drawn between the moved points.
                                        document.Delete(created[0].Id);
                                        transaction5.Commit();
                                    }
                                    created = null;
                                    middleRun = A.a.A(typeName, size, null, null, A.a.A(point1), A.a.A(point2), elevation, false, level, null, null, routeMode + auj.Mi(), createdNames, null, null, true);
                                    if (middleRun != null && middleRun.Count == 1)
                                    {
                                        // The result holds the start connection, then the middle
                                        // run, then the end connection reversed, so the elements
                                        // follow the route from start to end. If the middle run
                                        // fails, a direct route between the two elements is built
                                        // instead.
                                        created = A.a.A(typeName, size, startElement, middleRun[0], null, null, elevation, false, level, null, null, routeMode + auj.Mi(), createdNames, null, null, true);
                                        List<Element> endRun = A.a.A(typeName, size, endElement, middleRun[0], null, null, elevation, false, level, null, null, routeMode + auj.Mi(), createdNames, null, null, true);
                                        if (created == null)
                                        {
                                            created = new List<Element>();
                                        }
                                        if (middleRun != null && middleRun.Count > 0)
                                        {
                                            foreach (Element item4 in middleRun)
                                            {
                                                created.Add(item4);
                                            }
                                        }
                                        if (endRun != null && endRun.Count > 0)
                                        {
                                            endRun.Reverse();
                                            foreach (Element item5 in endRun)
                                            {
                                                created.Add(item5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        created = A.a.A(typeName, size, startElement, endElement, startPoint, endPoint, elevation, keepHeight, level, null, null, routeMode, createdNames, null, null, true);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Tray routes get no filter values and no retyping. For conduit, the main filter's
                // string rules are copied onto the created elements: for each FilterStringRule
                // inside an ElementParameterFilter of a LogicalAndFilter, a writable string
                // parameter named like the rule's parameter receives the rule string.
                if (created != null && created.Count > 0 && !isCableTray)
                {
                    if (filtersByName != null && filtersByName.Count > 0 && filtersByName.ContainsKey(filterName))
                    {
                        ParameterFilterElement mainFilter = filtersByName[filterName];
                        ElementFilter elementFilter = mainFilter.GetElementFilter();
                        if (elementFilter != null)
                        {
                            LogicalAndFilter logicalAndFilter = elementFilter as LogicalAndFilter;
                            if (logicalAndFilter != null)
                            {
                                foreach (ElementFilter elementFilter2 in logicalAndFilter.GetFilters())
                                {
                                    ElementParameterFilter elementParameterFilter = elementFilter2 as ElementParameterFilter;
                                    if (elementParameterFilter != null)
                                    {
                                        foreach (FilterRule filterRule in elementParameterFilter.GetRules())
                                        {
                                            FilterStringRule filterStringRule = filterRule as FilterStringRule;
                                            if (filterStringRule != null)
                                            {
                                                ParameterElement parameterElement = document.GetElement(filterRule.GetRuleParameter()) as ParameterElement;
                                                if (filterStringRule.RuleString != null && filterStringRule.RuleString.Length > 0 && parameterElement != null && parameterElement.Name != null && parameterElement.Name.Length > 0)
                                                {
                                                    foreach (Element createdElement in created)
                                                    {
                                                        if (createdElement.IsValidObject)
                                                        {
                                                            // With the alternate type on, an auj.MH() or
                                                            // auj.Mh() route and a different alternate filter,
                                                            // conduits whose two connectors pass A.a.A in both X
                                                            // and Y with A.a.C(1.0) are skipped here, leaving
                                                            // them to the alternate filter block below.
                                                            if (changeType == 1 && createdElement.GetType() == typeof(Conduit))
                                                            {
                                                                if (routeMode.Contains(auj.MH()) || routeMode.Contains(auj.Mh()))
                                                                {
                                                                    if (!filterName.Equals(altFilterName))
                                                                    {
                                                                        List<Connector> segmentConnectors = A.a.d(createdElement, false);
                                                                        if (segmentConnectors != null && segmentConnectors.Count == 2 && A.a.A(segmentConnectors[0].Origin.X, segmentConnectors[1].Origin.X, A.a.C(1.0)) && A.a.A(segmentConnectors[0].Origin.Y, segmentConnectors[1].Origin.Y, A.a.C(1.0)))
                                                                        {
                                                                            continue;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            Parameter ruleParameter = createdElement.LookupParameter(parameterElement.Name);
                                                            if (ruleParameter != null && !ruleParameter.IsReadOnly && ruleParameter.StorageType == StorageType.String)
                                                            {
                                                                // One transaction per element and rule; a failing
                                                                // Set is swallowed and the transaction is still
                                                                // committed.
                                                                using (Transaction transaction6 = new Transaction(document))
                                                                {
                                                                    transaction6.Start(auj.MJ());
                                                                    try
                                                                    {
                                                                        ruleParameter.Set(filterStringRule.RuleString);
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                    transaction6.Commit();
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
                    // Decides whether auj.Mj() goes into routeMode. This applies to auj.MI()
                    // routes, or when keepHeight is off and A.a.f accepts the start and either
                    // A.a.f accepts the end or, with a free end, the two points differ in height
                    // by more than 50.
                    if (routeMode.Contains(auj.MI()) || (!keepHeight && A.a.f(startElement, true) && (A.a.f(endElement, true) || (endElement == null && startPoint != null && endPoint != null && Math.Abs(endPoint.Z - startPoint.Z) > 50.0))))
                    {
                        double maxLevel = 0.0;
                        double minLevel = 0.0;
                        bool hasHorizontal = false;
                        bool hasAny = false;
                        // Heights are rounded after A.a.b. topZ is the highest connector among the
                        // created conduits, while maxLevel and minLevel span only the level
                        // segments: those whose ends differ by under 5 and that are longer than
                        // A.a.C(50.0).
                        int topZ = 0;
                        foreach (Element createdElement2 in created)
                        {
                            if (createdElement2.GetType() == typeof(Conduit))
                            {
                                List<Connector> segmentConnectors2 = A.a.d(createdElement2, false);
                                if (segmentConnectors2 != null && segmentConnectors2.Count == 2)
                                {
                                    int z1 = Convert.ToInt32(Math.Round(A.a.b(segmentConnectors2[0].Origin.Z)));
                                    int z2 = Convert.ToInt32(Math.Round(A.a.b(segmentConnectors2[1].Origin.Z)));
                                    if (!hasAny)
                                    {
                                        topZ = Math.Max(z1, z2);
                                        hasAny = true;
                                    }
                                    else
                                    {
                                        topZ = Math.Max(topZ, Math.Max(z1, z2));
                                    }
                                    if (Math.Abs(z1 - z2) < 5 && segmentConnectors2[0].Origin.DistanceTo(segmentConnectors2[1].Origin) > A.a.C(50.0))
                                    {
                                        if (!hasHorizontal)
                                        {
                                            maxLevel = Math.Max(z1, z2);
                                            minLevel = Math.Min(z1, z2);
                                            hasHorizontal = true;
                                        }
                                        else
                                        {
                                            maxLevel = Math.Max(maxLevel, Math.Max(z1, z2));
                                            minLevel = Math.Min(minLevel, Math.Min(z1, z2));
                                        }
                                    }
                                }
                            }
                        }
                        string verticalMark = auj.Mj();
                        // auj.F() replaces auj.Mj() when level segments exist, lie within 5 of
                        // each other, and the highest point is within 5 of them. Levels at 300 and
                        // 302 with top 302 keep auj.F(); a segment rising to 400 appends auj.Mj().
                        if (hasHorizontal && hasAny && maxLevel - minLevel < 5.0 && Math.Abs(topZ - maxLevel) < 5.0)
                        {
                            verticalMark = auj.F();
                        }
                        routeMode += verticalMark;
                    }
                    // Alternate handling runs for auj.MH() and auj.Mh() routes when the main type
                    // name differs from the alternate one, or when a different alternate filter
                    // exists among the collected filters.
                    if (routeMode.Contains(auj.MH()) || routeMode.Contains(auj.Mh()))
                    {
                        if ((typeName.Length > 0 && !typeName.Equals(altTypeName)) || (!filterName.Equals(altFilterName) && filtersByName != null && filtersByName.Count > 0 && filtersByName.ContainsKey(altFilterName)))
                        {
                            List<ElementId> verticalIds = new List<ElementId>();
                            List<ElementId> otherIds = new List<ElementId>();
                            // minVertical is the length a segment must exceed to count: the
                            // converted absolute elevation for path option 1, the gap between the
                            // higher end point and the converted elevation for option 3, and 0
                            // otherwise. With option 1 and elevation -30, it is A.a.C(30).
                            double minVertical = 0.0;
                            if (pathChoice == 1 && elevation != 0.0)
                            {
                                minVertical = A.a.C(Math.Abs(elevation));
                            }
                            else if (pathChoice == 3 && elevation != 0.0)
                            {
                                minVertical = Math.Abs(Math.Max(startPoints[0].Z, endPoints[0].Z) - A.a.C(elevation));
                            }
                            foreach (Element createdElement3 in created)
                            {
                                if (createdElement3.GetType() == typeof(Conduit))
                                {
                                    List<Connector> segmentConnectors3 = A.a.d(createdElement3, false);
                                    // Once auj.Mj() is in routeMode, every conduit counts.
                                    // Otherwise a conduit counts when its connectors pass A.a.A in
                                    // X and in Y with A.a.C(1.0) and it is longer than
                                    // minVertical. Other conduits go to otherIds, and fittings go
                                    // to neither list.
                                    if (routeMode.Contains(auj.Mj()) || (segmentConnectors3 != null && segmentConnectors3.Count == 2 && A.a.A(segmentConnectors3[0].Origin.X, segmentConnectors3[1].Origin.X, A.a.C(1.0)) && A.a.A(segmentConnectors3[0].Origin.Y, segmentConnectors3[1].Origin.Y, A.a.C(1.0)) && segmentConnectors3[0].Origin.DistanceTo(segmentConnectors3[1].Origin) > minVertical))
                                    {
                                        verticalIds.Add(createdElement3.Id);
                                    }
                                    else
                                    {
                                        otherIds.Add(createdElement3.Id);
                                    }
                                }
                            }
                            if (verticalIds.Count > 0)
                            {
                                if (typeName.Length > 0 && !typeName.Equals(altTypeName))
                                {
                                    ConduitType altType = null;
                                    FilteredElementCollector typeCollector = new FilteredElementCollector(document);
                                    typeCollector.OfClass(typeof(ConduitType));
                                    // The alternate type is looked up by exact name; without one,
                                    // no retyping or resizing happens, although the alternate
                                    // filter can still be applied.
                                    for (int typePos = 0; typePos < typeCollector.Count<Element>(); typePos++)
                                    {
                                        ConduitType candidateType = typeCollector.ElementAtOrDefault(typePos) as ConduitType;
                                        if (candidateType.Name.Equals(altTypeName))
                                        {
                                            altType = candidateType;
                                            break;
                                        }
                                    }
                                    if (altType != null)
                                    {
                                        using (Transaction transaction7 = new Transaction(document))
                                        {
                                            transaction7.Start(auj.MJ());
                                            try
                                            {
                                                // All counting segments change type in one call
                                                // inside one transaction; a failure is swallowed.
                                                Element.ChangeTypeId(document, verticalIds, altType.Id);
                                            }
                                            catch
                                            {
                                            }
                                            transaction7.Commit();
                                        }
                                        // The reference size comes from the last still-valid
                                        // element in otherIds: its parameter with id -1140126,
                                        // converted with A.a.b.
                                        if (otherIds.Count > 0 && diametersByType.ContainsKey(altType.Name))
                                        {
                                            Element reference3 = null;
                                            foreach (ElementId otherId in otherIds)
                                            {
                                                Element otherElement = document.GetElement(otherId);
                                                if (otherElement != null && otherElement.IsValidObject)
                                                {
                                                    reference3 = otherElement;
                                                }
                                            }
                                            if (reference3 != null)
                                            {
                                                Parameter diameterParam = reference3.get_Parameter((BuiltInParameter)(-1140126));
                                                if (diameterParam != null && diameterParam.HasValue && diameterParam.StorageType == StorageType.Double && diameterParam.AsDouble() > 0.0)
                                                {
                                                    double referenceDiameter = A.a.b(diameterParam.AsDouble());
                                                    foreach (ElementId verticalId in verticalIds)
                                                    {
                                                        Element verticalElement = document.GetElement(verticalId);
                                                        if (verticalElement != null && verticalElement.IsValidObject)
                                                        {
                                                            diameterParam = verticalElement.get_Parameter((BuiltInParameter)(-1140126));
                                                            if (diameterParam != null && diameterParam.HasValue && diameterParam.StorageType == StorageType.Double && diameterParam.AsDouble() > 0.0)
                                                            {
                                                                double verticalDiameter = A.a.b(diameterParam.AsDouble());
                                                                try
                                                                {
                                                                    List<List<double>> altDiameters = diametersByType[altType.Name];
                                                                    double bestDifference = 99999.0;
                                                                    double bestInner = 0.0;
                                                                    double bestNominal = 0.0;
                                                                    // Picks the alternate size whose inner value is
                                                                    // closest to the reference, but a size more than 0.5
                                                                    // above the reference is taken only when its gap is
                                                                    // under 0.4 of the current best gap. With reference
                                                                    // 20 and inner sizes 18, 21 and 25: 18 is taken at
                                                                    // gap 2; 21 is 1 away but above 20.5, and 1 is not
                                                                    // under 0.8, so it is refused; 25 is 5 away. 18
                                                                    // wins.
                                                                    foreach (List<double> diameterPair in altDiameters)
                                                                    {
                                                                        if (Math.Abs(diameterPair[0] - referenceDiameter) < bestDifference)
                                                                        {
                                                                            if (diameterPair[0] <= referenceDiameter + 0.5 || Math.Abs(diameterPair[0] - referenceDiameter) < bestDifference * 0.4)
                                                                            {
                                                                                bestDifference = Math.Abs(diameterPair[0] - referenceDiameter);
                                                                                bestInner = diameterPair[0];
                                                                                bestNominal = diameterPair[1];
                                                                            }
                                                                        }
                                                                    }
                                                                    // A segment is changed only when the match differs
                                                                    // from its current value by more than 1; the nominal
                                                                    // value goes through A.a.C into the parameter with
                                                                    // id -1140123, in its own transaction.
                                                                    if (bestInner > 0.0 && Math.Abs(bestInner - verticalDiameter) > 1.0)
                                                                    {
                                                                        using (Transaction transaction8 = new Transaction(document))
                                                                        {
                                                                            transaction8.Start(auj.MK());
                                                                            try
                                                                            {
                                                                                diameterParam = verticalElement.get_Parameter((BuiltInParameter)(-1140123));
                                                                                if (diameterParam != null)
                                                                                {
                                                                                    diameterParam.Set(A.a.C(bestNominal));
                                                                                }
                                                                            }
                                                                            catch
                                                                            {
                                                                            }
                                                                            transaction8.Commit();
                                                                        }
                                                                    }
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The alternate filter's string rules are written onto the
                                // counting segments the same way as the main filter's, one
                                // transaction per segment and rule.
                                if (!filterName.Equals(altFilterName) && filtersByName != null && filtersByName.Count > 0 && filtersByName.ContainsKey(altFilterName))
                                {
                                    ParameterFilterElement altFilter = filtersByName[altFilterName];
                                    ElementFilter elementFilter3 = altFilter.GetElementFilter();
                                    if (elementFilter3 != null)
                                    {
                                        LogicalAndFilter logicalAndFilter2 = elementFilter3 as LogicalAndFilter;
                                        if (logicalAndFilter2 != null)
                                        {
                                            foreach (ElementFilter elementFilter4 in logicalAndFilter2.GetFilters())
                                            {
                                                ElementParameterFilter elementParameterFilter2 = elementFilter4 as ElementParameterFilter;
                                                if (elementParameterFilter2 != null)
                                                {
                                                    foreach (FilterRule filterRule2 in elementParameterFilter2.GetRules())
                                                    {
                                                        FilterStringRule filterStringRule2 = filterRule2 as FilterStringRule;
                                                        if (filterStringRule2 != null)
                                                        {
                                                            ParameterElement parameterElement2 = document.GetElement(filterRule2.GetRuleParameter()) as ParameterElement;
                                                            if (filterStringRule2.RuleString != null && filterStringRule2.RuleString.Length > 0 && parameterElement2 != null && parameterElement2.Name != null && parameterElement2.Name.Length > 0)
                                                            {
                                                                foreach (ElementId verticalId2 in verticalIds)
                                                                {
                                                                    Element verticalElement2 = document.GetElement(verticalId2);
                                                                    if (verticalElement2 != null)
                                                                    {
                                                                        Parameter ruleParameter2 = verticalElement2.LookupParameter(parameterElement2.Name);
                                                                        if (ruleParameter2 != null && !ruleParameter2.IsReadOnly && ruleParameter2.StorageType == StorageType.String)
                                                                        {
                                                                            using (Transaction transaction9 = new Transaction(document))
                                                                            {
                                                                                transaction9.Start(auj.MJ());
                                                                                try
                                                                                {
                                                                                    ruleParameter2.Set(filterStringRule2.RuleString);
                                                                                }
                                                                                catch
                                                                                {
                                                                                }
                                                                                transaction9.Commit();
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
                        }
                    }
                }
                // By default the loop ends and the continuation point is cleared; the block below
                // may turn repeat back on.
                repeat = false;
                continuePoint = null;
                // Continuation is offered when the route ended at a free point. The first created
                // conduit or tray for which A.a.d(…, true) is not null becomes the run to continue
                // from.
                if (created != null && created.Count > 0 && endElement == null && endPoint != null)
                {
                    Element nextRun = null;
                    List<Connector> freeConnectors = null;
                    foreach (Element createdElement4 in created)
                    {
                        if (createdElement4.GetType() == typeof(Conduit) || createdElement4.GetType() == typeof(CableTray))
                        {
                            freeConnectors = A.a.d(createdElement4, true);
                            if (freeConnectors != null)
                            {
                                nextRun = createdElement4;
                                break;
                            }
                        }
                    }
                    if (nextRun != null)
                    {
                        // Cable tray routes never continue; for conduit, the user is asked unless
                        // skipQuestion is set.
                        if (isCableTray)
                        {
                            continueAnswer = Autodesk.Revit.UI.TaskDialogResult.No;
                        }
                        else if (!skipQuestion)
                        {
                            continueAnswer = Autodesk.Revit.UI.TaskDialog.Show(auj.Bw(), auj.Mk(), Autodesk.Revit.UI.TaskDialogCommonButtons.Yes | Autodesk.Revit.UI.TaskDialogCommonButtons.No);
                        }
                        if (continueAnswer == Autodesk.Revit.UI.TaskDialogResult.Yes)
                        {
                            // When the run has more than one free connector, a message is shown
                            // and the user picks a point; the connector nearer to it, by A.a.b
                            // position, becomes the start, so distances 3 and 8 choose the first.
                            // Cancelling ends the command.
                            if (freeConnectors.Count > 1)
                            {
                                Autodesk.Revit.UI.TaskDialog.Show(auj.Bw(), auj.ML());
                                try
                                {
                                    continuePoint = selection.PickPoint(snapFilters, auj.Ml());
                                }
                                catch (Exception)
                                {
                                    return Autodesk.Revit.UI.Result.Succeeded;
                                }
                                if (continuePoint == null)
                                {
                                    return Autodesk.Revit.UI.Result.Succeeded;
                                }
                                if (A.a.b(freeConnectors[0]).DistanceTo(continuePoint) < A.a.b(freeConnectors[1]).DistanceTo(continuePoint))
                                {
                                    continuePoint = A.a.b(freeConnectors[0]);
                                }
                                else
                                {
                                    continuePoint = A.a.b(freeConnectors[1]);
                                }
                            }
                            // The next pass starts with this run as its only known end and shows
                            // it selected, so just the second end is asked for.
                            repeat = true;
                            connectorIds.Clear();
                            connectorIds.Add(nextRun.Id);
                            selection.SetElementIds(connectorIds);
                        }
                    }
                }
                // A continued auj.MH() or auj.Mh() route drops its path suffix and keepHeight, so
                // the height branches above no longer apply to the parts that follow.
                if (repeat)
                {
                    if (routeMode.Contains(auj.Mh()) || routeMode.Contains(auj.MH()))
                    {
                        routeMode = auj.ls();
                        keepHeight = false;
                    }
                }
                // Without continuation, single mode starts a new route when this one ended on an
                // element; a route that ended at a point finishes the command.
                if (!repeat)
                {
                    repeat = (multiMode == 1 && endElement != null);
                }
                // Row modes keep looping until no pair remains, and the pair check at the top of
                // the loop then ends the command.
                if (multiMode > 1 && pairs != null)
                {
                    repeat = true;
                }
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
