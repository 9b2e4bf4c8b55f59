/*
 * Imports a floor-plan export (a text file of tagged lines) into the active Revit plan. It creates
 * connection symbols, conduit and cable-tray runs, panel and circuit data, switch annotations,
 * walls with openings, and levels. Execute reads the file three times. The first scan gathers
 * header values, which sections exist, connection points and run adjacency. After get_valor lets
 * the user choose sections, a second scan lists panel indices, and the main pass builds elements,
 * preceded by a panel-only sweep when panel data is chosen. File indices are tied to created
 * elements through local dictionaries and the static PIC.licnx_glb, so later sections find what
 * earlier ones created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using View = Autodesk.Revit.DB.View;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode makes the command responsible for its own transactions; each model
    /// edit made directly in Execute sits between an explicit Start and Commit on a Transaction it
    /// creates.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class Imp_PE : IExternalCommand
    {
        /// <summary>
        /// Both values are cast to BuiltInParameterGroup when circuit parameters are created.
        /// GRUPO_CIRCUITO is used for conductor section, correction factors, length, capacity and
        /// the text parameter named by #P_BIC#=. GRUPO_CARGAS is used for demand, rating and load
        /// name.
        /// </summary>
        private const int GRUPO_CIRCUITO = -5000174;
        private const int GRUPO_CARGAS = -5000125;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string lpString);
        [DllImport("user32.dll", SetLastError=true)]
        extern static IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Shows the section-choice dialog with seven check boxes and returns their states as seven
        /// "0"/"1" strings, or null when the user cancels. Each argument is the minimum of a saved
        /// choice and a file-presence flag. A value of 1 pre-checks the box, 0 leaves it clear but
        /// usable, and a negative value clears and disables it.
        /// </summary>
        public List<string> get_valor(int e_cnx, int e_tub, int e_qdr, int e_cir, int e_cmd, int e_par, int e_pav)
        {
            // The parameter object comes from PIC already reset. Slots 01 to 07 then each get the
            // type "CHK", a caption, a value string and, where needed, a disabled flag.
            GetValorParam gvfParam = PIC.Get_l_Dat_Zerar_Variaveis();
            gvfParam.m_tip01 = "CHK";
            gvfParam.m_tit01 = "Símbolos / Conexões";
            gvfParam.m_val01 = "0";
            // Only an argument of exactly 1 turns the value into "1". The separate test below
            // disables the box for negative values, so a section missing from the file cannot be
            // selected.
            if (e_cnx == 1) { gvfParam.m_val01 = "1"; }
            if (e_cnx < 0) { gvfParam.m_dis01 = true; }
            gvfParam.m_tip02 = "CHK";
            gvfParam.m_tit02 = "Eletrodutos / Eletrocalhas";
            gvfParam.m_val02 = "0";
            if (e_tub == 1) { gvfParam.m_val02 = "1"; }
            if (e_tub < 0) { gvfParam.m_dis02 = true; }

            gvfParam.m_tip03 = "CHK";
            gvfParam.m_tit03 = "Dados dos Quadros";
            gvfParam.m_val03 = "0";
            if (e_qdr == 1) { gvfParam.m_val03 = "1"; }
            // The action string on slot 3 names slot 4 for both of its states, which ties the
            // circuit box to the panel box while the dialog is open.
            gvfParam.m_act03 = "true:enable 4,false:disable 4";
            if (e_qdr < 0) { gvfParam.m_dis03 = true; }

            gvfParam.m_tip04 = "CHK";
            gvfParam.m_tit04 = "Dados dos Circuitos";
            gvfParam.m_val04 = "0";
            if (e_cir == 1) { gvfParam.m_val04 = "1"; }
            // The circuit box is disabled by the panel argument rather than by e_cir: unless e_qdr
            // is 1, it starts disabled. Example: e_qdr 0 with e_cir 1 gives a checked box that
            // starts disabled.
            if (e_qdr != 1) { gvfParam.m_dis04 = true; }

            gvfParam.m_tip05 = "CHK";
            gvfParam.m_tit05 = "Comandos de Interruptores";
            gvfParam.m_val05 = "0";
            if (e_cmd == 1) { gvfParam.m_val05 = "1"; }
            if (e_cmd < 0) { gvfParam.m_dis05 = true; }

            gvfParam.m_tip06 = "CHK";
            gvfParam.m_tit06 = "Paredes    ";
            gvfParam.m_val06 = "0";
            if (e_par == 1) { gvfParam.m_val06 = "1"; }
            if (e_par < 0) { gvfParam.m_dis06 = true; }

            gvfParam.m_tip07 = "CHK";
            gvfParam.m_tit07 = "Pavimentos ";
            gvfParam.m_val07 = "0";
            if (e_pav == 1) { gvfParam.m_val07 = "1"; }
            if (e_pav < 0) { gvfParam.m_dis07 = true; }

            gvfParam.m_Titulo = "Importar Prancha do ProElétrica";
            gvfParam.m_tit_ok = "Continuar";
            gvfParam.m_tit_cancel = "Cancelar";

            // ShowDialog blocks until the form closes. Cancel returns null, which Execute treats
            // as an abort. Any other result falls through to read the values.
            using (GetValorForm form = new GetValorForm(gvfParam))
            {
                if (form.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
            }

            // The values are read from gvfParam after the form is disposed, so the form must have
            // written the choices into the object it was given. The order is connections, runs,
            // panels, circuits, switch commands, walls, levels. Execute reads the list back and
            // saves it to IMP_PE.DEF in this same order.
            List<string> lstRes = new List<string>();
            lstRes.Add(gvfParam.m_val01);
            lstRes.Add(gvfParam.m_val02);
            lstRes.Add(gvfParam.m_val03);
            lstRes.Add(gvfParam.m_val04);
            lstRes.Add(gvfParam.m_val05);
            lstRes.Add(gvfParam.m_val06);
            lstRes.Add(gvfParam.m_val07);
            return lstRes;
        }

        /// <summary>
        /// Runs the import in order: pick the target plan and its level, find the file, scan it,
        /// ask which sections to import, load families, set up levels or the view, then replay the
        /// file section by section. Every early exit, including cancel and a missing level, returns
        /// Succeeded, so Revit records no failure. On completion a dialog names the imported file.
        /// </summary>
        public Result Execute(ExternalCommandData commandData,
                                     ref string message, Autodesk.Revit.DB.ElementSet elements)
        {

            // The UI document, application and UI application are stored on V before any PIC call
            // is made.
            V.Doc = commandData.Application.ActiveUIDocument;
            V.App = commandData.Application.Application;
            V.UiApp = commandData.Application;

            Document doc = V.Doc.Document;
            Selection selElements = V.Doc.Selection;
            View v = doc.ActiveView;

            // A view returned by PIC.get_open_view replaces the active view as the target. With a
            // null or empty result, the active view is kept.
            List<View> l_v = PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, "Vista a importar o pavimento:");
            if (l_v != null && l_v.Count > 0)
            {
                v = l_v[0];
            }

            // The level is found by name: the text of PLAN_VIEW_LEVEL is compared with each
            // Level's Name, and the first equal one is used. A blank name skips the search and
            // leaves level_plan null.
            Parameter plv = v.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level level_plan = null;
            if (plv != null && plv.AsString().Trim().Length > 0)
            {
                level_plan = new FilteredElementCollector(doc)
                   .OfClass(typeof(Level))
                   .FirstOrDefault(q => q.Name == plv.AsString()) as Level;
            }

            // Import needs a floor plan whose level was found. Otherwise a warning is shown and
            // the command ends without touching the model.
            if (plv == null || level_plan == null || v.ViewType != ViewType.FloorPlan)
            {
                TaskDialog.Show("Alerta", "É necessário estar na vista da planta baixa do nível onde será importado o pavimento!");
                return Result.Succeeded;
            }


            // Finds the lower-left corner of what the view already shows. min_x and min_y start at
            // -1000, but the first element with a view bounding box overwrites both, so the
            // placeholder survives only when no element has one. Example: boxes with Min (5, 2)
            // and (3, 7) give min_x 3 and min_y 2. The corner is offset later to place scratch run
            // geometry.
            ICollection<ElementId> col = PIC.fcn_get_all(v, null);
            bool l_box = false;
            double min_x = -1000, min_y = -1000;
            if (col != null && col.Count > 0)
            {
                foreach (ElementId cat in col)
                {
                    Element elem = doc.GetElement(cat);
                    if (elem == null) { continue; }
                    // Elements without a bounding box in this view are skipped, so they cannot
                    // pull the minimum.
                    BoundingBoxXYZ ll = elem.get_BoundingBox(v);
                    if (ll == null) { continue; }
                    if (l_box)
                    {
                        min_x = Math.Min(min_x, ll.Min.X);
                        min_y = Math.Min(min_y, ll.Min.Y);
                    }
                    else
                    {
                        min_x = ll.Min.X;
                        min_y = ll.Min.Y;
                        l_box = true;
                    }
                }
            }

            // A fixed path is tried first. If no file exists there, the name is blanked and the
            // open dialog below asks for one.
            string file = @"C:\Users\usuario_exemplo\Desktop\REVIT SDK DEV\demonstração_127.rvtpe";
            if (file != "" && !new FileInfo(file).Exists)
            {
                file = "";
            }

            // PIC.licnx_glb and PIC.licon_glb are static fields of PIC. Both are emptied and
            // replaced here, so entries from an earlier run cannot match this one. In this
            // command, licnx_glb maps each panel's file index to the ElementId created for it in
            // the panel sweep.
            if (PIC.licnx_glb != null)
            {
                PIC.licnx_glb.Clear();
            }
            PIC.licnx_glb = new Dictionary<int, ElementId>();
            if (PIC.licon_glb != null)
            {
                PIC.licon_glb.Clear();
            }
            PIC.licon_glb = new Dictionary<string, Connector>();

            // With no file name, Revit's FileOpenDialog filtered to *.rvtpe is shown. Closing it
            // without a choice leaves GetSelectedModelPath null and the command ends.
            if (file.Length == 0)
            {
                FileOpenDialog dlg = new FileOpenDialog("Importar Pavimento do ProElétrica (*.rvtpe)|*.rvtpe");
                dlg.Title = "Importar Pavimento do ProElétrica";
                dlg.Show();
                if (dlg.GetSelectedModelPath() == null)
                {
                    return Result.Succeeded;
                }
                file = ModelPathUtils.ConvertModelPathToUserVisiblePath(dlg.GetSelectedModelPath());
            }

            FileInfo kl = new FileInfo(file);

            List<string> lstLinha = new List<string>();
            List<string> lstErr = new List<string>();
            // The key is the point text from PIC.point_to_str; the value is an element that had a
            // free connector at that point. This lets a run ending at a bare point attach to a run
            // created earlier at the same point.
            Dictionary<string, Element> dict_con_ponto_elet = new Dictionary<string, Element>();
            // Maps a connection's file index to the element created for it. Connection sections
            // fill it; runs, panels, circuits, switch blocks and connect lines read it. The panel
            // sweep clears it before the full import.
            Dictionary<int, Element> dict_imp_cnx_eletrica = new Dictionary<int, Element>();
            // Holds the voltage (and, in the next map, the phase count) per panel index, keeping
            // the first value seen. Circuit blocks read the voltage through their #I_Q#= index.
            Dictionary<int, double> dict_dqd_dtu = new Dictionary<int, double>();
            Dictionary<int, int> dict_dqd_qtf = new Dictionary<int, int>();
            // Anchor points of switch annotations already placed, used to push each new one away
            // from the previous ones.
            List<XYZ> l_l_box_texto_interruptor = new List<XYZ>();
            // Maps a connection index to its insertion point, from the first scan. A run end named
            // by index falls back to this bare point when no element exists for that index.
            Dictionary<int, XYZ> dict_con_ponto_eletrico = new Dictionary<int, XYZ>();
            // Panel indices from the second scan. The panel sweep inserts only connections whose
            // index is listed here.
            List<int> l_cir_carga = new List<int>();


            // First read of the file. Only header tags, section presence, connection points,
            // family names and run adjacency are taken, and the model is not changed in this pass.
            StreamReader sr_arq = File.OpenText(file);

            // Defaults for values the header may omit. h_padrao (50) is the scale used when no
            // level record sets one. p_elevacao comes from #CTZ-MIN.#= and p_elev_plan from
            // #CTZ-MAX.#=; both are passed to the level or view setup later. zoom_min and zoom_sup
            // stay null unless their tags appear.
            int h_padrao = 50;
            double p_elevacao = 0;
            double p_elev_plan = 2800;
            XYZ zoom_min = null;
            XYZ zoom_sup = null;

            string linha = "";
            // lst_f gathers the family names to load. fl_level_data holds one record per level as
            // [name, elevation, height, scale] strings.
            List<string> lst_f = new List<string>();
            List<string> l_level_data;
            List<List<string>> fl_level_data = new List<List<string>>();

            bool l_view_3d = false;
            // Adjacency between connection indices, built from run blocks. The main pass uses it
            // to tell each new run which other connections meet its ends.
            Dictionary<int, List<int>> dict_cnx_for_tub = new Dictionary<int, List<int>>();

            // Each section has two flags. The _a flag is the user's choice: it starts at 1, is
            // then taken from IMP_PE.DEF, and finally from the dialog. The _b flag starts at -1
            // and becomes 1 when the first scan meets that section. p_create_wall/p_dat_wall_b and
            // p_create_level/p_create_level_b play the same roles for walls and levels.
            int p_ins_cnx_a = 1;
            int p_ins_tub_a = 1;

            int p_dat_dqd_a = 1;
            int p_dat_cir_a = 1;
            int p_dat_int_a = 1;
            int p_create_level = 1;
            int p_create_wall = 1;

            int p_ins_cnx_b = -1;
            int p_ins_tub_b = -1;

            int p_dat_dqd_b = -1;
            int p_dat_cir_b = -1;
            int p_dat_int_b = -1;

            int p_dat_wall_b = -1;
            int p_create_level_b = -1;

            // Fields of the level record being read. They are not reset after #END-PAV.#=, so a
            // record missing a tag repeats the previous record's value.
            string nome_pav = "";
            double ctz_pav = 0;
            double ped_pav = 0;
            int esc_pav = 50;

            // The loop keeps one line read ahead. Each branch consumes its own lines and leaves
            // linha on the next unhandled line, which the next iteration dispatches. The loop
            // stops as soon as the reader reports end of stream, so the line read last is not
            // dispatched. Header tags are matched on their first 11 characters, and the value is
            // the rest of the line.
            linha = sr_arq.ReadLine();
            while (!sr_arq.EndOfStream)
            {
                // This test uses >=, so the tag alone is accepted. It marks a level record,
                // switches #ESC-PAV.#= to feed esc_pav instead of h_padrao, and records that the
                // level section exists.
                if (linha.Length >= 11 && linha.Substring(0, 11) == "#INI-PAV.#=")
                {
                    l_view_3d = true;
                    p_create_level_b = 1;

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#CTZ-PAV.#=")
                {
                    ctz_pav = PIC.str_to_num(linha.Substring(11));

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#PED-PAV.#=")
                {
                    ped_pav = PIC.str_to_num(linha.Substring(11));

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#ESC-PAV.#=")
                {
                    // Before any #INI-PAV.#=, the scale goes to h_padrao, the default for records
                    // and for the view setup. After it, the scale goes to the current record.
                    if (l_view_3d)
                    {
                        esc_pav = Convert.ToInt32(linha.Substring(11));
                    }
                    else
                    {
                        h_padrao = Convert.ToInt32(linha.Substring(11));
                    }

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#NOM-PAV.#=")
                {
                    nome_pav = linha.Substring(11);

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length >= 11 && linha.Substring(0, 11) == "#END-PAV.#=")
                {
                    // Closes a level record. Without an earlier #INI-PAV.#=, the record takes
                    // h_padrao as its scale. Elevation and height are stored as text via
                    // PIC.num_to_str and parsed again when the levels are built.
                    if (!l_view_3d)
                    {
                        esc_pav = h_padrao;
                    }

                    l_level_data = new List<string>();

                    l_level_data.Add(nome_pav);
                    l_level_data.Add(PIC.num_to_str(ctz_pav, false, 1, 1));
                    l_level_data.Add(PIC.num_to_str(ped_pav, false, 1, 1));
                    l_level_data.Add(esc_pav.ToString());
                    fl_level_data.Add(l_level_data);

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#ZOOM_PIE#=")
                {
                    // The lower zoom corner also joins the running minimum, so the offset point
                    // derived from min_x/min_y lies below-left of both the existing elements and
                    // the imported drawing. When the view has no elements with boxes, this corner
                    // alone sets the minimum.
                    zoom_min = PIC.str_to_point(linha.Substring(11), true);
                    if (l_box)
                    {
                        min_x = Math.Min(min_x, zoom_min.X);
                        min_y = Math.Min(min_y, zoom_min.Y);
                    }
                    else
                    {
                        min_x = zoom_min.X;
                        min_y = zoom_min.Y;
                        l_box = true;
                    }

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#ZOOM_PSD#=")
                {
                    // Upper zoom corner. The view is zoomed only if both corners were read.
                    zoom_sup = PIC.str_to_point(linha.Substring(11), true);

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#CTZ-MIN.#=")
                {
                    p_elevacao = PIC.str_to_num(linha.Substring(11));

                    linha = sr_arq.ReadLine();
                }
                else if (linha.Length > 11 && linha.Substring(0, 11) == "#CTZ-MAX.#=")
                {
                    p_elev_plan = PIC.str_to_num(linha.Substring(11));

                    linha = sr_arq.ReadLine();
                }
                else if (linha == "#INS_CNX_PE#")
                {
                    // First scan of a connection block: only the index, insertion point and family
                    // names are taken. Every #FAM#= value is queued for loading without any
                    // duplicate check. A repeated index keeps its first point.
                    p_ins_cnx_b = 1;

                    linha = sr_arq.ReadLine();
                    int idx = -1;
                    XYZ pt = null;
                    // A block is the run of lines starting with " #". The loop stops on the first
                    // other line and leaves it in linha, so the outer loop dispatches it without
                    // another read. Every block loop below follows this same rule.
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                        {
                            idx = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PTI#=")
                        {
                            pt = PIC.str_to_point(linha.Substring(7), false);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #FAM#=")
                        {
                            lst_f.Add(linha.Substring(7));
                        }

                        linha = sr_arq.ReadLine();
                    }

                    // A point is stored only for a non-negative index with a parsed point, and
                    // only the first time that index appears.
                    if (idx >= 0 && pt != null && !dict_con_ponto_eletrico.ContainsKey(idx))
                    {
                        dict_con_ponto_eletrico.Add(idx, pt);
                    }
                }
                else if (linha == "#INS_TUB_PE#")
                {
                    // Builds an undirected adjacency list: each run adds its destination to the
                    // origin's list and its origin to the destination's. Runs carrying #CTZ#= are
                    // left out. Example: runs 3–7 and 3–9 give 3: [7, 9], 7: [3], 9: [3]. A pair
                    // listed twice appears twice.
                    p_ins_tub_b = 1;

                    linha = sr_arq.ReadLine();
                    int idx_ori = -1;
                    int idx_dst = -1;
                    bool l_elevacao = false;

                    // Lines of the form " %xxxxx%…", with "%" at position 7, belong to the run
                    // block too. They are skipped here and collected into ls_lyr in the main pass.
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && (linha.Substring(0, 2) == " #" || (linha.Length > 8 && linha.Substring(0, 2) == " %" && linha.Substring(7, 1) == "%")))
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #O_C#=")
                        {
                            idx_ori = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #D_C#=")
                        {
                            idx_dst = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CTZ#=")
                        {
                            l_elevacao = true;
                        }

                        linha = sr_arq.ReadLine();
                    }

                    // Both ends need an index, so runs given only by points add nothing to the
                    // adjacency.
                    if (idx_ori >= 0 && idx_dst >= 0 && !l_elevacao)
                    {
                        List<int> l_cnx = null;
                        if (dict_cnx_for_tub.ContainsKey(idx_ori))
                        {
                            dict_cnx_for_tub[idx_ori].Add(idx_dst);
                        }
                        else
                        {
                            l_cnx = new List<int>();
                            l_cnx.Add(idx_dst);
                            dict_cnx_for_tub.Add(idx_ori, l_cnx);
                        }
                        if (dict_cnx_for_tub.ContainsKey(idx_dst))
                        {
                            dict_cnx_for_tub[idx_dst].Add(idx_ori);
                        }
                        else
                        {
                            l_cnx = new List<int>();
                            l_cnx.Add(idx_ori);
                            dict_cnx_for_tub.Add(idx_dst, l_cnx);
                        }
                    }
                }
                else if (linha == "#DAT_DQD_PE#")
                {
                    // For the data sections only their presence is noted. Their lines reach the
                    // final else and are skipped one at a time.
                    linha = sr_arq.ReadLine();

                    p_dat_dqd_b = 1;
                }
                else if (linha == "#DAT_CIR_PE#")
                {
                    linha = sr_arq.ReadLine();

                    p_dat_cir_b = 1;
                }
                else if (linha == "#DAT_INT_PE#")
                {
                    linha = sr_arq.ReadLine();

                    p_dat_int_b = 1;
                }
                else if (linha == "#INS_WALL_P#")
                {
                    linha = sr_arq.ReadLine();

                    p_dat_wall_b = 1;
                }
                else
                {
                    linha = sr_arq.ReadLine();
                }
            }
            sr_arq.Close();

            // IMP_PE.DEF in the application folder holds up to seven saved integers in dialog
            // order. Entries missing from the end keep the default 1, and a null list keeps all
            // defaults.
            string s_path_app = PIC.get_path_app(true);
            List<string> l_arq_dat = PIC.le_arq_dat(s_path_app + "IMP_PE.DEF");
            if (l_arq_dat != null)
            {
                if (l_arq_dat.Count > 0)
                {
                    p_ins_cnx_a = Convert.ToInt32(l_arq_dat[0]);
                }
                if (l_arq_dat.Count > 1)
                {
                    p_ins_tub_a = Convert.ToInt32(l_arq_dat[1]);
                }
                if (l_arq_dat.Count > 2)
                {
                    p_dat_dqd_a = Convert.ToInt32(l_arq_dat[2]);
                }
                if (l_arq_dat.Count > 3)
                {
                    p_dat_cir_a = Convert.ToInt32(l_arq_dat[3]);
                }
                if (l_arq_dat.Count > 4)
                {
                    p_dat_int_a = Convert.ToInt32(l_arq_dat[4]);
                }
                if (l_arq_dat.Count > 5)
                {
                    p_create_wall = Convert.ToInt32(l_arq_dat[5]);
                }
                if (l_arq_dat.Count > 6)
                {
                    p_create_level = Convert.ToInt32(l_arq_dat[6]);
                }
            }
            // Each box gets min(choice, presence). Example: choice 1 with the section present
            // gives 1 (checked); choice 0 gives 0 (clear); a section absent from the file gives -1
            // (disabled) whatever was saved. The circuit box's enabled state follows the panel
            // value instead.
            l_arq_dat = get_valor(Math.Min(p_ins_cnx_a, p_ins_cnx_b), Math.Min(p_ins_tub_a, p_ins_tub_b), Math.Min(p_dat_dqd_a, p_dat_dqd_b), Math.Min(p_dat_cir_a, p_dat_cir_b), Math.Min(p_dat_int_a, p_dat_int_b), Math.Min(p_create_wall, p_dat_wall_b), Math.Min(p_create_level, p_create_level_b));
            // A null result means the dialog was cancelled, and the command ends without importing
            // anything.
            if (l_arq_dat == null || l_arq_dat.Count < 7)
            {
                return Result.Succeeded;
            }
            if (l_arq_dat != null)
            {
                // The dialog's answers replace the flags and are saved to IMP_PE.DEF for the next
                // run. From here on, the _a flags, p_create_wall and p_create_level alone decide
                // which sections are imported; the _b flags are not read again.
                p_ins_cnx_a = Convert.ToInt32(l_arq_dat[0]);
                p_ins_tub_a = Convert.ToInt32(l_arq_dat[1]);
                p_dat_dqd_a = Convert.ToInt32(l_arq_dat[2]);
                p_dat_cir_a = Convert.ToInt32(l_arq_dat[3]);
                p_dat_int_a = Convert.ToInt32(l_arq_dat[4]);
                p_create_wall = Convert.ToInt32(l_arq_dat[5]);
                p_create_level = Convert.ToInt32(l_arq_dat[6]);

                PIC.grava_arq_dat(s_path_app + "IMP_PE.DEF", l_arq_dat);
            }

            Transaction tr_gb = null;
            // Tag families are always added to the names from #FAM#= lines, each only if not
            // already listed. The two conduit fitting families are added only when runs will be
            // imported.
            if (!lst_f.Contains("tom_base_pe")) { lst_f.Add("tom_base_pe"); }
            if (!lst_f.Contains("Tag N° do circuito em Tomada")) { lst_f.Add("Tag N° do circuito em Tomada"); }
            if (!lst_f.Contains("Tag Composto_N°Circ_Legenda_Pot._Tomada")) { lst_f.Add("Tag Composto_N°Circ_Legenda_Pot._Tomada"); }
            if (!lst_f.Contains("Tag de Luminárias de Teto")) { lst_f.Add("Tag de Luminárias de Teto"); }
            if (!lst_f.Contains("Tag de Luminárias na Parede")) { lst_f.Add("Tag de Luminárias na Parede"); }
            if (!lst_f.Contains("Tag para Interruptor")) { lst_f.Add("Tag para Interruptor"); }
            if (!lst_f.Contains("Tag Ponto de Luz_Altura do Ponto")) { lst_f.Add("Tag Ponto de Luz_Altura do Ponto"); }
            if (!lst_f.Contains("Tag Potência Ativa (W) do Ponto de Tomada")) { lst_f.Add("Tag Potência Ativa (W) do Ponto de Tomada"); }
            if (!lst_f.Contains("Tag Potência do Ponto de Tomada")) { lst_f.Add("Tag Potência do Ponto de Tomada"); }
            if (!lst_f.Contains("Tag Tipo de Carga_Tomada")) { lst_f.Add("Tag Tipo de Carga_Tomada"); }
            if (p_ins_tub_a == 1)
            {
                if (!lst_f.Contains("PVC Roscavel_Curvas")) { lst_f.Add("PVC Roscavel_Curvas"); }
                if (!lst_f.Contains("Curva Generica para Eletroduto Corrugado PVC amarelo")) { lst_f.Add("Curva Generica para Eletroduto Corrugado PVC amarelo"); }
            }
            // All families load in one transaction, which is passed to PIC.fcn_load_family. Its
            // last argument is true when panel or circuit data is chosen, the same test that gates
            // PIC.set_electrical_params after the commit.
            tr_gb = new Transaction(doc);
            tr_gb.Start("Load Families");
            PIC.fcn_load_family(lst_f, false, false, tr_gb, p_dat_cir_a == 1 || p_dat_dqd_a == 1);
            tr_gb.Commit();
            if (p_dat_cir_a == 1 || p_dat_dqd_a == 1)
            {
                PIC.set_electrical_params(null, null);
            }

            // The file is opened for the second read here, but consumed only after the level
            // setup. That read collects the index of each #DAT_DQD_PE# block into l_cir_carga.
            sr_arq = File.OpenText(file);

            if (zoom_min != null && zoom_sup != null)
            {
                // The zoom uses the two corners from the header. If either is missing, this step
                // is skipped.
                PIC.zoom_window(zoom_min, zoom_sup, doc);
            }

            // With level records and level creation chosen, the first record edits the plan's own
            // level and each further record creates a new level; every call also receives
            // p_elevacao. Otherwise, the plan view is configured from the header's heights and
            // h_padrao.
            if (fl_level_data.Count > 0 && p_create_level == 1)
            {
                for (int x = 0; x < fl_level_data.Count; x++)
                {
                    string nir = fl_level_data[x][0];
                    double dou_ele = PIC.str_to_num(fl_level_data[x][1]);
                    double dou_plan = PIC.str_to_num(fl_level_data[x][2]);
                    int inr_h = Convert.ToInt32(fl_level_data[x][3]);

                    if (x == 0)
                    {
                        PIC.fcn_edit_level(doc, level_plan, nir, dou_ele, dou_plan, p_elevacao, inr_h, false, null);
                    }
                    else
                    {
                        PIC.fcn_create_level(doc, nir, dou_ele, dou_plan, p_elevacao, inr_h, false, null);
                    }
                }
            }
            else
            {
                PIC.fcn_cfg_viewplan(v as ViewPlan, p_elev_plan, p_elevacao, h_padrao, false, null);
            }

            // Same read-ahead pattern as the first scan.
            linha = sr_arq.ReadLine();

            while (!sr_arq.EndOfStream)
            {
                if (linha == "#DAT_DQD_PE#")
                {
                    linha = sr_arq.ReadLine();

                    // Only the first #IDX#= of a panel block is taken. break leaves the remaining
                    // lines to the outer loop's final else, which skips them.
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {

                        if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                        {
                            int idx_qdr = Int32.Parse(linha.Substring(7));
                            l_cir_carga.Add(idx_qdr);

                            linha = sr_arq.ReadLine();
                            break;
                        }

                        linha = sr_arq.ReadLine();
                    }
                }
                else
                {
                    linha = sr_arq.ReadLine();
                }
            }
            sr_arq.Close();

            // Third read: the import proper.
            sr_arq = File.OpenText(file);
            linha = sr_arq.ReadLine();

            // The status text is set here, and set again at the start of the connection, run,
            // circuit and wall sections.
            PIC.SetStatusText("Importando pavimento, aguarde...");

            // With panel data chosen, the loop sweeps the file twice. The first sweep (l_panel
            // true) handles only connection and panel blocks: it inserts the connections listed in
            // l_cir_carga and gives each panel a distribution system. At end of stream it clears
            // its maps and reopens the file, and the full import runs with l_panel false. Without
            // panel data, only the full import runs.
            bool l_panel = p_dat_dqd_a == 1;
            while (!sr_arq.EndOfStream)
            {
                if (l_panel)
                {
                    // Same block parsing as the full import, but only family, symbol, index, point
                    // and rotation are read.
                    if (linha == "#INS_CNX_PE#")
                    {
                        linha = sr_arq.ReadLine();
                        string nbl_fam = "";
                        string nbl_sym = "";
                        int nvc_idx = -1;
                        double drl_rot = 0;
                        XYZ pt_ori = null;
                        while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                        {
                            if (linha.Length > 7 && linha.Substring(0, 7) == " #FAM#=")
                            {
                                nbl_fam = linha.Substring(7);
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #SYM#=")
                            {
                                nbl_sym = linha.Substring(7);
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                            {
                                nvc_idx = Int32.Parse(linha.Substring(7));
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #PTI#=")
                            {
                                pt_ori = PIC.str_to_point(linha.Substring(7), false);
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #ROT#=")
                            {
                                drl_rot = PIC.str_to_num(linha.Substring(7));
                            }

                            linha = sr_arq.ReadLine();
                        }

                        // Only panel connections are inserted in this sweep. Each is recorded in
                        // PIC.licnx_glb and dict_imp_cnx_eletrica and tagged with its file index
                        // under XDATA_I. Dictionary.Add throws on a repeated key, so each panel
                        // index may appear in only one connection block.
                        if (l_cir_carga.Contains(nvc_idx))
                        {
                            Element e_inst = PIC.fcn_ins_sym(nbl_fam, nbl_sym, pt_ori, drl_rot, level_plan, null, lstErr, true, true, true);

                            if (e_inst != null)
                            {
                                PIC.licnx_glb.Add(nvc_idx, e_inst.Id);
                                dict_imp_cnx_eletrica.Add(nvc_idx, e_inst);

                                resBuf rb = new resBuf();
                                rb.v_type = 1;
                                rb.v1_i = nvc_idx;
                                PIC.fcn_parameter_add(e_inst.Id, "XDATA_I", rb, true);
                            }
                        }
                    }
                    else if (linha == "#DAT_DQD_PE#")
                    {
                        // In a panel block, voltage defaults to 127, phases to 2 (only 1 to 3
                        // accepted), and neutro-terra to 1 (only 0 or 1 accepted); out-of-range
                        // values keep the default. An index with no inserted panel leaves e_pnl
                        // null, and the block does nothing.
                        linha = sr_arq.ReadLine();
                        int inr_idx = -1;
                        Element e_pnl = null;
                        double dbl_volts = 127;
                        int inr_fases = 2;
                        int inr_neutro_terra = 1;
                        while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                        {
                            if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                            {
                                int idx = Int32.Parse(linha.Substring(7));
                                if (dict_imp_cnx_eletrica.ContainsKey(idx))
                                {
                                    inr_idx = idx;
                                    e_pnl = dict_imp_cnx_eletrica[idx];
                                }
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #TFN#=")
                            {
                                dbl_volts = PIC.str_to_num(linha.Substring(7));
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #N_F#=")
                            {
                                int nums = Int32.Parse(linha.Substring(7));
                                if (nums >= 1 && nums <= 3)
                                {
                                    inr_fases = nums;
                                }
                            }
                            else if (linha.Length > 7 && linha.Substring(0, 7) == " #N_N#=")
                            {
                                int nums = Int32.Parse(linha.Substring(7));
                                if (nums >= 0 && nums <= 1)
                                {
                                    inr_neutro_terra = nums;
                                }
                            }

                            linha = sr_arq.ReadLine();
                        }

                        if (e_pnl != null)
                        {
                            double dbl_carga = 0;
                            double dbl_volts_f = 0;
                            string fn_volts = "";
                            string str_fases = "";

                            // The first voltage and phase count per panel are kept, and circuit
                            // blocks look them up by panel index.
                            if (inr_idx >= 0 && !dict_dqd_dtu.ContainsKey(inr_idx))
                            {
                                dict_dqd_dtu.Add(inr_idx, dbl_volts);
                            }
                            if (inr_idx >= 0 && !dict_dqd_qtf.ContainsKey(inr_idx))
                            {
                                dict_dqd_qtf.Add(inr_idx, inr_fases);
                            }

                            // #TFN#= is treated as the line-to-ground voltage; multiplied by √3 it
                            // gives line-to-line, snapped to 127, 220 or 380 when within 2 V.
                            // Example: 127 × 1.732 = 219.97 → 220; 220 × 1.732 = 381.05 → 380.
                            // Single phase keeps the base voltage for the element; two and three
                            // phases take the line-to-line value.
                            dbl_volts_f = dbl_volts;
                            dbl_carga = dbl_volts * Math.Sqrt(3);
                            if (Math.Abs(dbl_carga - 127) < 2)
                            {
                                dbl_carga = 127;
                            }
                            if (Math.Abs(dbl_carga - 220) < 2)
                            {
                                dbl_carga = 220;
                            }
                            if (Math.Abs(dbl_carga - 380) < 2)
                            {
                                dbl_carga = 380;
                            }
                            // The label reads "base V/line-to-line V", then the phase wording,
                            // then the conductors: "N+T)" with neutro-terra, "T)" without.
                            // Example: 127 V, one phase, neutro-terra 1 gives "127V/220V
                            // Monofásico (F+N+T)", provided the numbers format without decimals.
                            fn_volts = PIC.num_to_str(dbl_volts, false, 1, 0) + "V/" + PIC.num_to_str(dbl_carga, false, 1, 0) + "V ";

                            if (inr_fases == 1)
                            {
                                fn_volts += "" + "Monofásico (F+";
                            }
                            if (inr_fases == 2)
                            {
                                dbl_volts_f = dbl_carga;

                                fn_volts += "" + "Bifásico (2F+";
                            }
                            if (inr_fases == 3)
                            {
                                dbl_volts_f = dbl_carga;

                                fn_volts += "" + "Trifásico (3F+";
                            }
                            if (inr_neutro_terra == 1)
                            {
                                fn_volts += "N+T)";
                            }
                            else
                            {
                                fn_volts += "T)";
                            }

                            // name_type is a key read back by character position: [0] T for three
                            // phases or S otherwise, [2] W, D or N, [4] wire count, [6..8]
                            // line-to-line volts, [10..12] line-to-ground volts, [14..] the label.
                            // Example: three phases, neutro-terra 1 and 220 V give "T W 4 380 220
                            // 220V/380V Trifásico (3F+N+T)", assuming the voltages format as 380
                            // and 220. The layout holds only while each voltage has at most three
                            // digits.
                            string name_type = "";

                            if (inr_fases == 3 && inr_neutro_terra > 0)
                            {
                                name_type = "T W ";
                            }
                            else if (inr_fases == 3)
                            {
                                name_type = "T D ";
                            }
                            else
                            {
                                name_type = "S N ";
                            }
                            // The wire count is the phase count plus one when neutro-terra is 1.
                            // Example: two phases with it give 3; three phases without it also
                            // give 3.
                            if (inr_neutro_terra > 0)
                            {
                                name_type += PIC.num_to_str(inr_fases + 1, false, 1, 0);
                            }
                            else
                            {
                                name_type += PIC.num_to_str(inr_fases, false, 1, 0);
                            }

                            // Single phase stores 000 for line-to-line, which later demands a
                            // distribution type with no such voltage. Other phase counts store the
                            // snapped value. Both numbers are left-padded to three characters,
                            // e.g. 95 → 095.
                            string fn_prefixo = "";
                            if (inr_fases == 1)
                            {
                                fn_prefixo = "000";
                            }
                            else
                            {
                                fn_prefixo = PIC.num_to_str(dbl_carga, false, 1, 0);
                            }
                            while (fn_prefixo.Length < 3)
                            {
                                fn_prefixo = "0" + fn_prefixo;
                            }
                            name_type += " " + fn_prefixo;
                            fn_prefixo = PIC.num_to_str(dbl_volts, false, 1, 0);
                            while (fn_prefixo.Length < 3)
                            {
                                fn_prefixo = "0" + fn_prefixo;
                            }
                            name_type += " " + fn_prefixo + " " + fn_volts;

                            // The voltage goes to PIC.fcn_dat_elet with selector 0 and the phase
                            // count with selector 1, both with true. The circuit code further down
                            // calls the same selectors with false and compares the results with
                            // what it wrote.
                            dbl_volts_f = PIC.fcn_dat_elet(e_pnl.Id, true, dbl_volts_f, 0);
                            int inr_fases_f = Convert.ToInt32(PIC.fcn_dat_elet(e_pnl.Id, true, inr_fases, 1));

                            // When the panel has a distribution-system parameter, every
                            // DistributionSysType is tested against name_type. The checks are:
                            // phase; Wye for three phases with neutro-terra, Delta without, and
                            // neither for single phase; wire count; and each voltage within 2 V,
                            // where 000 demands none or zero. Of the types that pass, the last one
                            // found is used.
                            Parameter pr_et = e_pnl.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_DISTR_SYS_PARAM);
                            if (pr_et != null)
                            {
                                FilteredElementCollector fec_fe = new FilteredElementCollector(doc);
                                ICollection<Element> ce = fec_fe.OfClass(typeof(DistributionSysType)).ToElements();
                                if (ce.Count > 0)
                                {
                                    DistributionSysType fn_et = null;

                                    foreach (Element p in ce)
                                    {
                                        DistributionSysType dsy = p as DistributionSysType;
                                        if (dsy != null)
                                        {
                                            bool l_ok = true;
                                            if (name_type.Substring(0, 1) == "T" && !dsy.ElectricalPhase.Equals(ElectricalPhase.Three))
                                            {
                                                l_ok = false;
                                            }
                                            if (name_type.Substring(0, 1) == "S" && !dsy.ElectricalPhase.Equals(ElectricalPhase.Single))
                                            {
                                                l_ok = false;
                                            }
                                            if (name_type.Substring(0, 1) == "T" && inr_neutro_terra > 0 && !dsy.ElectricalPhaseConfiguration.Equals(ElectricalPhaseConfiguration.Wye))
                                            {
                                                l_ok = false;
                                            }
                                            if (name_type.Substring(0, 1) == "T" && inr_neutro_terra <= 0 && !dsy.ElectricalPhaseConfiguration.Equals(ElectricalPhaseConfiguration.Delta))
                                            {
                                                l_ok = false;
                                            }
                                            if (name_type.Substring(0, 1) == "S")
                                            {
                                                if (dsy.ElectricalPhaseConfiguration.Equals(ElectricalPhaseConfiguration.Wye) || dsy.ElectricalPhaseConfiguration.Equals(ElectricalPhaseConfiguration.Delta))
                                                {
                                                    l_ok = false;
                                                }
                                            }
                                            if (Convert.ToInt32(name_type.Substring(4, 1)) != dsy.NumWires)
                                            {
                                                l_ok = false;
                                            }
                                            if (Convert.ToInt32(name_type.Substring(6, 3)) == 0 && dsy.VoltageLineToLine != null && dsy.VoltageLineToLine.ActualValue > 0)
                                            {
                                                l_ok = false;
                                            }
                                            if (Convert.ToInt32(name_type.Substring(6, 3)) > 0)
                                            {
                                                if (dsy.VoltageLineToLine == null || !PIC.equal_num(dsy.VoltageLineToLine.ActualValue, Convert.ToInt32(name_type.Substring(6, 3)), 2))
                                                {
                                                    l_ok = false;
                                                }
                                            }
                                            if (Convert.ToInt32(name_type.Substring(10, 3)) == 0 && dsy.VoltageLineToGround != null && dsy.VoltageLineToGround.ActualValue > 0)
                                            {
                                                l_ok = false;
                                            }
                                            if (Convert.ToInt32(name_type.Substring(10, 3)) > 0)
                                            {
                                                if (dsy.VoltageLineToGround == null || !PIC.equal_num(dsy.VoltageLineToGround.ActualValue, Convert.ToInt32(name_type.Substring(10, 3)), 2))
                                                {
                                                    l_ok = false;
                                                }
                                            }
                                            if (l_ok)
                                            {
                                                fn_et = dsy;
                                            }
                                        }
                                    }

                                    // One transaction covers creating any missing types and
                                    // setting the panel parameter.
                                    Transaction tr = new Transaction(doc);
                                    tr.Start("insert parameter");

                                    // With no match, the first DistributionSysType in the document
                                    // is duplicated under the label part of name_type. The copy is
                                    // then given the phase, configuration and wire count that the
                                    // key describes.
                                    if (fn_et == null)
                                    {
                                        DistributionSysType fn_dist = ce.ElementAt(0) as DistributionSysType;
                                        fn_dist = fn_dist.Duplicate(name_type.Substring(14)) as DistributionSysType;
                                        if (name_type.Substring(0, 1) == "T")
                                        {
                                            fn_dist.ElectricalPhase = ElectricalPhase.Three;
                                        }
                                        else
                                        {
                                            fn_dist.ElectricalPhase = ElectricalPhase.Single;
                                        }
                                        if (name_type.Substring(0, 1) != "T")
                                        {
                                            fn_dist.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Undefined;
                                        }
                                        else
                                        {
                                            if (name_type.Substring(2, 1) == "W")
                                            {
                                                fn_dist.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Wye;
                                            }
                                            else
                                            {
                                                fn_dist.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Delta;
                                            }
                                        }
                                        fn_dist.NumWires = Convert.ToInt32(name_type.Substring(4, 1));

                                        FilteredElementCollector fec_ft = new FilteredElementCollector(doc);
                                        ce = fec_ft.OfClass(typeof(VoltageType)).ToElements();

                                        // The needed voltages are listed from the key,
                                        // line-to-ground first, skipping zeros. Any value already
                                        // present as a VoltageType (compared as whole-number text)
                                        // is struck off. Each remaining one is created by
                                        // duplicating the first VoltageType and naming it with a
                                        // trailing "V".
                                        List<string> l_tensoes = new List<string>();
                                        if (Convert.ToInt32(name_type.Substring(10, 3)) > 0)
                                        {
                                            l_tensoes.Add(name_type.Substring(10, 3));
                                        }
                                        if (Convert.ToInt32(name_type.Substring(6, 3)) > 0)
                                        {
                                            l_tensoes.Add(name_type.Substring(6, 3));
                                        }

                                        if (ce.Count > 0)
                                        {
                                            foreach (Element tf in ce)
                                            {
                                                VoltageType volt = tf as VoltageType;
                                                if (volt != null)
                                                {
                                                    string s_prf = PIC.num_to_str(volt.ActualValue, false, 1, 0);
                                                    if (l_tensoes.Contains(s_prf))
                                                    {
                                                        l_tensoes.Remove(s_prf);
                                                    }
                                                }
                                            }
                                        }
                                        if (l_tensoes.Count > 0)
                                        {
                                            while (l_tensoes.Count > 0)
                                            {
                                                // Each new voltage type gets its value plus a
                                                // minimum of 0.914 and a maximum of 1.045 times it,
                                                // both rounded by Convert.ToInt32. Example: 220
                                                // gives 201 (from 201.08) and 230 (from 229.9).
                                                VoltageType vb = ce.ElementAt(0) as VoltageType;
                                                vb = vb.Duplicate(l_tensoes[0] + "V") as VoltageType;
                                                double z = PIC.str_to_num(l_tensoes[0]);
                                                double mi = Convert.ToInt32(PIC.str_to_num(l_tensoes[0]) * 0.914);
                                                double ma = Convert.ToInt32(PIC.str_to_num(l_tensoes[0]) * 1.045);
                                                vb.SetVoltageValue(z, mi, ma);
                                                l_tensoes.RemoveAt(0);
                                            }
                                        }

                                        // Voltage types are collected again so the new ones are
                                        // included. The first within 0.1 V of the line-to-ground
                                        // field becomes that voltage, and the same is then done
                                        // for line-to-line. A 000 line-to-ground field leaves the
                                        // copied value in place.
                                        FilteredElementCollector fec_tt = new FilteredElementCollector(doc);
                                        ce = fec_tt.OfClass(typeof(VoltageType)).ToElements();
                                        VoltageType vt = null;
                                        foreach (Element tf in ce)
                                        {
                                            VoltageType volt = tf as VoltageType;
                                            if (volt != null)
                                            {
                                                if (PIC.equal_num(volt.ActualValue, PIC.str_to_num(name_type.Substring(10, 3)), 0.1))
                                                {
                                                    vt = volt;
                                                    break;
                                                }
                                            }
                                        }
                                        if (Convert.ToInt32(name_type.Substring(10, 3)) == 0)
                                        {
                                            vt = null;
                                        }
                                        if (vt != null)
                                        {
                                            fn_dist.VoltageLineToGround = vt;
                                        }
                                        vt = null;
                                        foreach (Element tf in ce)
                                        {
                                            VoltageType volt = tf as VoltageType;
                                            if (volt != null)
                                            {
                                                if (PIC.equal_num(volt.ActualValue, PIC.str_to_num(name_type.Substring(6, 3)), 0.1))
                                                {
                                                    vt = volt;
                                                    break;
                                                }
                                            }
                                        }
                                        if (Convert.ToInt32(name_type.Substring(6, 3)) == 0)
                                        {
                                            vt = null;
                                        }
                                        if (vt != null)
                                        {
                                            fn_dist.VoltageLineToLine = vt;
                                        }
                                        else
                                        {
                                            // With no line-to-line voltage, the copied system's
                                            // inherited one is cleared instead of being left
                                            // at the source's value.
                                            if (fn_dist.VoltageLineToLine != null)
                                            {
                                                fn_dist.VoltageLineToLine = null;
                                            }
                                        }

                                        fn_et = fn_dist;
                                    }
                                    // The panel's parameter is set to the matched or new type
                                    // inside the same transaction, before it commits.
                                    if (fn_et != null)
                                    {
                                        pr_et.Set(fn_et.Id);
                                    }
                                    tr.Commit();
                                }

                            }
                        }
                    }
                    else
                    {
                        // In the panel sweep, every other line, including run, circuit and wall
                        // blocks, is skipped one line at a time.
                        linha = sr_arq.ReadLine();
                    }
                }
                else if (linha == "#INS_CNX_PE#" && p_ins_cnx_a == 1)
                {
                    // Full import of a connection block. A block may hold several records, each
                    // closed by " #END#", which places or reuses an element and writes that
                    // record's values. If the block ends with an index but no element, the element
                    // is built after the loop: as a fitting cut from a scratch run when the turn
                    // fields are present, or else as a plain symbol.
                    PIC.SetStatusText("Importando pavimento, aguarde...");
                    linha = sr_arq.ReadLine();
                    string nbl_fam = "";
                    string nbl_sym = "";
                    string str_pfx = "";
                    string cpn = "";
                    string str_name = "";
                    string nbl_cmd = "";
                    string nbl_name = "";
                    int nvc_idx = -1;
                    double drl_rot = 0;
                    double drl_dia = 0;
                    double drl_priw = 0;
                    int drl_neutro = 0;
                    double drl_wide = 0;
                    double drl_high = 0;
                    string str_type = "";
                    double drl_fpt = 0;
                    double drl_pot = 0;
                    double drl_load = 0;
                    string str_fpt = "";
                    List<string> ls_wr = new List<string>();
                    List<string> ls_hr = new List<string>();
                    List<string> ls_md = new List<string>();
                    XYZ pt_ori = null;
                    Element e_inst = null;
                    // Counts records per #PFX#= prefix within this block: the first record with a
                    // prefix gets 0, the next with the same prefix 1, and so on. Example: prefixes
                    // A, A, B give 0, 1, 0. The count is passed with every value written for the
                    // record.
                    Dictionary<string, int> d_s = new Dictionary<string, int>();
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #FAM#=")
                        {
                            nbl_fam = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #SYM#=")
                        {
                            nbl_sym = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                        {
                            nvc_idx = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PTI#=")
                        {
                            pt_ori = PIC.str_to_point(linha.Substring(7), false);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #ROT#=")
                        {
                            drl_rot = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #D_V#=")
                        {
                            drl_neutro = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #R_V#=")
                        {
                            drl_priw = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #T_F#=")
                        {
                            str_type = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #W_R#=")
                        {
                            // Width, height and diameter go through Int32.Parse, so a decimal
                            // value throws FormatException here rather than being rounded.
                            drl_wide = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #H_R#=")
                        {
                            drl_high = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DIA#=")
                        {
                            drl_dia = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PVA#=")
                        {
                            drl_fpt = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #P_W#=")
                        {
                            drl_pot = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_FPT#=")
                        {
                            str_fpt = linha.Substring(9);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #FPT#=")
                        {
                            drl_load = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_CMD#=")
                        {
                            // The value of #P_CMD#= is not used. The tag only enables the command,
                            // whose parameter name is the localized text for "Switch ID".
                            nbl_name = PIC.fcn_string_in_lang("Switch ID");
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CMD#=")
                        {
                            nbl_cmd = linha.Substring(7);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_UTZ#=")
                        {
                            str_name = linha.Substring(9);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PFX#=")
                        {
                            str_pfx = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CPN#=")
                        {
                            cpn = linha.Substring(7);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_H-R#=")
                        {
                            // ls_wr takes the #P_H-R#= names and ls_hr the #P_W-R#= names. Below,
                            // the ls_wr parameters receive heights and the ls_hr parameters
                            // widths, so each list matches the dimension in its tag.
                            ls_wr = PIC.str_to_list(linha.Substring(9), "##sep_str##");
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_W-R#=")
                        {
                            ls_hr = PIC.str_to_list(linha.Substring(9), "##sep_str##");
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DUT#=")
                        {
                            // Each #DUT#= line is a size given as "width height" in mm. Invalid
                            // entries are dropped after the block.
                            ls_md.Add(linha.Substring(7));
                        }
                        else if (linha == " #END#")
                        {
                            // A panel placed in the panel sweep is reused through PIC.licnx_glb
                            // and gets no values here. Otherwise a symbol is inserted, unless
                            // e_inst already holds one from an earlier record of this block; that
                            // element then receives this record's values too.
                            if (PIC.licnx_glb.ContainsKey(nvc_idx))
                            {
                                ElementId l_id = PIC.licnx_glb[nvc_idx];
                                e_inst = doc.GetElement(l_id);
                            }
                            else
                            {
                                if (e_inst == null)
                                {
                                    try
                                    {
                                        e_inst = PIC.fcn_ins_sym(nbl_fam, nbl_sym, pt_ori, drl_rot, level_plan, null, lstErr, true, true, true);
                                    }
                                    catch (Exception)
                                    {
                                        PIC.alert("Erro", "Erro ao Criar Símbolo, Verifique.", lstErr);
                                    }
                                }

                                int inr = 0;
                                if (str_pfx != "")
                                {
                                    if (!d_s.ContainsKey(str_pfx))
                                    {
                                        d_s.Add(str_pfx, inr);
                                    }
                                    else
                                    {
                                        inr = d_s[str_pfx] + 1;

                                        d_s.Remove(str_pfx);
                                        d_s.Add(str_pfx, inr);
                                    }
                                }

                                // Selectors 2, 4 and 3 write #PVA#=, #FPT#= (named by #P_FPT#=)
                                // and #P_W#=. Each is written only when positive, with the prefix
                                // and its count.
                                if (e_inst != null && drl_fpt > 0)
                                {
                                    PIC.fcn_dat_elet(e_inst.Id, true, drl_fpt, 2, "", str_pfx, inr);
                                }

                                if (e_inst != null && drl_load > 0)
                                {
                                    PIC.fcn_dat_elet(e_inst.Id, true, drl_load, 4, str_fpt, str_pfx, inr);
                                }

                                if (e_inst != null && drl_pot > 0)
                                {
                                    PIC.fcn_dat_elet(e_inst.Id, true, drl_pot, 3, "", str_pfx, inr);
                                }

                                // The command is written with selector -2 and the number before
                                // the first dot of #CPN#=. Example: "3.1" gives 3; no dot, or
                                // "0.5", writes nothing.
                                if (e_inst != null && nbl_cmd != "" && nbl_name != "" && cpn != "")
                                {
                                    resBuf rb = new resBuf();
                                    rb.v_type = 3;
                                    rb.v3_s = nbl_cmd;
                                    int nir_cpn = cpn.IndexOf('.');
                                    if (nir_cpn > 0)
                                    {
                                        nir_cpn = Convert.ToInt32(cpn.Substring(0, nir_cpn));
                                    }
                                    if (nir_cpn > 0)
                                    {
                                        PIC.fcn_dat_elet(e_inst.Id, true, rb, -2, nbl_name, str_pfx, nir_cpn);
                                    }
                                }

                                // The #P_UTZ#= text is written with selector 5.
                                if (e_inst != null && str_name != "")
                                {
                                    resBuf rb = new resBuf();
                                    rb.v_type = 3;
                                    rb.v3_s = str_name;
                                    PIC.fcn_dat_elet(e_inst.Id, true, rb, 5, "", str_pfx, inr);
                                }

                                // Every element built from a record is tagged under XDATA_I with
                                // its file index.
                                resBuf _rb1 = new resBuf();
                                _rb1.v_type = 1;
                                _rb1.v1_i = nvc_idx;
                                if (e_inst != null)
                                {
                                    PIC.fcn_parameter_add(e_inst.Id, "XDATA_I", _rb1, true);
                                }
                                // Per-record values are cleared so the next record starts empty.
                                // The element, index, point, rotation and sizes carry over.
                                str_pfx = "";
                                str_fpt = "";
                                str_name = "";
                                nbl_name = "";
                                nbl_cmd = "";
                                drl_fpt = 0;
                                drl_pot = 0;
                                drl_load = 0;

                            }
                        }

                        linha = sr_arq.ReadLine();
                    }

                    // Reached when the block had no " #END#" record, or its records produced no
                    // element. A panel from the sweep is reused; otherwise the element is built
                    // here.
                    if (nvc_idx >= 0 && e_inst == null)
                    {
                        if (PIC.licnx_glb.ContainsKey(nvc_idx))
                        {
                            ElementId l_id = PIC.licnx_glb[nvc_idx];
                            e_inst = doc.GetElement(l_id);
                        }
                        else
                        {
                            try
                            {
                                // A fitting is built only with a nonzero #R_V#= angle, a positive
                                // #D_V#=, a #T_F#= type, and either a diameter or both width and
                                // height. Otherwise the plain symbol below is inserted.
                                if (drl_priw != 0 && drl_neutro > 0 && str_type != ""
                                    && (drl_dia > 0 || (drl_wide > 0 && drl_high > 0)))
                                {
                                    // Scratch geometry is drawn 500 below-left of the scene's
                                    // minimum corner, passed through PIC.point_to_mm, and later
                                    // moved to the insertion point. dbl_direit is -1 when #D_V#=
                                    // is 1, which sends the second segment down instead of up.
                                    XYZ pt_a = new XYZ(min_x - 500, min_y - 500, 0);
                                    pt_a = PIC.point_to_mm(pt_a);
                                    double dbl_direit = 1;
                                    if (drl_neutro == 1)
                                    {
                                        dbl_direit = -1;
                                    }
                                    // dbl_rot is the symbol rotation plus 90°. An angle below
                                    // 0.49π adds another 180°, flipping the side from which the
                                    // first segment arrives.
                                    double dbl_rot = drl_rot + (Math.PI / 2);
                                    if (drl_priw < (Math.PI * 0.49))
                                    {
                                        dbl_rot += Math.PI;
                                    }
                                    // pt_rt lies 2000 from pt_a along dbl_rot, so the first
                                    // segment runs flat into pt_a. pt_e1 first holds (2000·cos a,
                                    // 2000·sin a) for angle a. The second segment runs from pt_a
                                    // back along dbl_rot+180° by the cosine part, and rises or
                                    // drops by the sine part. Example: a = π/2 gives a purely
                                    // vertical second segment of 2000.
                                    XYZ pt_rt = PIC.polar_plano_XY(pt_a, dbl_rot, 2000);
                                    XYZ pt_e1 = PIC.polar_plano_XY(XYZ.Zero, (drl_priw), 2000);
                                    XYZ pt_e2 = PIC.polar_plano_XY(pt_a, dbl_rot + Math.PI, pt_e1.X);
                                    pt_e1 = new XYZ(pt_e2.X, pt_e2.Y, pt_e1.Y * dbl_direit);
                                    List<Element> le1 = new List<Element>();
                                    if (drl_dia > 0)
                                    {
                                        // The second call gets the first segment as its start
                                        // element, so the two are joined. Of its results, the
                                        // conduit fitting becomes e_inst and the straight parts go
                                        // to le1 together with the first segment.
                                        List<Element> le = PIC.fcn_ins_tub(str_type, drl_dia.ToString(), null, null, pt_rt, pt_a, 0, false, level_plan, null, null, "DIR", lstErr);
                                        if (le != null && le.Count > 0)
                                        {
                                            le1.Add(le[0]);
                                            le = PIC.fcn_ins_tub(str_type, drl_dia.ToString(), le[0], null, pt_a, pt_e1, 0, false, level_plan, null, null, "DIR", lstErr);
                                            if (le != null && le.Count > 0)
                                            {
                                                foreach (Element _e in le)
                                                {
                                                    if (_e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitFitting)
                                                    {
                                                        e_inst = _e;
                                                    }
                                                    else
                                                    {
                                                        le1.Add(_e);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same two-segment build for cable tray, using width and
                                        // height; the tray fitting becomes e_inst.
                                        List<Element> le = PIC.fcn_ins_tub_ret(str_type, drl_wide.ToString(), drl_high.ToString(), null, null, pt_rt, pt_a, 0, false, level_plan, null, null, "DIR", lstErr);
                                        if (le != null && le.Count > 0)
                                        {
                                            le1.Add(le[0]);
                                            le = PIC.fcn_ins_tub_ret(str_type, drl_wide.ToString(), drl_high.ToString(), le[0], null, pt_a, pt_e1, 0, false, level_plan, null, null, "DIR", lstErr);
                                            if (le != null && le.Count > 0)
                                            {
                                                foreach (Element _e in le)
                                                {
                                                    if (_e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting)
                                                    {
                                                        e_inst = _e;
                                                    }
                                                    else
                                                    {
                                                        le1.Add(_e);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Only the fitting is kept: the straight parts are deleted,
                                    // and the fitting is moved by pt_ori − pt_a, converted by
                                    // PIC.point_to_unit_int. A failure is caught silently, and the
                                    // transaction is then disposed without commit, which rolls it
                                    // back.
                                    try
                                    {
                                        using (Transaction tr = new Transaction(doc))
                                        {
                                            tr.Start("giro vertical");
                                            if (le1 != null && le1.Count > 0)
                                            {
                                                foreach (Element _e in le1)
                                                {
                                                    doc.Delete(_e.Id);
                                                }
                                            }
                                            if (e_inst != null)
                                            {
                                                ElementTransformUtils.MoveElement(doc, e_inst.Id, PIC.point_to_unit_int(pt_ori - pt_a));
                                            }
                                            tr.Commit();
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }

                                }

                                // If no fitting came out of a scratch run, or none was attempted,
                                // a symbol is inserted as in the record path.
                                if (e_inst == null)
                                {
                                    e_inst = PIC.fcn_ins_sym(nbl_fam, nbl_sym, pt_ori, drl_rot, level_plan, null, lstErr, true, true, true);
                                }
                            }
                            catch (Exception)
                            {
                                PIC.alert("Erro", "Erro ao Criar Símbolo, Verifique.", lstErr);
                            }

                            // Values are written as in the record path, except that the command
                            // uses selector -1 with the prefix count and does not need #CPN#=.
                            int inr = 0;
                            if (str_pfx != "")
                            {
                                if (!d_s.ContainsKey(str_pfx))
                                {
                                    d_s.Add(str_pfx, inr);
                                }
                                else
                                {
                                    inr = d_s[str_pfx] + 1;

                                    d_s.Remove(str_pfx);
                                    d_s.Add(str_pfx, inr);
                                }
                            }

                            if (e_inst != null && drl_fpt > 0)
                            {
                                PIC.fcn_dat_elet(e_inst.Id, true, drl_fpt, 2, "", str_pfx, inr);
                            }

                            if (e_inst != null && drl_load > 0)
                            {
                                PIC.fcn_dat_elet(e_inst.Id, true, drl_load, 4, str_fpt, str_pfx, inr);
                            }

                            if (e_inst != null && drl_pot > 0)
                            {
                                PIC.fcn_dat_elet(e_inst.Id, true, drl_pot, 3, "", str_pfx, inr);
                            }

                            if (e_inst != null && nbl_cmd != "" && nbl_name != "")
                            {
                                resBuf rb = new resBuf();
                                rb.v_type = 3;
                                rb.v3_s = nbl_cmd;
                                PIC.fcn_dat_elet(e_inst.Id, true, rb, -1, nbl_name, str_pfx, inr);
                            }

                            if (e_inst != null && str_name != "")
                            {
                                resBuf rb = new resBuf();
                                rb.v_type = 3;
                                rb.v3_s = str_name;
                                PIC.fcn_dat_elet(e_inst.Id, true, rb, 5, "", str_pfx, inr);
                            }

                            resBuf _rb = new resBuf();
                            _rb.v_type = 1;
                            _rb.v1_i = nvc_idx;
                            if (e_inst != null)
                            {
                                PIC.fcn_parameter_add(e_inst.Id, "XDATA_I", _rb, true);
                            }

                            // Sizes are checked from the end, so RemoveAt does not shift entries
                            // not yet visited. An entry stays only if it has a space that is
                            // neither first nor last and both numbers are positive. Example: "25
                            // 32" stays; "25", "0 32" and " 32" are dropped.
                            if (ls_md.Count > 0)
                            {
                                for (int x = ls_md.Count - 1; x >= 0; x--)
                                {
                                    int nir_pnt = ls_md[x].IndexOf(" ");
                                    if (nir_pnt < 1 || nir_pnt >= (ls_md[x].Length - 1) || PIC.str_to_num(ls_md[x].Substring(0, nir_pnt).Trim()) <= 0 || PIC.str_to_num(ls_md[x].Substring(nir_pnt + 1).Trim()) <= 0)
                                    {
                                        ls_md.RemoveAt(x);
                                    }
                                }
                            }

                            // Sizes are applied only when there is an element, names of both kinds
                            // and at least one valid size, all inside one transaction. Any
                            // exception rolls it back and shows an alert naming the family and
                            // symbol.
                            if (e_inst != null && ls_wr.Count > 0 && ls_hr.Count > 0 && ls_md.Count > 0)
                            {
                                int nir_mx_z = Math.Max(ls_wr.Count, ls_hr.Count);
                                nir_mx_z = Math.Max(nir_mx_z, ls_md.Count);
                                try
                                {
                                    using (Transaction tr = new Transaction(doc))
                                    {
                                        tr.Start("change parameters");
                                        bool l_ok = false;
                                        int nir_md = 0;
                                        // Runs max(height names, width names, sizes) times,
                                        // reusing the last size once the sizes run out. Example:
                                        // two height names, one width name and one size "25 32"
                                        // put 32 into both height parameters and 25 into the width
                                        // one, converted from mm.
                                        for (int x = 0; x < nir_mx_z; x++)
                                        {
                                            int nir_x = ls_md[nir_md].IndexOf(" ");
                                            double nir_md_new_w = PIC.mm_to_unit_int(PIC.str_to_num(ls_md[nir_md].Substring(0, nir_x).Trim()));
                                            double nir_md_new_h = PIC.mm_to_unit_int(PIC.str_to_num(ls_md[nir_md].Substring(nir_x + 1).Trim()));
                                            Parameter e_z = null;
                                            if (x < ls_wr.Count)
                                            {
                                                e_z = e_inst.LookupParameter(ls_wr[x]);
                                            }
                                            // Only writable double parameters are set. l_ok
                                            // becomes true once any set value reads back within 1
                                            // mm.
                                            if (e_z != null && !e_z.IsReadOnly && e_z.StorageType.Equals(StorageType.Double))
                                            {
                                                e_z.Set(nir_md_new_h);
                                                if (PIC.equal_num(e_z.AsDouble(), nir_md_new_h, PIC.mm_to_unit_int(1)))
                                                {
                                                    l_ok = true;
                                                }
                                            }
                                            e_z = null;
                                            if (x < ls_hr.Count)
                                            {
                                                e_z = e_inst.LookupParameter(ls_hr[x]);
                                            }
                                            if (e_z != null && !e_z.IsReadOnly && e_z.StorageType.Equals(StorageType.Double))
                                            {
                                                e_z.Set(nir_md_new_w);
                                                if (PIC.equal_num(e_z.AsDouble(), nir_md_new_w, PIC.mm_to_unit_int(1)))
                                                {
                                                    l_ok = true;
                                                }
                                            }
                                            if (nir_md < ls_md.Count - 1)
                                            {
                                                nir_md++;
                                            }
                                        }

                                        // When no named parameter took a size, the sizes go
                                        // straight to the element's connectors instead.
                                        if (!l_ok)
                                        {
                                            List<Connector> lcon_alter = PIC.get_lconectores(e_inst, false);
                                            if (lcon_alter != null && lcon_alter.Count > 0)
                                            {
                                                Dictionary<Connector, List<double>> d_alt = new Dictionary<Connector, List<double>>();
                                                foreach (Connector c in lcon_alter)
                                                {
                                                    List<double> l_dbl = new List<double>();
                                                    l_dbl.Add(c.Width);
                                                    l_dbl.Add(c.Height);
                                                    d_alt.Add(c, l_dbl);
                                                }
                                                nir_md = 0;
                                                while (d_alt.Count > 0)
                                                {
                                                    // Picks a connector from those left, starting from
                                                    // the first. Another replaces the pick only if it is
                                                    // wider by more than 1 mm, or of equal width within
                                                    // 0.1 mm and taller by more than 1 mm. The pick
                                                    // receives the next size (the last size repeats) and
                                                    // is removed. Example: connectors 40×40 and 25×25
                                                    // with sizes "32 32" and "20 20" give 32×32 to the
                                                    // first and 20×20 to the second.
                                                    int nir__mx = 0;
                                                    double dbl_dst = PIC.mm_to_unit_int(1);
                                                    for (int n = 0; n < d_alt.Count; n++)
                                                    {
                                                        if (!(d_alt.ElementAt(n).Value[0] > d_alt.ElementAt(nir__mx).Value[0] + dbl_dst))
                                                        {
                                                            if (!PIC.equal_num(d_alt.ElementAt(n).Value[0], d_alt.ElementAt(nir__mx).Value[0], dbl_dst * 0.1))
                                                            {
                                                                continue;
                                                            }
                                                            if (!(d_alt.ElementAt(n).Value[1] > d_alt.ElementAt(nir__mx).Value[1] + dbl_dst))
                                                            {
                                                                continue;
                                                            }
                                                        }
                                                        nir__mx = n;
                                                    }

                                                    int nir_x = ls_md[nir_md].IndexOf(" ");
                                                    double nir_md_n_w = PIC.mm_to_unit_int(PIC.str_to_num(ls_md[nir_md].Substring(0, nir_x).Trim()));
                                                    double nir_md_n_h = PIC.mm_to_unit_int(PIC.str_to_num(ls_md[nir_md].Substring(nir_x + 1).Trim()));
                                                    d_alt.ElementAt(nir__mx).Key.Width = nir_md_n_w;
                                                    d_alt.ElementAt(nir__mx).Key.Height = nir_md_n_h;
                                                    if (nir_md < ls_md.Count - 1)
                                                    {
                                                        nir_md++;
                                                    }
                                                    d_alt.Remove(d_alt.ElementAt(nir__mx).Key);
                                                }
                                            }
                                        }
                                        tr.Commit();
                                    }
                                }
                                catch (Exception)
                                {
                                    PIC.alert("Alerta", "Não foi possível atribuir as dimensões à conexão:\n" + nbl_fam + "\n" + nbl_sym, lstErr);
                                }
                            }

                        }
                    }

                    // The element is registered under its index once; a repeated index keeps the
                    // first element.
                    if (e_inst != null && !dict_imp_cnx_eletrica.ContainsKey(nvc_idx))
                    {
                        dict_imp_cnx_eletrica.Add(nvc_idx, e_inst);
                    }
                }
                else if (linha == "#INS_TUB_PE#" && p_ins_tub_a == 1)
                {
                    // Full import of a run block. Each end is an element created earlier, a point
                    // recorded in the first scan, or an explicit point. PIC.fcn_ins_tub builds the
                    // run for a diameter and PIC.fcn_ins_tub_ret for width and height. The run's
                    // free connectors are then recorded so later runs can chain to them.
                    PIC.SetStatusText("Importando pavimento, aguarde...");
                    linha = sr_arq.ReadLine();
                    string nbl_fam = "";
                    string str_dim = "";
                    string str_wide = "";
                    string str_high = "";
                    string nbl_type = "";
                    string cpn = "";
                    string nbl_dimf = "";
                    string str_dimf = "";
                    List<string> ls_dut = new List<string>();
                    List<string> ls_lyr = new List<string>();
                    Element e_ori = null;
                    Element e_dst = null;
                    int o_cnx = -1;
                    int d_cnx = -1;
                    XYZ pt_ori = null;
                    XYZ pt_d_s = null;
                    bool l_ceil = false;
                    double drl_ctz = 0;
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && (linha.Substring(0, 2) == " #" || (linha.Length > 8 && linha.Substring(0, 2) == " %" && linha.Substring(7, 1) == "%")))
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #FAM#=")
                        {
                            nbl_fam = linha.Substring(7);
                        }
                        else if (linha.Length > 8 && linha.Substring(0, 2) == " %" && linha.Substring(7, 1) == "%")
                        {
                            // Lines of the " %…%" form are kept without their leading space, "%"
                            // included, and passed to the run builder.
                            ls_lyr.Add(linha.Substring(1));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DIA#=")
                        {
                            str_dim = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #W_R#=")
                        {
                            str_wide = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #H_R#=")
                        {
                            str_high = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #O_C#=")
                        {
                            int idx = Int32.Parse(linha.Substring(7));
                            if (dict_imp_cnx_eletrica.ContainsKey(idx))
                            {
                                o_cnx = idx;
                                e_ori = dict_imp_cnx_eletrica[idx];
                            }
                            else if (dict_con_ponto_eletrico.ContainsKey(idx))
                            {
                                pt_ori = dict_con_ponto_eletrico[idx];
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #D_C#=")
                        {
                            int idx = Int32.Parse(linha.Substring(7));
                            if (dict_imp_cnx_eletrica.ContainsKey(idx))
                            {
                                d_cnx = idx;
                                e_dst = dict_imp_cnx_eletrica[idx];
                            }
                            else if (dict_con_ponto_eletrico.ContainsKey(idx))
                            {
                                pt_d_s = dict_con_ponto_eletrico[idx];
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #O_P#=")
                        {
                            pt_ori = PIC.str_to_point(linha.Substring(7), false);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #D_P#=")
                        {
                            pt_d_s = PIC.str_to_point(linha.Substring(7), false);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CTZ#=")
                        {
                            // The run height is the plan level's elevation in mm plus the given
                            // value, and l_ceil marks the run to be placed at that height. The
                            // first scan kept such runs out of the adjacency list.
                            drl_ctz = PIC.unit_int_to_mm(level_plan.Elevation) + PIC.str_to_num(linha.Substring(7));
                            l_ceil = true;
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #TRJ#=")
                        {
                            str_dimf = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #WAY#=")
                        {
                            // Each #WAY#= value is appended with the 11-character separator in
                            // front, and the leading separator is cut off later. Example: WAY a
                            // then WAY b give "##sep_str##a##sep_str##b", stored as
                            // "a##sep_str##b".
                            nbl_dimf += "##sep_str##" + linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #FIA#=")
                        {
                            ls_dut.Add(linha.Substring(7));
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_DFI#=")
                        {
                            nbl_type = linha.Substring(9);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DFI#=")
                        {
                            cpn = linha.Substring(7);
                        }

                        linha = sr_arq.ReadLine();
                    }

                    // A run is built only when each end is known, either as an element or as a
                    // point.
                    if ((e_ori != null || pt_ori != null)
                        && (e_dst != null || pt_d_s != null))
                    {
                        List<Element> lsc = new List<Element>();
                        List<Element> lbc = new List<Element>();

                        // lsc and lbc list the other connections that meet the origin and the
                        // destination according to the adjacency list. They leave out the opposite
                        // end of this run and any conduit or tray fittings. Empty lists become
                        // null.
                        if (o_cnx >= 0 && dict_cnx_for_tub.ContainsKey(o_cnx))
                        {
                            foreach (int idx in dict_cnx_for_tub[o_cnx])
                            {
                                if (dict_imp_cnx_eletrica.ContainsKey(idx))
                                {
                                    if (e_dst != null)
                                    {
                                        if (e_dst.Id.Equals(dict_imp_cnx_eletrica[idx].Id))
                                        {
                                            continue;
                                        }
                                    }

                                    if (PIC.fcn_getBuiltInCategory(dict_imp_cnx_eletrica[idx]) != BuiltInCategory.OST_CableTrayFitting
                                        && PIC.fcn_getBuiltInCategory(dict_imp_cnx_eletrica[idx]) != BuiltInCategory.OST_ConduitFitting)
                                    {
                                        lsc.Add(dict_imp_cnx_eletrica[idx]);
                                    }
                                }
                            }
                        }

                        if (d_cnx >= 0 && dict_cnx_for_tub.ContainsKey(d_cnx))
                        {
                            foreach (int idx in dict_cnx_for_tub[d_cnx])
                            {
                                if (dict_imp_cnx_eletrica.ContainsKey(idx))
                                {
                                    if (e_ori != null)
                                    {
                                        if (e_ori.Id.Equals(dict_imp_cnx_eletrica[idx].Id))
                                        {
                                            continue;
                                        }
                                    }

                                    if (PIC.fcn_getBuiltInCategory(dict_imp_cnx_eletrica[idx]) != BuiltInCategory.OST_CableTrayFitting
                                        && PIC.fcn_getBuiltInCategory(dict_imp_cnx_eletrica[idx]) != BuiltInCategory.OST_ConduitFitting)
                                    {
                                        lbc.Add(dict_imp_cnx_eletrica[idx]);
                                    }
                                }
                            }
                        }

                        if (lsc.Count == 0)
                        {
                            lsc = null;
                        }
                        if (lbc.Count == 0)
                        {
                            lbc = null;
                        }

                        try
                        {
                            // An end given only by a point is matched to an element recorded at
                            // that point whose connector there is still free, so consecutive runs
                            // meeting at a bare point are joined. The lookup key is built with
                            // false and the connector's key with true, and the two must be equal.
                            if (e_ori == null && pt_ori != null)
                            {
                                string skey = PIC.point_to_str(pt_ori, false);
                                if (dict_con_ponto_elet.ContainsKey(skey) && dict_con_ponto_elet[skey] != null && dict_con_ponto_elet[skey].IsValidObject)
                                {
                                    List<Connector> l_con = PIC.get_lconectores(dict_con_ponto_elet[skey], true);
                                    if (l_con != null)
                                    {
                                        foreach (Connector cnx in l_con)
                                        {
                                            if (!cnx.IsConnected)
                                            {
                                                if (PIC.point_to_str(cnx.Origin, true) == skey)
                                                {
                                                    e_ori = dict_con_ponto_elet[skey];
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (e_dst == null && pt_d_s != null)
                            {
                                string skey = PIC.point_to_str(pt_d_s, false);
                                if (dict_con_ponto_elet.ContainsKey(skey) && dict_con_ponto_elet[skey] != null && dict_con_ponto_elet[skey].IsValidObject)
                                {
                                    List<Connector> l_con = PIC.get_lconectores(dict_con_ponto_elet[skey], true);
                                    if (l_con != null)
                                    {
                                        foreach (Connector cnx in l_con)
                                        {
                                            if (!cnx.IsConnected)
                                            {
                                                if (PIC.point_to_str(cnx.Origin, true) == skey)
                                                {
                                                    e_dst = dict_con_ponto_elet[skey];
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A diameter selects a round run, and width with height a rectangular
                            // one; with neither, l_elt stays null.
                            List<Element> l_elt = null;
                            if (str_dim != "")
                            {
                                l_elt = PIC.fcn_ins_tub(nbl_fam, str_dim, e_ori, e_dst, pt_ori, pt_d_s, drl_ctz, l_ceil, level_plan, lsc, lbc, str_dimf, lstErr, ls_lyr);
                            }
                            else if (str_wide != "" && str_high != "")
                            {
                                l_elt = PIC.fcn_ins_tub_ret(nbl_fam, str_wide, str_high, e_ori, e_dst, pt_ori, pt_d_s, drl_ctz, l_ceil, level_plan, lsc, lbc, str_dimf, lstErr, ls_lyr);
                            }

                            if (l_elt == null || l_elt.Count == 0)
                            {
                                PIC.alert("Erro", "Erro ao Criar Eletroduto, Verifique...", lstErr);
                            }
                            // Every free connector of the new pieces is offered under its point.
                            // An existing entry is kept while its element still has a free
                            // connector there; otherwise the new piece takes the key.
                            for (int ni = 0; ni < l_elt.Count; ni++)
                            {
                                List<Connector> lct_m = PIC.get_lconectores(l_elt[ni], true);
                                if (lct_m != null)
                                {
                                    foreach (Connector cnx in lct_m)
                                    {
                                        if (!cnx.IsConnected)
                                        {
                                            string skey = PIC.point_to_str(cnx.Origin, true);
                                            if (dict_con_ponto_elet.ContainsKey(skey))
                                            {
                                                List<Connector> lct_n = PIC.get_lconectores(dict_con_ponto_elet[skey], true);
                                                bool l_ok = false;
                                                if (lct_n != null)
                                                {
                                                    foreach (Connector cnxn in lct_n)
                                                    {
                                                        if (!cnxn.IsConnected)
                                                        {
                                                            if (PIC.point_to_str(cnxn.Origin, true) == skey)
                                                            {
                                                                l_ok = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (!l_ok)
                                                {
                                                    dict_con_ponto_elet.Remove(skey);
                                                }
                                            }
                                            if (!dict_con_ponto_elet.ContainsKey(skey))
                                            {
                                                dict_con_ponto_elet.Add(skey, l_elt[ni]);
                                            }
                                        }
                                    }
                                }

                                // The #WAY#= values, without the leading separator, are stored on
                                // each piece under XDATA_S.
                                if (nbl_dimf.Length > 11)
                                {
                                    resBuf rb = new resBuf();
                                    rb.v_type = 3;
                                    rb.v3_s = nbl_dimf.Substring(11);
                                    PIC.fcn_parameter_add(l_elt[ni].Id, "XDATA_S", rb, true);
                                }

                                // Each #FIA#= entry "count name" writes a positive integer count
                                // to the parameter named after the space. Example: "3 Wires"
                                // writes 3 to "Wires". A non-numeric count throws in
                                // Convert.ToInt32 and ends in the run-error alert below.
                                foreach (string _ds in ls_dut)
                                {
                                    int nir_pnt = _ds.IndexOf(" ");
                                    if (nir_pnt > 0 && nir_pnt < (_ds.Length - 1) && Convert.ToInt32(_ds.Substring(0, nir_pnt)) > 0)
                                    {
                                        resBuf _rb = new resBuf();
                                        _rb.v_type = 1;
                                        _rb.v1_i = Convert.ToInt32(_ds.Substring(0, nir_pnt));
                                        PIC.fcn_dat_elet(l_elt[ni].Id, true, _rb, -1, _ds.Substring(nir_pnt + 1));
                                    }
                                }
                                // The #DFI#= text goes to the parameter named by #P_DFI#=, when
                                // both are present.
                                if (nbl_type.Length > 0 && cpn.Length > 0)
                                {
                                    resBuf _rb3 = new resBuf();
                                    _rb3.v_type = 3;
                                    _rb3.v3_s = cpn;
                                    PIC.fcn_dat_elet(l_elt[ni].Id, true, _rb3, -1, nbl_type);
                                }
                            }

                        }
                        catch (Exception)
                        {
                            PIC.alert("Erro", "Erro ao Criar Eletroduto, Verifique.", lstErr);
                        }
                    }
                }
                else if (linha == "#DAT_DQD_PE#" && p_dat_dqd_a == 1)
                {
                    // Full import of a panel block. The name goes to the localized "Panel Name"
                    // parameter, and the voltage and phases are stored for circuit blocks. They
                    // are written to the element only when the panel was not placed in the panel
                    // sweep, which already wrote them.
                    linha = sr_arq.ReadLine();
                    int idx_qdr = -1;
                    Element e_qdr = null;
                    double dbl_tens = 127;
                    string str_name = "";
                    int num_fases = 2;
                    int neutro_terra = 1;
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                        {
                            int idx = Int32.Parse(linha.Substring(7));
                            if (dict_imp_cnx_eletrica.ContainsKey(idx))
                            {
                                idx_qdr = idx;
                                e_qdr = dict_imp_cnx_eletrica[idx];
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #NOM#=")
                        {
                            str_name = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #TFN#=")
                        {
                            dbl_tens = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #N_F#=")
                        {
                            int nums = Int32.Parse(linha.Substring(7));
                            if (nums >= 1 && nums <= 3)
                            {
                                num_fases = nums;
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #N_N#=")
                        {
                            int nums = Int32.Parse(linha.Substring(7));
                            if (nums >= 0 && nums <= 1)
                            {
                                neutro_terra = nums;
                            }
                        }

                        linha = sr_arq.ReadLine();
                    }

                    // A block whose #IDX#= names no created connection is ignored.
                    if (e_qdr != null && idx_qdr >= 0)
                    {
                        if (str_name != "")
                        {
                            resBuf _rb = new resBuf();
                            _rb.v_type = 3;
                            _rb.v3_s = str_name;
                            PIC.fcn_dat_elet(e_qdr.Id, true, _rb, -1, PIC.fcn_string_in_lang( "Panel Name"));
                        }

                        if (idx_qdr >= 0 && !dict_dqd_dtu.ContainsKey(idx_qdr))
                        {
                            dict_dqd_dtu.Add(idx_qdr, dbl_tens);
                        }
                        if (idx_qdr >= 0 && !dict_dqd_qtf.ContainsKey(idx_qdr))
                        {
                            dict_dqd_qtf.Add(idx_qdr, num_fases);
                        }
                        // The element voltage is the base value for one phase, and the snapped
                        // line-to-line value for two or three. Example: 127 V with 2 phases gives
                        // 220.
                        double dbl_carga = dbl_tens;
                        double dbl_volts_f = dbl_tens * Math.Sqrt(3);
                        if (Math.Abs(dbl_volts_f - 127) < 2)
                        {
                            dbl_volts_f = 127;
                        }
                        if (Math.Abs(dbl_volts_f - 220) < 2)
                        {
                            dbl_volts_f = 220;
                        }
                        if (Math.Abs(dbl_volts_f - 380) < 2)
                        {
                            dbl_volts_f = 380;
                        }
                        if (num_fases == 2)
                        {
                            dbl_carga = dbl_volts_f;
                        }
                        if (num_fases == 3)
                        {
                            dbl_carga = dbl_volts_f;
                        }

                        if (!PIC.licnx_glb.ContainsKey(idx_qdr))
                        {
                            try
                            {
                                PIC.fcn_dat_elet(e_qdr.Id, true, dbl_carga, 0);
                                PIC.fcn_dat_elet(e_qdr.Id, true, num_fases, 1);
                            }
                            catch (Exception)
                            {
                                PIC.alert("Erro", "Erro ao Atribuir dados do quadro, Verifique.", lstErr);
                                // break here leaves the main read loop, so the rest of the file is
                                // not imported and the command goes on to its completion message.
                                break;
                            }
                        }
                    }

                }
                else if (linha == "#DAT_CIR_PE#" && p_dat_cir_a == 1)
                {
                    // Full import of a circuit block. #I_Q#= names the panel and selects its
                    // stored voltage (127 if none). Each " #END#" record names a load by #IDX#=,
                    // and loads that accept the voltage and phases are collected. After the block,
                    // one circuit joins them to the panel with the block's name and data.
                    PIC.SetStatusText("Importando pavimento, aguarde...");
                    linha = sr_arq.ReadLine();
                    Element e_qdr = null;
                    string str_name = "";
                    string cpn = "";
                    string str_pfx = "";
                    // Default parameter names; #P_…#= tags in the block replace them.
                    string str_b_b = "Seção do Condutor Adotado (mm²)";
                    string str_bic = "";
                    string str_b_q = "";
                    string str_dem = "";
                    string str_fca = "FCA";
                    string str_fct = "FCT";
                    string str_cmp = "L Considerado";
                    string str_ccb = "Cap. de Condução do Condutor";
                    string str_rating = PIC.fcn_string_in_lang("Rating");
                    string str_load_name = PIC.fcn_string_in_lang("Load Name");
                    double dbl_bit = 0;
                    double dbl_bqt = 0;
                    double dbl_dem = 0;
                    double dbl_fca = 0;
                    double dbl_fct = 0;
                    double dbl_cmp = 0;
                    double dbl_ccb = 0;
                    double dbl_dsj = 0;
                    string str_dsc = "";
                    double dbl_volts_f = 127;
                    int num_fases = -1;
                    int idx_qdr = -1;
                    int neutro_terra = -1;
                    List<ElementId> lst_i = new List<ElementId>();
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #I_Q#=")
                        {
                            int idx = Int32.Parse(linha.Substring(7));
                            if (dict_imp_cnx_eletrica.ContainsKey(idx))
                            {
                                e_qdr = dict_imp_cnx_eletrica[idx];
                            }
                            if (dict_dqd_dtu.ContainsKey(idx))
                            {
                                dbl_volts_f = dict_dqd_dtu[idx];
                            }
                            if (dict_dqd_qtf.ContainsKey(idx))
                            {
                                int c = dict_dqd_qtf[idx];
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #NOM#=")
                        {
                            str_name = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #N_F#=")
                        {
                            // The first phase count from 1 to 3 is taken as is. A later different
                            // count raises an alert and keeps the larger one. Example: 1 then 2
                            // raises an alert and gives 2 phases; 3 then 1 raises an alert and
                            // stays at 3.
                            int nums = Int32.Parse(linha.Substring(7));
                            if (num_fases >= 0 && num_fases != nums)
                            {
                                if (num_fases > nums)
                                {
                                    PIC.alert("Alerta", "O circuito [" + str_name + "] tem pontos\n" + "com " + num_fases + " e com " + nums + " Fase(s)\n" + "O circuito será configurado para " + num_fases + " fases!", lstErr);
                                }
                                else
                                {
                                    PIC.alert("Alerta", "O circuito [" + str_name + "] tem pontos\n" + "com " + num_fases + " e com " + nums + " Fase(s)\n" + "O circuito será configurado para " + nums + " fase(s)!", lstErr);
                                    num_fases = nums;
                                }
                            }
                            else if (nums >= 1 && nums <= 3)
                            {
                                num_fases = nums;
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #N_N#=")
                        {
                            int nums = Int32.Parse(linha.Substring(7));
                            if (nums >= 0 && nums <= 1)
                            {
                                neutro_terra = nums;
                            }
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_BIT#=")
                        {
                            str_b_b = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_BQT#=")
                        {
                            str_b_q = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_DEM#=")
                        {
                            str_dem = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_BIC#=")
                        {
                            str_bic = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_FCA#=")
                        {
                            str_fca = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_FCT#=")
                        {
                            str_fct = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_CMP#=")
                        {
                            str_cmp = linha.Substring(9);
                        }
                        else if (linha.Length > 9 && linha.Substring(0, 9) == " #P_CCB#=")
                        {
                            str_ccb = linha.Substring(9);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #BIT#=")
                        {
                            dbl_bit = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #BQT#=")
                        {
                            dbl_bqt = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DEM#=")
                        {
                            dbl_dem = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #FCA#=")
                        {
                            dbl_fca = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #FCT#=")
                        {
                            dbl_fct = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CMP#=")
                        {
                            dbl_cmp = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CCB#=")
                        {
                            dbl_ccb = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DSJ#=")
                        {
                            dbl_dsj = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DSC#=")
                        {
                            str_dsc = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #IDX#=")
                        {
                            idx_qdr = Int32.Parse(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PFX#=")
                        {
                            str_pfx = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #CPN#=")
                        {
                            cpn = linha.Substring(7);
                        }
                        else if (linha == " #END#")
                        {
                            // Loads must have been created in this pass. The load's sub-component
                            // is chosen by the number before the last dot of #CPN#=, counting from
                            // 1 over electrical fixture, lighting fixture and lighting device
                            // sub-components only. Example: "2.1" picks the second such
                            // sub-component; no dot picks the first.
                            if (idx_qdr >= 0 && dict_imp_cnx_eletrica.ContainsKey(idx_qdr))
                            {
                                Element e = doc.GetElement(dict_imp_cnx_eletrica[idx_qdr].Id);
                                FamilyInstance fci = null;
                                if (e != null)
                                {
                                    fci = e as FamilyInstance;
                                }
                                if (fci != null)
                                {
                                    ICollection<ElementId> lec = fci.GetSubComponentIds();
                                    Element e_s = null;
                                    int y = 1;
                                    int nir = 1;
                                    nir = cpn.LastIndexOf('.');
                                    if (nir > 0 && cpn.Length > nir)
                                    {
                                        nir = Int32.Parse(cpn.Substring(0, nir));
                                    }
                                    else
                                    {
                                        nir = 1;
                                    }
                                    foreach (ElementId e_x in lec)
                                    {
                                        Element _ex = doc.GetElement(e_x);
                                        if (_ex.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures || _ex.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures || _ex.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices)
                                        {
                                            if (y == nir)
                                            {
                                                e_s = _ex;
                                                break;
                                            }
                                            else
                                            {
                                                y++;
                                            }
                                        }
                                    }
                                    // A panel placed in the sweep joins the circuit directly, with
                                    // no values written.
                                    if (PIC.licnx_glb.ContainsValue(e.Id))
                                    {
                                        lst_i.Add(e.Id);
                                    }
                                    else if (e_s != null || e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures
                                                         || e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures
                                                         || e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices
                                                         || e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalEquipment)
                                    {
                                        if (e_s == null)
                                        {
                                            e_s = e;
                                        }

                                        // Same voltage rule as the panel block, using the panel's
                                        // stored base voltage: one phase keeps it, two or three
                                        // take the snapped line-to-line value.
                                        double d = dbl_volts_f;
                                        double b = dbl_volts_f * Math.Sqrt(3);
                                        if (Math.Abs(b - 127) < 2)
                                        {
                                            b = 127;
                                        }
                                        if (Math.Abs(b - 220) < 2)
                                        {
                                            b = 220;
                                        }
                                        if (Math.Abs(b - 380) < 2)
                                        {
                                            b = 380;
                                        }
                                        if (num_fases == 2)
                                        {
                                            d = b;
                                        }
                                        if (num_fases == 3)
                                        {
                                            d = b;
                                        }

                                        // Voltage and phases are written with true, then read with
                                        // false. The load joins the circuit only if both come
                                        // back, with the voltage within 2 V. The sub-component
                                        // joins in place of the load when one was found.
                                        PIC.fcn_dat_elet(e.Id, true, d, 0, "", str_pfx, 0);
                                        int num_fases_x = Convert.ToInt32(PIC.fcn_dat_elet(e.Id, true, num_fases, 1, "", str_pfx, 0));

                                        double dbl_tens_f = PIC.fcn_dat_elet(e.Id, false, d, 0, "", str_pfx, 0);
                                        num_fases_x = Convert.ToInt32(PIC.fcn_dat_elet(e.Id, false, num_fases, 1, "", str_pfx, 0));
                                        if (Math.Abs(dbl_tens_f - d) < 2 && num_fases_x == num_fases)
                                        {
                                            lst_i.Add(e_s.Id);
                                        }

                                        // The #BIT#= value is sent as text with two decimals to
                                        // the parameter named by #P_BIC#=, creating a text project
                                        // parameter when the element lacks it. If the found
                                        // parameter stores doubles, the value is sent as a number
                                        // instead. The number before the first dot of #CPN#= is
                                        // passed, never below 0.
                                        if (dbl_bit > 0 && str_bic != "")
                                        {
                                            resBuf _rb = new resBuf();
                                            _rb.v_type = 3;
                                            _rb.v2_d = dbl_bit;
                                            _rb.v3_s = PIC.num_to_str(dbl_bit, false, 1, 2,  true);
                                            int nir_cpn = cpn.IndexOf('.');
                                            if (nir_cpn > 0)
                                            {
                                                nir_cpn = Convert.ToInt32(cpn.Substring(0, nir_cpn));
                                            }
                                            nir_cpn = Math.Max(0, nir_cpn);
                                            if (e.LookupParameter(str_bic) == null)
                                            {
                                                PIC.fcn_prj_param_new(BuiltInCategory.INVALID,
                                                                      str_bic,
                                                                      ParameterType.Text,
                                                                      true,
                                                                      (BuiltInParameterGroup)GRUPO_CIRCUITO,
                                                                      true);
                                            }
                                            Parameter _p = e.LookupParameter(str_bic);
                                            if (_p != null && _p.StorageType.Equals(StorageType.Double))
                                            { _rb.v_type = 2; }
                                            PIC.fcn_dat_elet(e.Id, true, _rb, -2, str_bic, "", nir_cpn);
                                        }

                                        // The #P_BIC#= name itself is stored on the element under
                                        // PAR_CIR.
                                        if (str_bic != "")
                                        {
                                            resBuf rb = new resBuf();
                                            rb.v_type = 3;
                                            rb.v3_s = str_bic;
                                            PIC.fcn_parameter_add(e.Id, "PAR_CIR", rb, true);
                                        }
                                    }

                                    // For electrical fixtures, lighting fixtures and equipment,
                                    // the section value is written and PAR_CIR set again, without
                                    // creating the parameter. Lighting devices are not in this
                                    // list.
                                    if (str_bic != "")
                                    {
                                        if (e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures
                                            || e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures
                                            || e.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalEquipment)
                                        {
                                            resBuf rb = new resBuf();
                                            if (dbl_bit > 0)
                                            {
                                                rb.v_type = 3;
                                                rb.v3_s = PIC.num_to_str(dbl_bit, false, 1, 2,  true);
                                                int nir_cpn = cpn.IndexOf('.');
                                                if (nir_cpn > 0)
                                                {
                                                    nir_cpn = Convert.ToInt32(cpn.Substring(0, nir_cpn));
                                                }
                                                nir_cpn = Math.Max(0, nir_cpn);
                                                PIC.fcn_dat_elet(e.Id, true, rb, -2, str_bic, "", nir_cpn);
                                            }
                                            rb.v_type = 3;
                                            rb.v3_s = str_bic;
                                            PIC.fcn_parameter_add(e.Id, "PAR_CIR", rb, true);
                                        }
                                    }
                                }
                            }
                            // Index, #CPN#= and prefix are cleared after each record; the other
                            // circuit fields carry over.
                            idx_qdr = -1;
                            cpn = "";
                            str_pfx = "";
                        }

                        linha = sr_arq.ReadLine();
                    }
                    // After the block, one circuit is created from the panel to the collected
                    // loads, with the block's voltage, phases, neutro-terra flag and name. An
                    // exception shows a dialog with the circuit name and load count.
                    if (e_qdr != null && lst_i.Count > 0)
                    {
                        double d = dbl_volts_f;
                        double b = dbl_volts_f * Math.Sqrt(3);
                        if (Math.Abs(b - 127) < 2)
                        {
                            b = 127;
                        }
                        if (Math.Abs(b - 220) < 2)
                        {
                            b = 220;
                        }
                        if (Math.Abs(b - 380) < 2)
                        {
                            b = 380;
                        }
                        if (num_fases == 2)
                        {
                            d = b;
                        }
                        if (num_fases == 3)
                        {
                            d = b;
                        }

                        if (lst_i.Count > 0)
                        {
                            ElectricalSystem ec = null;

                            try
                            {
                                ec = PIC.fcn_create_cir(doc, e_qdr, lst_i, d, num_fases, neutro_terra, level_plan, false, str_name, lstErr);
                            }
                            catch (Exception)
                            {
                                TaskDialog.Show("Erro", "Erro ao Criar Circuito [" + str_name + "] com " + lst_i.Count + " item(ns)");
                            }

                            if (ec != null)
                            {
                                // Each circuit value needs a project parameter on circuits. One is
                                // created only when the value is positive (or the text non-empty)
                                // and the circuit lacks it; all are created as Number parameters.
                                if (dbl_bit > 0 && ec.LookupParameter(str_b_b) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_b_b,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CIRCUITO,
                                                           true);
                                }
                                if (dbl_bqt > 0 && ec.LookupParameter(str_b_q) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_b_q,
                                                           ParameterType.Number,
                                                           true,
                                                           BuiltInParameterGroup.INVALID,
                                                           true);
                                }
                                if (dbl_dem > 0 && ec.LookupParameter(str_dem) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_dem,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CARGAS,
                                                           true);
                                }

                                if (dbl_fca > 0 && ec.LookupParameter(str_fca) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_fca,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CIRCUITO,
                                                           true);
                                }
                                if (dbl_fct > 0 && ec.LookupParameter(str_fct) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_fct,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CIRCUITO,
                                                           true);
                                }
                                if (dbl_cmp > 0 && ec.LookupParameter(str_cmp) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_cmp,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CIRCUITO,
                                                           true);
                                }
                                if (dbl_ccb > 0 && ec.LookupParameter(str_ccb) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_ccb,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CIRCUITO,
                                                           true);
                                }
                                if (dbl_dsj > 0 && ec.LookupParameter(str_rating) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_rating,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CARGAS,
                                                           true);
                                }
                                if (str_dsc.Length > 0 && ec.LookupParameter(str_load_name) == null)
                                {
                                    PIC.fcn_prj_param_new(BuiltInCategory.OST_ElectricalCircuit,
                                                           str_load_name,
                                                           ParameterType.Number,
                                                           true,
                                                           (BuiltInParameterGroup)GRUPO_CARGAS,
                                                           true);
                                }

                                // Positive values are then written through PIC.fcn_dat_qd as
                                // numbers ("D"), and the description as text ("S"). #CMP#= is
                                // divided by 1000, e.g. 12500 becomes 12.5.
                                if (dbl_bit > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_bit, str_b_b);
                                }
                                if (dbl_bqt > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_bqt, str_b_q);
                                }
                                if (dbl_dem > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_dem, str_dem);
                                }
                                if (dbl_fca > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_fca, str_fca);
                                }
                                if (dbl_fct > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_fct, str_fct);
                                }
                                if (dbl_cmp > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, (dbl_cmp / 1000), str_cmp);
                                }
                                if (dbl_ccb > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_ccb, str_ccb);
                                }
                                if (dbl_dsj > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "D", "", 0, dbl_dsj, str_rating);
                                }
                                if (str_dsc.Length > 0)
                                {
                                    PIC.fcn_dat_qd(ec, true, "S", str_dsc, 0, 0, str_load_name);
                                }
                            }
                        }
                    }
                }
                else if (linha == "#DAT_INT_PE#" && p_dat_int_a == 1)
                {
                    // Switch command block: #I_L#= lists controlled connections and #I_I#= the
                    // switches. With at least one of each, a leader text is placed at the center
                    // of their bounding rectangle, with a line to every point.
                    linha = sr_arq.ReadLine();
                    string str_cmd = "";
                    List<ElementId> le = new List<ElementId>();
                    List<ElementId> lso = new List<ElementId>();
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #CMD#=")
                        {
                            str_cmd = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #I_L#=")
                        {
                            int id = Int32.Parse(linha.Substring(7));
                            if (dict_imp_cnx_eletrica.ContainsKey(id))
                            {
                                le.Add(dict_imp_cnx_eletrica[id].Id);
                            }
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #I_I#=")
                        {
                            int id = Int32.Parse(linha.Substring(7));
                            if (dict_imp_cnx_eletrica.ContainsKey(id))
                            {
                                lso.Add(dict_imp_cnx_eletrica[id].Id);
                            }
                        }

                        linha = sr_arq.ReadLine();
                    }

                    if (lso.Count > 0 && le.Count > 0)
                    {
                        double min_x_l = 0;
                        double max_x_l = 0;
                        double min_y_l = 0;
                        double max_y_l = 0;
                        bool l_first = true;
                        List<XYZ> l_pt = new List<XYZ>();
                        for (int xy = 0; xy < 2; xy++)
                        {
                            List<ElementId> lel = null;
                            if (xy == 0)
                            {
                                lel = lso;
                            }
                            else
                            {
                                lel = le;
                            }
                            foreach (ElementId _e in lel)
                            {
                                // Each element is read through its LocationPoint, and its plan
                                // position is flattened to Z 0.
                                LocationPoint lp = doc.GetElement(_e).Location as LocationPoint;
                                XYZ _p = new XYZ(lp.Point.X, lp.Point.Y, 0);
                                l_pt.Add(_p);
                                if (l_first)
                                {
                                    l_first = false;
                                    min_x_l = _p.X;
                                    max_x_l = _p.X;
                                    min_y_l = _p.Y;
                                    max_y_l = _p.Y;
                                }
                                else
                                {
                                    if (_p.X < min_x_l) { min_x_l = _p.X; }
                                    if (_p.X > max_x_l) { max_x_l = _p.X; }
                                    if (_p.Y < min_y_l) { min_y_l = _p.Y; }
                                    if (_p.Y > max_y_l) { max_y_l = _p.Y; }
                                }
                            }
                        }
                        // The anchor is the center of the rectangle around all switch and
                        // controlled points.
                        XYZ pt = new XYZ((min_x_l + max_x_l) * 0.5, (min_y_l + max_y_l) * 0.5, 0);

                        // Moves the anchor away from earlier ones: while any earlier anchor is
                        // within 200 mm in X or in Y, the point shifts 300 mm in both directions.
                        // Example in mm: earlier (1000, 1000) and new (1100, 4000) differ by 100
                        // in X, so the point moves to (1400, 4300); X now differs by 400 and Y by
                        // 3300, and it stops.
                        bool l_ok = true;
                        while (l_ok)
                        {
                            l_ok = false;
                            if (l_l_box_texto_interruptor.Count > 0)
                            {
                                foreach (XYZ ptx in l_l_box_texto_interruptor)
                                {
                                    if (Math.Abs(pt.X - ptx.X) < PIC.mm_to_unit_int(200) || Math.Abs(pt.Y - ptx.Y) < PIC.mm_to_unit_int(200))
                                    {
                                        l_ok = true;
                                    }
                                }
                                if (l_ok)
                                {
                                    pt = new XYZ(pt.X + PIC.mm_to_unit_int(300), pt.Y + PIC.mm_to_unit_int(300), 0);
                                }
                            }
                        }
                        // The anchor is recorded so later switch blocks keep away from it.
                        l_l_box_texto_interruptor.Add(pt);

                        // The text includes the command when #CMD#= was given.
                        string str_txt_interr = "Atribuir Interruptor";
                        if (str_cmd.Length > 0)
                        {
                            str_txt_interr = "Atrib.Interrup.[comando=" + str_cmd + "]";
                        }
                        PIC.fcn_ins_leader(doc, str_txt_interr, pt, l_pt, 4, 255, 0, 0, false, true);
                    }

                }
                else if (linha == "#INS_WALL_P#" && p_create_wall == 1)
                {
                    // Wall block, all values in mm: #PTI#=/#PTF#= are the ends, #PED#= the height,
                    // #ESP#= the thickness, #DIS#= the offset along the wall, #LAR#= the opening
                    // width, #ALT#= the opening height, #PEI#= a lift. Each #FIM#= line acts on
                    // the values read so far: 1 creates a wall, 2 an opening from the level, 3 an
                    // opening raised by #PEI#=.
                    PIC.SetStatusText("Importando pavimento, aguarde...");

                    linha = sr_arq.ReadLine();
                    XYZ pt_ori = null;
                    XYZ pt_d_s = null;
                    double drl_h = 0;
                    double drl_w = 0;
                    double drl_esp = 0;
                    double drl_h_d = 0;
                    double drl_cp = 0;
                    double drl_ay = 0;
                    // _w lives for this block only, so openings attach to the wall made by the
                    // latest #FIM#=1 of the same block.
                    Autodesk.Revit.DB.Wall _w = null;
                    while (!sr_arq.EndOfStream && linha.Length >= 2 && linha.Substring(0, 2) == " #")
                    {
                        if (linha.Length > 7 && linha.Substring(0, 7) == " #PTI#=")
                        {
                            pt_ori = PIC.str_to_point(linha.Substring(7), true);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PTF#=")
                        {
                            pt_d_s = PIC.str_to_point(linha.Substring(7), true);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PED#=")
                        {
                            drl_h = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #ESP#=")
                        {
                            drl_esp = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #TIP#=")
                        {
                            string str_type = linha.Substring(7);
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #DIS#=")
                        {
                            drl_h_d = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #LAR#=")
                        {
                            drl_w = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #ALT#=")
                        {
                            drl_cp = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #PEI#=")
                        {
                            drl_ay = PIC.str_to_num(linha.Substring(7));
                        }
                        else if (linha.Length > 7 && linha.Substring(0, 7) == " #FIM#=")
                        {
                            int ppv = Int32.Parse(linha.Substring(7));

                            switch (ppv)
                            {
                                case 1:
                                    // Walls shorter than 100 mm are skipped.
                                    if (pt_ori.DistanceTo(pt_d_s) > PIC.mm_to_unit_int(100))
                                    {
                                        Line _l0 = Line.CreateBound(pt_ori, pt_d_s);
                                        double dbl_h = PIC.mm_to_unit_int(drl_h);
                                        double dbl_w = PIC.mm_to_unit_int(drl_esp);
                                        WallType e_wt = null;
                                        // Type name "Parede_PROS_<thickness>mm". An existing Basic
                                        // type with that name is reused as is; otherwise the
                                        // default wall type is used, then copied and resized.
                                        string nm_wl = "Parede_PROS_" + drl_esp + "mm";
                                        FilteredElementCollector fc = new FilteredElementCollector(doc);
                                        fc.OfClass(typeof(WallType));
                                        bool l_ok = false;
                                        ElementId eid = null;
                                        foreach (WallType e_t in fc)
                                        {
                                            if (e_t.Kind == WallKind.Basic)
                                            {
                                                if (e_t.Name == nm_wl)
                                                {
                                                    e_wt = e_t;
                                                    eid = e_wt.Id;
                                                    l_ok = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (e_wt == null)
                                        {
                                            eid = doc.GetDefaultElementTypeId(ElementTypeGroup.WallType);
                                        }
                                        using (Transaction tr = new Transaction(doc))
                                        {
                                            tr.Start("create wall");
                                            try
                                            {
                                                // Wall.Create is called with the type, level,
                                                // height, zero offset, not flipped and not
                                                // structural. If it throws, break leaves the switch
                                                // before Commit, and disposing the transaction rolls
                                                // it back.
                                                _w = Autodesk.Revit.DB.Wall.Create(doc, _l0, eid, level_plan.Id, dbl_h, 0, false, false);
                                            }
                                            catch (Exception)
                                            {
                                                break;
                                            }
                                            tr.Commit();
                                        }
                                        // The new type keeps only structure and finish layers: the
                                        // structure is set to 80% of the thickness and each finish
                                        // layer to 10%. Example: 150 mm gives a 120 mm structure
                                        // and 15 mm finishes, 150 mm in total when both finishes
                                        // exist.
                                        if (_w != null && !l_ok)
                                        {
                                            WallType w_ty = null;
                                            try
                                            {
                                                using (Transaction tr = new Transaction(doc))
                                                {
                                                    tr.Start("change width");
                                                    w_ty = (_w.WallType).Duplicate(nm_wl) as WallType;
                                                    double w1 = w_ty.Width;
                                                    double wd = dbl_w * 0.1;
                                                    double wt = dbl_w * 0.8;
                                                    ElementId e_m = w_ty.GetCompoundStructure().GetLayers()[0].MaterialId;
                                                    MaterialFunctionAssignment mfa = w_ty.GetCompoundStructure().GetLayers()[0].Function;
                                                    CompoundStructureLayer csl_d = new CompoundStructureLayer(wd, MaterialFunctionAssignment.Finish1, e_m);
                                                    CompoundStructureLayer csl_d0 = new CompoundStructureLayer(wd, MaterialFunctionAssignment.Finish2, e_m);
                                                    CompoundStructure cs = w_ty.GetCompoundStructure();
                                                    IList<CompoundStructureLayer> lay_earth = cs.GetLayers();
                                                    List<CompoundStructureLayer> remove_lay = new List<CompoundStructureLayer>();
                                                    foreach (CompoundStructureLayer csl0 in lay_earth)
                                                    {
                                                        if (csl0.Function.Equals(MaterialFunctionAssignment.Structure))
                                                        {
                                                            csl0.Width = wt;
                                                        }
                                                        else if (csl0.Function.Equals(MaterialFunctionAssignment.Finish1) || csl0.Function.Equals(MaterialFunctionAssignment.Finish2))
                                                        {
                                                            csl0.Width = wd;
                                                        }
                                                        else
                                                        {
                                                            remove_lay.Add(csl0);
                                                        }
                                                    }
                                                    if (remove_lay.Count > 0)
                                                    {
                                                        foreach (CompoundStructureLayer csl0 in remove_lay)
                                                        {
                                                            lay_earth.Remove(csl0);
                                                        }
                                                    }
                                                    cs.SetLayers(lay_earth);
                                                    w_ty.SetCompoundStructure(cs);
                                                    _w.WallType = w_ty;

                                                    tr.Commit();
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                PIC.alert("Erro", "Erro ao Criar Parede, Verifique.", lstErr);
                                            }
                                        }
                                    }
                                    break;
                                case 2:
                                    // Opening from #DIS#= to #DIS#=+#LAR#= along the wall, and
                                    // from the level up by #ALT#=. Example: 500, 800 and 2100 give
                                    // an opening from 500 to 1300 mm along the wall, 2100 mm high.
                                    // A failure breaks out of the switch and the transaction rolls
                                    // back.
                                    if (_w != null && _w.IsValidObject)
                                    {
                                        using (Transaction tr = new Transaction(doc))
                                        {
                                            tr.Start("create opening");
                                            try
                                            {
                                                double dbl_a = PIC.mm_to_unit_int(drl_h_d);
                                                double dbl_b = PIC.mm_to_unit_int(drl_w);
                                                double dbl_c = PIC.mm_to_unit_int(drl_cp);
                                                XYZ pta_xyz = pt_d_s.Subtract(pt_ori).Normalize();
                                                XYZ ptl = pt_ori.Add(pta_xyz.Multiply(dbl_a));
                                                XYZ pt_a = pt_ori.Add(pta_xyz.Multiply(dbl_a + dbl_b));
                                                ptl = new XYZ(ptl.X, ptl.Y, level_plan.Elevation);
                                                pt_a = new XYZ(pt_a.X, pt_a.Y, level_plan.Elevation + dbl_c);
                                                doc.Create.NewOpening(_w, ptl, pt_a);
                                            }
                                            catch (Exception)
                                            {
                                                break;
                                            }
                                            tr.Commit();
                                        }
                                    }
                                    break;
                                case 3:
                                    // Same as case 2, but lifted by #PEI#=. Example: 900 with a
                                    // height of 1200 spans 900 to 2100 mm above the level.
                                    if (_w != null && _w.IsValidObject)
                                    {
                                        using (Transaction tr = new Transaction(doc))
                                        {
                                            tr.Start("create opening");
                                            try
                                            {
                                                double dbl_a = PIC.mm_to_unit_int(drl_h_d);
                                                double dbl_b = PIC.mm_to_unit_int(drl_w);
                                                double dbl_c = PIC.mm_to_unit_int(drl_cp);
                                                double dbl_d = PIC.mm_to_unit_int(drl_ay);
                                                XYZ pta_xyz = pt_d_s.Subtract(pt_ori).Normalize();
                                                XYZ ptl = pt_ori.Add(pta_xyz.Multiply(dbl_a));
                                                XYZ pt_a = pt_ori.Add(pta_xyz.Multiply(dbl_a + dbl_b));
                                                ptl = new XYZ(ptl.X, ptl.Y, level_plan.Elevation + dbl_d);
                                                pt_a = new XYZ(pt_a.X, pt_a.Y, level_plan.Elevation + dbl_d + dbl_c);
                                                doc.Create.NewOpening(_w, ptl, pt_a);
                                            }
                                            catch (Exception)
                                            {
                                                break;
                                            }
                                            tr.Commit();
                                        }
                                    }
                                    break;
                            }
                        }

                        linha = sr_arq.ReadLine();
                    }
                }
                else if (linha.Length > 15 && linha.Substring(0, 13) == "#CONECT_CNX#=")
                {
                    // "#CONECT_CNX#=o d" joins two created connections by their closest connector
                    // pair. No line is read in this branch: linha becomes just the two numbers,
                    // which no handler matches, so the next iteration's final else moves on.
                    linha = linha.Substring(13).Trim();
                    int pnt = linha.IndexOf(" ");
                    if (pnt > 0 && pnt < (linha.Length - 1))
                    {
                        int o_x = Int32.Parse(linha.Substring(0, pnt));
                        int d_x = Int32.Parse(linha.Substring(pnt + 1));
                        if (dict_imp_cnx_eletrica.ContainsKey(o_x) && dict_imp_cnx_eletrica.ContainsKey(d_x))
                        {
                            Element e_x = dict_imp_cnx_eletrica[o_x];
                            Element e_y = dict_imp_cnx_eletrica[d_x];
                            List<Connector> l_x = PIC.get_lconectores(e_x, true);
                            List<Connector> l_y = PIC.get_lconectores(e_y, true);
                            if (l_x.Count > 0 && l_y.Count > 0)
                            {
                                int i_x = 0;
                                int i_y = 0;
                                double dst = l_x[i_x].Origin.DistanceTo(l_y[i_y].Origin);
                                // Closest pair: the search starts from the first pair and takes
                                // any strictly shorter distance, so ties keep the earlier pair. A
                                // failed ConnectTo is ignored.
                                for (int x = 0; x < l_x.Count; x++)
                                {
                                    for (int y = 0; y < l_y.Count; y++)
                                    {
                                        if (dst > l_x[x].Origin.DistanceTo(l_y[y].Origin))
                                        {
                                            i_x = x;
                                            i_y = y;
                                            dst = l_x[i_x].Origin.DistanceTo(l_y[i_y].Origin);
                                        }
                                    }
                                }

                                try
                                {
                                    using (Transaction tr = new Transaction(doc))
                                    {
                                        tr.Start("connectConduit");
                                        l_x[i_x].ConnectTo(l_y[i_y]);
                                        tr.Commit();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                else
                {
                    linha = sr_arq.ReadLine();
                }

                // Ends the panel sweep. The maps built during it are cleared so the full import
                // rebuilds them; PIC.licnx_glb is kept so panels are reused; and the file reopens.
                // linha still holds the last line read, which is dispatched once more before the
                // new stream is read from its start.
                if (l_panel && sr_arq.EndOfStream)
                {
                    l_panel = false;
                    dict_imp_cnx_eletrica.Clear();
                    dict_dqd_dtu.Clear();
                    dict_dqd_qtf.Clear();
                    sr_arq.Close();
                    sr_arq = File.OpenText(file);
                }
            }
            sr_arq.Close();
            // Reaching this point means the loop ran to the end of the file, or left it early
            // after a panel data failure.
            TaskDialog.Show("Importação Concluída", "Importado o arquivo:\n" + file);
            PIC.SetStatusText("");
            return Result.Succeeded;
        }

    }
}
