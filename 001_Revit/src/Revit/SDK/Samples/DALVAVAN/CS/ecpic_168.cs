/*
 * Revit external command whose Execute stores the active document and application in the shared
 * PIC_V.V fields, shows a twelve-entry menu through PIC.get_option and dispatches on the chosen
 * number, mostly to helpers in PIC and PIC_F. Its largest branch, exp_fam, restores seven saved
 * on/off choices and lets the user change them in the checkbox form built by the first get_valor.
 * It then gathers family, type, size and parameter lines from the model, partly by placing
 * temporary elements and deleting them again, and writes them to a text file that can be merged
 * with an earlier one. The other get_valor overloads are small input dialogs for the list-editing
 * branch, and Execute must set PIC_V.V.Doc before exp_fam runs because every step reads the model
 * through it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net.Mail;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.Attributes;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB.Structure;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// TransactionMode.Manual leaves every model change to the command itself, which is why each
    /// creation, activation and deletion below opens its own Transaction and commits it.
    /// RegenerationOption.Manual leaves regeneration to the code, so the type activation step calls
    /// Document.Regenerate explicitly before a new instance is placed. JournalingMode.NoCommandData
    /// keeps the command data out of the journal.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class ecpic_168 : IExternalCommand
    {
        /// <summary>
        /// Win32 import that replaces the caption text of the window given by hWnd. CharSet.Auto
        /// marshals the string as Unicode on current Windows, and SetLastError keeps the Win32
        /// error code so that Marshal.GetLastWin32Error can read it after a failed call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowText", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string lpString);

        /// <summary>
        /// Win32 import that searches the child windows of parentHandle, starting after childAfter,
        /// for one matching both className and windowTitle; a null string for either acts as a
        /// wildcard. It returns IntPtr.Zero when no window matches, and SetLastError keeps the
        /// error code for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        /**************************************************************************/
        /* get_valor()															  */
        /**************************************************************************/
        public List<string> get_valor(bool e_utz, bool e_cir, bool e_cnx, bool e_rfa, bool e_tub, bool e_tag, bool e_wir)
        {
            // The parameter object starts from the reset values given by
            // PIC.Get_l_Dat_Zerar_Variaveis and is handed to GetValorForm, which reads and writes
            // the same fields. That shared object is why the m_valXX fields can be read after the
            // form is disposed to get the user's answers.
            GetValorParam par = PIC.Get_l_Dat_Zerar_Variaveis();

            // All seven rows are built the same way: type str_B0, a caption, a width passed
            // through A.a.j, and a value of uint_0 that switches to uint_1 when the matching flag
            // is true. For example, calling with e_utz true and e_cir false leaves row 1 at uint_1
            // and row 2 at uint_0.
            par.m_tip01 = PIC_V.V.str_B0;
            par.m_tit01 = PIC_V.V.str_BDICG;
            par.m_w01 = global::A.a.j(PIC_V.V.InitParam.ecpic_168_w01);
            par.m_val01 = PIC_V.V.uint_0;
            if (e_utz)
            {
                par.m_val01 = PIC_V.V.uint_1;
            }

            par.m_tip02 = PIC_V.V.str_B0;
            par.m_tit02 = PIC_V.V.str_BDICH;
            par.m_w02 = global::A.a.j(PIC_V.V.InitParam.ecpic_168_w02);
            par.m_val02 = PIC_V.V.uint_0;
            if (e_cir)
            {
                par.m_val02 = PIC_V.V.uint_1;
            }

            par.m_tip03 = PIC_V.V.str_B0;
            par.m_tit03 = PIC_V.V.str_BDICI;
            // Row 3 takes its width from str_BDICI itself, where rows 1, 2, 4, 6 and 7 use an
            // InitParam entry; row 5 does the same with str_BDICK.
            par.m_w03 = global::A.a.j(PIC_V.V.str_BDICI);
            par.m_val03 = PIC_V.V.uint_0;
            if (e_cnx)
            {
                par.m_val03 = PIC_V.V.uint_1;
            }
            // Row 3 is the only row given an m_act03 value, the same str_EXP text that is used
            // later as the OK button caption.
            par.m_act03 = PIC_V.V.str_EXP;

            par.m_tip04 = PIC_V.V.str_B0;
            par.m_tit04 = PIC_V.V.str_BDICJ;
            par.m_w04 = global::A.a.j(PIC_V.V.InitParam.ecpic_168_w04);
            par.m_val04 = PIC_V.V.uint_0;
            if (e_rfa)
            {
                par.m_val04 = PIC_V.V.uint_1;
            }
            // Row 4 starts disabled whenever the row 3 flag is false. This matches exp_fam, where
            // the family saving controlled by row 4 only runs inside the family loop that row 3
            // enables.
            if (!e_cnx)
            {
                par.m_dis04 = true;
            }

            par.m_tip05 = PIC_V.V.str_B0;
            par.m_tit05 = PIC_V.V.str_BDICK;
            par.m_w05 = global::A.a.j(PIC_V.V.str_BDICK);
            par.m_val05 = PIC_V.V.uint_0;
            if (e_tub)
            {
                par.m_val05 = PIC_V.V.uint_1;
            }

            par.m_tip06 = PIC_V.V.str_B0;
            par.m_tit06 = PIC_V.V.str_BDICL;
            par.m_w06 = global::A.a.j(PIC_V.V.InitParam.ecpic_168_w06);
            par.m_val06 = PIC_V.V.uint_0;
            if (e_tag)
            {
                par.m_val06 = PIC_V.V.uint_1;
            }

            par.m_tip07 = PIC_V.V.str_B0;
            par.m_tit07 = PIC_V.V.str_BDICM;
            par.m_w07 = global::A.a.j(PIC_V.V.InitParam.ecpic_168_w07);
            par.m_val07 = PIC_V.V.uint_0;
            if (e_wir)
            {
                par.m_val07 = PIC_V.V.uint_1;
            }

            // Dialog title and the captions of the OK and cancel buttons.
            par.m_Titulo = PIC_V.V.str_BDICN;
            par.m_tit_ok = PIC_V.V.str_EXP;
            par.m_tit_cancel = PIC_V.V.str_ECHAP;

            // The using block disposes the form as soon as ShowDialog returns, whatever the result
            // was.
            using (GetValorForm frm = new GetValorForm(par))
            {
                DialogResult rst_dlg = frm.ShowDialog();
                // Only DialogResult.Cancel is treated as an abort; exp_fam reads a null return as
                // "stop" and leaves the saved choices untouched.
                if (rst_dlg == System.Windows.Forms.DialogResult.Cancel)
                    return null;
            }

            // Returns the seven values in row order, so index 0 is row 1 and index 6 is row 7,
            // matching the order in which exp_fam reads them back. Each value is whatever the form
            // left in the field, and the caller counts only uint_1 as "on".
            return new List<string> { par.m_val01, par.m_val02, par.m_val03, par.m_val04, par.m_val05, par.m_val06, par.m_val07 };

        }

        /**************************************************************************/
        /* exp_fam()															  */
        /**************************************************************************/
        public void exp_fam()
        {
            // Every option starts as true. A missing settings file, or one with fewer than seven
            // lines, leaves the options it does not cover switched on.
            bool b_utz = true;
            bool b_cir = true;
            bool b_cnx = true;
            bool b_rfa = true;
            bool b_tub = true;
            bool b_tag = true;
            bool b_wir = true;

            // The path from get_path_app(true) is used as a prefix for the settings file. When
            // that path is empty the saved choices are not read and all seven options keep their
            // default.
            string strval = PIC.get_path_app(true);
            if (strval.Length > 0)
            {
                // Position i in the list returned by le_arq_dat holds option i+1. Only an exact
                // uint_1 turns an option on, so any other text, including a blank line, turns it
                // off. For example, a three-line file sets utz, cir and cnx and leaves rfa, tub,
                // tag and wir at true.
                List<string> lsval = PIC.le_arq_dat(strval + PIC_V.V.str_PICECF);
                if (lsval != null)
                {
                    if (lsval.Count > 0)
                    {
                        b_utz = (lsval[0] == PIC_V.V.uint_1);
                    }
                    if (lsval.Count > 1)
                    {
                        b_cir = (lsval[1] == PIC_V.V.uint_1);
                    }
                    if (lsval.Count > 2)
                    {
                        b_cnx = (lsval[2] == PIC_V.V.uint_1);
                    }
                    if (lsval.Count > 3)
                    {
                        b_rfa = (lsval[3] == PIC_V.V.uint_1);
                    }
                    if (lsval.Count > 4)
                    {
                        b_tub = (lsval[4] == PIC_V.V.uint_1);
                    }
                    if (lsval.Count > 5)
                    {
                        b_tag = (lsval[5] == PIC_V.V.uint_1);
                    }
                    if (lsval.Count > 6)
                    {
                        b_wir = (lsval[6] == PIC_V.V.uint_1);
                    }
                }
            }

            List<string> lsval_ne = null;

            // The saved values become the starting checkbox states. A null result means the dialog
            // was cancelled, and the method returns before writing any settings or touching the
            // model.
            lsval_ne = get_valor(b_utz, b_cir, b_cnx, b_rfa, b_tub, b_tag, b_wir);
            if (lsval_ne == null)
                return;

            if (lsval_ne != null)
            {
                // The options are re-read from the dialog so that the user's edits, not the stored
                // values, drive the rest of the export.
                b_utz = (lsval_ne[0] == PIC_V.V.uint_1);
                b_cir = (lsval_ne[1] == PIC_V.V.uint_1);
                b_cnx = (lsval_ne[2] == PIC_V.V.uint_1);
                b_rfa = (lsval_ne[3] == PIC_V.V.uint_1);
                b_tub = (lsval_ne[4] == PIC_V.V.uint_1);
                b_tag = (lsval_ne[5] == PIC_V.V.uint_1);
                b_wir = (lsval_ne[6] == PIC_V.V.uint_1);

                // The same seven values are written back to the settings file, so the next run
                // opens the dialog with these choices already set.
                PIC.grava_arq_dat(strval + PIC_V.V.str_PICECF, lsval_ne);
            }
            else
            {
                b_utz = false;
                b_cir = false;
                b_cnx = false;
                b_rfa = false;
                b_tub = false;
                b_tag = false;
                b_wir = true;
            }

            // Only utz, cir, cnx and tub need a view and a level, because they create temporary
            // elements or write the output file. The rfa, tag and wir options can still run when
            // there is no active view or no level.
            Autodesk.Revit.DB.View vle_doc = PIC_V.V.Doc.Document.ActiveView;

            if (vle_doc == null)
            {
                if (b_utz || b_cir || b_cnx || b_tub)
                {
                    TaskDialog.Show(PIC_V.V.str_PICERR001, PIC_V.V.str_ERR_093);
                    return;
                }
            }

            // PLAN_VIEW_LEVEL holds the level name of a plan view. Other views return a null
            // parameter, and the level check that follows then stops the four options that need a
            // level.
            Parameter Doc_bcc = vle_doc != null ? vle_doc.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL) : null;

            Autodesk.Revit.DB.Level vle_niv = null;
            if (Doc_bcc != null && Doc_bcc.AsString().Trim().Length > 0)
            {
                // The level is looked up by exact name among all Level elements, and
                // FirstOrDefault takes the first match. Because the later check returns whenever
                // any of those four options is on and no level is found, vle_niv is non-null in
                // every branch that creates elements on it.
                vle_niv = new FilteredElementCollector(PIC_V.V.Doc.Document).OfClass(typeof(Autodesk.Revit.DB.Level)).FirstOrDefault(b => b.Name == Doc_bcc.AsString()) as Autodesk.Revit.DB.Level;
            }

            if (Doc_bcc == null || vle_niv == null)
            {
                if (b_utz || b_cir || b_cnx || b_tub)
                {
                    TaskDialog.Show(PIC_V.V.str_PICERR001, PIC_V.V.str_ERR_094);
                    return;
                }
            }

            // The first scan looks at every family instance in the document and stops at the first
            // one on the chosen level that has a category and returns geometry. Walls are scanned
            // only when no such instance is found.
            ElementClassFilter inEcFilter = new ElementClassFilter(typeof(FamilyInstance));
            FilteredElementCollector clr1 = new FilteredElementCollector(PIC_V.V.Doc.Document);
            IList<Element> ListEleClr1 = clr1.WherePasses(inEcFilter).ToElements();

            Boolean bln_nivX = false;
            foreach (Element e_X in ListEleClr1)
            {
                if (vle_niv != null && e_X.Category != null && e_X.LevelId.Equals(vle_niv.Id))
                {
                    if (null != e_X.get_Geometry(new Options()))
                    {
                        bln_nivX = true;
                        break;
                    }
                }
            }

            if (!bln_nivX)
            {
                FilteredElementCollector clr1Wall = new FilteredElementCollector(PIC_V.V.Doc.Document);
                clr1Wall.OfClass(typeof(Wall));

                foreach (Wall e_X in clr1Wall)
                {
                    if (vle_niv != null && e_X.Category != null && e_X.LevelId.Equals(vle_niv.Id) && e_X.Location != null)
                    {
                        if (null != e_X.get_Geometry(new Options()))
                        {
                            bln_nivX = true;
                            break;
                        }
                    }
                }
            }

            // When the level already holds elements with geometry, the user is asked a yes/no
            // question, and answering Yes shows a second message and ends the export before
            // anything is created or written. The temporary elements made later are all placed
            // near the origin on this level.
            if (bln_nivX)
            {
                if (b_utz || b_cir || b_cnx || b_tub)
                {
                    if (TaskDialog.Show(PIC_V.V.str_PICERR001, PIC_V.V.str_ERR_095, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                    {
                        TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.str_ERR_097);
                        return;
                    }
                }
            }

            string saveAsDir = PIC.get_path_app(true) + PIC_V.V.str_ADRDI;
            string filePath2 = null;
            // The loop body runs only while saveAsDir is empty, which means only when get_path_app(true)
            // plus str_ADRDI is empty. It then probes drive letters C to Z (codes 67 to 90) for
            // the str_QAlma file, and uses the first drive where it exists.
            for (int ic = 67; ic <= 90; ic++)
            {
                if (saveAsDir.Length > 0)
                    break;
                char ch = Convert.ToChar(ic);
                saveAsDir = ch + PIC_V.V.str_ALM + PIC_F.F.str_QAlma;
                FileInfo t = new FileInfo(saveAsDir);
                if (t.Exists)
                {
                    ch = Convert.ToChar(ic);
                    saveAsDir = ch + PIC_V.V.str_ALM + PIC_V.V.str_ADRDF;
                    break;
                }
            }

            // The save dialog appears only when one of the four options that produce the text file
            // is on. With only rfa, tag or wir chosen, saveAsDir keeps its default value and no
            // output file is written.
            if (b_utz || b_cir || b_cnx || b_tub)
            {
                FileSaveDialog diag1 = new FileSaveDialog(PIC_V.V.str_FRAM);
                diag1.InitialFileName = saveAsDir;
                diag1.Title = PIC_V.V.str_PICTIT_3;
                diag1.Show();
                // A null model path means the save dialog was cancelled. Answering No to the
                // confirmation that follows also returns, so in both cases nothing is exported.
                if (diag1.GetSelectedModelPath() == null)
                {
                    return;
                }
                if (TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.str_ERR_098, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
                {
                    return;
                }

                // The path picked by the user replaces the default, in the plain text form given
                // by ConvertModelPathToUserVisiblePath.
                saveAsDir = ModelPathUtils.ConvertModelPathToUserVisiblePath(diag1.GetSelectedModelPath());
            }

            // filePath2 is the same path as saveAsDir in text form. It is used when merging, where
            // an existing file at that path is read and a backup copy is written next to it.
            filePath2 = new FileInfo(saveAsDir).ToString();
            // sts1 collects lines for load classes, families, types, sizes and fittings, and sts2
            // collects parameter lines. In the output file sts2 is written after the str_FAM_CLA
            // marker line, and the merge step relies on that layout.
            List<string> sts1 = new List<string>();
            List<string> sts2 = new List<string>();
            PIC.SetStatusText(PIC_V.V.str_ADRAM);

            // Each electrical load classification in the model adds one line made of
            // str_FAM_CLASSES followed by its name.
            if (b_utz)
            {
                ICollection<Element> ListEle21 = new FilteredElementCollector(PIC_V.V.Doc.Document).OfClass(typeof(ElectricalLoadClassification)).ToElements();
                if (ListEle21 != null)
                {
                    foreach (Element ee12 in ListEle21)
                    {
                        sts2.Add(PIC_V.V.str_FAM_CLASSES + ee12.Name);
                    }
                }
            }

            Autodesk.Revit.DB.Electrical.ElectricalSystem TSele = null;
            if (b_cir)
            {
                // A temporary electrical system is created through PIC.fcn_create_cir on the
                // chosen level. It is used only to read the list of parameters a circuit carries,
                // and it is deleted again in the steps below.
                TSele = PIC.fcn_create_cir(PIC_V.V.Doc.Document, null,
                        null,
                        -1, 1, 1, vle_niv, false, PIC_V.V.str_FAM_CFGCI, null);
            }

            if (TSele != null)
            {
                // A parameter is kept when its group is one of the five electrical groups, or when
                // its data type is Number, Length or Integer, whatever its group. Parameters with
                // a blank name are skipped.
                ParameterSetIterator ecParIter = TSele.Parameters.ForwardIterator();
                while (ecParIter.MoveNext())
                {
                    Parameter pmObj = ecParIter.Current as Parameter;
                    if (pmObj != null)
                    {
                        InternalDefinition ecinDef = pmObj.Definition as InternalDefinition;
                        if (ecinDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalEngineering) ||
                            ecinDef.GetGroupTypeId().Equals(GroupTypeId.Electrical) ||
                            ecinDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalCircuiting) ||
                            ecinDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalLighting) ||
                            ecinDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalLoads) ||
                            ecinDef.GetDataType().Equals(SpecTypeId.Number) ||
                            ecinDef.GetDataType().Equals(SpecTypeId.Length) ||
                            ecinDef.GetDataType().Equals(SpecTypeId.Int.Integer)
                            )
                        {
                            if (ecinDef.Name != null && ecinDef.Name.Trim() != PIC_V.V.str_0)
                            {
                                string line2 = PIC_V.V.str_0;

                                // Double and Integer parameters each give two keys, a PTRID or
                                // PTRD key and a PTID key, while String parameters give a PTE key
                                // and ElementId parameters give a PTS key. For example, a Double
                                // parameter named N adds str_FAM_PTCI+str_FAM_PTRID+N and then
                                // str_FAM_PTCI+str_FAM_PTID+N. A parameter with any other storage
                                // type leaves line2 at str_0 and is skipped.
                                if (pmObj.StorageType == StorageType.Double)
                                {
                                    line2 = PIC_V.V.str_FAM_PTCI + PIC_V.V.str_FAM_PTRID + ecinDef.Name;
                                    if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                    {
                                        sts2.Add(line2);
                                    }

                                    line2 = PIC_V.V.str_FAM_PTCI + PIC_V.V.str_FAM_PTID + ecinDef.Name;
                                }
                                else if (pmObj.StorageType == StorageType.Integer)
                                {
                                    line2 = PIC_V.V.str_FAM_PTCI + PIC_V.V.str_FAM_PTRD + ecinDef.Name;
                                    if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                    {
                                        sts2.Add(line2);
                                    }
                                    line2 = PIC_V.V.str_FAM_PTCI + PIC_V.V.str_FAM_PTID + ecinDef.Name;
                                }
                                else if (pmObj.StorageType == StorageType.String)
                                {
                                    line2 = PIC_V.V.str_FAM_PTCI + PIC_V.V.str_FAM_PTE + ecinDef.Name;
                                }
                                else if (pmObj.StorageType == StorageType.ElementId)
                                {
                                    line2 = PIC_V.V.str_FAM_PTCI + PIC_V.V.str_FAM_PTS + ecinDef.Name;
                                }

                                // The Contains check keeps every key in sts2 unique, so a
                                // parameter name seen on several elements is listed once.
                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                {
                                    sts2.Add(line2);
                                }
                            }
                        }
                    }
                }

                // Clean-up stops at the first member of the temporary system that is still valid.
                // The system is deleted in one transaction and that member element in a second
                // one, and the loop ends whether or not the second deletion succeeds.
                foreach (Element ee12 in TSele.Elements)
                {
                    Element el_t = PIC_V.V.Doc.Document.GetElement(ee12.Id);
                    if (el_t != null && el_t.IsValidObject)
                    {
                        // Each deletion runs in its own transaction, with a new
                        // A.a.deleteEFailPrepro installed as the failures preprocessor before the
                        // change is made. The same pattern is used for every temporary element in
                        // this method.
                        using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                        {
                            trans1.Start(PIC_V.V.str_FAM_EXPTX);
                            FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                            fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                            trans1.SetFailureHandlingOptions(fail1);
                            PIC_V.V.Doc.Document.Delete(TSele.Id);
                            trans1.Commit();
                        }

                        try
                        {
                            using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                            {
                                trans1.Start(PIC_V.V.str_FAM_EXPTX);
                                FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                                fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                trans1.SetFailureHandlingOptions(fail1);
                                PIC_V.V.Doc.Document.Delete(el_t.Id);
                                trans1.Commit();
                            }
                            break;
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
            }

            // All Family elements are listed. When the cnx option is off the list is cleared,
            // which also skips the rfa family saving inside the same loop; the dialog shows that
            // link by disabling row 4 when row 3 is off.
            FilteredElementCollector clr2 = new FilteredElementCollector(PIC_V.V.Doc.Document);
            ICollection<Element> ListEle2 = clr2.OfClass(typeof(Family)).ToElements();

            if (b_cnx)
            {
                PIC.SetStatusText(PIC_V.V.str_ADRAM);
            }
            else
            {
                ListEle2.Clear();
            }
            // get_path_app without the true argument gives the folder into which the rfa option
            // saves each family file.
            string str_Dir = PIC.get_path_app();

            // bln_MsgFCap makes sure the yes/no question about components is asked at most once
            // per export, however many types report a problem.
            bool bln_MsgFCap = false;

            foreach (Element ee12 in ListEle2)
            {
                if (ee12 != null)
                {
                    Family fam1 = ee12 as Family;
                    string sDir = PIC_V.V.str_0;

                    // Twelve family categories each map to a prefix for the family line, and
                    // conduit fittings share their prefix with cable tray fittings. A family can
                    // only have one category, so at most one of these tests matches; any other
                    // category leaves sDir at str_0 and the family is neither listed nor walked
                    // type by type.
                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_CommunicationDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CHARG;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_ConduitFitting)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CHARGS;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_CableTrayFitting)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CHARGS;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_DataDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CHARGI;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_APPE;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_ElectricalFixtures)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_APPEA;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_FireAlarmDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_EQUIP;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_LightingDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_EQUIPA;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_LightingFixtures)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CIR;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_NurseCallDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CIRA;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_SecurityDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_FGAC;
                    }

                    if (fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_TelephoneDevices)
                    {
                        sDir = PIC_V.V.str_FAM_RFA_CHE;
                    }

                    if (b_rfa)
                    {
                        // Families with a mapped category, plus conduit and cable tray families,
                        // are opened with EditFamily and saved as str_Dir + str_DEC(name) +
                        // str_RFA, overwriting any existing file. Close(false) then discards the
                        // family copy. An exception while doing this skips only that family.
                        if (sDir.Length > 0 || fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_Conduit || fam1.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_CableTray)
                        {
                            try
                            {
                                Document doc_te = PIC_V.V.Doc.Document.EditFamily(fam1);
                                string name_fam = fam1.Name;
                                SaveAsOptions SAO = new SaveAsOptions();
                                SAO.OverwriteExistingFile = true;
                                doc_te.SaveAs(str_Dir + PIC_F.F.str_DEC(name_fam) + PIC_V.V.str_RFA, SAO);
                                doc_te.Close(false);
                            }
                            catch { }
                        }
                    }

                    if (sDir.Length > 0)
                    {
                        // Each listed family writes its own line and then one line per type, and
                        // each type line carries a prefix chosen by the type's own category.
                        sts1.Add(sDir + ee12.Name);
                        ISet<ElementId> ib_famsym = fam1.GetFamilySymbolIds();
                        foreach (ElementId elib_1 in ib_famsym)
                        {
                            FamilySymbol fabj = PIC_V.V.Doc.Document.GetElement(elib_1) as FamilySymbol;
                            if (fabj.IsValidObject)
                            {
                                string Dir = PIC_V.V.str_0;
                                int seCod = -1;
                                if (fabj.Category == null)
                                {
                                    Dir = PIC_V.V.str_0;
                                }
                                else
                                {
                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_CommunicationDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CHARGT;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_ConduitFitting)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CHARGTS;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_CableTrayFitting)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CHARGTS;
                                        // seCod 3 marks a cable tray fitting type. Later that
                                        // marker both asks for a temporary instance and widens the
                                        // parameter filter to every writable parameter of that
                                        // instance.
                                        seCod = 3;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_DataDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CHARGTI;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_ElectricalEquipment)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_APPET;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_ElectricalFixtures)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_APPETA;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_FireAlarmDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_EQUIPT;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_LightingDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_EQUIPTA;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_LightingFixtures)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CIRT;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_NurseCallDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CIRTA;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_SecurityDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_FGACT;
                                    }

                                    if (fabj.Category.Id.Value == (Int32)BuiltInCategory.OST_TelephoneDevices)
                                    {
                                        Dir = PIC_V.V.str_FAM_RFA_CHET;
                                    }
                                }

                                if (Dir.Length > 0)
                                {
                                    sts1.Add(Dir + fabj.Name);
                                    // Only types whose prefix is APPETA, CIRT, APPET or EQUIPTA,
                                    // plus cable tray fittings, get a temporary instance so their
                                    // instance parameters can be read. All other listed types
                                    // contribute only their sts1 line.
                                    if (Dir == PIC_V.V.str_FAM_RFA_APPETA ||
                                      Dir == PIC_V.V.str_FAM_RFA_CIRT ||
                                      Dir == PIC_V.V.str_FAM_RFA_APPET ||
                                      Dir == PIC_V.V.str_FAM_RFA_EQUIPTA ||
                                      seCod == 3)
                                    {
                                        FamilyInstance fTSele = null;
                                        try
                                        {
                                            // A family symbol must be active before an instance
                                            // can be placed, so an inactive type is activated and
                                            // the document regenerated in a separate transaction
                                            // first.
                                            if (!fabj.IsActive && fabj != null)
                                            {
                                                using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                                                {
                                                    trans1.Start(PIC_V.V.str_FAM_EXPTX_2);
                                                    FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                                                    fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                                    trans1.SetFailureHandlingOptions(fail1);
                                                    fabj.Activate();
                                                    PIC_V.V.Doc.Document.Regenerate();
                                                    trans1.Commit();
                                                }
                                            }

                                            using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                                            {
                                                trans1.Start(PIC_V.V.str_FAM_EXPTX_1);
                                                FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                                                fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                                trans1.SetFailureHandlingOptions(fail1);
                                                XYZ panPos = new XYZ(0.00, 0.00, 0.00);
                                                // The temporary instance is placed at the origin on
                                                // the chosen level as non-structural. If creation
                                                // throws, the catch leaves fTSele null and this type
                                                // adds no component or parameter lines.
                                                fTSele = PIC_V.V.Doc.Document.Create.NewFamilyInstance(panPos, fabj, vle_niv, StructuralType.NonStructural);
                                                trans1.Commit();
                                            }
                                        }
                                        catch (System.Exception)
                                        {
                                        }

                                        if (fTSele != null)
                                        {
                                            Element e_fs = PIC_V.V.Doc.Document.GetElement(fTSele.Id);
                                            List<string> file20 = null;
                                            if (Dir == PIC_V.V.str_FAM_RFA_APPETA || Dir == PIC_V.V.str_FAM_RFA_CIRT)
                                            {
                                                // Only the APPETA and CIRT types ask
                                                // PIC.fcn_componentes_cjt for a component list built
                                                // from the placed instance.
                                                file20 = PIC.fcn_componentes_cjt(e_fs.Id);
                                            }
                                            // fcn_componentes_cjt ends its list with str_ERR002 to flag a
                                            // problem. The user is asked once per export, and
                                            // answering No aborts without writing the file.
                                            if (file20 != null && file20.Count > 0 && file20[file20.Count - 1] == PIC_V.V.str_ERR002)
                                            {
                                                file20.Remove(PIC_V.V.str_ERR002);
                                                if (!bln_MsgFCap && TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.str_ERR_099, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
                                                {
                                                    return;
                                                }
                                                else
                                                {
                                                    bln_MsgFCap = true;
                                                }

                                            }
                                            // A component list is copied only when it has more
                                            // than one entry, so a list left with a single entry
                                            // after the marker is removed adds nothing. Each
                                            // component becomes a line prefixed with
                                            // str_FAM_RFA_CHEG.
                                            if (file20 != null && file20.Count > 1)
                                            {
                                                foreach (string item in file20)
                                                {
                                                    sts1.Add(PIC_V.V.str_FAM_RFA_CHEG + item);
                                                }
                                            }
                                            // Writable parameters in the five electrical groups
                                            // are kept, and for cable tray fittings every writable
                                            // parameter is kept. Keys here start with the type
                                            // prefix Dir rather than str_FAM_PTCI, so the same
                                            // parameter name on two different kinds of type gives
                                            // two separate keys.
                                            ParameterSetIterator parIter = e_fs.Parameters.ForwardIterator();
                                            while (parIter.MoveNext())
                                            {
                                                Parameter paObj = parIter.Current as Parameter;
                                                if (paObj != null && !paObj.IsReadOnly)
                                                {
                                                    InternalDefinition inDef = paObj.Definition as InternalDefinition;
                                                    if (inDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalEngineering) ||
                                                        inDef.GetGroupTypeId().Equals(GroupTypeId.Electrical) ||
                                                        inDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalCircuiting) ||
                                                        inDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalLighting) ||
                                                        inDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalLoads) ||
                                                        seCod == 3
                                                        )
                                                    {
                                                        if (inDef.Name != null && inDef.Name.Trim() != PIC_V.V.str_0)
                                                        {
                                                            string line2 = PIC_V.V.str_0;

                                                            if (paObj.StorageType == StorageType.Double)
                                                            {
                                                                line2 = Dir + PIC_V.V.str_FAM_PTRID + inDef.Name;
                                                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                                {
                                                                    sts2.Add(line2);
                                                                }
                                                                line2 = Dir + PIC_V.V.str_FAM_PTID + inDef.Name;
                                                            }
                                                            else if (paObj.StorageType == StorageType.Integer)
                                                            {
                                                                line2 = Dir + PIC_V.V.str_FAM_PTRD + inDef.Name;
                                                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                                {
                                                                    sts2.Add(line2);
                                                                }
                                                                line2 = Dir + PIC_V.V.str_FAM_PTID + inDef.Name;
                                                            }
                                                            else if (paObj.StorageType == StorageType.String)
                                                            {
                                                                line2 = Dir + PIC_V.V.str_FAM_PTE + inDef.Name;
                                                            }
                                                            else if (paObj.StorageType == StorageType.ElementId)
                                                            {
                                                                line2 = Dir + PIC_V.V.str_FAM_PTS + inDef.Name;
                                                            }

                                                            if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                            {
                                                                sts2.Add(line2);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The temporary instance is deleted as soon as its
                                            // parameters are read. The status text is then set
                                            // again.
                                            using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                                            {
                                                trans1.Start(PIC_V.V.str_FAM_EXPTX);
                                                FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                                                fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                                trans1.SetFailureHandlingOptions(fail1);
                                                PIC_V.V.Doc.Document.Delete(e_fs.Id);
                                                trans1.Commit();
                                            }
                                            PIC.SetStatusText(PIC_V.V.str_ADRAM);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Conduit types are listed for the tub option; clearing the list when tub is off skips
            // the whole conduit loop.
            FilteredElementCollector clr21 = new FilteredElementCollector(PIC_V.V.Doc.Document);
            ListEle2 = clr21.OfClass(typeof(ConduitType)).ToElements();
            if (!b_tub)
            {
                ListEle2.Clear();
            }

            // ConduitSizeSettings holds one size list per conduit standard, keyed by standard
            // name; the loop below finds a type's list by matching that key.
            ConduitSizeSettings ConsiSizeS = ConduitSizeSettings.GetConduitSizeSettings(PIC_V.V.Doc.Document);

            foreach (Element ee12 in ListEle2)
            {
                ConduitType liste_SiziT = null;
                if (ee12 != null)
                {
                    liste_SiziT = ee12 as ConduitType;
                }
                if (ee12 != null && liste_SiziT != null)
                {
                    Element ElemeGenT = null;
                    FamilySymbol Fam_Fit = null;
                    // Two parameters are read from each conduit type: the element behind
                    // RBS_CONDUIT_STANDARD_TYPE_PARAM, and the bend family type behind
                    // RBS_CURVETYPE_DEFAULT_BEND_PARAM. The scan stops as soon as both have been
                    // found.
                    ParameterSetIterator parIter = liste_SiziT.Parameters.ForwardIterator();
                    while (parIter.MoveNext())
                    {
                        Parameter paObj = parIter.Current as Parameter;
                        if (paObj != null && paObj.HasValue)
                        {
                            InternalDefinition inDef = paObj.Definition as InternalDefinition;
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))
                            {
                                Element ee_3 = liste_SiziT.Document.GetElement(paObj.AsElementId());
                                ElemeGenT = ee_3;
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_BEND_PARAM))
                            {
                                Element ee_3 = liste_SiziT.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        Fam_Fit = fa_3;
                                    }
                                }
                            }
                        }
                        if (Fam_Fit != null && ElemeGenT != null)
                        {
                            break;
                        }
                    }

                    string FamName = PIC_V.V.str_0;
                    if (ElemeGenT != null)
                    {
                        FamName = ElemeGenT.Name;
                    }

                    ConduitSizes CoSi = null;
                    // The size list is found by comparing each trimmed key with the standard's
                    // name. When no standard element exists, FamName stays str_0 and only a key
                    // that trims to that value would match.
                    foreach (KeyValuePair<string, ConduitSizes> keypar in ConsiSizeS)
                    {
                        if (keypar.Key.Trim() == FamName)
                        {
                            CoSi = keypar.Value;
                            break;
                        }
                    }
                    string tsti = PIC_V.V.str_0;
                    if (CoSi != null)
                    {
                        // Each size used in size lists appends str_UN and its nominal diameter
                        // formatted by PIC.num_to_str. For example, a standard with three sizes,
                        // two of them used in lists, gives two pieces, each starting with str_UN.
                        foreach (ConduitSize ce in CoSi)
                        {
                            if (ce.UsedInSizeLists)
                            {
                                tsti = tsti + PIC_V.V.str_UN + PIC.num_to_str(ce.NominalDiameter, true, 1, 0);
                            }
                        }
                    }
                    // A conduit type is written only when it has at least one size. It gives a
                    // type line (TUBTC when it has fittings, otherwise TUBT), then the bend
                    // fitting as family name, str_2P and type name when one was found, then a PTS
                    // line holding the sizes.
                    if (tsti.Length > 0)
                    {
                        if (liste_SiziT.IsWithFitting)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_TUBTC + ee12.Name);
                        }
                        else
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_TUBT + ee12.Name);
                        }
                        if (Fam_Fit != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_FGATT + Fam_Fit.FamilyName + PIC_V.V.str_2P + Fam_Fit.Name);
                        }
                        sts1.Add(PIC_V.V.str_FAM_PTS + tsti);
                    }

                    try
                    {
                        Conduit QObj = null;
                        using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                        {
                            trans1.Start(PIC_V.V.str_FAM_EXPTX_3);
                            FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                            fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                            trans1.SetFailureHandlingOptions(fail1);
                            // A temporary 5 ft conduit is drawn along X at Y = 10 on the chosen
                            // level; the numbers are in feet, the internal length unit of the API.
                            // Any failure while creating, reading or deleting it is caught and
                            // only skips this type's parameter keys.
                            XYZ pt1 = new XYZ(0.00, 10.00, 0.00);
                            XYZ pt2 = new XYZ(5.00, 10.00, 0.00);
                            QObj = Conduit.Create(PIC_V.V.Doc.Document, liste_SiziT.Id, pt1, pt2, vle_niv.Id);
                            trans1.Commit();
                        }

                        if (QObj != null)
                        {
                            ParameterSetIterator parIter2 = QObj.Parameters.ForwardIterator();
                            while (parIter2.MoveNext())
                            {
                                Parameter paObj = parIter2.Current as Parameter;
                                if (paObj != null && !paObj.IsReadOnly)
                                {
                                    InternalDefinition inDef = paObj.Definition as InternalDefinition;
                                    // Writable parameters in the circuiting, geometry, identity,
                                    // constraints and graphics groups are kept, with keys prefixed
                                    // by str_FAM_PTCT. There is no ElementId branch here, so such
                                    // parameters leave line2 at str_0 and are skipped.
                                    if (inDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalCircuiting) ||
                                        inDef.GetGroupTypeId().Equals(GroupTypeId.Geometry) ||
                                        inDef.GetGroupTypeId().Equals(GroupTypeId.IdentityData) ||
                                        inDef.GetGroupTypeId().Equals(GroupTypeId.Constraints) ||
                                        inDef.GetGroupTypeId().Equals(GroupTypeId.Graphics)

                                        )
                                    {
                                        if (inDef.Name != null && inDef.Name.Trim() != PIC_V.V.str_0)
                                        {
                                            string line2 = PIC_V.V.str_0;

                                            if (paObj.StorageType == StorageType.Double)
                                            {
                                                line2 = PIC_V.V.str_FAM_PTCT + PIC_V.V.str_FAM_PTRID + inDef.Name;
                                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                {
                                                    sts2.Add(line2);
                                                }
                                                line2 = PIC_V.V.str_FAM_PTCT + PIC_V.V.str_FAM_PTID + inDef.Name;
                                            }
                                            else if (paObj.StorageType == StorageType.Integer)
                                            {
                                                line2 = PIC_V.V.str_FAM_PTCT + PIC_V.V.str_FAM_PTRD + inDef.Name;
                                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                {
                                                    sts2.Add(line2);
                                                }
                                                line2 = PIC_V.V.str_FAM_PTCT + PIC_V.V.str_FAM_PTID + inDef.Name;
                                            }
                                            else if (paObj.StorageType == StorageType.String)
                                            {
                                                line2 = PIC_V.V.str_FAM_PTCT + PIC_V.V.str_FAM_PTE + inDef.Name;
                                            }

                                            if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                            {
                                                sts2.Add(line2);
                                            }
                                        }
                                    }
                                }
                            }
                            using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                            {
                                trans1.Start(PIC_V.V.str_FAM_EXPTX);
                                FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                                fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                trans1.SetFailureHandlingOptions(fail1);
                                PIC_V.V.Doc.Document.Delete(QObj.Id);
                                trans1.Commit();
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            // Si2 collects the used sizes from every CableTraySizes element into one string.
            // Unlike conduit sizes, it is shared by all cable tray types, and it stays str_0 when
            // tub is off or no size is used in lists.
            string Si2 = PIC_V.V.str_0;
            ListEle2.Clear();
            if (b_tub)
            {
                FilteredElementCollector clr211 = new FilteredElementCollector(PIC_V.V.Doc.Document);
                ListEle2 = clr211.OfClass(typeof(CableTraySizes)).ToElements();
            }
            foreach (Element ee12 in ListEle2)
            {
                CableTraySizes liste_SiziC = null;
                if (ee12 != null)
                {
                    liste_SiziC = ee12 as CableTraySizes;
                }
                if (ee12 != null && liste_SiziC != null)
                {
                    foreach (MEPSize ce in liste_SiziC)
                    {
                        if (ce.UsedInSizeLists)
                        {
                            Si2 = Si2 + PIC_V.V.str_UN + PIC.num_to_str(ce.NominalDiameter, true, 1, 0);
                        }
                    }
                }
            }

            ListEle2.Clear();
            if (b_tub)
            {
                FilteredElementCollector clr2111 = new FilteredElementCollector(PIC_V.V.Doc.Document);
                ListEle2 = clr2111.OfClass(typeof(CableTrayType)).ToElements();
            }
            foreach (Element ee12 in ListEle2)
            {
                // When Si2 is str_0 the loop ends at once, so without any tray sizes no cable tray
                // type is written or tested.
                if (Si2 == PIC_V.V.str_0)
                {
                    break;
                }
                CableTrayType liste_SiziC = null;
                if (ee12 != null)
                {
                    liste_SiziC = ee12 as CableTrayType;
                }
                // Only cable tray types with fittings are handled. The other types are skipped
                // entirely, including the temporary element.
                if (ee12 != null && liste_SiziC != null && liste_SiziC.IsWithFitting)
                {
                    FamilySymbol FamTraRad = null;
                    FamilySymbol FamTraCou = null;
                    FamilySymbol FamTraTE = null;
                    FamilySymbol FamTraRed = null;
                    FamilySymbol FamTraCrx = null;
                    FamilySymbol FamTraVer = null;
                    FamilySymbol FamTraHor = null;
                    FamilySymbol FamTraCrM = null;
                    FamilySymbol FamTraSel = null;
                    // Nine fitting parameters are read into separate variables. The parameter
                    // names and the variable names are not paired alike: END fills FamTraCou,
                    // ELBOW fills FamTraRad, UP fills FamTraVer, DOWN fills FamTraHor and
                    // GENERATOR fills FamTraSel.
                    ParameterSetIterator parIter = liste_SiziC.Parameters.ForwardIterator();
                    while (parIter.MoveNext())
                    {
                        Parameter paObj = parIter.Current as Parameter;
                        if (paObj != null && paObj.HasValue)
                        {
                            InternalDefinition inDef = paObj.Definition as InternalDefinition;
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_END_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraCou = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_ELBOW_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraRad = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_TEE_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraTE = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_CROSS_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraCrx = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_REDUCER_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraRed = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_UP_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraVer = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_DOWN_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraHor = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_CROSSOVER_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraCrM = fa_3;
                                    }
                                }
                            }
                            if (inDef.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLETRAY_GENERATOR_PARAM))
                            {
                                Element ee_3 = liste_SiziC.Document.GetElement(paObj.AsElementId());
                                if (ee_3 != null)
                                {
                                    FamilySymbol fa_3 = ee_3 as FamilySymbol;
                                    if (fa_3 != null)
                                    {
                                        FamTraSel = fa_3;
                                    }
                                }
                            }
                        }
                    }
                    // tpcas only decides whether the type is written: ladder and channel shapes
                    // pass, and any other shape writes no lines but still gets a temporary tray
                    // for its parameters.
                    string tpcas = PIC_V.V.str_0;
                    if (liste_SiziC.ShapeType.Equals(CableTrayShape.LadderCable))
                    {
                        tpcas = PIC_V.V.str_FAM_RFA_CHEC;
                    }
                    else if (liste_SiziC.ShapeType.Equals(CableTrayShape.ChannelCable))
                    {
                        tpcas = PIC_V.V.str_FAM_RFA_CHEA;
                    }

                    if (tpcas != PIC_V.V.str_0)
                    {
                        // A tray type writes its name line, then one line per fitting found as
                        // family name, str_2P and type name, then a PTS line with the shared sizes
                        // in Si2. The fitting from FamTraSel is written with str_FAM_RFA_CHEA, the
                        // same prefix that tpcas takes for channel trays.
                        sts1.Add(PIC_V.V.str_FAM_RFA_CHETC + liste_SiziC.Name);
                        if (FamTraRad != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHERD + FamTraRad.FamilyName + PIC_V.V.str_2P + FamTraRad.Name);
                        }
                        if (FamTraCou != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEE + FamTraCou.FamilyName + PIC_V.V.str_2P + FamTraCou.Name);
                        }
                        if (FamTraTE != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHET + FamTraTE.FamilyName + PIC_V.V.str_2P + FamTraTE.Name);
                        }
                        if (FamTraCrx != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEX + FamTraCrx.FamilyName + PIC_V.V.str_2P + FamTraCrx.Name);
                        }
                        if (FamTraRed != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEB + FamTraRed.FamilyName + PIC_V.V.str_2P + FamTraRed.Name);
                        }
                        if (FamTraVer != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEV + FamTraVer.FamilyName + PIC_V.V.str_2P + FamTraVer.Name);
                        }
                        if (FamTraHor != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEH + FamTraHor.FamilyName + PIC_V.V.str_2P + FamTraHor.Name);
                        }
                        if (FamTraCrM != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEY + FamTraCrM.FamilyName + PIC_V.V.str_2P + FamTraCrM.Name);
                        }
                        if (FamTraSel != null)
                        {
                            sts1.Add(PIC_V.V.str_FAM_RFA_CHEA + FamTraSel.FamilyName + PIC_V.V.str_2P + FamTraSel.Name);
                        }
                        sts1.Add(PIC_V.V.str_FAM_PTS + Si2);
                    }

                    try
                    {
                        CableTray QObj = null;
                        using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                        {
                            trans1.Start(PIC_V.V.str_FAM_EXPTX_4);
                            FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                            fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                            trans1.SetFailureHandlingOptions(fail1);
                            // The temporary cable tray uses the same 5 ft segment at Y = 10 as the
                            // conduit, and its parameter keys are prefixed by str_FAM_PTCE.
                            XYZ pt3 = new XYZ(0, 10, 0);
                            XYZ pt4 = new XYZ(5, 10, 0);
                            QObj = CableTray.Create(PIC_V.V.Doc.Document, liste_SiziC.Id, pt3, pt4, vle_niv.Id);
                            trans1.Commit();
                        }

                        if (QObj != null)
                        {
                            ParameterSetIterator parIter2 = QObj.Parameters.ForwardIterator();
                            while (parIter2.MoveNext())
                            {
                                Parameter paObj = parIter2.Current as Parameter;
                                if (paObj != null && !paObj.IsReadOnly)
                                {
                                    InternalDefinition inDef = paObj.Definition as InternalDefinition;
                                    if (inDef.GetGroupTypeId().Equals(GroupTypeId.ElectricalCircuiting) ||
                                      inDef.GetGroupTypeId().Equals(GroupTypeId.Geometry) ||
                                      inDef.GetGroupTypeId().Equals(GroupTypeId.IdentityData) ||
                                        inDef.GetGroupTypeId().Equals(GroupTypeId.Constraints) ||
                                        inDef.GetGroupTypeId().Equals(GroupTypeId.Graphics)
                                        )
                                    {
                                        if (inDef.Name != null && inDef.Name.Trim() != PIC_V.V.str_0)
                                        {
                                            string line2 = PIC_V.V.str_0;
                                            if (paObj.StorageType == StorageType.Double)
                                            {
                                                line2 = PIC_V.V.str_FAM_PTCE + PIC_V.V.str_FAM_PTRID + inDef.Name;
                                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                {
                                                    sts2.Add(line2);
                                                }
                                                line2 = PIC_V.V.str_FAM_PTCE + PIC_V.V.str_FAM_PTID + inDef.Name;
                                            }
                                            else if (paObj.StorageType == StorageType.Integer)
                                            {
                                                line2 = PIC_V.V.str_FAM_PTCE + PIC_V.V.str_FAM_PTRD + inDef.Name;
                                                if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                                {
                                                    sts2.Add(line2);
                                                }
                                                line2 = PIC_V.V.str_FAM_PTCE + PIC_V.V.str_FAM_PTID + inDef.Name;
                                            }
                                            else if (paObj.StorageType == StorageType.String)
                                            {
                                                line2 = PIC_V.V.str_FAM_PTCE + PIC_V.V.str_FAM_PTE + inDef.Name;
                                            }

                                            if (!sts2.Contains(line2) && line2 != PIC_V.V.str_0)
                                            {
                                                sts2.Add(line2);
                                            }
                                        }
                                    }
                                }
                            }
                            using (Transaction trans1 = new Transaction(PIC_V.V.Doc.Document))
                            {
                                trans1.Start(PIC_V.V.str_FAM_EXPTX);
                                FailureHandlingOptions fail1 = trans1.GetFailureHandlingOptions();
                                fail1.SetFailuresPreprocessor(new global::A.a.deleteEFailPrepro());
                                trans1.SetFailureHandlingOptions(fail1);
                                PIC_V.V.Doc.Document.Delete(QObj.Id);
                                trans1.Commit();
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            if (b_tag)
            {
                List<string> ls_n = new List<string>();
                List<ElementFilter> lsefp = new List<ElementFilter>();
                // The five annotation categories are combined with a LogicalOrFilter, so one
                // collector returns elements of any of them. Only elements that are family symbols
                // lead to a family.
                lsefp.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingFixtureTags));
                lsefp.Add(new ElementCategoryFilter(BuiltInCategory.OST_ElectricalFixtureTags));
                lsefp.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingDeviceTags));
                lsefp.Add(new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation));
                lsefp.Add(new ElementCategoryFilter(BuiltInCategory.OST_ElectricalCircuitTags));
                LogicalOrFilter orwtockFilter = new LogicalOrFilter(lsefp);

                FilteredElementCollector collectorelsefp = new FilteredElementCollector(PIC_V.V.Doc.Document);
                IList<Element> ilsefp = collectorelsefp.WherePasses(orwtockFilter).ToElements();
                foreach (Element e_b in ilsefp)
                {
                    FamilySymbol famtx = e_b as FamilySymbol;
                    Family famwtock = null;
                    if (famtx != null)
                    {
                        famwtock = famtx.Family;
                    }
                    try
                    {
                        // ls_n holds family names already handled, so a tag family with several
                        // types is saved once.
                        if (famwtock != null && !ls_n.Contains(famwtock.Name))
                        {
                            ls_n.Add(famwtock.Name);
                            string nomwock = famwtock.Name;

                            // Because && binds tighter than ||, a family is skipped when its
                            // upper-cased name starts with str_FAM_NAM_CA and ends with
                            // str_FAM_NAM_CCMG, or starts with str_FAM_NAM_CF, or its name as
                            // written starts with str_FAM_NAM_CFEXT; only this last test is
                            // case-sensitive.
                            if (nomwock.ToUpper().StartsWith(PIC_V.V.str_FAM_NAM_CA) &&
                                nomwock.ToUpper().EndsWith(PIC_V.V.str_FAM_NAM_CCMG) ||
                                nomwock.ToUpper().StartsWith(PIC_V.V.str_FAM_NAM_CF) ||
                                nomwock.StartsWith(PIC_V.V.str_FAM_NAM_CFEXT)
                                )
                                continue;

                            string sDir = PIC_V.V.str_0;
                            if (famwtock.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_LightingFixtureTags)
                            {
                                sDir = PIC_V.V.str_FAM_RFA_CAX;
                            }
                            if (famwtock.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_ElectricalFixtureTags)
                            {
                                sDir = PIC_V.V.str_FAM_RFA_CV;
                            }
                            if (famwtock.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_LightingDeviceTags)
                            {
                                sDir = PIC_V.V.str_FAM_RFA_CF;
                            }
                            if (famwtock.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_GenericAnnotation)
                            {
                                sDir = PIC_V.V.str_FAM_RFA_TX;
                            }
                            if (famwtock.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_ElectricalCircuitTags)
                            {
                                sDir = PIC_V.V.str_FAM_RFA_TR;
                            }
                            // Each tag category maps to its own subfolder, and the family is saved
                            // as str_Dir + sDir + str_ALM + str_DEC(name) + str_RFA, overwriting
                            // any existing file. A failure for one family is caught and the loop
                            // goes on to the next.
                            if (sDir == PIC_V.V.str_0)
                                continue;
                            Document doc_te = PIC_V.V.Doc.Document.EditFamily(famwtock);
                            SaveAsOptions SAO = new SaveAsOptions();
                            SAO.OverwriteExistingFile = true;
                            doc_te.SaveAs(str_Dir + sDir + PIC_V.V.str_ALM + PIC_F.F.str_DEC(nomwock) + PIC_V.V.str_RFA, SAO);
                            doc_te.Close(false);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            if (b_wir)
            {
                // Wire tick mark families go through the same save steps as the tag families, with
                // a single category and a single subfolder prefix.
                List<string> ls_w = new List<string>();
                List<ElementFilter> lsefw = new List<ElementFilter>();
                lsefw.Add(new ElementCategoryFilter(BuiltInCategory.OST_WireTickMarks));
                LogicalOrFilter orwireFilter = new LogicalOrFilter(lsefw);

                FilteredElementCollector collectorelsefw = new FilteredElementCollector(PIC_V.V.Doc.Document);
                IList<Element> ilsefw = collectorelsefw.WherePasses(orwireFilter).ToElements();
                foreach (Element e_b in ilsefw)
                {
                    FamilySymbol famtx = e_b as FamilySymbol;
                    Family famwire = null;
                    if (famtx != null)
                    {
                        famwire = famtx.Family;
                    }
                    try
                    {
                        if (famwire != null && !ls_w.Contains(famwire.Name))
                        {
                            ls_w.Add(famwire.Name);
                            string nomwire = famwire.Name;

                            string sDir = PIC_V.V.str_0;
                            if (famwire.FamilyCategoryId.Value == (Int32)BuiltInCategory.OST_WireTickMarks)
                            {
                                sDir = PIC_V.V.str_FAM_RFA_WIR;
                            }
                            if (sDir == PIC_V.V.str_0)
                                continue;
                            Document doc_te = PIC_V.V.Doc.Document.EditFamily(famwire);
                            SaveAsOptions SAO = new SaveAsOptions();
                            SAO.OverwriteExistingFile = true;
                            doc_te.SaveAs(str_Dir + sDir + PIC_V.V.str_ALM + PIC_F.F.str_DEC(nomwire) + PIC_V.V.str_RFA, SAO);
                            doc_te.Close(false);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            // The text file is written only when utz, cir, cnx or tub is on; otherwise the method
            // just clears the status text and shows a closing message.
            if (b_utz || b_cir || b_cnx || b_tub)
            {
                List<string> val111 = new List<string>();
                StreamReader file = null;
                bool bln1111 = false;
                if (File.Exists(filePath2))
                {
                    // When the chosen file already exists and the user answers Yes, the old file
                    // is read line by line. Every line read is copied to filePath2 + str_BDIC as a
                    // backup, old lines that the new export does not replace go into val111, and
                    // old parameter lines after the class marker are added to sts2.
                    if (TaskDialog.Show(PIC_V.V.str_PICTIT_2, PIC_V.V.str_ERR_100, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                    {
                        bln1111 = true;
                        StreamWriter file1 = new StreamWriter(filePath2 + PIC_V.V.str_BDIC);

                        file = File.OpenText(filePath2);
                        string record = null;

                        if (!file.EndOfStream)
                        {
                            record = file.ReadLine();
                            file1.WriteLine(record);
                        }

                        while (record != null)
                        {
                            // A line of at least 9 characters that is not the class marker is a
                            // type header when its first character is str_FAM_CODTR with
                            // str_FAM_PTCT at position 6, or str_FAM_CODTF with str_FAM_PTCE at
                            // position 6. Such a header is dropped together with the lines under
                            // it only when the new sts1 contains it, since the new export writes
                            // it again.
                            if (record.Length >= 9 && record.Substring(0, 7) != PIC_V.V.str_FAM_CLA)
                            {
                                if ((record.Substring(0, 1).Equals(PIC_V.V.str_FAM_CODTR) && record.Substring(6, 2).Equals(PIC_V.V.str_FAM_PTCT)) ||
                                    (record.Substring(0, 1).Equals(PIC_V.V.str_FAM_CODTF) && record.Substring(6, 2).Equals(PIC_V.V.str_FAM_PTCE)))
                                {
                                    if (sts1.Contains(record))
                                    {
                                        if (file.EndOfStream)
                                        {
                                            record = null;
                                        }
                                        else
                                        {
                                            record = file.ReadLine();
                                            file1.WriteLine(record);
                                        }

                                        // Lines under a dropped header are skipped while they
                                        // match one of the listed prefix patterns. The first line
                                        // that does not match, or is shorter than 9 characters,
                                        // ends this inner loop, and continue hands that same line
                                        // back to the outer loop without reading another.
                                        while (record != null)
                                        {
                                            if (record.Length < 9)
                                                break;

                                            if ((record.Substring(0, 2).Equals(PIC_V.V.str_RFAFT) && record.Substring(7, 2).Equals(PIC_V.V.str_FAM_PTCT)) ||
                                               (record.Substring(0, 2).Equals(PIC_V.V.str_FAM_PTR) && record.Substring(7, 2).Equals(PIC_V.V.str_FAM_PTCE)) ||
                                               (record.Substring(0, 3).Equals(PIC_V.V.str_FAM_PTC) || record.Substring(0, 3).Equals(PIC_V.V.str_FAM_PTT)))
                                            {
                                                if (file.EndOfStream)
                                                {
                                                    record = null;
                                                }
                                                else
                                                {
                                                    record = file.ReadLine();
                                                    file1.WriteLine(record);
                                                }
                                                continue;
                                            }

                                            break;
                                        }
                                        continue;
                                    }
                                }
                            }

                            // After the class marker, lines that start with str_FAM_PTR and have
                            // str_FAM_PTCE at position 7 are merged into sts2 without duplicates.
                            // The first line that does not match is left in record and handled by
                            // the outer loop on its next pass.
                            if (record.Length >= 7 && record.Substring(0, 7) == PIC_V.V.str_FAM_CLA)
                            {
                                if (file.EndOfStream)
                                {
                                    record = null;
                                }
                                else
                                {
                                    record = file.ReadLine();
                                    file1.WriteLine(record);
                                }
                                while (record != null && record.Length >= 9 && record.Substring(0, 2).Equals(PIC_V.V.str_FAM_PTR) && record.Substring(7, 2).Equals(PIC_V.V.str_FAM_PTCE))
                                {
                                    if (!sts2.Contains(record))
                                    {
                                        sts2.Add(record);
                                    }
                                    if (file.EndOfStream)
                                    {
                                        record = null;
                                    }
                                    else
                                    {
                                        record = file.ReadLine();
                                        file1.WriteLine(record);
                                    }
                                }
                            }
                            else
                            {
                                // Every other line is kept for the new file, except the end marker
                                // str_ERR003 and blank lines. For example, an old header for a
                                // type no longer in the model survives and is written before the
                                // new sts1 lines.
                                if (record != PIC_V.V.str_ERR003 && record.Trim() != PIC_V.V.str_0)
                                {
                                    val111.Add(record);
                                }
                                if (file.EndOfStream)
                                {
                                    record = null;
                                }
                                else
                                {
                                    record = file.ReadLine();
                                    file1.WriteLine(record);
                                }
                            }
                        }

                        // Both streams are closed before the new file is opened. saveAsDir and
                        // filePath2 name the same file, so it has to be fully read and released
                        // before it is overwritten.
                        file.Close();
                        file1.Close();
                        file1.Dispose();
                    }
                }

                // The new file is laid out as a header of str_PICTIT and a time stamp, then the
                // kept old lines, then sts1, the str_FAM_CLA marker, sts2 and finally str_ERR003
                // as the end marker. A StreamWriter opened on a path replaces any existing
                // content.
                StreamWriter file2 = new StreamWriter(saveAsDir);
                file2.WriteLine(PIC_V.V.str_PICTIT + PIC_F.F.timeToXml(PIC_V.V.str_HDT));
                foreach (string vl in val111)
                {
                    file2.WriteLine(vl);
                }
                foreach (string vl in sts1)
                {
                    file2.WriteLine(vl);
                }
                file2.WriteLine(PIC_V.V.str_FAM_CLA);
                foreach (string vl in sts2)
                {
                    file2.WriteLine(vl);
                }
                file2.WriteLine(PIC_V.V.str_ERR003);
                file2.Close();
                file2.Dispose();
                PIC.SetStatusText(PIC_V.V.str_0);
                // After a merge the closing message names the path twice, around str_ERR_102;
                // otherwise it names it once.
                if (bln1111)
                {
                    TaskDialog.Show(PIC_V.V.str_PICTIT_1, PIC_V.V.str_ERR_101 + saveAsDir + PIC_V.V.str_ERR_102 + saveAsDir + PIC_V.V.str_ERR_103);
                }
                else
                {
                    TaskDialog.Show(PIC_V.V.str_PICTIT_1, PIC_V.V.str_ERR_101 + saveAsDir);
                }
            }
            else
            {
                PIC.SetStatusText(PIC_V.V.str_0);
                TaskDialog.Show(PIC_V.V.str_PICTIT_1, PIC_V.V.str_PICTIT_1);
            }

        }
        /**************************************************************************/
        /* get_valor()															  */
        /**************************************************************************/
        public string get_valor(string stip)
        {
            // Single text field dialog: one row of type Str_B01 with width 7 and the caption stip
            // + str_2P. It returns the typed text in m_val01, or null when cancelled. The
            // list-editing branch of Execute uses it to read a new value.
            GetValorParam par = PIC.Get_l_Dat_Zerar_Variaveis();
            par.m_tip01 = PIC_V.V.Str_B01;
            par.m_tit01 = stip + PIC_V.V.str_2P;
            par.m_edt_w01 = 7;

            par.m_Titulo = stip;
            par.m_tit_ok = PIC_V.V.str_ERR_104;
            par.m_tit_cancel = PIC_V.V.str_ECHAP;

            using (GetValorForm frm = new GetValorForm(par))
            {
                DialogResult rst_dlg = frm.ShowDialog();
                if (rst_dlg == System.Windows.Forms.DialogResult.Cancel)
                    return null;
            }

            return par.m_val01;
        }

        /**************************************************************************/
        /* get_valor()															  */
        /**************************************************************************/
        public List<string> get_valor(List<string> lsval, string stip, int idx)
        {
            // List dialog: row 1 shows lsval with height 20 and preselects the row given by idx,
            // passed as text. Rows 2 and 3 are str_B0 rows captioned str_ERR_104 and str_ERR_106,
            // row 3 having m_lin03 set to 2.
            GetValorParam par = PIC.Get_l_Dat_Zerar_Variaveis();

            par.m_tip01 = PIC_V.V.Str_B03;
            par.m_tit01 = stip;
            par.m_lst01 = lsval;
            par.m_h01 = 20;
            par.m_val01 = idx.ToString();
            par.m_act01 = PIC_V.V.str_ERR_105;

            par.m_tip02 = PIC_V.V.str_B0;
            par.m_tit02 = PIC_V.V.str_ERR_104;

            par.m_tip03 = PIC_V.V.str_B0;
            par.m_tit03 = PIC_V.V.str_ERR_106;
            par.m_lin03 = 2;

            par.m_Titulo = stip;
            par.m_tit_ok = PIC_V.V.str_ERR_107;
            par.m_tit_cancel = PIC_V.V.str_ECHAP;

            using (GetValorForm frm = new GetValorForm(par))
            {
                DialogResult rst_dlg = frm.ShowDialog();
                if (rst_dlg == System.Windows.Forms.DialogResult.Cancel)
                    return null;
            }
            // The result always has two entries: the selected row as text, then a marker from
            // press_button, where 2 gives str_ERR_108, 3 gives str_ERR_109 and anything else gives
            // str_0. Execute checks these markers to decide whether to add a value, remove the
            // selection or finish.
            List<string> retS = new List<string>();
            retS.Add(par.m_val01);
            if (par.press_button == 2)
            {
                retS.Add(PIC_V.V.str_ERR_108);
            }
            else if (par.press_button == 3)
            {
                retS.Add(PIC_V.V.str_ERR_109);
            }
            else
            {
                retS.Add(PIC_V.V.str_0);
            }
            return retS;
        }


        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {

            // The shared PIC_V.V fields are filled before anything else, because the helpers and
            // exp_fam read the document and application from there rather than from commandData.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;

            // Twelve menu entries, so neb is 12; each number from 1 to 12 picks the branch of the
            // same number below.
            List<string> sLParam = new List<string>();
            sLParam.Add(PIC_V.V.str_BFAM);
            sLParam.Add(PIC_V.V.str_BF);
            sLParam.Add(PIC_V.V.str_BARF);
            sLParam.Add(PIC_V.V.str_BAR);
            sLParam.Add(PIC_V.V.str_BDICP);
            sLParam.Add(PIC_V.V.str_BDIC);
            sLParam.Add(PIC_V.V.str_BCHAR);
            sLParam.Add(PIC_V.V.str_BCH);
            sLParam.Add(PIC_V.V.str_BPRI);
            sLParam.Add(PIC_V.V.str_BPR);
            sLParam.Add(PIC_V.V.str_BHELP);
            sLParam.Add(PIC_V.V.str_BHE);

            int neb = sLParam.Count;
            string line = PIC_V.V.str_0;

            // Builds the last-write stamp of the add-in file as day, month, year, hour and minute,
            // each padded to two digits by hand. For example, 3 July at 9:05 gives "03" + str_F +
            // "07" + str_F + year + str_UN + "09" + str_2P + "05". Any failure leaves line empty
            // and the menu still opens.
            try
            {
                FileInfo f = new FileInfo(PIC.get_full_filename_app());
                Int32 i = f.LastWriteTime.Day;
                if (i < 10)
                {
                    line = line + PIC_V.V.uint_0;
                }
                line = line + i + PIC_V.V.str_F;
                i = f.LastWriteTime.Month;
                if (i < 10)
                {
                    line = line + PIC_V.V.uint_0;
                }
                line = line + i + PIC_V.V.str_F + f.LastWriteTime.Year + PIC_V.V.str_UN;
                i = f.LastWriteTime.Hour;
                if (i < 10)
                {
                    line = line + PIC_V.V.uint_0;
                }
                line = line + i + PIC_V.V.str_2P;
                i = f.LastWriteTime.Minute;
                if (i < 10)
                {
                    line = line + PIC_V.V.uint_0;
                }
                line = line + i;
            }
            catch { }

            // get_option returns the 1-based index of the chosen sLParam entry; neb + 1, the extra
            // choice handled at the end, is not one of its buttons. A negative value means the menu
            // was dismissed.
            int nOpt = PIC.get_option(PIC_V.V.str_PICTIT + PIC_V.V.str_UN + PIC_V.V.str_UV + line + PIC_V.V.str_BPIC_18, sLParam);
            if (nOpt < 0)
                return Result.Cancelled;

            // Options 4 to 8 may run with no open document; every other choice is refused without
            // one.
            if (nOpt != 4 && nOpt != 5 && nOpt != 6 && nOpt != 7 && nOpt != 8 && PIC_V.V.Doc == null)
            {
                TaskDialog.Show(PIC_V.V.str_PICERR001, PIC_V.V.str_ERR_080);
                return Result.Cancelled;
            }

            // Options 1, 2, 3 and 12 need a document whose path ends with one of two extensions,
            // str_ERR_110 or str_ERR_111, compared after ToUpper. A null path, a path equal to
            // str_0, or a path longer than four characters with another ending goes into the
            // check, while paths of one to four characters pass it.
            if (nOpt >= 1 && nOpt <= neb && nOpt != 4 && nOpt != 5 && nOpt != 6 && nOpt != 7 && nOpt != 8 && nOpt != 9 && nOpt != 10 && nOpt != 11)
            {
                string strP = PIC_V.V.Doc.Document.PathName;
                if (strP == null ||
                    strP == PIC_V.V.str_0 ||
                    (strP.Length > 4 &&
                        (!strP.Substring(strP.Length - 4, 4).ToUpper().Equals(PIC_V.V.str_ERR_110) && !strP.Substring(strP.Length - 4, 4).ToUpper().Equals(PIC_V.V.str_ERR_111))
                    )
                   )
                {
                    // For option 3, a non-empty path with another ending shows Str_RFASIFAM and
                    // cancels. A path equal to str_0 asks str_ERR_112, where No cancels and Yes
                    // goes on. For options 1, 2 and 12, any path not equal to str_0 shows
                    // Str_TROUPD009 and cancels.
                    if (nOpt == 3 && strP != PIC_V.V.str_0 ||
                        (nOpt == 3 && strP == PIC_V.V.str_0 && TaskDialog.Show(PIC_V.V.str_ERR_028, PIC_V.V.str_ERR_112, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No))
                    {
                        if (nOpt == 3 && strP != PIC_V.V.str_0)
                        {
                            TaskDialog.Show(PIC_V.V.str_PICERR001, PIC_V.V.UN + PIC_V.V.Str_RFASIFAM);
                        }
                        return Result.Cancelled;
                    }
                    if (strP != PIC_V.V.str_0)
                    {
                        TaskDialog.Show(PIC_V.V.str_PICERR001, PIC_V.V.UN + PIC_V.V.Str_TROUPD009);
                        return Result.Cancelled;
                    }
                }
            }

            if (nOpt == 1)
            {
                // Option 1 hands level creation to PIC.fcn_create_level with fixed numeric
                // arguments and ends the command.
                PIC.fcn_create_level(PIC_V.V.Doc.Document, PIC_V.V.uint_FT, 0, 2800, 0, 50, true, null);
                return Result.Cancelled;
            }

            if (nOpt == 2)
            {
                // Option 2 works only when the active view is a plan view; it passes that view to
                // PIC.fcn_cfg_viewplan, then drops through to the final return.
                ViewPlan se_vp = PIC_V.V.Doc.Document.ActiveView as ViewPlan;
                if (se_vp == null)
                {
                    TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.str_ERR_113);
                }
                else
                {
                    PIC.fcn_cfg_viewplan(se_vp, 2800, 0, 50, true, null);
                }
            }
            else if (nOpt == 3)
            {
                // get_open_view runs before the export, so the exported definitions reflect its
                // updates.
                PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, PIC_V.V.str_ERR111);
                exp_fam();
                return Result.Cancelled;
            }
            else if (nOpt == 4)
            {
                // Option 4 opens the document at the path from get_V_adr. If that file is missing
                // or fails to open, a message is shown and PIC_F.F.get_PICTR(true) supplies the
                // document instead.
                PIC_F.F.LoadTrouveur();
                string get_V_adr = PIC_F.F.get_V_adr();
                string filterp = PIC_V.V.str_0;
                ModelPath selectedAddin = null;

                FileInfo f1 = new FileInfo(get_V_adr);
                Document doc1 = null;
                if (f1.Exists)
                {
                    try
                    {
                        doc1 = PIC_V.V.App.OpenDocumentFile(get_V_adr);
                    }
                    catch { }
                }

                if (doc1 == null)
                {
                    TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.str_ERR_114);
                    doc1 = PIC_F.F.get_PICTR(true);
                }

                if (doc1 == null)
                {
                    TaskDialog.Show(PIC_V.V.str_ERR_028, PIC_V.V.str_ERR_115 + get_V_adr);
                }
                else
                {
                    FileSaveDialog diag1 = new FileSaveDialog(PIC_V.V.str_RTR);
                    diag1.Title = PIC_V.V.str_PICTIT_MAJTR;
                    diag1.Show();

                    if (diag1.GetSelectedModelPath() != null)
                    {
                        selectedAddin = diag1.GetSelectedModelPath();

                        filterp = ModelPathUtils.ConvertModelPathToUserVisiblePath(selectedAddin);
                        SaveAsOptions SAO = new SaveAsOptions();
                        SAO.OverwriteExistingFile = true;
                        // The source file may not be overwritten: the chosen path is compared with
                        // get_V_adr without regard to case, and a match only shows str_ERR_118. A
                        // failed SaveAs shows a message naming the target path.
                        if (!filterp.ToUpper().Equals(get_V_adr.ToUpper()))
                        {
                            try
                            {
                                doc1.SaveAs(filterp, SAO);
                            }
                            catch
                            {
                                TaskDialog.Show(PIC_V.V.str_ERR_028, PIC_V.V.str_ERR_116 + filterp + PIC_V.V.str_ERR_117);
                            }
                        }
                        else
                        {
                            TaskDialog.Show(PIC_V.V.str_ERR_028, PIC_V.V.str_ERR_118 + get_V_adr);
                        }
                    }
                }
                // The source document is always closed without saving, whether or not a copy was
                // made.
                if (doc1 != null)
                {
                    doc1.Close(false);
                }
                if (filterp != PIC_V.V.str_0 && selectedAddin != null)
                {

                    FileInfo f2 = new FileInfo(filterp);
                    if (f2.Exists)
                    {
                        // The saved copy is opened and made active. When its active view is not
                        // already the drafting view named str_TRTRAV, that view is looked up by
                        // name and activated.
                        UIDocument Doc4x = PIC_V.V.UiApp.OpenAndActivateDocument(filterp);
                        Document doc4x = Doc4x.Document;
                        Autodesk.Revit.DB.View v1 = doc4x.ActiveView;
                        string vi1 = PIC_V.V.str_TRTRAV;
                        if (v1 != null)
                        {
                            if (v1.ViewType != ViewType.DraftingView || !v1.Name.Equals(vi1))
                            {
                                ViewDrafting vd5x = new FilteredElementCollector(doc4x).OfClass(typeof(ViewDrafting)).Cast<ViewDrafting>().FirstOrDefault(b => b.Name == vi1);
                                if (vd5x != null)
                                {
                                    bool bln = true;
                                    try
                                    {
                                        Doc4x.ActiveView = vd5x;
                                        bln = false;
                                    }
                                    catch { }

                                    // Only when activation succeeded are all other open views of
                                    // the copy closed, inside a transaction; errors while closing
                                    // are ignored and the transaction is still committed.
                                    if (!bln)
                                    {
                                        Transaction tt1 = new Transaction(doc4x);
                                        tt1.Start(PIC_V.V.str_HP_O001);
                                        try
                                        {
                                            foreach (UIView uiv1 in Doc4x.GetOpenUIViews())
                                            {
                                                if (uiv1.ViewId != vd5x.Id)
                                                {
                                                    uiv1.Close();
                                                }
                                            }
                                        }
                                        catch { }
                                        tt1.Commit();
                                    }

                                }

                            }
                        }
                    }
                }
                return Result.Cancelled;
            }
            else if (nOpt == 5)
            {
                // Option 5 replaces nOpt with the value returned by A.a.A; 1 runs upd_niv_ne_ge, 2
                // runs getListeNiveau(false, true), and any other value does nothing.
                nOpt = global::A.a.A(PIC_V.V.str_PICLISTE, PIC_V.V.str_PICLISTE, null, PIC_V.V.str_ERR119, PIC_V.V.str_ERR120, null, null);
                if (nOpt == 1)
                {
                    PIC_F.F.upd_niv_ne_ge();
                }
                else if (nOpt == 2)
                {
                    PIC_F.F.getListeNiveau(false, true);
                }
                return Result.Cancelled;
            }
            else if (nOpt == 6 || nOpt == 7)
            {
                List<double> liste1 = null;
                string TITLISTE = PIC_V.V.str_0;
                // Options 6 and 7 edit two separate lists of numbers with the same loop. Option 6
                // starts from PIC_V.V.PICecart and option 7 from PIC_V.V.PICecartp, each loaded
                // first by its PIC_F.F getter with the argument 20. Entries are shown as text
                // formatted by doub_str with two decimals.
                if (nOpt == 6)
                {
                    PIC_F.F.get_APIECart(20);
                    liste1 = PIC_V.V.PICecart;
                    TITLISTE = PIC_V.V.str_ERR121;
                }
                else
                {
                    PIC_F.F.get_APIECartP(20);
                    liste1 = PIC_V.V.PICecartp;
                    TITLISTE = PIC_V.V.str_ERR122;
                }
                List<string> liecart = new List<string>();
                foreach (double ec1_1 in liste1) { liecart.Add(PIC_F.F.doub_str(ec1_1, 2, true)); }
                int nrl1 = 0;
                bool ec_bucle = true;
                while (ec_bucle)
                {
                    ec_bucle = false;
                    // The list dialog is shown again after each add or remove. A null or short
                    // result cancels without saving, so changes made during the session are lost.
                    List<string> nrls1 = get_valor(liecart, TITLISTE, nrl1);
                    if (nrls1 == null || nrls1.Count < 2)
                    {
                        return Result.Cancelled;
                    }
                    // The returned row text is passed through A.a.j to keep the selection for the
                    // next pass through the dialog.
                    nrl1 = global::A.a.j(nrls1[0]);
                    if (nrls1[1] == PIC_V.V.str_ERR_108)
                    {
                        // The prompt title is str_ERR123 followed by TITLISTE without its last two
                        // characters. A value is added only when A.a.J gives a number greater than
                        // zero.
                        string tmp0 = get_valor(PIC_V.V.str_ERR123 + TITLISTE.Substring(0, TITLISTE.Length - 2));
                        if (tmp0 != null && global::A.a.J(tmp0) > 0)
                        {
                            tmp0 = PIC_F.F.doub_str(global::A.a.J(tmp0), 2, true);
                            liecart.Add(tmp0);
                            // Each entry is prefixed with uint_0 once for every character by which
                            // A.a.j(entry).ToString() falls short of five. For example, an entry
                            // whose text there has two characters gets three prefixes, so the
                            // string sort that follows lines entries up by a common width.
                            for (int ic = 0; ic < liecart.Count; ic++)
                            {
                                string strt1 = liecart[ic];
                                string str1 = global::A.a.j(strt1).ToString();
                                for (int iic = System.Math.Max(0, 5 - str1.Length); iic > 0; iic--)
                                {
                                    strt1 = PIC_V.V.uint_0.ToString() + strt1;
                                }
                                liecart[ic] = strt1;
                            }
                            liecart.Sort();
                            // The sorted entries are turned back into numbers and reformatted with
                            // doub_str, and the selection moves to the new value when its
                            // formatted text is found in the list.
                            liste1 = new List<double>();
                            foreach (string ec1_1 in liecart)
                            {
                                liste1.Add(global::A.a.J(ec1_1));
                            }
                            liecart.Clear();
                            foreach (double ec1_1 in liste1)
                            {
                                liecart.Add(PIC_F.F.doub_str(ec1_1, 2, true));
                            }
                            if (liecart.Contains(tmp0))
                            {
                                nrl1 = liecart.IndexOf(tmp0);
                            }
                        }
                        ec_bucle = true;
                    }
                    else if (nrls1[1] == PIC_V.V.str_ERR_109 && liecart.Count < 2)
                    {
                        TaskDialog.Show(PIC_V.V.str_ERR_028, PIC_V.V.str_ERR_124);
                        ec_bucle = true;
                    }
                    else if (nrls1[1] == PIC_V.V.str_ERR_109)
                    {
                        // The selected entry is removed when its index is in range. If it was the
                        // last one, the selection steps back one: with three entries and row 2
                        // removed, two entries remain and the selection moves to row 1.
                        if (nrl1 >= 0 && nrl1 < liecart.Count)
                        {
                            liecart.RemoveAt(nrl1);
                        }
                        if (nrl1 == liecart.Count)
                        {
                            nrl1--;
                        }
                        ec_bucle = true;
                    }
                }
                // Any other result ends editing. The entries are stored in the str_PICECK file for
                // option 6 or the str_PICECP file for option 7, and the matching PIC_V.V list is
                // replaced with the parsed numbers.
                liste1 = new List<double>();
                foreach (string ec in liecart)
                {
                    liste1.Add(global::A.a.J(ec));
                }
                if (nOpt == 6)
                {
                    PIC.grava_arq_dat(PIC.get_path_app(true) + PIC_V.V.str_PICECK, liecart);
                    PIC_V.V.PICecart = liste1;
                }
                else
                {
                    PIC.grava_arq_dat(PIC.get_path_app(true) + PIC_V.V.str_PICECP, liecart);
                    PIC_V.V.PICecartp = liste1;

                }

                return Result.Cancelled;
            }
            else if (nOpt == 8)
            {
                PIC_HP_PIs_SAV.ecAction();
                return Result.Cancelled;
            }
            else if (nOpt == 9)
            {
                PIC_F.F.upd_cadre();
                return Result.Cancelled;
            }
            else if (nOpt == 10)
            {
                PIC_F.F.UP_PRI_PRO();
                return Result.Cancelled;
            }
            else if (nOpt == 11)
            {
                string PIC_SUP = PIC_V.V.str_ERR125;
                // UseShellExecute true lets the operating system open str_ERR125 with whatever
                // program is registered for it.
                Process.Start(new ProcessStartInfo { FileName = PIC_SUP, UseShellExecute = true });
                return Result.Cancelled;
            }
            else if (nOpt == 12)
            {
                // Trims get_path_app(true) back to its parent folder. It drops the last character, then
                // removes characters until it reaches a str_ALM or str_F separator, and appends
                // str_NPICG.
                string stradr43 = PIC.get_path_app(true);
                stradr43 = stradr43.Substring(0, stradr43.Length - 1);
                for (; stradr43.Length > 0; )
                {
                    if (stradr43.Substring(stradr43.Length - 1) != PIC_V.V.str_ALM && stradr43.Substring(stradr43.Length - 1) != PIC_V.V.str_F)
                    {
                        stradr43 = stradr43.Substring(0, stradr43.Length - 1);
                        continue;
                    }
                    break;
                }
                stradr43 = stradr43 + PIC_V.V.str_NPICG;
                string stradrarg = PIC_V.V.str_UPD_PIC_01;
                // Setting RedirectStandardOutput requires UseShellExecute to be false. The program
                // named by stradr43 starts with no window and str_UPD_PIC_01 as its argument, and
                // this branch then drops through to the final return.
                Process.Start(new ProcessStartInfo { FileName = stradr43, Arguments = stradrarg, UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true });
            }
            else if (nOpt == neb + 1)
            {
                // The extra choice works only in a family document and walks through
                // visibility-driven selection of elements in it.
                Document TeRFA = PIC_V.V.Doc.Document;
                Autodesk.Revit.UI.Selection.Selection selTeRFA = PIC_V.V.Doc.Selection;

                if (!TeRFA.IsFamilyDocument)
                {
                    TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.Str_PICSERR008);
                    return Result.Cancelled;
                }

                // The names of all family parameters are listed and sorted, and Str_PICSERR012 is
                // appended last; choosing that final entry sets bln1 and matches every parameter.
                IList<Autodesk.Revit.DB.FamilyParameter> fmp = TeRFA.FamilyManager.GetParameters();
                List<string> lsfp = new List<string>();
                foreach (Autodesk.Revit.DB.FamilyParameter fmp_o in fmp)
                {
                    if (fmp_o != null && fmp_o.Definition.Name != null && fmp_o.Definition.Name != PIC_V.V.str_0)
                    {
                        lsfp.Add(fmp_o.Definition.Name);
                    }
                }
                lsfp.Sort();
                lsfp.Add(PIC_V.V.Str_PICSERR012);
                if (lsfp.Count == 0)
                {
                    TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.Str_PICSERR001);
                    return Result.Cancelled;
                }

                bool bln1 = false;
                string strp1 = PIC_V.V.Str_PICFILTRES_LIBELLE;

                bool EC1001 = true;
                while (EC1001)
                {
                    EC1001 = false;
                    // A negative index from get_list cancels the whole loop at any pass.
                    nOpt = PIC.get_list(PIC_V.V.Str_PICSERR002, lsfp);
                    if (nOpt < 0)
                    {
                        return Result.Cancelled;
                    }
                    strp1 = lsfp[nOpt];
                    bln1 = (nOpt == lsfp.Count - 1);
                    List<ElementId> t1;
                    // The candidates are the current selection when it is not empty, otherwise
                    // every element the collector finds in the family's active view.
                    if (selTeRFA.GetElementIds().Count > 0)
                    {
                        t1 = selTeRFA.GetElementIds().ToList();
                    }
                    else
                    {
                        t1 = new FilteredElementCollector(TeRFA, TeRFA.ActiveView.Id).ToElementIds().ToList();
                    }

                    List<ElementId> t1u = new List<ElementId>();
                    List<string> lss = new List<string>();
                    foreach (ElementId ele0 in t1)
                    {
                        Element SymElement = TeRFA.GetElement(ele0);
                        if (SymElement != null)
                        {
                            // An element qualifies when its visibility parameter is linked to a
                            // family parameter with a non-blank name, and that name is the chosen
                            // one or bln1 is set. For each qualifying element, the categories of
                            // the graphics styles in its subcategory or line style parameters are
                            // gathered without duplicates.
                            Parameter scfmp = SymElement.get_Parameter(BuiltInParameter.IS_VISIBLE_PARAM);
                            if (scfmp != null)
                            {
                                Autodesk.Revit.DB.FamilyParameter fpele = TeRFA.FamilyManager.GetAssociatedFamilyParameter(scfmp);
                                if (fpele != null && fpele.Definition.Name != null && PIC_V.V.str_0 != fpele.Definition.Name.Trim())
                                {
                                    if (fpele.Definition.Name == strp1 || bln1)
                                    {
                                        t1u.Add(SymElement.Id);
                                        ParameterSetIterator parIter = SymElement.Parameters.ForwardIterator();
                                        while (parIter.MoveNext())
                                        {
                                            Parameter pmObj = parIter.Current as Parameter;
                                            if (pmObj != null)
                                            {
                                                InternalDefinition pmDef = pmObj.Definition as InternalDefinition;
                                                if (pmDef.BuiltInParameter == BuiltInParameter.FAMILY_ELEM_SUBCATEGORY || pmDef.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_FORSYMBOL || pmDef.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE || pmDef.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE_MINUS_ANALYTICAL)
                                                {
                                                    if (pmObj.StorageType == StorageType.ElementId)
                                                    {
                                                        Element ee_3 = TeRFA.GetElement(pmObj.AsElementId());
                                                        // GetType is compared for an exact match, so only
                                                        // objects whose runtime type is exactly
                                                        // GraphicsStyle are counted.
                                                        if (ee_3 != null && ee_3.GetType() == typeof(GraphicsStyle))
                                                        {
                                                            GraphicsStyle gs_3 = ee_3 as GraphicsStyle;
                                                            if (gs_3 != null && gs_3.GraphicsStyleCategory.Name != null && !lss.Contains(gs_3.GraphicsStyleCategory.Name))
                                                            {
                                                                lss.Add(gs_3.GraphicsStyleCategory.Name);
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
                    // With no style names found, EC1001 stays true, so after the messages below
                    // the parameter list is shown again.
                    EC1001 = (lss.Count == 0);
                    if (lss.Count > 0)
                    {
                        lss.Sort();
                        nOpt = -1;
                        // Choosing a style name keeps only the elements whose style parameters
                        // point to a style of that category; a negative choice keeps the whole
                        // match list.
                        nOpt = PIC.get_list(PIC_V.V.Str_PICSERR007, lss);
                        if (nOpt >= 0)
                        {
                            string str88 = lss[nOpt];
                            List<ElementId> t88 = new List<ElementId>();
                            foreach (ElementId ele0 in t1u)
                            {
                                Element SymElement = TeRFA.GetElement(ele0);
                                if (SymElement != null)
                                {
                                    ParameterSetIterator parIter = SymElement.Parameters.ForwardIterator();
                                    while (parIter.MoveNext())
                                    {
                                        Parameter pmObj = parIter.Current as Parameter;
                                        if (pmObj != null)
                                        {
                                            InternalDefinition pmDef = pmObj.Definition as InternalDefinition;
                                            if (pmDef.BuiltInParameter == BuiltInParameter.FAMILY_ELEM_SUBCATEGORY || pmDef.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_FORSYMBOL || pmDef.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE || pmDef.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE_MINUS_ANALYTICAL)
                                            {
                                                if (pmObj.StorageType == StorageType.ElementId)
                                                {
                                                    Element ee_3 = TeRFA.GetElement(pmObj.AsElementId());
                                                    if (ee_3 != null && ee_3.GetType() == typeof(GraphicsStyle))
                                                    {
                                                        GraphicsStyle gs_3 = ee_3 as GraphicsStyle;
                                                        if (gs_3 != null && gs_3.GraphicsStyleCategory.Name != null && str88 == gs_3.GraphicsStyleCategory.Name)
                                                        {
                                                            t88.Add(ele0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            t1u = t88;
                        }
                    }

                    List<ElementId> selE0 = new List<ElementId>();
                    // The selection is cleared before the result is applied, so it never mixes
                    // with what was selected before.
                    selTeRFA.SetElementIds(selE0);

                    if (t1u.Count == 0)
                    {
                        TaskDialog.Show(PIC_V.V.str_ERR_096, PIC_V.V.Str_PICSERR001);
                    }
                    else
                    {
                        // Answering No deletes every matched element in one transaction and shows
                        // the parameter list again. Answering Yes selects the matched elements
                        // instead, and the loop ends unless no style names were found.
                        if (TaskDialog.Show(PIC_V.V.str_ERR_028, PIC_V.V.Str_PICSERR004, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
                        {
                            EC1001 = true;

                            using (Transaction tt0 = new Transaction(TeRFA))
                            {
                                tt0.Start(PIC_V.V.str_FAM_EXPTX);

                                foreach (ElementId eI0 in t1u)
                                {
                                    TeRFA.Delete(eI0);
                                }

                                tt0.Commit();
                            }
                        }
                        else
                        {
                            selTeRFA.SetElementIds(t1u);
                        }
                    }
                }
                return Result.Cancelled;
            }
            // Every branch ends with Result.Cancelled, including the ones that changed or saved
            // documents, and the branches for options 2 and 12 reach this return by falling
            // through.
            return Result.Cancelled;
        }
    }
}
