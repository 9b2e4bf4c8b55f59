/*
 * Shows modal input dialogs built on GetValorForm and returns what the user leaves in them as
 * lists of strings. Each builder gets a GetValorParam from A(), fills its numbered slots (m_tipNN,
 * m_titNN, m_valNN, widths, rows, enabled flags and lists) and hands it to the form. After the
 * form closes, the same object is read again, so the m_valNN fields now hold the user's final
 * values. Cancel always yields null. The last two methods are thin overloads that pass default
 * arguments on to a fuller A overload.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace A
{
    internal partial class a
    {
        //Esto es para mostrar un mensaje en la barra de título de forma provisional
        [DllImport("user32.dll", EntryPoint = "SetWindowText", SetLastError = true, CharSet = CharSet.Auto)] private static extern int A(IntPtr hWnd, string text);
        /// <summary>
        /// These externs share the name A with the dialog builders and are told apart only by
        /// parameter list, so a new overload with the same parameter types as one of them would not
        /// compile.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)] private static extern IntPtr A(IntPtr parent, IntPtr childAfter, string className, string windowTitle);

        //Para madar señales al puerto USB
        [DllImport(@"..\..\ARX\NK_PICAPI64.DLL", EntryPoint = "NeoKeyCall", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)] 
        public static extern int A(Int32 function, Byte[] buffer1, Int32 length1, Byte[] buffer2, Int32 length2, Byte[] buffer3, Int32 length3, ref asi result);
        
       
        /// <summary>
        /// Pregunta la selección que hace el usuario en un ListBox
        /// </summary>
        /// <param name="titulo">Título del diálogo</param>
        /// <param name="items">Lista con los textos a presentar</param>
        /// <param name="indexIni">Índice sobre el que inicialmente aparece la barra de selección</param>
        /// <param name="scroll">Índice desde el que se muestra la primera línea del cuadro de diálogo</param>
        public static List<string> A(string titulo, List<string> items, int indexIni, int scroll,  List<string> items2, int indexIni2, List<string> items3, int indexIni3, int indexIni4)
        {
            // pp is the only state shared with the form: the form reads the slots set below and
            // writes the user's choices back into the m_valNN fields that the return statement
            // reads.
            Revit.SDK.Samples.DALVAVAN.CS.GetValorParam pp = A();

            // The width starts at 30 and grows to the longest entry across all three lists, for
            // example 12, 40 and 8 characters give 40, and all five slots use it so they line up.
            // A null items2 or items3 throws in its foreach.
            int maxlength = 30;
            foreach (string item in items)
            {
                maxlength = Math.Max(maxlength, item.Length);
            }
            foreach (string item in items2)
            {
                maxlength = Math.Max(maxlength, item.Length);
            }
            foreach (string item in items3)
            {
                maxlength = Math.Max(maxlength, item.Length);
            }

            pp.m_tip01 = asa.auj.Cl();
            pp.m_tit01 = asa.auj.ri();
            // Slots 1, 2 and 5 all show the same items list and differ only in their starting
            // value (indexIni, scroll, indexIni4), so their results must be read by slot position.
            pp.m_lst01 = items;
            // The starting index is written as decimal text after the string from asa.auj.rJ(),
            // for example index 3 gives rJ() followed by "3".
            pp.m_val01 = asa.auj.rJ() + indexIni.ToString();
            pp.m_edt_w01 = maxlength;
            
            pp.m_tip02 = asa.auj.Cl();
            pp.m_tit02 = asa.auj.rj();
            pp.m_lst02 = items;
            pp.m_val02 = asa.auj.rJ() + scroll.ToString();
            pp.m_edt_w02 = maxlength;

            pp.m_tip03 = asa.auj.Cl();
            pp.m_tit03 = asa.auj.rK();
            pp.m_lst03 = items2;
            pp.m_val03 = asa.auj.rJ() + indexIni2.ToString();
            pp.m_edt_w03 = maxlength;

            pp.m_tip04 = asa.auj.Cl();
            pp.m_tit04 = asa.auj.rk();
            pp.m_lst04 = items3;
            pp.m_val04 = asa.auj.rJ() + indexIni3.ToString();
            pp.m_edt_w04 = maxlength;

            pp.m_tip05 = asa.auj.Cl();
            pp.m_tit05 = asa.auj.rL();
            pp.m_lst05 = items;
            pp.m_val05 = asa.auj.rJ() + indexIni4.ToString();
            pp.m_edt_w05 = maxlength;

            pp.m_Titulo = asa.auj.rl() + titulo + asa.auj.Ce();
            pp.m_tit_ok = asa.auj.bo();
            pp.m_tit_cancel = asa.auj.Ie();

            // Disposing the form does not clear pp, so the values written back stay readable after
            // the using block ends.
            using (Revit.SDK.Samples.DALVAVAN.CS.GetValorForm ZXC = new Revit.SDK.Samples.DALVAVAN.CS.GetValorForm(pp))
            {
                if (ZXC.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
            }
            // The list always has five entries in slot order 1 to 5, and callers index it by that
            // position.
            List<string> lret = new List<string>() { pp.m_val01, pp.m_val02, pp.m_val03, pp.m_val04, pp.m_val05 };
            return lret;
        }

        public static List<string> A(List<string> items, int i_alineacion_horizontal_texto, int i_param_alzadas, int i_plano_trabajo, int i_XYZ_total, double r_cota_XYZ, int i_plano_trabajo_alzada1, int i_plano_trabajo_alzada2, int i_plano_trabajo_planta, double r_cota_planta, int i_tipo_medicion, int i_tipo_marca, double r_cota_alzadas, double r_cota_minimo, double r_cota_maximo, int i_elemento_distribucion, string titulo, List<double> altura_ventana, 
            int i_elemento_anyadido, int i_opcion_texto)
        {
            Revit.SDK.Samples.DALVAVAN.CS.GetValorParam pp = A();

            // The first two entries are fixed, then one entry per window height follows, so
            // altura_ventana[i] appears at position i + 2. The starting value of slot 22
            // (i_elemento_anyadido) is an index into this list.
            List<string> listado = new List<string>();
            listado.Add(asa.auj.rM());
            listado.Add(asa.auj.rm());
            foreach (double altura in altura_ventana)
            {
                string cadena;

                // Each height is turned into text by another A overload and wrapped between two
                // fixed strings.
                cadena = asa.auj.kj() + A(altura, false, 1.0, 2, true, asa.auj.Cs()) + asa.auj.rN();

                listado.Add(cadena);
            }

            
            pp.m_tip01 = asa.auj.Ck();
            pp.m_tit01 = asa.auj.rn();
            pp.m_w01 = 15;
            pp.m_act01 = asa.auj.rO();
            // Integer options go in as their decimal text, and the matching strings in the
            // returned list come back in the same text form.
            pp.m_val01 = i_plano_trabajo.ToString();
            pp.m_lin01 = 1;

            pp.m_tip02 = asa.auj.Ck();
            pp.m_tit02 = asa.auj.ro();
            pp.m_w02 = 16;
            pp.m_val02 = i_plano_trabajo_alzada1.ToString();
            pp.m_lin02 = 1;
            // Slots 2 to 7 depend on i_plano_trabajo and are disabled while it is 0. Slot 5 is
            // also disabled when i_plano_trabajo_planta is 0.
            pp.m_dis02 = i_plano_trabajo == 0;

            pp.m_tip03 = asa.auj.Ck();
            pp.m_tit03 = asa.auj.rP();
            pp.m_w03 = 18;
            pp.m_val03 = i_plano_trabajo_alzada2.ToString();
            pp.m_lin03 = 1;
            pp.m_dis03 = i_plano_trabajo == 0;

            pp.m_tip04 = asa.auj.Ck();
            pp.m_tit04 = asa.auj.rp();
            pp.m_act04 = asa.auj.rQ();
            pp.m_val04 = i_plano_trabajo_planta.ToString();
            pp.m_lin04 = 2;
            pp.m_dis04 = i_plano_trabajo == 0;

            pp.m_tip05 = asa.auj.CK();
            pp.m_tit05 = asa.auj.rq();
            pp.m_edt_w05 = 5;
            pp.m_lin05 = 2;
            // Double values are turned into text by the A(value, 2, true) overload before the user
            // edits them, and they come back as whatever text the user leaves.
            pp.m_val05 = A(r_cota_planta, 2, true);
            pp.m_act05 = asa.auj.DW();
            pp.m_dis05 = (i_plano_trabajo == 0 || i_plano_trabajo_planta == 0);

            pp.m_tip06 = asa.auj.CK();
            pp.m_tit06 = asa.auj.rR();
            pp.m_edt_w06 = 5;
            pp.m_lin06 = 3;
            pp.m_val06 = A(r_cota_minimo, 2, true);
            pp.m_act06 = asa.auj.DW();
            pp.m_dis06 = i_plano_trabajo == 0;

            pp.m_tip07 = asa.auj.CK();
            pp.m_tit07 = asa.auj.rr();
            pp.m_edt_w07 = 5;
            pp.m_lin07 = 3;
            pp.m_val07 = A(r_cota_maximo, 2, true);
            pp.m_act07 = asa.auj.DW();
            pp.m_dis07 = i_plano_trabajo == 0;

            pp.m_tip08 = asa.auj.Ck();
            pp.m_tit08 = asa.auj.rS();
            pp.m_w08 = 25;
            pp.m_act08 = asa.auj.rs();
            pp.m_val08 = i_param_alzadas.ToString();
            pp.m_lin08 = 5;


            pp.m_tip09 = asa.auj.CK();
            pp.m_tit09 = asa.auj.rT();
            pp.m_edt_w09 = 5;
            pp.m_lin09 = 5;
            pp.m_val09 = A(r_cota_alzadas, 2, true);
            pp.m_act09 = asa.auj.DW();
            // The slot 9 value stays disabled while i_param_alzadas is 0. Slots 11 to 13 behave
            // the other way and are disabled when it is 1.
            pp.m_dis09 = (i_param_alzadas == 0);

            pp.m_tip10 = asa.auj.dE();
            pp.m_w10 = 30;
            pp.m_lin10 = 6;


            pp.m_tip11 = asa.auj.Cq();
            pp.m_tit11 = asa.auj.rt();
            pp.m_w11 = 25;
            pp.m_dis11 = (i_param_alzadas == 1);
            pp.m_lin11 = 7;

            pp.m_tip12 = asa.auj.Cq();
            pp.m_tit12 = asa.auj.rU();
            // Slot 12 acts on the selected entry of slot 13, so it is also disabled when items is
            // empty and nothing can be selected.
            pp.m_dis12 = (items.Count == 0 || i_param_alzadas == 1);
            pp.m_w12 = 25;
            pp.m_lin12 = 8;

            pp.m_tip13 = asa.auj.CL();
            // Only the suffix after the count changes, with ru() for exactly one item and rV() for
            // any other count, including zero.
            if (items.Count == 1)
            {
                pp.m_tit13 = items.Count.ToString() + asa.auj.ru();
            }
            else
            {
                pp.m_tit13 = items.Count.ToString() + asa.auj.rV();
            }
            pp.m_lin13 = 6;
            // The list width is the larger of 15 and the widest item as measured by e(), plus 4.
            // For example, a widest item of 20 gives 24.
            int maxlength = 15;
            for (int iv = 0; iv < items.Count; iv++)
            {
                maxlength = Math.Max(maxlength, e(items[iv]));
            }
            pp.m_edt_w13 = maxlength + 4;
            // The clamp order means the height is always 5 or 6 rows. For example, 3 items give
            // min(3, 6) = 3 and then max(3, 5) = 5, while 9 items give 6.
            pp.m_h13 = Math.Min(items.Count, 6);
            pp.m_h13 = Math.Max(pp.m_h13, 5);
            pp.m_lst13 = items;
            // The last item starts selected. With an empty list this value is "-1".
            pp.m_val13 = (items.Count - 1).ToString();
            pp.m_dis13 = (i_param_alzadas == 1);

            pp.m_tip14 = asa.auj.de();
            pp.m_tit14 = asa.auj.mO();
            pp.m_w14 = -2;
            pp.m_lin14 = -4;

            pp.m_tip15 = asa.auj.de();
            pp.m_tit15 = asa.auj.mO();
            pp.m_w15 = -2;
            pp.m_lin15 = -7;

            pp.m_tip16 = asa.auj.Ck();
            pp.m_tit16 = asa.auj.rv();
            pp.m_w16 = 35;
            pp.m_val16 = i_XYZ_total.ToString();
            pp.m_act16 = asa.auj.rW();
            pp.m_lin16 = -8;

            pp.m_tip17 = asa.auj.CK();
            pp.m_tit17 = asa.auj.rw();
            pp.m_edt_w17 = 5;
            pp.m_lin17 = -9;
            pp.m_val17 = A(r_cota_XYZ, 2, true);
            pp.m_act17 = asa.auj.DW();
            pp.m_dis17 = (i_XYZ_total == 0);

            pp.m_tip18 = asa.auj.CK();
            pp.m_tit18 = asa.auj.rX();
            pp.m_edt_w18 = 5;
            pp.m_lin18 = -10;
            pp.m_val18 = Convert.ToString(i_alineacion_horizontal_texto);
            pp.m_act18 = asa.auj.Dy();

            pp.m_tip19 = asa.auj.Ck();
            pp.m_tit19 = asa.auj.rx();
            pp.m_val19 = i_tipo_medicion.ToString();
            pp.m_lin19 = -11;


            pp.m_tip20 = asa.auj.Ck();
            pp.m_tit20 = asa.auj.rY();
            pp.m_val20 = i_tipo_marca.ToString();
            pp.m_lin20 = 11;

            pp.m_tip21 = asa.auj.Cl();
            pp.m_tit21 = asa.auj.ry();
            pp.m_edt_w21 = 6;
            pp.m_lin21 = -12;
            pp.m_lst21 = new List<string>() { asa.auj.ip(), asa.auj.rZ(), asa.auj.aG() };
            // Slot 21 offers exactly three choices, so any index outside 0 to 2 falls back to 0.
            // For example, both 3 and -1 become 0.
            if (i_elemento_distribucion < 0 || i_elemento_distribucion >= 3)
            {
                i_elemento_distribucion = 0;
            }
            pp.m_val21 = i_elemento_distribucion.ToString();
            
            pp.m_tip22 = asa.auj.Cl();
            pp.m_tit22 = asa.auj.rz();
            pp.m_lst22 = listado;
            // i_elemento_anyadido is not range-checked against listado, unlike slot 21 above.
            pp.m_val22 = i_elemento_anyadido.ToString();
            pp.m_edt_w22 = 20;
            pp.m_lin22 = -13;

            pp.m_tip23 = asa.auj.Ck();
            pp.m_tit23 = asa.auj.SA();
            pp.m_val23 = i_opcion_texto.ToString();
            pp.m_lin23 = 13;

            pp.m_tip24 = asa.auj.Cq();
            pp.m_tit24 = asa.auj.Sa();
            pp.m_w24 = -2;
            pp.m_lin24 = -14;


            pp.m_Titulo = asa.auj.SB() + titulo + asa.auj.Ce();
            pp.m_tit_ok = asa.auj.bo();
            pp.m_tit_cancel = asa.auj.Ie();

            // Los valores tal cual aparecen al cabo del tiempo en el diálogo
            using (Revit.SDK.Samples.DALVAVAN.CS.GetValorForm ZXC = new Revit.SDK.Samples.DALVAVAN.CS.GetValorForm(pp))
            {
                if (ZXC.ShowDialog() == DialogResult.Cancel) 
                {
                    return null;
                }
            }

            // The order is not slot order: 1, 2, 3, 4, 5, 8, 16, 17, 18, 19, 20, 6, 7, 21, 9, 22,
            // 23, which makes 17 entries. Callers depend on these positions, so a new value has to
            // be appended at the end. Slots 10 to 15 and 24 are not returned here.
            List<string> lret = new List<string>() { pp.m_val01, pp.m_val02, pp.m_val03, pp.m_val04, pp.m_val05, pp.m_val08, pp.m_val16, pp.m_val17, pp.m_val18, pp.m_val19, pp.m_val20,
                pp.m_val06, pp.m_val07, pp.m_val21, pp.m_val09, pp.m_val22, pp.m_val23 };
            // press_button holds the slot number of the button that closed the dialog. Since it
            // has a single value, at most one marker entry is added, at position 17.
            if (pp.press_button == 11) // Pulsado el botón para bloquear todos los parámetros de texto de esa superficie
            {
                lret.Add(asa.auj.Sb());
            }
            if (pp.press_button == 12) // Pulsado el botón para eliminar la ventana favorita
            {
                // The marker is followed by the text of slot 13 as the form left it, which is the
                // selected row of the favourites list.
                lret.Add(asa.auj.SC() + pp.m_val13);
            }
            if (pp.press_button == 24) // Pulsado el botón para añadir la superficie seleccionada a las favoritas
            {
                lret.Add(asa.auj.Sc());

            }
            return lret;
        }

        /// <summary>
        /// Pregunta la selección que hace el usuario en un ListBox de selección múltiple
        /// </summary>
        /// <param name="tipo_lector">Menban, Grupos, Material,...</param>
        /// <param name="l_ini">El listado sobre el que hay que guiar al usuario</param>
        public static List<string> A(string tipo_lector, List<string> valores, List<string> textos, List<string> l_ini, bool con_catalogo)
        {
            // Init
            Revit.SDK.Samples.DALVAVAN.CS.GetValorParam pp = A();
            // valores and textos are parallel lists. valores[iv] is only read when l_ini is
            // non-null, and then valores must be at least as long as textos.
            int maxlength = 25;
            // The starting selection is built as text: the string from F(), then the index of
            // every row whose value appears in l_ini, each followed by E(). TrimEnd then drops any
            // trailing whitespace.
            string j_inicial = asa.auj.F();
            for (int iv = 0; iv < textos.Count; iv++)
            {
                maxlength = Math.Max(maxlength, e(textos[iv]));
                if (l_ini != null && l_ini.Contains(valores[iv])) 
                {
                    j_inicial += iv.ToString() + asa.auj.E();
                }
            }
            j_inicial = j_inicial.TrimEnd();

            pp.m_tip01 = asa.auj.CL();
            pp.m_tit01 = asa.auj.SD() + tipo_lector + asa.auj.CT();
            // The list is 12 wider than its longest text and shows at most 15 rows, so longer
            // lists scroll.
            pp.m_w01 = maxlength + 12;
            pp.m_h01 = Math.Min(textos.Count,15);
            pp.m_lst01 = textos;
            pp.m_val01 = j_inicial;
            pp.m_multSel01 = true;

            pp.m_tip02 = asa.auj.de();
            pp.m_tit02 = asa.auj.RS();

            // k is the next free row. It starts at 3 and goes up once for each of slots 3 and 4,
            // so the catalogue button lands on row 3, or on row 5 when those slots exist.
            int k = 3;

            if (tipo_lector.Contains(asa.auj.Sd()))
            {
                string ng, nr;
                // Both default to the value returned by asa.auj.d() unless the last entry of l_ini
                // supplies earlier values.
                ng = asa.auj.d(); // Nueva geometría
                nr = asa.auj.d(); // Nueva geometría a retirar

                // Caso de que se use lo que estaba seleccionado la vez anterior
                if (l_ini != null && l_ini.Count > 1 && l_ini[l_ini.Count - 1].Length > 6 && l_ini[l_ini.Count - 1].StartsWith(asa.auj.SE())) 
                {
                    // The first six characters are skipped, and the rest is split on CT(), the
                    // same separator used to join slots 3 and 4 further down. The first piece goes
                    // to slot 3 and the second to slot 4, and a missing piece keeps its default.
                    List<string> partes = bdn(l_ini[l_ini.Count - 1].Substring(6), asa.auj.CT());
                    if (partes != null && partes.Count > 0) { ng = partes[0]; }
                    if (partes != null && partes.Count > 1) { nr = partes[1]; }
                }

                pp.m_tip03 = asa.auj.CK();
                pp.m_tit03 = asa.auj.Se();
                pp.m_edt_w03 = 5;
                pp.m_w03 = 50;
                pp.m_val03 = ng;
                pp.m_act03 = asa.auj.DW();
                k++;

                pp.m_tip04 = asa.auj.Ck();
                pp.m_tit04 = asa.auj.SF();
                pp.m_w04 = 40;
                pp.m_val04 = nr;
                k++;
            }

            // Slot 5 is only set up here, so press_button can only be 5 when con_catalogo is true.
            if (con_catalogo)
            {
                pp.m_tip05 = asa.auj.Cq();
                pp.m_tit05 = asa.auj.Sf() + tipo_lector + asa.auj.SG();
                pp.m_w05 = -2;
                pp.m_lin05 = k;

                pp.m_Titulo = asa.auj.Sg() + tipo_lector;
            }
            else
            {
                pp.m_Titulo = asa.auj.SH() + tipo_lector;
            }
            // Los valores tal cual aparecen al cabo del tiempo en el diálogo
            using (Revit.SDK.Samples.DALVAVAN.CS.GetValorForm ZXC = new Revit.SDK.Samples.DALVAVAN.CS.GetValorForm(pp))
            {
                if (ZXC.ShowDialog() == DialogResult.Cancel)
                {
                    return null;
                }
            }
            // The catalogue button skips the selection completely and returns one marker entry
            // followed by tipo_lector.
            if (pp.press_button == 5) // El botón de catálogo de geometrías
            {
                return new List<string>() { asa.auj.Sh() + tipo_lector };
            }

            // m_val01 now holds the user's multi-selection as text. It is split with the same
            // separator E() that built the starting value.
            List<string> renglonesSel = bdn(pp.m_val01, asa.auj.E(), true);
            List<string> strSel = new List<string>();
            foreach (string rng in renglonesSel)
            {
                // Each piece goes through j(). Only results that are valid indexes into valores
                // are kept, so anything outside the list is dropped silently.
                int inum = j(rng);
                if (inum >= 0 && inum < valores.Count)
                {
                    strSel.Add(valores[inum]);
                }
            }
            // Selecting nothing returns null, the same as Cancel, so a caller cannot tell the two
            // apart.
            if (strSel.Count == 0) { return null; }
            if (tipo_lector.Contains(asa.auj.Sd()))
            {
                // When the two extra fields exist, their values are joined with CT() and appended
                // after the selected values, so this entry is always last.
                strSel.Add(pp.m_val03 +  asa.auj.CT() + pp.m_val04);
            }
            return strSel;
        }

        /// <summary>
        /// Obtiene los parámetros que estén casados con la superficie en la que se está trabajando
        /// </summary>
        /// <param name="eleSel">Superficie de la que hay que extraer los parámeros</param>
        /// <param name="bd_parametros">Base de datos de los parámetros</param>
        /// <returns>Lista de parámetros del fichero</returns>
        public static List<List<string>> A(Element eleSel, bool desarrollados, List<List<string>> bd_parametros)
        {
            // The cast picks the overload whose fourth parameter is List<string>, passing no lalt.
            return A(eleSel, desarrollados, bd_parametros, (List<string>)null);
        }
        public static List<List<string>> A(Element eleSel, bool desarrollados, List<List<string>> bd_parametros, List<string> lalt)
        {
            // Adds false as the fifth argument and passes everything else through unchanged.
            return A(eleSel, desarrollados, bd_parametros, lalt, false);
        }
    }
}
