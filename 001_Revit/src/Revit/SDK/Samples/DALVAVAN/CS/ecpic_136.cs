/*
 * Imports a tagged, line-based text file into the plan level of a floor plan view as a Revit
 * external command. Execute reads the file several times: a first scan collects settings, layout
 * rows, point locations, family names, run adjacency and which section kinds occur, and get_valor
 * then lets the user switch each kind on or off. After families are loaded and the layout is
 * drawn, a final pass builds what the enabled sections describe: components, run fittings,
 * distribution systems, circuits and their parameters, tags, walls with openings, and connector
 * links. When the third option is on, that pass first handles only the elements referenced by IW
 * blocks, then reopens the file for everything else. File ids map to created elements through
 * LstDiccElemObjs for the current pass and through A.a.bdl across passes.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Forms;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;
using View = Autodesk.Revit.DB.View;

using PIC_V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
#region Class RevitCommand Definition
    /// <summary>
    /// The class is the entry of the command
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.UsingCommandData)]

    public class ecpic_136 : IExternalCommand
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string text);

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        /// <summary>
        /// Builds the seven-entry option object for GetValorForm and returns the seven chosen
        /// values in order, or null on cancel. Each e_* argument follows one rule: 1 changes the
        /// entry's starting value from asa.auj.d() to asa.auj.ab(), a negative value disables the
        /// entry, and any other value leaves it enabled with the asa.auj.d() start. Execute passes
        /// Math.Min of the saved choice and the section flag, so a section the file lacks (flag -1)
        /// always arrives here as a disabled entry.
        /// </summary>
        public List<string> get_valor(int e_cnx, int e_tub, int e_qdr, int e_cir, int e_cmd, int e_par, int e_pav)
        {
            // Every entry below is written onto the GetValorParam returned by
            // PIC.Get_l_Dat_Zerar_Variaveis, setting its type, title, starting value and, where
            // the flag asks for it, its disabled state.
            GetValorParam gpv = PIC.Get_l_Dat_Zerar_Variaveis();

            gpv.m_tip01 = asa.auj.Ck();
            gpv.m_tit01 = asa.auj.hz();
            gpv.m_val01 = asa.auj.d();
            if (e_cnx == 1) gpv.m_val01 = asa.auj.ab();
            if (e_cnx < 0) gpv.m_dis01 = true;

            gpv.m_tip02 = asa.auj.Ck();
            gpv.m_tit02 = asa.auj.IA();
            gpv.m_val02 = asa.auj.d();
            if (e_tub == 1) gpv.m_val02 = asa.auj.ab();
            if (e_tub < 0) gpv.m_dis02 = true;

            gpv.m_tip03 = asa.auj.Ck();
            gpv.m_tit03 = asa.auj.Ia();
            gpv.m_val03 = asa.auj.d();
            if (e_qdr == 1) gpv.m_val03 = asa.auj.ab();
            // The third entry is the only one that also gets an m_act value.
            gpv.m_act03 = asa.auj.IB();
            if (e_qdr < 0) gpv.m_dis03 = true;

            gpv.m_tip04 = asa.auj.Ck();
            gpv.m_tit04 = asa.auj.Ib();
            gpv.m_val04 = asa.auj.d();
            if (e_cir == 1) gpv.m_val04 = asa.auj.ab();
            // The fourth entry is disabled whenever e_qdr is not 1, whatever e_cir holds, so it
            // can only be changed while the third entry starts at asa.auj.ab(). Example: e_qdr = 0
            // with e_cir = 1 gives a starting value of asa.auj.ab() but a disabled entry; e_qdr =
            // 1 with e_cir = -1 leaves it enabled.
            if (e_qdr != 1) gpv.m_dis04 = true;

            gpv.m_tip05 = asa.auj.Ck();
            gpv.m_tit05 = asa.auj.IC();
            gpv.m_val05 = asa.auj.d();
            if (e_cmd == 1) gpv.m_val05 = asa.auj.ab();
            if (e_cmd < 0) gpv.m_dis05 = true;

            gpv.m_tip06 = asa.auj.Ck();
            gpv.m_tit06 = asa.auj.Ic();
            gpv.m_val06 = asa.auj.d();
            if (e_par == 1) gpv.m_val06 = asa.auj.ab();
            if (e_par < 0) gpv.m_dis06 = true;

            gpv.m_tip07 = asa.auj.Ck();
            gpv.m_tit07 = asa.auj.ID();
            gpv.m_val07 = asa.auj.d();
            if (e_pav == 1) gpv.m_val07 = asa.auj.ab();
            if (e_pav < 0) gpv.m_dis07 = true;

            gpv.m_Titulo = asa.auj.Id();
            gpv.m_tit_ok = asa.auj.IE();
            gpv.m_tit_cancel = asa.auj.Ie();

            // The values returned below are read from gpv after the form has closed and been
            // disposed, so whatever the user picks must end up in gpv's m_val fields.
            using (GetValorForm gvf = new GetValorForm(gpv))
            {
                // Cancel yields null; Execute treats null, or a list shorter than seven, as the
                // signal to stop before any transaction starts.
                if (gvf.ShowDialog() == DialogResult.Cancel) return null;
            }

            // The order is fixed: index 0 gates IP blocks, 1 Ir blocks, 2 IW blocks, 3 Iw blocks,
            // 4 IX blocks, 5 Ix blocks and 6 the layout rows.
            return new List<string>() { gpv.m_val01, gpv.m_val02, gpv.m_val03, gpv.m_val04, gpv.m_val05, gpv.m_val06, gpv.m_val07 };
        }

        /// <summary>
        /// Implement this method as an external command for Revit.
        /// </summary>
        /// <param name="commandData">An object that is passed to the external application 
        /// which contains data related to the command, 
        /// such as the application object and active view.</param>
        /// <param name="message">A message that can be set by the external application 
        /// which will be displayed if a failure or cancellation is returned by 
        /// the external command.</param>
        /// <param name="elements">A set of elements to which the external application 
        /// can add elements that are to be highlighted in case of failure or cancellation.</param>
        /// <returns>Return the status of the external command. 
        /// A result of Succeeded means that the API external method functioned as expected. 
        /// Cancelled can be used to signify that the user cancelled the external operation 
        /// at some point. Failure should be returned if the application is unable to proceed with 
        /// the operation.</returns>
        /// 
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // V.Doc is stored first so that the null check below can end the command, after a
            // message, with Succeeded rather than Failed.
            V.Doc = commandData.Application.ActiveUIDocument;

            if (V.Doc == null)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.IF());
                return Result.Succeeded;
            }

            // When A.a.D() equals asa.auj.Cs(), the user gets a yes/no question: Yes ends the
            // command at once with Succeeded and No carries on with the import.
            if (A.a.D() == asa.auj.Cs())
              if (TaskDialog.Show(asa.auj.ak(), asa.auj.If(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                return Result.Succeeded;

            V.App = commandData.Application.Application;
            V.UiApp = commandData.Application;

            Document TheDoc = V.Doc.Document;
            Selection TheSel = V.Doc.Selection;

            Autodesk.Revit.DB.View TheView = TheDoc.ActiveView;

            // The first view A.a.A returns for floor plans takes precedence over the active view;
            // when that list is null or empty the active view is kept and must itself pass the
            // floor-plan check below.
            List<View> LstView = A.a.A(ViewType.FloorPlan, 1, 2, true, 3, asa.auj.IG());
            if (LstView != null && LstView.Count > 0) TheView = LstView[0];

            Parameter OwnParam = TheView.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);

            Level TheLevel = null;
            // The level is found by name: the PLAN_VIEW_LEVEL string is compared with every
            // Level's Name and the first equal one wins. A blank value skips the search and leaves
            // TheLevel null.
            if (OwnParam != null && OwnParam.AsString().Trim().Length > 0) TheLevel = new FilteredElementCollector(TheDoc).OfClass(typeof(Level)).FirstOrDefault(a => a.Name == OwnParam.AsString()) as Level;

            // Every element, wall, opening and circuit created later is placed on or measured from
            // TheLevel, so the command stops with a message unless the view is a floor plan with a
            // resolved level.
            if (OwnParam == null || TheLevel == null || TheView.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.Ig());
                return Result.Succeeded;
            }

            ICollection<ElementId> LstElemSelVal = A.a.B(TheView);

            // MinX and MinY start at -1000 but only count once SelAlgunaPieza is true: the first
            // bounding box found replaces them and later boxes can only lower them. Elements that
            // are gone or have no box in this view are skipped. Example: boxes with minimum X of
            // 12 and 5 leave MinX at 5. The IN tag widens the same extent later, and the temporary
            // run point is placed 500 beyond it.
            bool SelAlgunaPieza = false;
            double MinX = -1000f;
            double MinY = -1000f;
            if (LstElemSelVal != null && LstElemSelVal.Count > 0)
            {
                foreach (ElementId IdElm in LstElemSelVal)
                {
                    Element TheElem = TheDoc.GetElement(IdElm);
                    if (TheElem == null) continue;
                    BoundingBoxXYZ TheBox = TheElem.get_BoundingBox(TheView);
                    if (TheBox == null) continue;
                    if (SelAlgunaPieza == true)
                    {
                        MinX = Math.Min(MinX, TheBox.Min.X);
                        MinY = Math.Min(MinY, TheBox.Min.Y);
                    }
                    else
                    {
                        MinX = TheBox.Min.X;
                        MinY = TheBox.Min.Y;
                        SelAlgunaPieza = true;
                    }
                }
            }

            // A stored path from asa.auj.IH() is kept only while that file still exists; otherwise
            // it is replaced, and an empty path makes the user pick the file below.
            string TheExportPath = asa.auj.IH();
            if (TheExportPath != asa.auj.F() && !(new FileInfo(TheExportPath).Exists)) TheExportPath = asa.auj.F();

            // A.a.bdl maps file ids to ElementIds of elements made in the panel pass, and A.a.bdm
            // maps strings to connectors. Both are emptied and replaced at each run so nothing
            // carries over from a previous command.
            if (A.a.bdl != null) A.a.bdl.Clear();
            A.a.bdl = new Dictionary<int, ElementId>();

            if (A.a.bdm != null) A.a.bdm.Clear();
            A.a.bdm = new Dictionary<string, Connector>();

            if (TheExportPath.Length==0)
            {
                // Revit's FileOpenDialog is used; when it returns no model path the command ends
                // with Succeeded and nothing has been changed.
                Autodesk.Revit.UI.FileOpenDialog dlgFileO = new Autodesk.Revit.UI.FileOpenDialog(asa.auj.Ih());

                dlgFileO.Title = asa.auj.II();

                dlgFileO.Show();

                ModelPath SelPath = dlgFileO.GetSelectedModelPath();
                if (SelPath == null) return Result.Succeeded;

                TheExportPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(SelPath);
            }

            FileInfo TheFile = new FileInfo(TheExportPath);

            List<string> LstLin = new List<string>();
            List<string> LstAvisos = new List<string>();
            // LstDiccFiltElemConn maps a location key built by A.a.A to an element that has an
            // unconnected connector there, so a run whose end is only a point can attach to an
            // earlier run.
            Dictionary<string, Element> LstDiccFiltElemConn = new Dictionary<string, Element>();
            // LstDiccElemObjs maps file ids to the elements created or reused for them in the
            // current pass. LstDiccValA and LstDiccConfTens keep the first voltage value and code
            // recorded for each IW id; Iw blocks read the voltage back from LstDiccValA.
            Dictionary<int, Element> LstDiccElemObjs = new Dictionary<int, Element>();
            Dictionary<int, double> LstDiccValA = new Dictionary<int, double>();
            Dictionary<int, int> LstDiccConfTens = new Dictionary<int, int>();
            // LstColocTextos holds the positions of tags already placed by IX blocks, so each new
            // tag can be moved away from them.
            List<XYZ> LstColocTextos = new List<XYZ>();
            // LstFicsXYZ keeps the first location given for each IP id in the first scan; Ir
            // blocks use it when an end id has no element.
            Dictionary<int, XYZ> LstFicsXYZ = new Dictionary<int, XYZ>();
            // LstIdRefPanels receives the first asa.auj.Ip() id of each IW block and limits which
            // IP blocks the panel pass creates.
            List<int> LstIdRefPanels = new List<int>();

            // The first line is a header and is skipped. File.OpenText decodes UTF-8 and turns
            // invalid bytes into U+FFFD, so a second line starting with that character means the
            // file uses another encoding. The text is then re-read with Encoding.Default and
            // written as UTF-8 to a copy whose name adds asa.auj.Ii(), and that copy becomes the
            // input. A file with a single line is closed and used unchanged.
            StreamReader Ifile = File.OpenText(TheExportPath);
            string lin = asa.auj.F();
            lin = Ifile.ReadLine();
            if (!Ifile.EndOfStream)
            {
                lin = Ifile.ReadLine();
                Ifile.Close();
                if (lin != null && lin.Length > 0 && lin[0] == 0xFFFD)
                {
                    string str = File.ReadAllText(TheExportPath, Encoding.Default);
                    File.WriteAllText(TheExportPath + asa.auj.Ii(), str, Encoding.UTF8);

                    // If opening or reading the copy throws, lin keeps the asa.auj.F() value and
                    // the reader is closed if possible; the check below then does nothing further,
                    // and the copy is still used as input.
                    bool TheErr = false;
                    lin = asa.auj.F();
                    try
                    {
                        Ifile = File.OpenText(TheExportPath + asa.auj.Ii());
                        if (!Ifile.EndOfStream)
                        {
                            lin = Ifile.ReadLine();
                        }
                        Ifile.Close();
                    }
                    catch
                    {
                        TheErr = true;
                    }
                    if (TheErr)
                        try
                        {
                            Ifile.Close();
                        }
                        catch
                        {
                        }
                    // When the copy's first line has at least 23 characters and its text from
                    // index 19 equals asa.auj.IJ(), the copy is decoded again with the encoding
                    // named by asa.auj.Ij(), passed through A.a.c and saved again as UTF-8.
                    if (lin.Length >= 23 && lin.Substring(19).Equals(asa.auj.IJ()))
                    {
                        str = File.ReadAllText(TheExportPath + asa.auj.Ii(), System.Text.Encoding.GetEncoding(asa.auj.Ij()));
                        File.WriteAllText(TheExportPath + asa.auj.Ii(), A.a.c(str), Encoding.UTF8);
                    }

                    // From here on TheExportPath names the converted copy, so every later reopen
                    // reads UTF-8 text and the closing message shows the copy's path.
                    TheExportPath += asa.auj.Ii();
                }
            }
            else
            {
                Ifile.Close();
            }

            // First scan: after the header each line is matched by an 11-character tag or compared
            // whole with a section marker. It gathers settings, layout rows, point locations,
            // family names, run adjacency and one Existe flag per section kind, and creates
            // nothing in the model.
            Ifile = File.OpenText(TheExportPath);
            lin = Ifile.ReadLine();

            // IdTex, DisComp and AnchMaxPanel default to 50, 0 and 2800; tags in the file
            // overwrite them before they are used by the layout call, DisComp also in the layout
            // rows.
            int IdTex = 50;
            double DisComp = 0f;
            double AnchMaxPanel = 2800f;
            XYZ LocXYZIni = null;
            XYZ LocXYZFin = null;

            List<string> LstFamilias = new List<string>();
            List<List<string>> LstDatsLayout = new List<List<string>>();

            // LayoutPropio turns on at the asa.auj.IK() marker and changes what the asa.auj.Il()
            // tag sets: HilerasLayout once it is on, IdTex before.
            bool LayoutPropio = false;

            // LstConns is an undirected adjacency list: each qualifying Ir block adds B to A's
            // list and A to B's. A pair joined by two blocks appears twice.
            Dictionary<int, List<int>> LstConns = new Dictionary<int, List<int>>();

            // Each MaxNum defaults to 1, is replaced first by the saved choices and then by the
            // dialog's values, and in the final pass gates one section kind.
            int MaxNumProt = 1;
            int MaxNumRele = 1;
            int MaxNumIntr = 1;
            int MaxNumOpci = 1;
            int MaxNumTran = 1;
            int MaxNumUnifi = 1;
            int MaxNumConect = 1;

            bool HayTiposEsp = false;

            // Each Existe flag stays -1 unless its section marker appears; -1 disables the
            // matching dialog entry and 1 lets the saved choice decide.
            int ExisteCnx = -1;
            int ExisteTub = -1;
            int ExisteQdr = -1;
            int ExisteCir = -1;
            int ExisteCmd = -1;
            int ExistePar = -1;
            int ExistePav = -1;

            // These hold the current layout row. Each asa.auj.Im() marker copies them into
            // LstDatsLayout, so a value set before one marker carries into every later row until a
            // tag changes it.
            string NomCircuito = asa.auj.F();
            double ValALayout = 0f;
            double AnchoLayout = 0f;
            int HilerasLayout = 50;

            lin = Ifile.ReadLine();
            while (!Ifile.EndOfStream)
            {
                // Marker-only tags use >= 11 so the bare 11-character tag matches; tags that carry
                // a value use > 11 so Substring(11) always has text.
                if (lin.Length >= 11 && lin.Substring(0, 11) == asa.auj.IK())
                {
                    LayoutPropio = true;
                    ExistePav = 1;
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.Ik())
                {
                    ValALayout = A.a.J(lin.Substring(11));
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.IL())
                {
                    AnchoLayout = A.a.J(lin.Substring(11));
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.Il())
                {
                    if (LayoutPropio) HilerasLayout = A.a.j(lin.Substring(11));
                    else IdTex = A.a.j(lin.Substring(11));
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.IM())
                {
                    NomCircuito = lin.Substring(11);
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length >= 11 && lin.Substring(0, 11) == asa.auj.Im())
                {
                    // Without the own-layout marker each row takes IdTex as its row count, meaning
                    // the value of the latest asa.auj.Il() tag seen before this marker, or 50.
                    if (!LayoutPropio) HilerasLayout = IdTex;
                    List<string> DatsCasillero = new List<string>();
                    DatsCasillero.Add(NomCircuito);
                    // The row's numbers are stored as text through A.a.A and turned back into
                    // numbers with A.a.J and A.a.j when the layout is drawn.
                    DatsCasillero.Add(A.a.A(ValALayout, false, 1, 1));
                    DatsCasillero.Add(A.a.A(AnchoLayout, false, 1, 1));
                    DatsCasillero.Add(HilerasLayout.ToString());
                    LstDatsLayout.Add(DatsCasillero);
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.IN())
                {
                    // The IN location, besides being kept for the A.a.A call made before the
                    // layout, widens the MinX and MinY extent in the same way as the selected
                    // elements' boxes.
                    LocXYZIni = A.a.C(lin.Substring(11), true);
                    if (SelAlgunaPieza == true)
                    {
                        MinX = Math.Min(MinX, LocXYZIni.X);
                        MinY = Math.Min(MinY, LocXYZIni.Y);
                    }
                    else
                    {
                        MinX = LocXYZIni.X;
                        MinY = LocXYZIni.Y;
                        SelAlgunaPieza = true;
                    }
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.In())
                {
                    LocXYZFin = A.a.C(lin.Substring(11), true);
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.IO())
                {
                    DisComp = A.a.J(lin.Substring(11));
                    lin = Ifile.ReadLine();
                }
                else if (lin.Length > 11 && lin.Substring(0, 11) == asa.auj.Io())
                {
                    AnchMaxPanel = A.a.J(lin.Substring(11));
                    lin = Ifile.ReadLine();
                }
                else if (lin == asa.auj.IP())
                {
                    // An IP block: its lines start with asa.auj.IR() and carry 7-character
                    // sub-tags, and the first line without that prefix ends it. This scan only
                    // keeps the id, the location and the family; an id seen twice keeps its first
                    // location, and a block missing either value adds no point.
                    ExisteCnx = 1;
                    lin = Ifile.ReadLine();
                    int IdPunto = -1;
                    XYZ LocPunto = null;
                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                        {
                            IdPunto = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IQ())
                        {
                            LocPunto = A.a.C(lin.Substring(7), false);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Iq() && !LstFamilias.Contains(lin.Substring(7)))
                        {
                            // A family name joins the list once, in first-seen order.
                            LstFamilias.Add(lin.Substring(7));
                        }
                        lin = Ifile.ReadLine();
                    }
                    if (IdPunto >= 0 && LocPunto != null && !LstFicsXYZ.ContainsKey(IdPunto)) LstFicsXYZ.Add(IdPunto, LocPunto);
                }
                else if (lin == asa.auj.Ir())
                {
                    // An Ir block. Its lines start with asa.auj.IR(), or with asa.auj.Iu() when
                    // the line is longer than 8 and its character at index 7 equals asa.auj.bT();
                    // the same test bounds the block in the final pass.
                    ExisteTub = 1;
                    lin = Ifile.ReadLine();
                    int IdA = -1;
                    int IdB = -1;
                    bool EsTransito = false;
                    bool EsEspecial = false;
                    string NomFamTubo = asa.auj.F();
                    while (!Ifile.EndOfStream && lin.Length >= 2 && (lin.Substring(0, 2) == asa.auj.IR() || (lin.Length > 8 && lin.Substring(0, 2) == asa.auj.Iu() && lin.Substring(7, 1) == asa.auj.bT())))
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IS())
                        {
                            IdA = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Is())
                        {
                            IdB = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IT())
                        {
                            EsTransito = true;
                        }
                        else if (lin.Length > 7 && (lin.Substring(0, 7) == asa.auj.It() || lin.Substring(0, 7) == asa.auj.IU()))
                        {
                            // Either of two sub-tags marks the run as special, which sets
                            // HayTiposEsp for the family loader.
                            EsEspecial = true;
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Iq() && !LstFamilias.Contains(lin.Substring(7)))
                        {
                            // The run family is only taken when its bare name is not already in
                            // LstFamilias; it is then added with asa.auj.IV() in front for special
                            // runs and asa.auj.Iv() for the rest.
                            NomFamTubo = lin.Substring(7);
                        }
                        lin = Ifile.ReadLine();
                    }
                    if (EsEspecial)
                    {
                        HayTiposEsp = true;
                        if (NomFamTubo != asa.auj.F()) LstFamilias.Add(asa.auj.IV() + NomFamTubo);
                    }
                    else if (NomFamTubo != asa.auj.F())
                    {
                        LstFamilias.Add(asa.auj.Iv() + NomFamTubo);
                    }
                    // Transit runs and runs missing an end id stay out of LstConns, so they are
                    // never offered as neighbours when later runs are built.
                    if (IdA >= 0 && IdB >= 0 && !EsTransito)
                    {
                        if (LstConns.ContainsKey(IdA)) LstConns[IdA].Add(IdB);
                        else LstConns.Add(IdA, new List<int>() { IdB });
                        if (LstConns.ContainsKey(IdB)) LstConns[IdB].Add(IdA);
                        else LstConns.Add(IdB, new List<int>() { IdA });
                    }
                }
                else if (lin == asa.auj.IW())
                {
                    // IW, Iw, IX and Ix markers only set their Existe flag here; their contents
                    // are read in the later passes.
                    lin = Ifile.ReadLine();
                    ExisteQdr = 1;
                }
                else if (lin == asa.auj.Iw())
                {
                    lin = Ifile.ReadLine();
                    ExisteCir = 1;
                }
                else if (lin == asa.auj.IX())
                {
                    lin = Ifile.ReadLine();
                    ExisteCmd = 1;
                }
                else if (lin == asa.auj.Ix())
                {
                    lin = Ifile.ReadLine();
                    ExistePar = 1;
                }
                else
                {
                    // Any other line is skipped.
                    lin = Ifile.ReadLine();
                }
            }
            Ifile.Close();

            // Saved choices are read from the key formed by A.a.B(true) and asa.auj.IY(); entries
            // missing from the end of the list leave their MaxNum at 1.
            string ValsDefCab = A.a.B(true) + asa.auj.IY();
            List<string> ValsDefCabS = A.a.g(ValsDefCab);

            if (ValsDefCabS != null)
            {
                if (ValsDefCabS.Count > 0) MaxNumProt = A.a.j(ValsDefCabS[0]);
                if (ValsDefCabS.Count > 1) MaxNumRele = A.a.j(ValsDefCabS[1]);
                if (ValsDefCabS.Count > 2) MaxNumIntr = A.a.j(ValsDefCabS[2]);
                if (ValsDefCabS.Count > 3) MaxNumOpci = A.a.j(ValsDefCabS[3]);
                if (ValsDefCabS.Count > 4) MaxNumTran = A.a.j(ValsDefCabS[4]);
                if (ValsDefCabS.Count > 5) MaxNumUnifi = A.a.j(ValsDefCabS[5]);
                if (ValsDefCabS.Count > 6) MaxNumConect = A.a.j(ValsDefCabS[6]);
            }

            // Math.Min combines the saved choice with the section flag. Example: saved 1 with the
            // section present gives Min(1, 1) = 1, so the entry starts at asa.auj.ab(); saved 0
            // gives 0 and an enabled entry starting at asa.auj.d(); an absent section gives -1 and
            // a disabled entry.
            ValsDefCabS = get_valor(Math.Min(MaxNumProt, ExisteCnx), Math.Min(MaxNumRele, ExisteTub), Math.Min(MaxNumIntr, ExisteQdr), Math.Min(MaxNumOpci, ExisteCir), Math.Min(MaxNumTran, ExisteCmd), Math.Min(MaxNumUnifi, ExistePar), Math.Min(MaxNumConect, ExistePav));

            // Cancel, or a short list, ends the command here, before families are loaded and
            // before any transaction.
            if (ValsDefCabS == null || ValsDefCabS.Count < 7) return Result.Succeeded;

            if (ValsDefCabS != null)
            {
                // OwnDefs is what gets saved. For an absent section Existe is -1, and any saved
                // value of 0 or more is greater, so asa.auj.ab() is stored in place of the
                // disabled entry's value; otherwise the dialog's value is stored.
                List<string> OwnDefs = new List<string>();
                if (MaxNumProt > ExisteCnx) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[0]);
                if (MaxNumRele > ExisteTub) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[1]);
                if (MaxNumIntr > ExisteQdr) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[2]);
                if (MaxNumOpci > ExisteCir) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[3]);
                if (MaxNumTran > ExisteCmd) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[4]);
                if (MaxNumUnifi > ExistePar) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[5]);
                if (MaxNumConect > ExistePav) OwnDefs.Add(asa.auj.ab());
                else OwnDefs.Add(ValsDefCabS[6]);

                // The MaxNum values used from here on come straight from the dialog, for present
                // and absent sections alike; an absent section has no blocks for its value to
                // gate.
                MaxNumProt = A.a.j(ValsDefCabS[0]);
                MaxNumRele = A.a.j(ValsDefCabS[1]);
                MaxNumIntr = A.a.j(ValsDefCabS[2]);
                MaxNumOpci = A.a.j(ValsDefCabS[3]);
                MaxNumTran = A.a.j(ValsDefCabS[4]);
                MaxNumUnifi = A.a.j(ValsDefCabS[5]);
                MaxNumConect = A.a.j(ValsDefCabS[6]);

               // OwnDefs goes back under the same key it was read from, so the next run starts
               // from these choices.
               A.a.b(A.a.B(true) + asa.auj.IY(), OwnDefs);
            }

            Transaction TriYaCre = null;

            // Ten fixed family names always join the list, and two more when the second option is
            // 1; each Contains check keeps a name from being added twice.
            if (!LstFamilias.Contains(asa.auj.Iy())) LstFamilias.Add(asa.auj.Iy());
            if (!LstFamilias.Contains(asa.auj.IZ())) LstFamilias.Add(asa.auj.IZ());
            if (!LstFamilias.Contains(asa.auj.Iz())) LstFamilias.Add(asa.auj.Iz());
            if (!LstFamilias.Contains(asa.auj.iA())) LstFamilias.Add(asa.auj.iA());
            if (!LstFamilias.Contains(asa.auj.ia())) LstFamilias.Add(asa.auj.ia());
            if (!LstFamilias.Contains(asa.auj.iB())) LstFamilias.Add(asa.auj.iB());
            if (!LstFamilias.Contains(asa.auj.ib())) LstFamilias.Add(asa.auj.ib());
            if (!LstFamilias.Contains(asa.auj.iC())) LstFamilias.Add(asa.auj.iC());
            if (!LstFamilias.Contains(asa.auj.ic())) LstFamilias.Add(asa.auj.ic());
            if (!LstFamilias.Contains(asa.auj.iD())) LstFamilias.Add(asa.auj.iD());
            if (MaxNumRele == 1)
            {
                if (!LstFamilias.Contains(asa.auj.id())) LstFamilias.Add(asa.auj.id());
                if (!LstFamilias.Contains(asa.auj.iE())) LstFamilias.Add(asa.auj.iE());
            }

            // All families are loaded in one transaction committed before layout and element
            // creation. The last argument is true when the IW or Iw option is 1 or a special run
            // was seen.
            TriYaCre = new Transaction(TheDoc);
            TriYaCre.Start(asa.auj.ie());
            A.a.A(LstFamilias, false, false, TriYaCre, (MaxNumOpci == 1 || MaxNumIntr == 1) | HayTiposEsp);
            TriYaCre.Commit();

            Ifile = File.OpenText(TheExportPath);

            // A.a.A with the two locations runs only when both the IN and In tags were found.
            if (LocXYZIni != null && LocXYZFin != null)
            {
                A.a.A(LocXYZIni, LocXYZFin, TheDoc);
            }

            // With layout rows and the seventh option at 1, each row is drawn in file order and
            // only the first call receives TheLevel; otherwise a single call uses the plan view
            // with AnchMaxPanel, DisComp and IdTex.
            if (LstDatsLayout.Count > 0 && MaxNumConect == 1)
            {
                for (int i = 0; i < LstDatsLayout.Count; i++)
                {
                    string NumCircuito = LstDatsLayout[i][0];
                    double ValA = A.a.J(LstDatsLayout[i][1]);
                    double AnchoCasillero = A.a.J(LstDatsLayout[i][2]);
                    int NumHileras = A.a.j(LstDatsLayout[i][3]);
                    if (i == 0) A.a.A(TheDoc, TheLevel, NumCircuito, ValA, AnchoCasillero, DisComp, NumHileras, false, null);
                    else A.a.A(TheDoc, NumCircuito, ValA, AnchoCasillero, DisComp, NumHileras, false, null);
                }
            }
            else
            {
                A.a.A(TheView as ViewPlan, AnchMaxPanel, DisComp, IdTex, false, null);
            }

            // Second scan: for each IW block only the first asa.auj.Ip() id is collected, then the
            // inner loop stops; the rest of that block falls to the outer else branch and is
            // skipped line by line.
            lin = Ifile.ReadLine();
            while (!Ifile.EndOfStream)
            {
                if (lin == asa.auj.IW())
                {
                    lin = Ifile.ReadLine();
                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                        {
                            int IdElemObj = int.Parse(lin.Substring(7));
                            LstIdRefPanels.Add(IdElemObj);
                            lin = Ifile.ReadLine();
                            break;
                        }
                        else
                        {
                            lin = Ifile.ReadLine();
                        }
                    }
                }
                else
                {
                    lin = Ifile.ReadLine();
                }
            }
            Ifile.Close();

            // Final pass, starting at the header again. A.a.B(asa.auj.iF()) is called here and
            // before each creating section, and A.a.B(asa.auj.F()) once the import ends.
            Ifile = File.OpenText(TheExportPath);
            lin = Ifile.ReadLine();
            A.a.B(asa.auj.iF());

            // EsElPanelDist is true only when the IW option is 1. While it is true only IP and IW
            // blocks are read: IP blocks create just the elements listed in LstIdRefPanels, and IW
            // blocks set voltages and distribution systems on them. At end of file the flag drops
            // and the file is reopened so every enabled section is processed in file order.
            bool EsElPanelDist = MaxNumIntr == 1;

            // UltimoElem carries the last element returned by one run block into the next run
            // creation, unless the next block resets it.
            Element UltimoElem = null;

            while (!Ifile.EndOfStream)
            {
                // Working values are reset on each turn of the loop; DatsAtt is shared by several
                // writes within one block, and each write sets v_type before use.
                string SisN = asa.auj.F();
                XYZ LocIni = null;
                XYZ LocFin = null;
                Element ElemCuadro = null;
                double TensSis = 127f;
                int TensSis_N = 2;
                int TipoSis = 1;
                int IdElemObj = -1;
                string CodSis = asa.auj.F();
                string CampTex = asa.auj.F();
                string NomParCod = asa.auj.F();
                string ValTexto = asa.auj.F();
                Element TheElement = null;
                resBuf DatsAtt = new resBuf();

                if (EsElPanelDist)
                {
                    // Panel pass, IP block: family, component, id, location and rotation are read,
                    // and the element is created only when its id is in LstIdRefPanels. The id
                    // goes into A.a.bdl and LstDiccElemObjs and is handed, as a v_type 1 value, to
                    // A.a.A with the key asa.auj.D(); a null creation result leaves it out of both
                    // maps.
                    if (lin == asa.auj.IP())
                    {
                        lin = Ifile.ReadLine();

                        SisN = asa.auj.F();
                        string NomComp = asa.auj.F();
                        int IdElemRef = -1;
                        double AngRot = 0f;

                        while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                        {
                            if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Iq())
                            {
                                SisN = lin.Substring(7);
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.@if())
                            {
                                NomComp = lin.Substring(7);
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                            {
                                IdElemRef = int.Parse(lin.Substring(7));
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IQ())
                            {
                                LocIni = A.a.C(lin.Substring(7), false);
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iG())
                            {
                                AngRot = A.a.J(lin.Substring(7));
                            }
                            lin = Ifile.ReadLine();
                        }

                        if (LstIdRefPanels.Contains(IdElemRef))
                        {
                            TheElement = A.a.A(SisN, NomComp, LocIni, AngRot, TheLevel, null, LstAvisos, true, true, true, null);
                            if (TheElement != null)
                            {
                                A.a.bdl.Add(IdElemRef, TheElement.Id);
                                LstDiccElemObjs.Add(IdElemRef, TheElement);
                                DatsAtt.v_type = 1;
                                DatsAtt.v1_i_yn = IdElemRef;
                                A.a.A(TheElement.Id, asa.auj.D(), DatsAtt, true);
                            }
                        }
                    }
                    else if (lin == asa.auj.IW())
                    {
                        // Panel pass, IW block: the asa.auj.Ip() id selects an element created
                        // above, asa.auj.ig() gives the voltage, asa.auj.iH() a code accepted only
                        // from 1 to 3, and asa.auj.ih() a type accepted only as 0 or 1.
                        // Out-of-range values keep the defaults of 127, 2 and 1, and an id with no
                        // element leaves ElemCuadro null so the block changes nothing.
                        lin = Ifile.ReadLine();

                        ElemCuadro = null;
                        TensSis = 127f;
                        IdElemObj = -1;
                        TensSis_N = 2;
                        TipoSis = 1;
                        while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                        {
                            if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                            {
                                int IdOrigen = int.Parse(lin.Substring(7));
                                if (LstDiccElemObjs.ContainsKey(IdOrigen))
                                {
                                    IdElemObj = IdOrigen;
                                    ElemCuadro = LstDiccElemObjs[IdOrigen];
                                }
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ig())
                            {
                                TensSis = A.a.J(lin.Substring(7));
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iH())
                            {
                                int CodTens = int.Parse(lin.Substring(7));
                                if (CodTens >= 1 && CodTens <= 3) TensSis_N = CodTens;
                            }
                            else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ih())
                            {
                                int TipoT = int.Parse(lin.Substring(7));
                                if (TipoT >= 0 && TipoT <= 1) TipoSis = TipoT;
                            }
                            lin = Ifile.ReadLine();
                        }

                        if (ElemCuadro != null)
                        {
                            // The first voltage and code recorded for an id win; a later block for
                            // the same id does not replace them.
                            if (IdElemObj >= 0 && !LstDiccValA.ContainsKey(IdElemObj)) LstDiccValA.Add(IdElemObj, TensSis);

                            if (IdElemObj >= 0 && !LstDiccConfTens.ContainsKey(IdElemObj)) LstDiccConfTens.Add(IdElemObj, TensSis_N);

                            // TensSis_2 is TensSis times the square root of three, snapped to 127,
                            // 220 or 380 when within 2. Example: 127 gives 219.97, snapped to 220;
                            // 220 gives 381.05, snapped to 380; 100 gives 173.2 and stays
                            // unsnapped.
                            double TensSis_1 = TensSis;
                            double TensSis_2 = TensSis * Math.Sqrt(3);
                            if (Math.Abs(TensSis_2 - 127) < 2) TensSis_2 = 127;
                            if (Math.Abs(TensSis_2 - 220) < 2) TensSis_2 = 220;
                            if (Math.Abs(TensSis_2 - 380) < 2) TensSis_2 = 380;

                            // Fun is the end of the type name: both values joined by fixed
                            // strings, then one text chosen by the code and one by the type. Codes
                            // 2 and 3 also switch TensSis_1 to the snapped TensSis_2; code 1 keeps
                            // TensSis.
                            string Fun = A.a.A(TensSis, false, 1, 0) + asa.auj.iI() + A.a.A(TensSis_2, false, 1, 0) + asa.auj.ii();
                            if (TensSis_N == 1) Fun += asa.auj.iJ();
                            if (TensSis_N == 2)
                            {
                                TensSis_1 = TensSis_2;
                                Fun += asa.auj.ij();
                            }
                            if (TensSis_N == 3)
                            {
                                TensSis_1 = TensSis_2;
                                Fun += asa.auj.iK();
                            }

                            if (TipoSis == 1) Fun += asa.auj.ik();
                            else Fun += asa.auj.iL();

                            // SisN_1 is a fixed-position key read back below with Substring: a
                            // prefix chosen by code and type, then A.a.A of the code (plus one
                            // when the type is 1), two three-character fields padded on the left
                            // with asa.auj.d() and each preceded by asa.auj.E(), then asa.auj.E()
                            // and Fun. The checks read index 4 as the wire count, 6 to 8 as the
                            // line-to-line value, 10 to 12 as the line-to-ground value and index
                            // 14 onward as the new type's name, so these lengths must stay as they
                            // are.
                            string SisN_1 = asa.auj.F();

                            if (TensSis_N == 3 && TipoSis > 0) SisN_1 = asa.auj.il();
                            else if (TensSis_N == 3) SisN_1 = asa.auj.iM();
                            else SisN_1 = asa.auj.im();

                            if (TipoSis > 0) SisN_1 += A.a.A(TensSis_N + 1, false, 1, 0);
                            else SisN_1 += A.a.A(TensSis_N, false, 1, 0);

                            string VallSistN = asa.auj.F();
                            // For code 1 the first field is asa.auj.iN() and the second TensSis;
                            // for codes 2 and 3 the first is the snapped TensSis_2 and the second
                            // TensSis.
                            if (TensSis_N == 1)
                            {
                                VallSistN = asa.auj.iN();
                                while (VallSistN.Length < 3)
                                    VallSistN = asa.auj.d() + VallSistN;

                                SisN_1 += asa.auj.E() + VallSistN;

                                VallSistN = A.a.A(TensSis, false, 1, 0);
                                while (VallSistN.Length < 3)
                                    VallSistN = asa.auj.d() + VallSistN;
                                SisN_1 += asa.auj.E() + VallSistN;
                            }
                            else
                            {
                                VallSistN = A.a.A(TensSis_2, false, 1, 0);
                                while (VallSistN.Length < 3)
                                    VallSistN = asa.auj.d() + VallSistN;
                                SisN_1 += asa.auj.E() + VallSistN;

                                VallSistN = A.a.A(TensSis, false, 1, 0);
                                while (VallSistN.Length < 3)
                                    VallSistN = asa.auj.d() + VallSistN;
                                SisN_1 += asa.auj.E() + VallSistN;
                            }

                            SisN_1 += asa.auj.E();

                            SisN_1 += Fun;

                            // The voltage (mode 0) and the code (mode 1) go to the element through
                            // A.a.A with the true flag; the voltage call's return replaces
                            // TensSis_1.
                            TensSis_1 = A.a.A(ElemCuadro.Id, true, TensSis_1, 0, asa.auj.F(), asa.auj.F(), -1);
                            int MostTens = Convert.ToInt32(A.a.A(ElemCuadro.Id, true, TensSis_N, 1, asa.auj.F(), asa.auj.F(), -1));

                            // Only elements that have the distribution-system parameter receive a
                            // system type; others keep just the values written above.
                            Parameter Pr = ElemCuadro.get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_SYSTEM);

                            if (Pr != null)
                            {
                                FilteredElementCollector Col = new FilteredElementCollector(TheDoc);
                                ICollection<Element> Coleccion = Col.OfClass(typeof(DistributionSysType)).ToElements();

                                if (Coleccion.Count > 0)
                                {
                                    // Every DistributionSysType is tested against SisN_1: phase
                                    // from the first character, wye or delta from the type for
                                    // three-phase keys, neither for single-phase keys, wire count
                                    // from index 4, and both voltages compared by A.a.A with 2. A
                                    // zero field rejects types that have a positive voltage of
                                    // that kind. The first match is kept, and a later match
                                    // replaces it when its name contains asa.auj.io() for type 1,
                                    // or lacks it for type 0.
                                    DistributionSysType SisMasComp = null;

                                    foreach (Element elem in Coleccion)
                                    {
                                        DistributionSysType TipoSis2 = elem as DistributionSysType;
                                        if (TipoSis2 != null)
                                        {
                                            bool EsComp = true;
                                            if (SisN_1.Substring(0, 1) == asa.auj.@in() && TipoSis2.ElectricalPhase != ElectricalPhase.Three) EsComp = false;
                                            if (SisN_1.Substring(0, 1) == asa.auj.iO() && TipoSis2.ElectricalPhase != ElectricalPhase.Single) EsComp = false;
                                            if (SisN_1.Substring(0, 1) == asa.auj.@in() && TipoSis > 0 && TipoSis2.ElectricalPhaseConfiguration != ElectricalPhaseConfiguration.Wye) EsComp = false;
                                            if (SisN_1.Substring(0, 1) == asa.auj.@in() && TipoSis <= 0 && TipoSis2.ElectricalPhaseConfiguration != ElectricalPhaseConfiguration.Delta) EsComp = false;
                                            if (SisN_1.Substring(0, 1) == asa.auj.iO())
                                            {
                                                if (TipoSis2.ElectricalPhaseConfiguration == ElectricalPhaseConfiguration.Wye || TipoSis2.ElectricalPhaseConfiguration == ElectricalPhaseConfiguration.Delta) EsComp = false;
                                            }
                                            if (A.a.j(SisN_1.Substring(4, 1)) != TipoSis2.NumWires) EsComp = false;
                                            if (A.a.j(SisN_1.Substring(6, 3)) == 0 && TipoSis2.VoltageLineToLine != null && TipoSis2.VoltageLineToLine.ActualValue > 0) EsComp = false;
                                            if (A.a.j(SisN_1.Substring(6, 3)) > 0) if (TipoSis2.VoltageLineToLine == null || !A.a.A(TipoSis2.VoltageLineToLine.ActualValue, A.a.j(SisN_1.Substring(6, 3)), 2)) EsComp = false;
                                            if (A.a.j(SisN_1.Substring(10, 3)) == 0 && TipoSis2.VoltageLineToGround != null && TipoSis2.VoltageLineToGround.ActualValue > 0) EsComp = false;
                                            if (A.a.j(SisN_1.Substring(10, 3)) > 0) if (TipoSis2.VoltageLineToGround == null || !A.a.A(TipoSis2.VoltageLineToGround.ActualValue, A.a.j(SisN_1.Substring(10, 3)), 2)) EsComp = false;
                                            if (EsComp && SisMasComp == null) SisMasComp = TipoSis2;
                                            else if (EsComp && TipoSis > 0)
                                            {
                                                if (!SisMasComp.Name.Contains(asa.auj.io()) && TipoSis2.Name.Contains(asa.auj.io())) SisMasComp = TipoSis2;
                                            }
                                            else if (EsComp && TipoSis <= 0)
                                            {
                                                if (SisMasComp.Name.Contains(asa.auj.io()) && !TipoSis2.Name.Contains(asa.auj.io())) SisMasComp = TipoSis2;
                                            }
                                        }
                                    }

                                    // One transaction covers both the optional new type and the
                                    // parameter set. With no match, the first type in the
                                    // collection is duplicated under the name from index 14, then
                                    // its phase, configuration and wire count are set from the
                                    // key.
                                    Transaction TriDupliSis = new Transaction(TheDoc);
                                    TriDupliSis.Start(asa.auj.iP());
                                    if (SisMasComp == null)
                                    {
                                        DistributionSysType NewTipoSis = Coleccion.ElementAt(0) as DistributionSysType;
                                        NewTipoSis = NewTipoSis.Duplicate(SisN_1.Substring(14)) as DistributionSysType;
                                        if (SisN_1.Substring(0, 1) == asa.auj.@in()) NewTipoSis.ElectricalPhase = ElectricalPhase.Three;
                                        else NewTipoSis.ElectricalPhase = ElectricalPhase.Single;
                                        if (SisN_1.Substring(0, 1) != asa.auj.@in()) NewTipoSis.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Undefined;
                                        else if (SisN_1.Substring(2, 1) == asa.auj.ip()) NewTipoSis.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Wye;
                                        else NewTipoSis.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Delta;
                                        NewTipoSis.NumWires = A.a.j(SisN_1.Substring(4, 1));

                                        // Voltage types are created for the key's nonzero fields
                                        // when no existing type's value, formatted by A.a.A,
                                        // equals the three-character text. Each copies the first
                                        // VoltageType, is named value plus asa.auj.af(), and gets
                                        // a range of 0.914 and 1.045 times the value, each rounded
                                        // by Convert.ToInt32. Example: 220 gives 220, 201 and 230,
                                        // since 229.9 rounds up.
                                        FilteredElementCollector ColTen = new FilteredElementCollector(TheDoc);
                                        Coleccion = ColTen.OfClass(typeof(VoltageType)).ToElements();
                                        List<string> ListaCre = new List<string>();
                                        if (A.a.j(SisN_1.Substring(10, 3)) > 0) ListaCre.Add(SisN_1.Substring(10, 3));
                                        if (A.a.j(SisN_1.Substring(6, 3)) > 0) ListaCre.Add(SisN_1.Substring(6, 3));
                                        foreach (Element elem in Coleccion)
                                        {
                                            VoltageType BasTen = elem as VoltageType;
                                            if (BasTen != null)
                                            {
                                                string Rec = A.a.A(BasTen.ActualValue, false, 1, 0);
                                                if (ListaCre.Contains(Rec)) ListaCre.Remove(Rec);
                                            }
                                        }
                                        if (ListaCre.Count > 0)
                                        {
                                            while (ListaCre.Count > 0)
                                            {
                                                VoltageType NewTenRef = (Coleccion.ElementAt(0) as VoltageType).Duplicate(ListaCre[0] + asa.auj.af()) as VoltageType;
                                                double TenVapp = A.a.J(ListaCre[0]);
                                                double TenVmin = Convert.ToInt32(A.a.J(ListaCre[0]) * 0.914);
                                                double TenVmax = Convert.ToInt32(A.a.J(ListaCre[0]) * 1.045);
                                                NewTenRef.SetVoltageValue(TenVapp, TenVmin, TenVmax);
                                                ListaCre.RemoveAt(0);
                                            }
                                        }

                                        // The collection is read again so the new types are
                                        // included; the first type within 0.1 of each field is
                                        // assigned. A zero line-to-ground field leaves the copied
                                        // value in place, while a zero or unmatched line-to-line
                                        // field clears it.
                                        FilteredElementCollector Col2 = new FilteredElementCollector(TheDoc);
                                        Coleccion = Col2.OfClass(typeof(VoltageType)).ToElements();

                                        VoltageType TenEnc = null;

                                        foreach (Element elem in Coleccion)
                                        {
                                            VoltageType Ten = elem as VoltageType;
                                            if (Ten != null && A.a.A(Ten.ActualValue, A.a.J(SisN_1.Substring(10, 3)), 0.1))
                                            {
                                                TenEnc = Ten;
                                                break;
                                            }
                                        }

                                        if (A.a.j(SisN_1.Substring(10, 3)) == 0) TenEnc = null;

                                        if (TenEnc != null)
                                        {
                                            NewTipoSis.VoltageLineToGround = TenEnc;
                                        }

                                        TenEnc = null;

                                        foreach (Element elem in Coleccion)
                                        {
                                            VoltageType Ten = elem as VoltageType;
                                            if (Ten != null && A.a.A(Ten.ActualValue, A.a.J(SisN_1.Substring(6, 3)), 0.1))
                                            {
                                                TenEnc = Ten;
                                                break;
                                            }
                                        }

                                        if (A.a.j(SisN_1.Substring(6, 3)) == 0) TenEnc = null;

                                        if (TenEnc != null)
                                        {
                                            NewTipoSis.VoltageLineToLine = TenEnc;
                                        }
                                        else if (NewTipoSis.VoltageLineToLine != null)
                                        {
                                            NewTipoSis.VoltageLineToLine = null;
                                        }

                                        SisMasComp = NewTipoSis;
                                    }
                                    // The parameter is set only when the chosen type is still
                                    // valid; the commit closes the transaction in either case.
                                    if (SisMasComp != null && SisMasComp.IsValidObject)
                                    {
                                        Pr.Set(SisMasComp.Id);
                                    }
                                    TriDupliSis.Commit();
                                }
                            }
                        }
                    }
                    else
                    {
                        lin = Ifile.ReadLine();
                    }
                }
                else if (lin == asa.auj.IP() && MaxNumProt == 1)
                {
                    // Main IP handler, active when the first option is 1. Sub-tags fill the
                    // entry's data; an asa.auj.iZ() line inside the block closes one entry,
                    // creating or reusing the element and writing that entry's values, after which
                    // those values reset so the next entry starts clean.
                    A.a.B(asa.auj.iF());
                    lin = Ifile.ReadLine();

                    SisN = asa.auj.F();
                    string NomComp = asa.auj.F();
                    string NomGrupo = asa.auj.F();
                    ValTexto = asa.auj.F();
                    NomParCod = asa.auj.F();
                    CodSis = asa.auj.F();
                    CampTex = asa.auj.F();

                    int IdElemRef = -1;
                    double AngRot = 0f;
                    double AngPend = 0f;
                    int Sentido = 0;
                    string SisTubo = asa.auj.F();
                    int AnchoTubo = 0;
                    int AltoTubo = 0;
                    int DiamTubo = 0;
                    double ValCod2 = 0f;
                    double ValCod3 = 0f;
                    string NomParCod4 = asa.auj.F();
                    double ValCod4 = 0f;
                    // LstContGrupos counts entries per group name within this block only, giving
                    // each an order number: the first entry of a group gets 0, the next 1, and so
                    // on.
                    Dictionary<string, int> LstContGrupos = new Dictionary<string, int>();
                    List<string> LstParAncho = new List<string>();
                    List<string> LstParAlto = new List<string>();
                    List<string> LstMedidas = new List<string>();

                    TheElement = null;

                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Iq())
                        {
                            SisN = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.@if())
                        {
                            NomComp = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                        {
                            IdElemRef = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IQ())
                        {
                            LocIni = A.a.C(lin.Substring(7), false);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iG())
                        {
                            AngRot = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iQ())
                        {
                            Sentido = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iq())
                        {
                            AngPend = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iR())
                        {
                            SisTubo = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.It())
                        {
                            AnchoTubo = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ir())
                        {
                            AltoTubo = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iS())
                        {
                            DiamTubo = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.@is())
                        {
                            ValCod2 = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iT())
                        {
                            ValCod3 = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.it())
                        {
                            NomParCod4 = lin.Substring(9);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iU())
                        {
                            ValCod4 = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.iu())
                        {
                            // The tag's own text is not used; whenever it occurs, NomParCod is
                            // taken from A.a.b(asa.auj.iV()).
                            NomParCod = A.a.b(asa.auj.iV());
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iv())
                        {
                            CodSis = lin.Substring(7);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.iW())
                        {
                            ValTexto = lin.Substring(9);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iw())
                        {
                            NomGrupo = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iX())
                        {
                            CampTex = lin.Substring(7);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.ix())
                        {
                            // Width and height parameter names arrive one line each and are split
                            // by A.a.bdn on asa.auj.ap(); measurements arrive one per line and
                            // keep their order.
                            LstParAncho = A.a.bdn(lin.Substring(9), asa.auj.ap());
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.iY())
                        {
                            LstParAlto = A.a.bdn(lin.Substring(9), asa.auj.ap());
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iy())
                        {
                            LstMedidas.Add(lin.Substring(7));
                        }
                        else if (lin == asa.auj.iZ())
                        {
                            // Entry close: an id in A.a.bdl, that is an element from the panel
                            // pass, is reused and nothing is written for it; otherwise the element
                            // is created at the first entry only, and each entry writes its own
                            // values to it with its group order.
                            if (A.a.bdl.ContainsKey(IdElemRef))
                            {
                                ElementId IdExist = A.a.bdl[IdElemRef];
                                TheElement = TheDoc.GetElement(IdExist);
                            }
                            else
                            {
                                if (TheElement == null)
                                {
                                    try
                                    {
                                        // A creation failure becomes a warning in LstAvisos
                                        // instead of stopping the import; the values below are
                                        // then skipped because TheElement stays null.
                                        TheElement = A.a.A(SisN, NomComp, LocIni, AngRot, TheLevel, null, LstAvisos, true, true, true, null);
                                    }
                                    catch (Exception)
                                    {
                                        A.a.A(asa.auj.iz(), asa.auj.JA(), LstAvisos);
                                    }
                                }
                                int NumOrden = 0;
                                if (NomGrupo != asa.auj.F() && LstContGrupos.ContainsKey(NomGrupo))
                                {
                                    NumOrden = LstContGrupos[NomGrupo] + 1;
                                    LstContGrupos.Remove(NomGrupo);
                                    LstContGrupos.Add(NomGrupo, NumOrden);
                                }
                                else if (!LstContGrupos.ContainsKey(NomGrupo))
                                {
                                    LstContGrupos.Add(NomGrupo, NumOrden);
                                }
                                // Each numeric code goes to A.a.A only when positive, with its own
                                // mode number: 2, 4 and 3, the fourth also carrying its parameter
                                // name. Text uses mode 5.
                                if (TheElement != null && ValCod2 > 0) A.a.A(TheElement.Id, true, ValCod2, 2, asa.auj.F(), NomGrupo, NumOrden);
                                if (TheElement != null && ValCod4 > 0) A.a.A(TheElement.Id, true, ValCod4, 4, NomParCod4, NomGrupo, NumOrden);
                                if (TheElement != null && ValCod3 > 0) A.a.A(TheElement.Id, true, ValCod3, 3, asa.auj.F(), NomGrupo, NumOrden);
                                if (TheElement != null && CodSis != asa.auj.F() && NomParCod != asa.auj.F() && CampTex != asa.auj.F())
                                {
                                    resBuf DatsCod = new resBuf();
                                    DatsCod.v_type = 3;
                                    DatsCod.v3_s = CodSis;
                                    // The index for coded text is what A.a.j gives for the part of
                                    // CampTex before asa.auj.Dv(); a missing separator, a
                                    // separator at the start or a non-positive number skips the
                                    // write.
                                    int IdenVal = CampTex.IndexOf(asa.auj.Dv());
                                    if (IdenVal > 0) IdenVal = A.a.j(CampTex.Substring(0, IdenVal));
                                    if (IdenVal > 0) A.a.A(TheElement.Id, true, DatsCod, -2, NomParCod, NomGrupo, IdenVal);
                                }
                                if (TheElement != null && ValTexto != asa.auj.F())
                                {
                                    resBuf DatsTex = new resBuf();
                                    DatsTex.v_type = 3;
                                    DatsTex.v3_s = ValTexto;
                                    A.a.A(TheElement.Id, true, DatsTex, 5, asa.auj.F(), NomGrupo, NumOrden);
                                }
                                DatsAtt.v_type = 1;
                                DatsAtt.v1_i_yn = IdElemRef;
                                if (TheElement != null) A.a.A(TheElement.Id, asa.auj.D(), DatsAtt, true);
                                NomGrupo = asa.auj.F();
                                NomParCod4 = asa.auj.F();
                                ValTexto = asa.auj.F();
                                NomParCod = asa.auj.F();
                                CodSis = asa.auj.F();
                                ValCod2 = 0f;
                                ValCod3 = 0f;
                                ValCod4 = 0f;
                            }
                        }
                        lin = Ifile.ReadLine();
                    }

                    // Block end with no element yet: an element from A.a.bdl is reused, or a new
                    // one is built. When the block describes a sloped run, a fitting is made by
                    // drawing two runs at a far point, keeping only the fitting and moving it to
                    // LocIni; otherwise, or when no fitting results, the component is placed
                    // normally.
                    if (IdElemRef >= 0 && TheElement == null)
                    {
                        if (A.a.bdl.ContainsKey(IdElemRef))
                        {
                            ElementId IdExist = A.a.bdl[IdElemRef];
                            TheElement = TheDoc.GetElement(IdExist);
                        }
                        else
                        {
                            try
                            {
                                // Sentido > 0 already implies Sentido != 0, so only a positive
                                // direction qualifies.
                                if (AngPend != 0 && Sentido != 0 && SisTubo != asa.auj.F() && Sentido > 0)
                                {
                                    // && binds tighter than ||: a diameter alone qualifies, and so
                                    // do a width and a height together.
                                    if (DiamTubo > 0 || AnchoTubo > 0 && AltoTubo > 0)
                                    {
                                        // PtoBase lies 500 below the lowest X and Y seen so far
                                        // and then goes through A.a.A, so the temporary runs are
                                        // drawn away from the selected elements and the file's
                                        // start point. Sentido 1 negates the Z that the end point
                                        // receives.
                                        XYZ PtoBase = new XYZ(MinX - 500d, MinY - 500d, 0d);
                                        PtoBase = A.a.A(PtoBase);
                                        double Signo = 1d;
                                        if (Sentido == 1) Signo = -1d;
                                        // AngDir is the rotation plus a right angle, turned by a
                                        // further half turn when AngPend is below the fixed
                                        // threshold. PtoIni comes from A.a.A with PtoBase, AngDir
                                        // and 2000; PtoFin from A.a.A with the origin, AngPend and
                                        // 2000, then keeps the X and Y of a point made from
                                        // PtoBase in the opposite direction with PtoFin.X and
                                        // takes PtoFin.Y times Signo as its Z.
                                        double AngDir = AngRot + Math.PI / 2;
                                        if (AngPend < 1.5393804002589986) AngDir += Math.PI;
                                        XYZ PtoIni = A.a.A(PtoBase, AngDir, 2000d);
                                        XYZ PtoFin = A.a.A(XYZ.Zero, AngPend, 2000d);
                                        XYZ PtoPlano = A.a.A(PtoBase, AngDir + Math.PI, PtoFin.X);
                                        PtoFin = new XYZ(PtoPlano.X, PtoPlano.Y, PtoFin.Y * Signo);
                                        List<Element> LstBorrar = new List<Element>();
                                        // Round runs pass the diameter, rectangular ones width and
                                        // height. The first call builds a run to PtoBase and the
                                        // second continues from it to PtoFin; from the second
                                        // result the conduit or cable tray fitting becomes
                                        // TheElement and every other piece, with the first run,
                                        // goes to LstBorrar.
                                        if (DiamTubo > 0)
                                        {
                                            List<Element> LstTramos = A.a.A(SisTubo, DiamTubo.ToString(), null, null, PtoIni, PtoBase, 0d, false, TheLevel, null, null, asa.auj.Ja(), LstAvisos, null);
                                            if (LstTramos != null && LstTramos.Count > 0)
                                            {
                                                LstBorrar.Add(LstTramos[0]);
                                                LstTramos = A.a.A(SisTubo, DiamTubo.ToString(), LstTramos[0], null, PtoBase, PtoFin, 0d, false, TheLevel, null, null, asa.auj.Ja(), LstAvisos, null);
                                                if (LstTramos != null && LstTramos.Count > 0)
                                                {
                                                    foreach (Element Tramo in LstTramos)
                                                    {
                                                        if (Tramo.Category.Id.Value == (long)BuiltInCategory.OST_ConduitFitting) TheElement = Tramo;
                                                        else LstBorrar.Add(Tramo);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            List<Element> LstTramos = A.a.A(SisTubo, AnchoTubo.ToString(), AltoTubo.ToString(), null, null, PtoIni, PtoBase, 0d, false, TheLevel, null, null, asa.auj.Ja(), LstAvisos, null);
                                            if (LstTramos != null && LstTramos.Count > 0)
                                            {
                                                LstBorrar.Add(LstTramos[0]);
                                                LstTramos = A.a.A(SisTubo, AnchoTubo.ToString(), AltoTubo.ToString(), LstTramos[0], null, PtoBase, PtoFin, 0d, false, TheLevel, null, null, asa.auj.Ja(), LstAvisos, null);
                                                if (LstTramos != null && LstTramos.Count > 0)
                                                {
                                                    foreach (Element Tramo in LstTramos)
                                                    {
                                                        if (Tramo.Category.Id.Value == (long)BuiltInCategory.OST_CableTrayFitting) TheElement = Tramo;
                                                        else LstBorrar.Add(Tramo);
                                                    }
                                                }
                                            }
                                        }
                                        // Deleting the temporary pieces and moving the fitting by
                                        // LocIni - PtoBase, through A.a.bdn, share one
                                        // transaction. Any exception is swallowed; the uncommitted
                                        // transaction is then rolled back when disposed, while
                                        // TheElement keeps the fitting found.
                                        try
                                        {
                                            using (Transaction Yai = new Transaction(TheDoc))
                                            {
                                                Yai.Start(asa.auj.JB());
                                                if (LstBorrar != null && LstBorrar.Count > 0)
                                                {
                                                    foreach (Element ElBor in LstBorrar)
                                                    {
                                                        TheDoc.Delete(ElBor.Id);
                                                    }
                                                }
                                                if (TheElement != null)
                                                {
                                                    ElementTransformUtils.MoveElement(TheDoc, TheElement.Id, A.a.bdn(LocIni - PtoBase));
                                                }
                                                Yai.Commit();
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                // When no fitting was kept, the component is placed as a normal
                                // instance; a failure of any step in this try becomes a warning.
                                if (TheElement == null)
                                {
                                    TheElement = A.a.A(SisN, NomComp, LocIni, AngRot, TheLevel, null, LstAvisos, true, true, true, null);
                                }
                            }
                            catch (Exception)
                            {
                                A.a.A(asa.auj.iz(), asa.auj.JA(), LstAvisos);
                            }

                            int NumOrdenFin = 0;
                            if (NomGrupo != asa.auj.F() && LstContGrupos.ContainsKey(NomGrupo))
                            {
                                NumOrdenFin = LstContGrupos[NomGrupo] + 1;
                                LstContGrupos.Remove(NomGrupo);
                                LstContGrupos.Add(NomGrupo, NumOrdenFin);
                            }
                            else
                            {
                                LstContGrupos.Add(NomGrupo, NumOrdenFin);
                            }
                            // Warns when LocIni has a nonzero Z that differs by more than 10 from
                            // what A.a.b gives for the element's A.a.A value.
                            if (TheElement != null && LocIni.Z != 0 && Math.Abs(A.a.b(A.a.A(TheElement.Id, false, 0d, false)) - LocIni.Z) > 10)
                            {
                                A.a.A(asa.auj.ak(), asa.auj.Jb() + SisN + asa.auj.CF() + NomComp, LstAvisos);
                            }
                            if (TheElement != null && ValCod2 > 0) A.a.A(TheElement.Id, true, ValCod2, 2, asa.auj.F(), NomGrupo, NumOrdenFin);
                            if (TheElement != null && ValCod4 > 0) A.a.A(TheElement.Id, true, ValCod4, 4, NomParCod4, NomGrupo, NumOrdenFin);
                            if (TheElement != null && ValCod3 > 0) A.a.A(TheElement.Id, true, ValCod3, 3, asa.auj.F(), NomGrupo, NumOrdenFin);
                            // Unlike an entry close, the block end writes coded text without a
                            // CampTex index, with mode -1 and the group order.
                            if (TheElement != null && CodSis != asa.auj.F() && NomParCod != asa.auj.F())
                            {
                                resBuf DatsCod = new resBuf();
                                DatsCod.v_type = 3;
                                DatsCod.v3_s = CodSis;
                                A.a.A(TheElement.Id, true, DatsCod, -1, NomParCod, NomGrupo, NumOrdenFin);
                            }
                            if (TheElement != null && ValTexto != asa.auj.F())
                            {
                                resBuf DatsTex = new resBuf();
                                DatsTex.v_type = 3;
                                DatsTex.v3_s = ValTexto;
                                A.a.A(TheElement.Id, true, DatsTex, 5, asa.auj.F(), NomGrupo, NumOrdenFin);
                            }
                            DatsAtt.v_type = 1;
                            DatsAtt.v1_i_yn = IdElemRef;
                            if (TheElement != null) A.a.A(TheElement.Id, asa.auj.D(), DatsAtt, true);

                            // Keeps only measurements of the form first, asa.auj.E(), second, with
                            // text on both sides and both values positive per A.a.J. The loop runs
                            // backwards so RemoveAt does not shift entries still to be checked.
                            if (LstMedidas.Count > 0)
                            {
                                for (int Pos = LstMedidas.Count - 1; Pos >= 0; Pos--)
                                {
                                    int PosSep = LstMedidas[Pos].IndexOf(asa.auj.E());
                                    if (PosSep < 1 || PosSep >= LstMedidas[Pos].Length - 1 || A.a.J(LstMedidas[Pos].Substring(0, PosSep).Trim()) <= 0 || A.a.J(LstMedidas[Pos].Substring(PosSep + 1).Trim()) <= 0) LstMedidas.RemoveAt(Pos);
                                }
                            }

                            // Runs as many steps as the longest of the three lists. Each step
                            // takes the next measurement, staying on the last one once the list
                            // runs out, sets the next width parameter to the second value and the
                            // next height parameter to the first. Only writable double parameters
                            // are set, and a read-back that A.a.A accepts marks HayAjuste.
                            if (TheElement != null && LstParAncho.Count > 0 && LstParAlto.Count > 0 && LstMedidas.Count > 0)
                            {
                                int NumPasos = Math.Max(LstParAncho.Count, LstParAlto.Count);
                                NumPasos = Math.Max(NumPasos, LstMedidas.Count);
                                bool Ajustando = false;
                                try
                                {
                                    using (Transaction Yai = new Transaction(TheDoc))
                                    {
                                        Yai.Start(asa.auj.JC());
                                        bool HayAjuste = false;
                                        int IdxMed = 0;
                                        int IdxAncho = 0;
                                        int IdxAlto = 0;
                                        for (int Paso = 0; Paso < NumPasos; Paso++)
                                        {
                                            int PosSep = LstMedidas[IdxMed].IndexOf(asa.auj.E());
                                            double Med1 = A.a.C(A.a.J(LstMedidas[IdxMed].Substring(0, PosSep).Trim()));
                                            double Med2 = A.a.C(A.a.J(LstMedidas[IdxMed].Substring(PosSep + 1).Trim()));
                                            if (IdxMed + 1 < LstMedidas.Count) IdxMed++;

                                            Parameter ParMed = null;
                                            bool Vuelta = false;
                                            // The name search moves forward and wraps to the start
                                            // once when it reaches the end with nothing found.
                                            // Example: names p and q with only q present: step one
                                            // tries p, then q, finds q and leaves the index past
                                            // the end, so later steps find no width parameter.
                                            // With neither present both are tried, wrapped to,
                                            // tried again, and the search ends with null.
                                            while (ParMed == null && IdxAncho < LstParAncho.Count)
                                            {
                                                ParMed = TheElement.LookupParameter(LstParAncho[IdxAncho]);
                                                if (IdxAncho + 1 < LstParAncho.Count) IdxAncho++;
                                                else if (IdxAncho + 1 == LstParAncho.Count && !Vuelta && ParMed == null)
                                                {
                                                    IdxAncho = 0;
                                                    Vuelta = true;
                                                }
                                                else IdxAncho++;
                                            }
                                            if (ParMed != null && !ParMed.IsReadOnly && ParMed.StorageType == StorageType.Double)
                                            {
                                                ParMed.Set(Med2);
                                                if (A.a.A(ParMed.AsDouble(), Med2, A.a.C(1d))) HayAjuste = true;
                                            }

                                            ParMed = null;
                                            Vuelta = false;
                                            while (ParMed == null && IdxAlto < LstParAlto.Count)
                                            {
                                                ParMed = TheElement.LookupParameter(LstParAlto[IdxAlto]);
                                                if (IdxAlto + 1 < LstParAlto.Count) IdxAlto++;
                                                else if (IdxAlto + 1 == LstParAlto.Count && !Vuelta && ParMed == null)
                                                {
                                                    IdxAlto = 0;
                                                    Vuelta = true;
                                                }
                                                else IdxAlto++;
                                            }
                                            if (ParMed != null && !ParMed.IsReadOnly && ParMed.StorageType == StorageType.Double)
                                            {
                                                ParMed.Set(Med1);
                                                if (A.a.A(ParMed.AsDouble(), Med1, A.a.C(1d))) HayAjuste = true;
                                            }
                                        }

                                        // When no parameter took a value, rectangular connectors
                                        // are resized instead: repeatedly the largest remaining
                                        // one, by width, or by height when widths are within a
                                        // tenth of Tolera, gets the next measurement as width and
                                        // height and leaves the set.
                                        if (!HayAjuste)
                                        {
                                            List<Connector> LstConAj = A.a.d(TheElement, false);
                                            if (LstConAj != null && LstConAj.Count > 0)
                                            {
                                                Dictionary<Connector, List<double>> LstDimsCon = new Dictionary<Connector, List<double>>();
                                                foreach (Connector Con in LstConAj)
                                                {
                                                    if (Con.Shape == ConnectorProfileType.Rectangular)
                                                    {
                                                        LstDimsCon.Add(Con, new List<double>() { Con.Width, Con.Height });
                                                    }
                                                }
                                                IdxMed = 0;
                                                while (LstDimsCon.Count > 0)
                                                {
                                                    int PosMayor = 0;
                                                    double Tolera = A.a.C(1d);
                                                    for (int Pos = 0; Pos < LstDimsCon.Count; Pos++)
                                                    {
                                                        List<double> DimsAct = LstDimsCon.ElementAt(Pos).Value;
                                                        List<double> DimsMayor = LstDimsCon.ElementAt(PosMayor).Value;
                                                        if (DimsAct[0] > DimsMayor[0] + Tolera || (A.a.A(DimsAct[0], DimsMayor[0], Tolera * 0.1) && DimsAct[1] > DimsMayor[1] + Tolera)) PosMayor = Pos;
                                                    }
                                                    int PosSep = LstMedidas[IdxMed].IndexOf(asa.auj.E());
                                                    double NuevoAncho = A.a.C(A.a.J(LstMedidas[IdxMed].Substring(0, PosSep).Trim()));
                                                    double NuevoAlto = A.a.C(A.a.J(LstMedidas[IdxMed].Substring(PosSep + 1).Trim()));
                                                    Connector ConMayor = LstDimsCon.ElementAt(PosMayor).Key;
                                                    // Ajustando is true only while a connector size is
                                                    // being assigned, so an exception there adds no
                                                    // warning while any other exception in this
                                                    // transaction adds one. Either way the uncommitted
                                                    // transaction is rolled back when the using block
                                                    // disposes it.
                                                    Ajustando = true;
                                                    ConMayor.Width = NuevoAncho;
                                                    ConMayor.Height = NuevoAlto;
                                                    Ajustando = false;
                                                    if (IdxMed < LstMedidas.Count - 1) IdxMed++;
                                                    LstDimsCon.Remove(ConMayor);
                                                }
                                            }
                                        }
                                        Yai.Commit();
                                    }
                                }
                                catch
                                {
                                    if (!Ajustando) A.a.A(asa.auj.ak(), asa.auj.Jc() + SisN + asa.auj.CF() + NomComp, LstAvisos);
                                }
                            }
                            else if (TheElement != null && DiamTubo > 0)
                            {
                                // Round variant: the diameter goes to the parameter named by
                                // asa.auj.JD(), and when that does not take, every round connector
                                // gets half of it as radius. As all get the same radius, the
                                // largest-first order does not change the result.
                                double DiamVal = A.a.C(DiamTubo * 1d);
                                bool Ajustando = false;
                                try
                                {
                                    using (Transaction Yai = new Transaction(TheDoc))
                                    {
                                        Yai.Start(asa.auj.JC());
                                        bool HayAjuste = false;
                                        Parameter ParDiam = TheElement.LookupParameter(asa.auj.JD());
                                        if (ParDiam != null && !ParDiam.IsReadOnly && ParDiam.StorageType == StorageType.Double)
                                        {
                                            ParDiam.Set(DiamVal);
                                            if (A.a.A(ParDiam.AsDouble(), DiamVal, A.a.C(1d))) HayAjuste = true;
                                        }
                                        if (!HayAjuste)
                                        {
                                            List<Connector> LstConAj = A.a.d(TheElement, false);
                                            if (LstConAj != null && LstConAj.Count > 0)
                                            {
                                                Dictionary<Connector, List<double>> LstDimsCon = new Dictionary<Connector, List<double>>();
                                                foreach (Connector Con in LstConAj)
                                                {
                                                    if (Con.Shape == ConnectorProfileType.Round)
                                                    {
                                                        LstDimsCon.Add(Con, new List<double>() { Con.Radius * 2d });
                                                    }
                                                }
                                                while (LstDimsCon.Count > 0)
                                                {
                                                    int PosMayor = 0;
                                                    double Tolera = A.a.C(1d);
                                                    for (int Pos = 0; Pos < LstDimsCon.Count; Pos++)
                                                    {
                                                        if (LstDimsCon.ElementAt(Pos).Value[0] > LstDimsCon.ElementAt(PosMayor).Value[0] + Tolera) PosMayor = Pos;
                                                    }
                                                    Connector ConMayor = LstDimsCon.ElementAt(PosMayor).Key;
                                                    Ajustando = true;
                                                    ConMayor.Radius = DiamVal * 0.5;
                                                    Ajustando = false;
                                                    LstDimsCon.Remove(ConMayor);
                                                }
                                            }
                                        }
                                        Yai.Commit();
                                    }
                                }
                                catch
                                {
                                    if (!Ajustando) A.a.A(asa.auj.ak(), asa.auj.Jc() + SisN + asa.auj.CF() + NomComp, LstAvisos);
                                }
                            }
                        }
                    }

                    // The element, created or reused, is kept under its id for later sections; an
                    // id already present keeps its first element.
                    if (TheElement != null && !LstDiccElemObjs.ContainsKey(IdElemRef)) LstDiccElemObjs.Add(IdElemRef, TheElement);
                }
                else if (lin == asa.auj.Ir() && MaxNumRele == 1)
                {
                    // Run handler, active when the second option is 1. The block gives a family, a
                    // marker or a spec and serial pair, end ids, explicit end points, transit
                    // values and extra parameter lines. An end id resolves to a created element
                    // first and to an IP point second; an explicit end point tag replaces the
                    // point it holds.
                    A.a.B(asa.auj.iF());
                    lin = Ifile.ReadLine();

                    SisN = asa.auj.F();
                    string MarcaSis = asa.auj.F();
                    string EspecifSis = asa.auj.F();
                    string NumSerieSis = asa.auj.F();
                    string TransISA = asa.auj.F();
                    string KAdicBot = asa.auj.F();
                    string KRedRat = asa.auj.F();
                    string KRed = asa.auj.F();

                    List<string> LstAccS = new List<string>();
                    List<string> LstAccSFer = new List<string>();

                    Element ElemIni = null;
                    Element ElemFin = null;
                    int IdIni = -1;
                    int IdFin = -1;
                    LocIni = null;
                    LocFin = null;
                    bool BOInmUsado = false;
                    bool BOAutUsado = false;
                    double TTransISA = 0f;

                    while (!Ifile.EndOfStream && lin.Length >= 2 && (lin.Substring(0, 2) == asa.auj.IR() || (lin.Length > 8 && lin.Substring(0, 2) == asa.auj.Iu() && lin.Substring(7, 1) == asa.auj.bT())))
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Iq())
                        {
                            SisN = lin.Substring(7);
                        }
                        else if (lin.Length > 8 && lin.Substring(0, 2) == asa.auj.Iu() && lin.Substring(7, 1) == asa.auj.bT())
                        {
                            // Lines of the asa.auj.Iu() form are kept from index 1 in LstAccSFer
                            // and passed to the run creator.
                            LstAccSFer.Add(lin.Substring(1));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iS())
                        {
                            MarcaSis = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.It())
                        {
                            EspecifSis = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ir())
                        {
                            NumSerieSis = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IS())
                        {
                            int IdOrigen = int.Parse(lin.Substring(7));
                            if (LstDiccElemObjs.ContainsKey(IdOrigen))
                            {
                                IdIni = IdOrigen;
                                ElemIni = LstDiccElemObjs[IdOrigen];
                            }
                            else if (LstFicsXYZ.ContainsKey(IdOrigen))
                            {
                                LocIni = LstFicsXYZ[IdOrigen];
                            }
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Is())
                        {
                            int IdOrigen = int.Parse(lin.Substring(7));
                            if (LstDiccElemObjs.ContainsKey(IdOrigen))
                            {
                                IdFin = IdOrigen;
                                ElemFin = LstDiccElemObjs[IdOrigen];
                            }
                            else if (LstFicsXYZ.ContainsKey(IdOrigen))
                            {
                                LocFin = LstFicsXYZ[IdOrigen];
                            }
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jd())
                        {
                            LocIni = A.a.C(lin.Substring(7), false);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JE())
                        {
                            LocFin = A.a.C(lin.Substring(7), false);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IT())
                        {
                            // This tag both stores the transit value and sets BOAutUsado for the
                            // creator.
                            TTransISA = A.a.J(lin.Substring(7));
                            BOAutUsado = true;
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Je())
                        {
                            TransISA = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JF())
                        {
                            KAdicBot = KAdicBot + asa.auj.ap() + lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jf())
                        {
                            LstAccS.Add(lin.Substring(7));
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.JG())
                        {
                            KRedRat = lin.Substring(9);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jg())
                        {
                            KRed = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 8) == asa.auj.JH())
                        {
                            // BOInmUsado keeps UltimoElem from the previous run block instead of
                            // clearing it.
                            BOInmUsado = true;
                        }
                        lin = Ifile.ReadLine();
                    }

                    // Both ends need an element or a point; otherwise the block creates nothing.
                    if ((ElemIni != null || LocIni != null) && (ElemFin != null || LocFin != null))
                    {
                        // LstEl gathers the start's neighbours and LstTrans the end's, from
                        // LstConns, leaving out the other end's element and any whose A.a.D value
                        // equals the cable tray or conduit fitting category; empty lists become
                        // null for the creator.
                        List<Element> LstEl = new List<Element>();
                        List<Element> LstTrans = new List<Element>();
                        if (IdIni >= 0 && LstConns.ContainsKey(IdIni))
                        {
                            foreach (int IdC in LstConns[IdIni])
                            {
                                if (LstDiccElemObjs.ContainsKey(IdC))
                                {
                                    if (ElemFin == null || !ElemFin.Id.Equals(LstDiccElemObjs[IdC].Id)) if (A.a.D(LstDiccElemObjs[IdC]) != (long)BuiltInCategory.OST_CableTrayFitting && A.a.D(LstDiccElemObjs[IdC]) != (long)BuiltInCategory.OST_ConduitFitting) LstEl.Add(LstDiccElemObjs[IdC]);
                                }
                            }
                        }
                        if (IdFin >= 0 && LstConns.ContainsKey(IdFin))
                        {
                            foreach (int IdC in LstConns[IdFin])
                            {
                                if (LstDiccElemObjs.ContainsKey(IdC))
                                {
                                    if (ElemIni == null || !ElemIni.Id.Equals(LstDiccElemObjs[IdC].Id)) if (A.a.D(LstDiccElemObjs[IdC]) != (long)BuiltInCategory.OST_CableTrayFitting && A.a.D(LstDiccElemObjs[IdC]) != (long)BuiltInCategory.OST_ConduitFitting) LstTrans.Add(LstDiccElemObjs[IdC]);
                                }
                            }
                        }
                        if (LstEl.Count == 0) LstEl = null;
                        if (LstTrans.Count == 0) LstTrans = null;

                        try
                        {
                            List<Element> LstRet;
                            // An end given only as a point is joined to an earlier run when
                            // LstDiccFiltElemConn holds a valid element under the point's key that
                            // still has a free connector giving the same key. Keys come from A.a.A
                            // with 0.1, so only points giving equal keys match.
                            if (ElemIni == null && LocIni != null)
                            {
                                string IdEnc = A.a.A(LocIni, false, 0.1, 0);
                                if (LstDiccFiltElemConn.ContainsKey(IdEnc) && LstDiccFiltElemConn[IdEnc] != null && LstDiccFiltElemConn[IdEnc].IsValidObject)
                                {
                                    List<Connector> ListaCon = A.a.d(LstDiccFiltElemConn[IdEnc], true);
                                    if (ListaCon != null)
                                    {
                                        foreach (Connector Con in ListaCon)
                                        {
                                            if (!Con.IsConnected && A.a.A(A.a.b(Con), true, 0.1, 0) == IdEnc)
                                            {
                                                ElemIni = LstDiccFiltElemConn[IdEnc];
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (ElemFin == null && LocFin != null)
                            {
                                string IdEnc = A.a.A(LocFin, false, 0.1, 0);
                                if (LstDiccFiltElemConn.ContainsKey(IdEnc) && LstDiccFiltElemConn[IdEnc] != null && LstDiccFiltElemConn[IdEnc].IsValidObject)
                                {
                                    List<Connector> ListaCon = A.a.d(LstDiccFiltElemConn[IdEnc], true);
                                    if (ListaCon != null)
                                    {
                                        foreach (Connector Con in ListaCon)
                                        {
                                            if (!Con.IsConnected && A.a.A(A.a.b(Con), true, 0.1, 0) == IdEnc)
                                            {
                                                ElemFin = LstDiccFiltElemConn[IdEnc];
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            LstRet = null;
                            if (!BOInmUsado) UltimoElem = null;
                            // A marker selects the first overload and a spec plus serial the
                            // second; with neither, LstRet stays null and a warning is added. The
                            // last element returned becomes UltimoElem.
                            if (MarcaSis != asa.auj.F()) LstRet = A.a.A(SisN, MarcaSis, ElemIni, ElemFin, LocIni, LocFin, TTransISA, BOAutUsado, TheLevel, LstEl, LstTrans, TransISA, LstAvisos, LstAccSFer, UltimoElem);
                            else if (EspecifSis != asa.auj.F() && NumSerieSis != asa.auj.F()) LstRet = A.a.A(SisN, EspecifSis, NumSerieSis, ElemIni, ElemFin, LocIni, LocFin, TTransISA, BOAutUsado, TheLevel, LstEl, LstTrans, TransISA, LstAvisos, LstAccSFer, UltimoElem);

                            if (LstRet == null || LstRet.Count == 0)
                            {
                                A.a.A(asa.auj.iz(), asa.auj.Jh(), LstAvisos);
                            }
                            else
                            {
                                UltimoElem = LstRet[LstRet.Count - 1];
                            }

                            // Each free connector of the new elements is registered under its key.
                            // An existing entry whose element no longer has a free connector at
                            // that key is dropped first, so the map keeps one element per key, the
                            // earlier one while it is still free.
                            for (int i = 0; LstRet != null && i < LstRet.Count; i++)
                            {

                                List<Connector> ListaCon = A.a.d(LstRet[i], true);
                                if (ListaCon != null)
                                {
                                    foreach (Connector Con in ListaCon)
                                    {
                                        if (!Con.IsConnected)
                                        {
                                            string IdEnc = A.a.A(A.a.b(Con), true, 0.1, 0);
                                            if (LstDiccFiltElemConn.ContainsKey(IdEnc))
                                            {
                                                List<Connector> ListaCon2 = A.a.d(LstDiccFiltElemConn[IdEnc], true);
                                                bool ExisteIgual = false;
                                                if (ListaCon2 != null)
                                                {
                                                    foreach (Connector Con2 in ListaCon2)
                                                    {
                                                        if (!Con2.IsConnected && A.a.A(A.a.b(Con2), true, 0.1, 0) == IdEnc) ExisteIgual = true;
                                                    }
                                                }
                                                if (!ExisteIgual) LstDiccFiltElemConn.Remove(IdEnc);

                                            }
                                            if (!LstDiccFiltElemConn.ContainsKey(IdEnc)) LstDiccFiltElemConn.Add(IdEnc, LstRet[i]);
                                        }
                                    }
                                }

                                // KAdicBot grows by asa.auj.ap() and a value for each tag; only
                                // text longer than 11 characters is written, from index 11 on,
                                // under asa.auj.aP().
                                if (KAdicBot.Length > 11)
                                {
                                    DatsAtt.v_type = 3;
                                    DatsAtt.v3_s = KAdicBot.Substring(11);
                                    A.a.A(LstRet[i].Id, asa.auj.aP(), DatsAtt, true);
                                }

                                // Each extra line has the form number, asa.auj.E(), name; a
                                // positive number with a name after the separator is written as a
                                // v_type 1 value to that parameter with mode -1.
                                foreach (string Vall in LstAccS)
                                {
                                    int IdenVal = Vall.IndexOf(asa.auj.E());
                                    if (IdenVal > 0 && IdenVal < (Vall.Length - 1) && A.a.j(Vall.Substring(0, IdenVal)) > 0)
                                    {
                                        DatsAtt.v_type = 1;
                                        DatsAtt.v1_i_yn = A.a.j(Vall.Substring(0, IdenVal));
                                        A.a.A(LstRet[i].Id, true, DatsAtt, -1, Vall.Substring(IdenVal + 1), asa.auj.F(), 0);
                                    }
                                }

                                // KRed is written to the parameter named by KRedRat only when both
                                // were given.
                                if (KRedRat.Length > 0 && KRed.Length > 0)
                                {
                                    DatsAtt.v_type = 3;
                                    DatsAtt.v3_s = KRed;
                                    A.a.A(LstRet[i].Id, true, DatsAtt, -1, KRedRat, asa.auj.F(), 0);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while building or tagging runs becomes a warning with
                            // the exception message, and reading continues with the next line.
                            A.a.A(asa.auj.iz(), asa.auj.JI() + ex.Message, LstAvisos);
                        }
                    }
                }
                else if (lin == asa.auj.IW() && MaxNumIntr == 1)
                {
                    // IW handler for the final pass, active when the third option is 1. It reads
                    // the same voltage tags as the panel pass plus a code, which is written with
                    // mode -1 to the parameter named by A.a.b(asa.auj.JJ()).
                    lin = Ifile.ReadLine();

                    ElemCuadro = null;
                    TensSis = 127;
                    string CodCuadro = asa.auj.F();
                    IdElemObj = -1;
                    TensSis_N = 2;
                    TipoSis = 1;
                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                        {
                            int IdOrigen = int.Parse(lin.Substring(7));
                            if (LstDiccElemObjs.ContainsKey(IdOrigen))
                            {
                                IdElemObj = IdOrigen;
                                ElemCuadro = LstDiccElemObjs[IdOrigen];
                            }
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ji())
                        {
                            CodCuadro = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ig())
                        {
                            TensSis = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iH())
                        {
                            int CodTens = int.Parse(lin.Substring(7));
                            if (CodTens >= 1 && CodTens <= 3) TensSis_N = CodTens;
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ih())
                        {
                            int TipoT = int.Parse(lin.Substring(7));
                            if (TipoT >= 0 && TipoT <= 1) TipoSis = TipoT;
                        }
                        lin = Ifile.ReadLine();
                    }

                    if (ElemCuadro != null && IdElemObj >= 0)
                    {
                        if (CodCuadro != asa.auj.F())
                        {
                            resBuf DatsCod = new resBuf();
                            DatsCod.v_type = 3;
                            DatsCod.v3_s = CodCuadro;
                            A.a.A(ElemCuadro.Id, true, DatsCod, -1, A.a.b(asa.auj.JJ()), asa.auj.F(), -1);
                        }

                        if (IdElemObj >= 0 && !LstDiccValA.ContainsKey(IdElemObj)) LstDiccValA.Add(IdElemObj, TensSis);
                        if (IdElemObj >= 0 && !LstDiccConfTens.ContainsKey(IdElemObj)) LstDiccConfTens.Add(IdElemObj, TensSis_N);

                        double TensSis_1 = TensSis;
                        double TensSis_2 = TensSis * Math.Sqrt(3);
                        if (Math.Abs(TensSis_2 - 127) < 2) TensSis_2 = 127;
                        if (Math.Abs(TensSis_2 - 220) < 2) TensSis_2 = 220;
                        if (Math.Abs(TensSis_2 - 380) < 2) TensSis_2 = 380;
                        if (TensSis_N == 2) TensSis_1 = TensSis_2;
                        if (TensSis_N == 3) TensSis_1 = TensSis_2;

                        // Elements in A.a.bdl already got voltage and code in the panel pass, so
                        // only others are written here. If writing throws, a warning is added and
                        // break leaves the main while loop, so the rest of the file is not read.
                        if (!A.a.bdl.ContainsKey(IdElemObj))
                            try
                            {
                                A.a.A(ElemCuadro.Id, true, TensSis_1, 0, asa.auj.F(), asa.auj.F(), -1);
                                A.a.A(ElemCuadro.Id, true, TensSis_N, 1, asa.auj.F(), asa.auj.F(), -1);
                            }
                            catch (Exception)
                            {
                                A.a.A(asa.auj.iz(), asa.auj.Jj(), LstAvisos);
                                break;
                            }
                    }
                }
                else if (lin == asa.auj.Iw() && MaxNumOpci == 1)
                {
                    // Circuit handler, active when the fourth option is 1. The asa.auj.JM() id
                    // gives the board and reuses the voltage its IW block recorded; each
                    // asa.auj.iZ() line adds one element, and after the block a circuit is built
                    // from the collected ids and its parameters are filled.
                    A.a.B(asa.auj.iF());
                    lin = Ifile.ReadLine();
                    ElemCuadro = null;
                    string CodCirc = asa.auj.F();
                    CampTex = asa.auj.F();
                    string NomGrupo = asa.auj.F();

                    string NomFa = asa.auj.JK();
                    string IntNom = asa.auj.F();
                    string NomTip = asa.auj.F();
                    string TenNom = asa.auj.F();
                    string NomParCorto = asa.auj.aM();
                    string NomParPTD = asa.auj.am();
                    string NomParEntThe = asa.auj.Jk();
                    string NomParGenEnt = asa.auj.JL();
                    string NomParCircNom = A.a.b(asa.auj.Jl());
                    string NomParPredef = A.a.b(asa.auj.f());

                    double TenNomVal = 0f;
                    double IntNomVal = 0f;
                    double PolosVal = 0f;
                    double CurvDispVal = 0f;
                    double MonProtegVal = 0f;
                    double SiOcurrVal = 0f;
                    double TipTierVal = 0f;
                    double CircNom = 0f;
                    string ValPredef = asa.auj.F();

                    TensSis = 127;
                    // TensSis_N starts at -1 so the first code between 1 and 3 is taken as is; a
                    // later different code adds a warning and the larger code wins. Example: 2
                    // then 3 warns and keeps 3; 3 then 2 warns and keeps 3.
                    TensSis_N = -1;
                    int IdSubElem = -1;
                    TipoSis = -1;
                    List<ElementId> LstIELemSelAct = new List<ElementId>();
                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JM())
                        {
                            int IdOrigen = int.Parse(lin.Substring(7));
                            if (LstDiccElemObjs.ContainsKey(IdOrigen))
                            {
                                ElemCuadro = LstDiccElemObjs[IdOrigen];
                            }
                            if (LstDiccValA.ContainsKey(IdOrigen))
                            {
                                TensSis = LstDiccValA[IdOrigen];
                            }
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ji())
                        {
                            CodCirc = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iH())
                        {
                            int CodTens = int.Parse(lin.Substring(7));
                            if (TensSis_N >= 0 && TensSis_N != CodTens)
                            {
                                if (TensSis_N > CodTens)
                                {
                                    A.a.A(asa.auj.ak(), asa.auj.Jm() + CodCirc + asa.auj.JN() + TensSis_N.ToString() + asa.auj.Jn() + CodTens.ToString() + asa.auj.JO() + TensSis_N.ToString() + asa.auj.Jo(), LstAvisos);
                                }
                                else
                                {
                                    A.a.A(asa.auj.ak(), asa.auj.Jm() + CodCirc + asa.auj.JN() + TensSis_N.ToString() + asa.auj.Jn() + CodTens.ToString() + asa.auj.JO() + CodTens.ToString() + asa.auj.JP(), LstAvisos);
                                    TensSis_N = CodTens;
                                }
                            }                            
                            else if (CodTens >= 1 && CodTens <= 3) TensSis_N = CodTens;
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.ih())
                        {
                            int TipoT = int.Parse(lin.Substring(7));
                            if (TipoT >= 0 && TipoT <= 1) TipoSis = TipoT;
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.Jp())
                        {
                            NomFa = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.JQ())
                        {
                            NomTip = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.Jq())
                        {
                            TenNom = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.JR())
                        {
                            IntNom = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.Jr())
                        {
                            NomParCorto = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.JS())
                        {
                            NomParPTD = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.Js())
                        {
                            NomParEntThe = lin.Substring(9);
                        }
                        else if (lin.Length > 9 && lin.Substring(0, 9) == asa.auj.JT())
                        {
                            NomParGenEnt = lin.Substring(9);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jt())
                        {
                            TenNomVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JU())
                        {
                            IntNomVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ju())
                        {
                            PolosVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JV())
                        {
                            CurvDispVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jv())
                        {
                            MonProtegVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JW())
                        {
                            SiOcurrVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jw())
                        {
                            TipTierVal = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.JX())
                        {
                            CircNom = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Jx())
                        {
                            ValPredef = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.Ip())
                        {
                            IdSubElem = int.Parse(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iw())
                        {
                            NomGrupo = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iX())
                        {
                            CampTex = lin.Substring(7);
                        }
                        else if (lin == asa.auj.iZ())
                        {
                            // Resolves the listed element; when it is a family instance, its
                            // nested components are searched for the one this entry names.
                            if (IdSubElem >= 0 && LstDiccElemObjs.ContainsKey(IdSubElem))
                            {
                                Element TheElem = TheDoc.GetElement(LstDiccElemObjs[IdSubElem].Id);
                                FamilyInstance TheEleFam = null;
                                if (TheElem != null) TheEleFam = TheElem as FamilyInstance;
                                if (TheEleFam != null)
                                {
                                    ICollection<ElementId> Comps = TheEleFam.GetSubComponentIds();
                                    Element TheComp = null;
                                    int CuantosC = 1;

                                    // The number before the last '.' in CampTex picks which
                                    // electrical fixture, lighting fixture or lighting device
                                    // subcomponent to use, counting from 1 in GetSubComponentIds
                                    // order. Example: "2.1" picks the second such component; a
                                    // CampTex without a '.' after its first character picks the
                                    // first.
                                    int NumeroCirPos = 1;

                                    int PosPun = CampTex.LastIndexOf('.');
                                    if (PosPun > 0 && CampTex.Length > PosPun)
                                    {
                                        NumeroCirPos = int.Parse(CampTex.Substring(0, PosPun));
                                    }
                                    else
                                    {
                                        NumeroCirPos = 1;
                                    }

                                    foreach (ElementId IdRef in Comps)
                                    {
                                            Element TheOw = TheDoc.GetElement(IdRef);
                                            if (TheOw.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures || TheOw.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures || TheOw.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices)
                                            {
                                                if (CuantosC == NumeroCirPos)  
                                                { 
                                                    TheComp = TheOw;
                                                    break;
                                                }
                                                else
                                                {
                                                    CuantosC++;
                                                }
                                            }
                                    }

                                    // Panel-pass elements join the circuit directly. Others
                                    // qualify when a subcomponent matched or their own category is
                                    // one of the fixture categories or electrical equipment.
                                    if (A.a.bdl.ContainsValue(TheElem.Id))
                                    {
                                        LstIELemSelAct.Add(TheElem.Id);
                                    }
                                    else if (TheComp != null || TheElem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures || TheElem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures || TheElem.Category.Id.Value == (long)BuiltInCategory.OST_LightingDevices || TheElem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                                    {
                                        if (TheComp == null) TheComp = TheElem;

                                        double TensSis_1 = TensSis;
                                        double TensSis_2 = TensSis * Math.Sqrt(3);
                                        if (Math.Abs(TensSis_2 - 127) < 2) TensSis_2 = 127;
                                        if (Math.Abs(TensSis_2 - 220) < 2) TensSis_2 = 220;
                                        if (Math.Abs(TensSis_2 - 380) < 2) TensSis_2 = 380;
                                        if (TensSis_N == 2) TensSis_1 = TensSis_2;
                                        if (TensSis_N == 3) TensSis_1 = TensSis_2;

                                        // Voltage and code are written with the true flag and read
                                        // back with false; the element joins the circuit only when
                                        // the read-back voltage is within 2 and the code is equal,
                                        // so elements that do not keep the values are left out.
                                        A.a.A(TheElem.Id, true, TensSis_1, 0, asa.auj.F(), NomGrupo, 0);
                                        int ResEspVal2 = Convert.ToInt32(A.a.A(TheElem.Id, true, TensSis_N, 1, asa.auj.F(), NomGrupo, 0));

                                        double ResEspVal = A.a.A(TheElem.Id, false, TensSis_1, 0, asa.auj.F(), NomGrupo, 0);
                                        ResEspVal2 = Convert.ToInt32(A.a.A(TheElem.Id, false, TensSis_N, 1, asa.auj.F(), NomGrupo, 0));

                                        if (Math.Abs(ResEspVal - TensSis_1) < 2 && ResEspVal2 == TensSis_N) LstIELemSelAct.Add(TheComp.Id);

                                        // With a nominal value and a name, the value goes as text
                                        // formatted by A.a.A under the index from CampTex, 0 when
                                        // absent. A text parameter of that name is created through
                                        // A.a.A when the element lacks it; when the parameter
                                        // found stores doubles, v_type 2 sends the number instead.
                                        if (TenNomVal > 0 && IntNom != asa.auj.F())
                                        {
                                            resBuf DatsTen = new resBuf();
                                            DatsTen.v_type = 3;
                                            DatsTen.v2_d = TenNomVal;
                                            DatsTen.v3_s = A.a.A(TenNomVal, false, 1, 2, true);
                                            int IdenVal = CampTex.IndexOf(asa.auj.Dv());
                                            if (IdenVal > 0) IdenVal = A.a.j(CampTex.Substring(0, IdenVal));
                                            IdenVal = Math.Max(0, IdenVal);
                                            if (TheElem.LookupParameter(IntNom) == null) A.a.A(BuiltInCategory.INVALID, IntNom, SpecTypeId.String.Text, true, GroupTypeId.ElectricalCircuiting, true);
                                            Parameter Par2 = TheElem.LookupParameter(IntNom);
                                            if (Par2 != null && Par2.StorageType == StorageType.Double)
                                            {
                                                DatsTen.v_type = 2;
                                            }
                                            A.a.A(TheElem.Id, true, DatsTen, -2, IntNom, asa.auj.F(), IdenVal);

                                        }

                                        if (IntNom != asa.auj.F())
                                        {
                                            resBuf DatsNom = new resBuf();
                                            DatsNom.v_type = 3;
                                            DatsNom.v3_s = IntNom;
                                            A.a.A(TheElem.Id, asa.auj.JY(), DatsNom, true);
                                        }
                                    }

                                    // Electrical fixtures, lighting fixtures and equipment get the
                                    // formatted value and the name again, whether or not they
                                    // joined the circuit.
                                    if (IntNom != asa.auj.F())
                                    {
                                        if (TheElem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalFixtures || TheElem.Category.Id.Value == (long)BuiltInCategory.OST_LightingFixtures || TheElem.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                                        {
                                            resBuf DatsPar = new resBuf();
                                            if (TenNomVal > 0)
                                            {
                                                DatsPar.v_type = 3;
                                                DatsPar.v3_s = A.a.A(TenNomVal, false, 1, 2, true);
                                                int IdenVal = CampTex.IndexOf(asa.auj.Dv());
                                                if (IdenVal > 0) IdenVal = A.a.j(CampTex.Substring(0, IdenVal));
                                                IdenVal = Math.Max(0, IdenVal);
                                                A.a.A(TheElem.Id, true, DatsPar, -2, IntNom, asa.auj.F(), IdenVal);
                                            }
                                            DatsPar.v_type = 3;
                                            DatsPar.v3_s = IntNom;
                                            A.a.A(TheElem.Id, asa.auj.JY(), DatsPar, true);
                                        }
                                    }
                                }
                            }

                            // Per-entry fields reset so a later entry without its own id, text or
                            // group does not reuse these.
                            IdSubElem = -1;
                            CampTex = asa.auj.F();
                            NomGrupo = asa.auj.F();
                        }
                        lin = Ifile.ReadLine();
                    }

                    // Runs only with a board and at least one accepted element. A null or invalid
                    // circuit shows a dialog with the code and the element count.
                    if (ElemCuadro != null && LstIELemSelAct.Count > 0)
                    {
                        double TensSis_1 = TensSis;
                        double TensSis_2 = TensSis * Math.Sqrt(3);
                        if (Math.Abs(TensSis_2 - 127) < 2) TensSis_2 = 127;
                        if (Math.Abs(TensSis_2 - 220) < 2) TensSis_2 = 220;
                        if (Math.Abs(TensSis_2 - 380) < 2) TensSis_2 = 380;
                        if (TensSis_N == 2) TensSis_1 = TensSis_2;
                        if (TensSis_N == 3) TensSis_1 = TensSis_2;

                        if (LstIELemSelAct.Count > 0)
                        {
                            ElectricalSystem TheSisElec = null;
                            try
                            {
                                TheSisElec = A.a.A(TheDoc, ElemCuadro, LstIELemSelAct, TensSis_1, TensSis_N, TipoSis, TheLevel, false, CodCirc, LstAvisos);
                            }
                            catch
                            {
                            }
                            if (TheSisElec == null || !TheSisElec.IsValidObject) TaskDialog.Show(asa.auj.iz(), asa.auj.Jy() + CodCirc + asa.auj.JZ() + LstIELemSelAct.Count + asa.auj.Jz());
                            if (TheSisElec != null && TheSisElec.IsValidObject)
                            {
                                // Each parameter is added to the circuit category only when its
                                // value is positive, or for ValPredef non-empty, and the circuit
                                // lacks it; the values are written below under the same
                                // conditions. SiOcurrVal is divided by 1000 first: 30 is written
                                // as 0.03.
                                if (TenNomVal > 0 && TheSisElec.LookupParameter(NomFa) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomFa, SpecTypeId.Number, true, GroupTypeId.ElectricalCircuiting, true);
                                }
                                if (IntNomVal > 0 && TheSisElec.LookupParameter(NomTip) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomTip, SpecTypeId.Number, true, new ForgeTypeId(string.Empty), true);
                                }
                                if (PolosVal > 0 && TheSisElec.LookupParameter(TenNom) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, TenNom, SpecTypeId.Number, true, GroupTypeId.ElectricalLoads, true);
                                }
                                if (CurvDispVal > 0 && TheSisElec.LookupParameter(NomParCorto) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomParCorto, SpecTypeId.Number, true, GroupTypeId.ElectricalCircuiting, true);
                                }
                                if (MonProtegVal > 0 && TheSisElec.LookupParameter(NomParPTD) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomParPTD, SpecTypeId.Number, true, GroupTypeId.ElectricalCircuiting, true);
                                }
                                if (SiOcurrVal > 0 && TheSisElec.LookupParameter(NomParEntThe) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomParEntThe, SpecTypeId.Number, true, GroupTypeId.ElectricalCircuiting, true);
                                }
                                if (TipTierVal > 0 && TheSisElec.LookupParameter(NomParGenEnt) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomParGenEnt, SpecTypeId.Number, true, GroupTypeId.ElectricalCircuiting, true);
                                }
                                if (CircNom > 0 && TheSisElec.LookupParameter(NomParCircNom) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomParCircNom, SpecTypeId.Number, true, GroupTypeId.ElectricalLoads, true);
                                }
                                if (ValPredef.Length > 0 && TheSisElec.LookupParameter(NomParPredef) == null)
                                {
                                    A.a.A(BuiltInCategory.OST_ElectricalCircuit, NomParPredef, SpecTypeId.Number, true, GroupTypeId.ElectricalLoads, true);
                                }

                                if (TenNomVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, TenNomVal, NomFa);
                                }
                                if (IntNomVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, IntNomVal, NomTip);
                                }
                                if (PolosVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, PolosVal, TenNom);
                                }
                                if (CurvDispVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, CurvDispVal, NomParCorto);
                                }
                                if (MonProtegVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, MonProtegVal, NomParPTD);
                                }
                                if (SiOcurrVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, SiOcurrVal / 1000, NomParEntThe);
                                }
                                if (TipTierVal > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, TipTierVal, NomParGenEnt);
                                }
                                if (CircNom > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.jA(), asa.auj.F(), 0, CircNom, NomParCircNom);
                                }
                                if (ValPredef.Length > 0)
                                {
                                    A.a.A(TheSisElec, true, asa.auj.iO(), ValPredef, 0, 0f, NomParPredef);
                                }
                            }
                        }
                        else
                        {
                            TaskDialog.Show(asa.auj.ja(), asa.auj.Jy() + CodCirc + asa.auj.JZ() + LstIELemSelAct.Count + asa.auj.Jz());
                        }
                    }
                }
                else if (lin == asa.auj.IX() && MaxNumTran == 1)
                {
                    // Tag handler, active when the fifth option is 1: element and cable ids
                    // collect into two lists, and when both have entries one text is placed at the
                    // centre of the XY box of all their location points, which are also passed to
                    // A.a.A.
                    lin = Ifile.ReadLine();
                    CodSis = asa.auj.F();
                    List<ElementId> LstIELemSelAct = new List<ElementId>();
                    List<ElementId> LstCablesAct = new List<ElementId>();
                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.iv())
                        {
                            CodSis = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jB())
                        {
                            int IdOrigen = int.Parse(lin.Substring(7));
                            if (LstDiccElemObjs.ContainsKey(IdOrigen))
                            {
                                LstIELemSelAct.Add(LstDiccElemObjs[IdOrigen].Id);
                            }
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jb())
                        {
                            int IdOrigen = int.Parse(lin.Substring(7));
                            if (LstDiccElemObjs.ContainsKey(IdOrigen))
                            {
                                LstCablesAct.Add(LstDiccElemObjs[IdOrigen].Id);
                            }
                        }
                        lin = Ifile.ReadLine();
                    }

                    if (LstCablesAct.Count > 0 && LstIELemSelAct.Count > 0)
                    {
                        double XMin = 0f;
                        double XMax = 0f;
                        double YMin = 0f;
                        double YMax = 0f;
                        bool Primero = true;
                        List<XYZ> ListaCoordenadas = new List<XYZ>();

                        for (int j = 0; j < 2; j++)
                        {
                            List<ElementId> ElemAct = null;
                            if (j == 0) ElemAct = LstCablesAct;
                            else ElemAct = LstIELemSelAct;
                            foreach (ElementId IdRe in ElemAct)
                            {
                                // Every referenced element needs a point location; the Z of each
                                // point is dropped.
                                LocationPoint P = TheDoc.GetElement(IdRe).Location as LocationPoint;
                                XYZ L = new XYZ(P.Point.X, P.Point.Y, 0);
                                ListaCoordenadas.Add(L);

                                if (Primero)
                                {
                                    Primero = false;
                                    XMin = L.X;
                                    XMax = L.X;
                                    YMin = L.Y;
                                    YMax = L.Y;
                                }
                                else
                                {
                                    if (L.X < XMin) XMin = L.X;
                                    if (L.X > XMax) XMax = L.X;
                                    if (L.Y < YMin) YMin = L.Y;
                                    if (L.Y > YMax) YMax = L.Y;
                                }
                            }
                        }

                        XYZ XYZText = new XYZ((XMin + XMax) * 0.5, (YMin + YMax) * 0.5, 0);
                        bool CambiarPos = true;

                        // The tag moves by A.a.C(300) on both axes while it is within A.a.C(200)
                        // of any earlier tag on either axis alone. Example with d = A.a.C(200): an
                        // earlier tag at (0, 0) and a new one at (5d, d/4) is moved, since Y
                        // differs by less than d.
                        while (CambiarPos)
                        {
                            CambiarPos = false;
                            if (LstColocTextos.Count > 0)
                            {
                                foreach (XYZ II in LstColocTextos)
                                {
                                    if (Math.Abs(XYZText.X - II.X) < A.a.C(200) || Math.Abs(XYZText.Y - II.Y) < A.a.C(200)) CambiarPos = true;
                                }
                                if (CambiarPos)
                                {
                                    XYZText = new XYZ(XYZText.X + A.a.C(300), XYZText.Y + A.a.C(300), 0);
                                }
                            }
                        }

                        LstColocTextos.Add(XYZText);
                        string Txt = asa.auj.jC();
                        // The text is asa.auj.jC() unless a code was given, which is then wrapped
                        // by asa.auj.jc() and asa.auj.Ce().
                        if (CodSis.Length > 0) Txt = asa.auj.jc() + CodSis + asa.auj.Ce();

                        A.a.A(TheDoc, Txt, XYZText, ListaCoordenadas, 4f, 255, 0, 0, false, true, asa.auj.F(), asa.auj.F());
                    }
                }
                else if (lin == asa.auj.Ix() && MaxNumUnifi == 1)
                {
                    // Wall handler, active when the sixth option is 1. Sub-tags set the wall line,
                    // sizes and opening data, and each asa.auj.jH() line acts at once: 1 builds
                    // the wall, 2 and 3 cut an opening into the wall built earlier in the same
                    // block, so each type line must follow the data it uses.
                    A.a.B(asa.auj.iF());
                    lin = Ifile.ReadLine();
                    LocIni = null; LocFin = null;
                    double AltoPasa = 0f;
                    double AnchoPasa = 0f;
                    double DisInicio = 0f;
                    double LongHueco = 0f;
                    double AltoHueco = 0f;
                    double ElevHueco = 0f;
                    Wall TheWall = null;
                    while (!Ifile.EndOfStream && lin.Length >= 2 && lin.Substring(0, 2) == asa.auj.IR())
                    {
                        if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.IQ())
                        {
                            LocIni = A.a.C(lin.Substring(7), true);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jD())
                        {
                            LocFin = A.a.C(lin.Substring(7), true);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jd())
                        {
                            AltoPasa = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jE())
                        {
                            AnchoPasa = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.je())
                        {
                            string Descripcion = lin.Substring(7);
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jF())
                        {
                            DisInicio = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jf())
                        {
                            LongHueco = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jG())
                        {
                            AltoHueco = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jg())
                        {
                            ElevHueco = A.a.J(lin.Substring(7));
                        }
                        else if (lin.Length > 7 && lin.Substring(0, 7) == asa.auj.jH())
                        {
                            int TipoPasa = int.Parse(lin.Substring(7));
                            switch (TipoPasa)
                            {
                                case 1: //Anyadir muro
                                    // Only lines longer than A.a.C(100) get a wall.
                                    if (LocIni.DistanceTo(LocFin) > A.a.C(100))
                                    {
                                        Line geomLine = Line.CreateBound(LocIni, LocFin);
                                        double TheAlt = A.a.C(AltoPasa);
                                        double TheAnch = A.a.C(AnchoPasa);
                                        // A basic wall type named from asa.auj.jh(), AnchoPasa and
                                        // asa.auj.bk() is reused when present; otherwise the wall
                                        // starts with the document's default wall type and a new
                                        // type is made after creation.
                                        WallType WalEnc = null;
                                        string NomMuro = asa.auj.jh() + AnchoPasa.ToString() + asa.auj.bk();
                                        FilteredElementCollector Col2 = new FilteredElementCollector(TheDoc);
                                        Col2.OfClass(typeof(WallType));
                                        bool TipEnc = false;
                                        ElementId TipId = null;
                                        foreach (WallType WT in Col2)
                                        {
                                            if (WT.Kind == WallKind.Basic && WT.Name == NomMuro)
                                            {
                                                WalEnc = WT;
                                                TipId = WalEnc.Id;
                                                TipEnc = true;
                                                break;
                                            }
                                        }

                                        if (WalEnc == null)
                                        {
                                            TipId = TheDoc.GetDefaultElementTypeId(ElementTypeGroup.WallType);
                                        }

                                        using (Transaction Yai = new Transaction(TheDoc))
                                        {
                                            Yai.Start(asa.auj.jI());

                                            try
                                            {
                                                // A creation error runs break, which leaves the
                                                // switch; the using block then disposes the
                                                // uncommitted transaction, so Revit rolls it back
                                                // and TheWall stays null.
                                                TheWall = Wall.Create(TheDoc, geomLine, TipId, TheLevel.Id, TheAlt, 0, false, false);
                                            }
                                            catch (Exception ex)
                                            {
                                                break;
                                            }
                                            Yai.Commit();
                                        }

                                        // The new type duplicates the wall's current type:
                                        // structure layers get 80 % of the width, finish layers 10
                                        // % each and other layers are removed. Example: TheAnch
                                        // 0.5 gives 0.4 for structure and 0.05 per finish, 0.5 in
                                        // total with one structure and two finishes.
                                        if (TheWall != null && TipEnc == false)
                                        {
                                            WallType NewTipo = null;
                                            try
                                            {
                                                using (Transaction Yai2 = new Transaction(TheDoc))
                                                {
                                                    Yai2.Start(asa.auj.ji());
                                                    NewTipo = TheWall.WallType.Duplicate(NomMuro) as WallType;
                                                    double WidthType = NewTipo.Width;
                                                    double WidthMaterial2 = TheAnch * 0.1;
                                                    double WidthPasBruto = TheAnch * 0.8;
                                                    ElementId MaterialId = NewTipo.GetCompoundStructure().GetLayers()[0].MaterialId;
                                                    MaterialFunctionAssignment Function = NewTipo.GetCompoundStructure().GetLayers()[0].Function;
                                                    MaterialFunctionAssignment Function2 = MaterialFunctionAssignment.Finish1;
                                                    CompoundStructureLayer NewV1 = new CompoundStructureLayer(WidthMaterial2, Function2, MaterialId);
                                                    CompoundStructureLayer NewV2 = new CompoundStructureLayer(WidthMaterial2, MaterialFunctionAssignment.Finish2, MaterialId);
                                                    CompoundStructure Str = NewTipo.GetCompoundStructure();
                                                    IList<CompoundStructureLayer> Lys = Str.GetLayers();
                                                    List<CompoundStructureLayer> New = new List<CompoundStructureLayer>();
                                                    foreach (CompoundStructureLayer v in Lys)
                                                    {
                                                        if (v.Function.Equals(MaterialFunctionAssignment.Structure))
                                                        {
                                                            v.Width = WidthPasBruto;
                                                        }
                                                        else if (v.Function.Equals(MaterialFunctionAssignment.Finish1) || v.Function.Equals(MaterialFunctionAssignment.Finish2))
                                                        {
                                                            v.Width = WidthMaterial2;
                                                        }
                                                        else
                                                        {
                                                            New.Add(v);
                                                        }
                                                    }
                                                    if (New.Count > 0)
                                                    {
                                                        foreach (CompoundStructureLayer v in New)
                                                        {
                                                            Lys.Remove(v);
                                                        }
                                                    }
                                                    Str.SetLayers(Lys);
                                                    NewTipo.SetCompoundStructure(Str);
                                                    TheWall.WallType = NewTipo;

                                                    Yai2.Commit();
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                A.a.A(asa.auj.iz(), asa.auj.jJ(), LstAvisos);
                                            }
                                        }
                                    }
                                    break;

                                case 2:
                                    if (TheWall != null && TheWall.IsValidObject)
                                    {
                                        using (Transaction Yai = new Transaction(TheDoc))
                                        {
                                            Yai.Start(asa.auj.jj());
                                            try
                                            {
                                                // The opening runs from DisInicio to DisInicio +
                                                // LongHueco along the line from LocIni, each through
                                                // A.a.C. Case 2 puts its bottom at the level's
                                                // elevation and case 3 raises it by ElevHueco;
                                                // AltoHueco sets its height in both.
                                                double AltBajo = A.a.C(DisInicio);
                                                double Long = A.a.C(LongHueco);
                                                double AltO = A.a.C(AltoHueco);
                                                XYZ TheDir = LocFin.Subtract(LocIni).Normalize();
                                                XYZ OpeningStart = LocIni.Add(TheDir.Multiply(AltBajo));
                                                XYZ OpeningEnd = LocIni.Add(TheDir.Multiply(AltBajo + Long));

                                                OpeningStart = new XYZ(OpeningStart.X, OpeningStart.Y, TheLevel.ProjectElevation);
                                                OpeningEnd = new XYZ(OpeningEnd.X, OpeningEnd.Y, TheLevel.ProjectElevation + AltO);
                                                TheDoc.Create.NewOpening(TheWall, OpeningStart, OpeningEnd);
                                            }
                                            catch (Exception ex)
                                            {
                                                break;
                                            }
                                            Yai.Commit();
                                        }
                                    }
                                    break;

                                case 3:
                                    if (TheWall != null && TheWall.IsValidObject)
                                    {
                                        using (Transaction Yai = new Transaction(TheDoc))
                                        {
                                            Yai.Start(asa.auj.jj());
                                            try
                                            {
                                                double AltBajo = A.a.C(DisInicio);
                                                double Long = A.a.C(LongHueco);
                                                double AltO = A.a.C(AltoHueco);
                                                double AltAlto = A.a.C(ElevHueco);
                                                XYZ TheDir = LocFin.Subtract(LocIni).Normalize();
                                                XYZ OpeningStart = LocIni.Add(TheDir.Multiply(AltBajo));
                                                XYZ OpeningEnd = LocIni.Add(TheDir.Multiply(AltBajo + Long));

                                                OpeningStart = new XYZ(OpeningStart.X, OpeningStart.Y, TheLevel.ProjectElevation + AltAlto);
                                                OpeningEnd = new XYZ(OpeningEnd.X, OpeningEnd.Y, TheLevel.ProjectElevation + AltAlto + AltO);
                                                TheDoc.Create.NewOpening(TheWall, OpeningStart, OpeningEnd);
                                            }
                                            catch (Exception ex)
                                            {
                                                break;
                                            }
                                            Yai.Commit();
                                        }
                                    }
                                    break;
                            }
                        }
                        lin = Ifile.ReadLine();
                    }
                }
                else if (lin.Length > 15 && lin.Substring(0, 13) == asa.auj.jK())
                {
                    // Link line: after the 13-character tag, two ids separated by asa.auj.E() name
                    // elements of this pass. The connector pair with the smallest distance between
                    // origins is connected in its own transaction, and a failure is ignored; only
                    // a strictly smaller distance replaces the current pair, so ties keep the
                    // first found.
                    lin= lin.Substring(13).Trim();
                    int pos= lin.IndexOf(asa.auj.E());
                    if (pos>0 && pos < (lin.Length-1))
                    {
                        int elementoA = int.Parse(lin.Substring(0, pos));
                        int elementoB = int.Parse(lin.Substring(pos+1));
                        if (LstDiccElemObjs.ContainsKey(elementoA)&& LstDiccElemObjs.ContainsKey(elementoB))
                        {
                            Element elementoAE = LstDiccElemObjs[elementoA];
                            Element elementoBE = LstDiccElemObjs[elementoB];

                            List<Connector> conA = A.a.d(elementoAE, true);
                            List<Connector> conB = A.a.d(elementoBE, true);

                            if (conA!=null && conA.Count>0 && conB!=null && conB.Count>0)
                            {
                                int posicionA = 0;
                                int posicionB = 0;
                                double distancia = conA[posicionA].Origin.DistanceTo(conB[posicionB].Origin);
                                for (int a=0; a < conA.Count; a++)
                                {
                                    for (int b = 0; b < conB.Count; b++)
                                    {
                                        if (distancia > conA[a].Origin.DistanceTo(conB[b].Origin))
                                        {
                                            posicionA = a;
                                            posicionB = b;
                                            distancia = conA[posicionA].Origin.DistanceTo(conB[posicionB].Origin);
                                        }
                                    }
                                }

                                try
                                {
                                    using (Transaction Yai = new Transaction(TheDoc))
                                    {
                                        Yai.Start(asa.auj.jk());
                                        conA[posicionA].ConnectTo(conB[posicionB]);
                                        Yai.Commit();
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                    }
                    lin = Ifile.ReadLine();

                }
                else
                {
                    lin = Ifile.ReadLine();
                }
                // End of the panel pass: clearing the three dictionaries makes the second pass
                // rebuild them, while A.a.bdl keeps the panel elements so IP blocks reuse them
                // instead of creating copies.
                if (EsElPanelDist && Ifile.EndOfStream)
                {
                    EsElPanelDist = false;
                    LstDiccElemObjs.Clear();
                    LstDiccValA.Clear();
                    LstDiccConfTens.Clear();
                    Ifile.Close();
                    Ifile = File.OpenText(TheExportPath);
                }
            }
            Ifile.Close();

            // The closing dialog shows the path actually read, which is the converted copy when a
            // conversion took place.
            TaskDialog.Show(asa.auj.jL(), asa.auj.jl() + TheExportPath);

            A.a.B(asa.auj.F());

            return Result.Succeeded;
        }
#endregion
    }
}
