/*
 * Imports a DWG file into a plan, legend or sheet view at a point the user picks. Execute stores
 * the Revit UI objects in the shared PIC_V.V object, lets the user choose the target view and
 * loads the last-used settings from RVT_INS_DWG.DEF in the application folder. It then asks for
 * the DWG file and calls get_valor to show a dialog pre-filled with those settings. The answers
 * are saved back to the same file and turned into a custom scale factor, and after a point pick
 * the import runs in one transaction.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Collections.Generic;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// Manual transaction mode means Execute must open its own Transaction, as it does around the
    /// Import call.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class Imp_dwg_PE : IExternalCommand
    {
        /// <summary>
        /// Builds a dialog of up to five fields in a GetValorParam and returns null on cancel.
        /// Otherwise it returns five strings in the order colour index, ProElétrica flag, unit
        /// index, DWG scale and sheet scale.
        /// </summary>
        public List<string> get_valor(int i_cor, int eh_pe, int i_und, double d_scl, double d_esc, bool com_esc)
        {
            GetValorParam l_val = PIC.Get_l_Dat_Zerar_Variaveis();

            List<string> ls = new List<string>();
            ls.Add("Monocromático");
            ls.Add("Original do DWG");
            ls.Add("Invertido");
            l_val.m_tip01 = "POP";
            l_val.m_tit01 = "Padrão de cores:";
            l_val.m_edt_w01 = 20;
            l_val.m_lst01 = ls;

            // Out-of-range indices fall back to the first entry, so i_cor 5 shows Monocromático.
            if (i_cor < 0 || i_cor >= ls.Count) i_cor = 0;
            l_val.m_val01 = i_cor.ToString();

            l_val.m_tip02 = "CHK";
            l_val.m_tit02 = "Detalhe do ProElétrica";
            l_val.m_edt_w02 = 5;
            l_val.m_val02 = eh_pe.ToString();
            l_val.m_act02 = "true:disable 3 4,false:enable 3 4";

            List<string> ls2 = new List<string>();
            ls2.Add("mm");
            ls2.Add("cm");
            ls2.Add("m");
            l_val.m_tip03 = "POP";
            l_val.m_tit03 = "Unidade:";
            l_val.m_edt_w03 = 20;
            l_val.m_lst03 = ls2;

            if (i_und < 0 || i_und >= ls2.Count) i_und = 0;
            l_val.m_val03 = i_und.ToString();
            if (eh_pe == 1) l_val.m_dis03 = true; else l_val.m_dis03 = false;

            l_val.m_tip04 = "EDT";
            l_val.m_tit04 = "Escalar o DWG por:";
            l_val.m_edt_w04 = 5;
            l_val.m_val04 = PIC.num_to_str(d_scl, false, 1F, 2, true);
            l_val.m_act04 = "[double+]";
            if (eh_pe == 1) l_val.m_dis04 = true; else l_val.m_dis04 = false;

            // The sheet scale field is shown only when the caller passes true, which Execute does
            // for drawing sheets.
            if (com_esc)
            {
                l_val.m_tip05 = "EDT";
                l_val.m_tit05 = "Escala 1/";
                l_val.m_edt_w05 = 5;
                l_val.m_val05 = PIC.num_to_str(d_esc, false, 1F, 2, true);
                l_val.m_act05 = "[int+]";
            }

            l_val.m_Titulo = "Importar Detalhe";
            l_val.m_tit_ok = "Continuar";
            l_val.m_tit_cancel = "Sair";

            using (var l_frm = new GetValorForm(l_val))
            {
                if (l_frm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return null;
            }

            List<string> ret_val = new List<string>();
            ret_val.Add(l_val.m_val01);
            ret_val.Add(l_val.m_val02);
            ret_val.Add(l_val.m_val03);
            ret_val.Add(l_val.m_val04);
            // Without the sheet field the passed d_esc is formatted into the fifth entry, so the
            // list always has five items.
            if (com_esc) ret_val.Add(l_val.m_val05);
            else ret_val.Add(PIC.num_to_str(d_esc, false, 1F, 1, true));
            return ret_val;
        }
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // These are stored in PIC_V.V before any PIC helper below is called.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            var l_Doc = PIC_V.V.Doc.Document;
            var l_Sel = PIC_V.V.Doc.Selection;

            View l_view = l_Doc.ActiveView;
            List<ViewType> l_vt = new List<ViewType>();
            l_vt.Add(ViewType.FloorPlan);
            l_vt.Add(ViewType.Legend);
            l_vt.Add(ViewType.DrawingSheet);
            // If the picker returns null or an empty list, the active view stays the target.
            var l_l_vis = PIC.get_open_view(l_vt, 1, 2, true, 3, "Vista a inserir o Detalhe:");
            if (l_l_vis != null)
            {
                if (l_l_vis.Count > 0) l_view = l_l_vis[0];
            }
            Parameter l_par = l_view.get_Parameter(BuiltInParameter.VIEW_SCALE);
            // For no view, the project browser, or a view without a scale that is neither a legend
            // nor a sheet, the command ends with Succeeded after a warning.
            if (l_view == null || l_view.ViewType == ViewType.ProjectBrowser || (l_par == null && l_view.ViewType != ViewType.Legend && l_view.ViewType != ViewType.DrawingSheet))
            {
                TaskDialog.Show("Alerta", "Abra uma vista em Planta, de Legenda ou Prancha para inserir o Detalhe!");
                return Result.Succeeded;
            }

            int i_cor = 0;
            int eh_pe = 1;
            int i_und = 0;
            double d_scl = 1D;
            double d_esc = 50D;
            double d_und = 1D;

            // d_und converts millimetres to the project length unit: metres 0.001, centimetres
            // 0.1, millimetres 1. Any other unit leaves it at 1.
            FormatOptions po = l_Doc.GetUnits().GetFormatOptions(SpecTypeId.Length);
            if (po.GetUnitTypeId() == UnitTypeId.Meters) d_und = 0.001;
            else if (po.GetUnitTypeId() == UnitTypeId.Centimeters) d_und = 0.1;
            else if (po.GetUnitTypeId() == UnitTypeId.Millimeters) d_und = 1D;

            var l_dir = PIC.get_path_app(true);
            var l_path = l_dir + "RVT_INS_DWG.DEF";
            if (l_dir.Length > 0)
            {
                // Settings are read by line position, and missing trailing lines keep the defaults
                // above, such as a sheet scale of 50.
                List<string> l_ls = PIC.le_arq_dat(l_path);
                if (l_ls != null)
                {
                    if (l_ls.Count > 0) i_cor = Convert.ToInt32(l_ls[0]);
                    if (l_ls.Count > 1) eh_pe = Convert.ToInt32(l_ls[1]);
                    if (l_ls.Count > 2) i_und = Convert.ToInt32(l_ls[2]);
                    if (l_ls.Count > 3) d_scl = PIC.str_to_num(l_ls[3]);
                    if (l_ls.Count > 4) d_esc = PIC.str_to_num(l_ls[4]);
                }
            }

            FileOpenDialog opa = new FileOpenDialog("Importar Detalhe DWG ou do ProElétrica (*.DWG)|*.DWG");
            opa.Title = "Importar Detalhe do ProElétrica";
            opa.Show();

            // A null path means the file dialog was cancelled, so nothing is imported.
            if (opa.GetSelectedModelPath() == null) return Result.Succeeded;
            string arqCad = ModelPathUtils.ConvertModelPathToUserVisiblePath(opa.GetSelectedModelPath());

            List<string> l_ret = get_valor(i_cor, eh_pe, i_und, d_scl, d_esc, l_view.ViewType == ViewType.DrawingSheet);
            if (l_ret == null || l_ret.Count < 5) return Result.Succeeded;

            i_cor = Convert.ToInt32(l_ret[0]);
            eh_pe = Convert.ToInt32(l_ret[1]);
            i_und = Convert.ToInt32(l_ret[2]);
            d_scl = PIC.str_to_num(l_ret[3]);
            d_esc = PIC.str_to_num(l_ret[4]);

            // The dialog answers are saved before the ProElétrica override below, so the file
            // keeps the user's unit and scale.
            if (l_dir.Length > 0) PIC.grava_arq_dat(l_path, l_ret);

            // A ProElétrica detail is always treated as millimetres at scale 1.
            if (eh_pe == 1)
            {
                i_und = 0;
                d_scl = 1D;
            }
            // l_Esc converts the chosen DWG unit to millimetres: mm 1, cm 10, m 1000.
            double l_Esc = 1D;
            if (i_und == 0) l_Esc = 1D;
            else if (i_und == 1) l_Esc = 10D;
            else if (i_und == 2) l_Esc = 1000D;
            // Example: on a sheet at 1/50, in a metre project with a centimetre DWG at scale 1,
            // the factor is 1/50*0.001*1*10 = 0.0002. In a plan view the same inputs give
            // 0.001*1*10 = 0.01.
            if (l_view.ViewType == ViewType.DrawingSheet) d_scl = 1 / d_esc * d_und * d_scl * l_Esc;
            else d_scl = d_und * d_scl * l_Esc;

            var l_osmask = ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Nearest | ObjectSnapTypes.WorkPlaneGrid | ObjectSnapTypes.Intersections | ObjectSnapTypes.Centers | ObjectSnapTypes.Perpendicular | ObjectSnapTypes.Tangents | ObjectSnapTypes.Quadrants | ObjectSnapTypes.Points;
            XYZ l_pnt_esq = null;
            // PickPoint throws when the user cancels, and the catch ends the command without
            // importing.
            try
            {
                TaskDialog.Show("Informação", "Informe a seguir o Ponto de Inserção.");
                l_pnt_esq = l_Sel.PickPoint(l_osmask, "Ponto de Inserção:");
            }
            catch (Exception)
            {
                return Result.Succeeded;
            }

            DWGImportOptions options = new DWGImportOptions();
            options.ColorMode = ImportColorMode.Preserved;
            if (i_cor == 0) options.ColorMode = ImportColorMode.BlackAndWhite;
            else  if (i_cor == 1) options.ColorMode = ImportColorMode.Preserved;
            else if (i_cor == 2) options.ColorMode = ImportColorMode.Inverted;
            // With a positive factor the unit stays Default, and the size then comes from
            // CustomScale alone.
            if (d_scl > 0) options.Unit = ImportUnit.Default;
            else if (i_und == 0) options.Unit = ImportUnit.Millimeter;
            else if (i_und == 1) options.Unit = ImportUnit.Centimeter;
            else if (i_und == 2) options.Unit = ImportUnit.Meter;
            else if (i_und == 3) options.Unit = ImportUnit.Inch;
            options.CustomScale = d_scl;
            options.OrientToView = true;
            // The picked point becomes the reference point for the import, which is limited to the
            // target view.
            options.Placement = ImportPlacement.Origin;
            options.ThisViewOnly = true;
            options.ReferencePoint = l_pnt_esq;

            using (Transaction t = new Transaction(l_Doc))
            {
                // Import changes the document, so it must run between Start and Commit.
                t.Start("LoadCAD");
                ElementId elemId = null;
                l_Doc.Import(arqCad, options, l_view, out elemId);
                t.Commit();
            }

            return Result.Succeeded;
        }
    }
}
