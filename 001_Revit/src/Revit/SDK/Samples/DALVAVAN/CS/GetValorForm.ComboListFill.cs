/*
 * Fills a form's ComboBox or ListBox with the given strings, each shown with a text prefix. Both
 * overloads get a list from a(numerocombo, asa.auj.Cm()). Its first entry is a switch index, its
 * second the starting prefix and its third the prefix used from that index on. Without those
 * entries the prefix is asa.auj.F(). When the ave.m_multSel flag for the control number is set,
 * the ListBox overload then reselects the rows whose indices appear in the list read from
 * dir_arch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;



namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the combo's items, one per value, in value order. Example: a prefix list of
        /// "2", "X", "Y" and values a, b, c, d give Xa, Xb, Yc, Yd.
        /// </summary>
        private void ajustar_datos_en_combo_listas(System.Windows.Forms.ComboBox comboBox_Datos, System.Collections.Generic.List<string> valores_elemento, int numerocombo) {
            if (comboBox_Datos.Items.Count > 0) { comboBox_Datos.Items.Clear(); }


            System.Collections.Generic.List<string> contenedor_ini = a(numerocombo, asa.auj.Cm());
            string text_inicio_combo = asa.auj.F();
            int verificador_de_inicio = -1;


            // The first entry is parsed as the switch index and removed, so the entries left begin
            // at the prefixes. A non-numeric first entry makes Convert.ToInt32 throw.
            if ((contenedor_ini != null) && (contenedor_ini.Count > 0))
            {
                verificador_de_inicio = Convert.ToInt32(contenedor_ini[0]);
                contenedor_ini.RemoveAt(0);
            }

            // A negative index keeps the default prefix for every item, because the loop counter
            // never equals it.
            if ((verificador_de_inicio >= 0) && (contenedor_ini != null) && (contenedor_ini.Count > 0))
            {
                text_inicio_combo = contenedor_ini[0];
                contenedor_ini.RemoveAt(0);
            }


            for (int conteo = 0; conteo < valores_elemento.Count; conteo++)
            {
                // The prefix changes at most once, when the counter reaches the index. If no entry
                // is left, the current prefix stays.
                if ((verificador_de_inicio == conteo) && (contenedor_ini != null) && (contenedor_ini.Count > 0))
                {
                    text_inicio_combo = contenedor_ini[0];
                    contenedor_ini.RemoveAt(0);
                }
          
                comboBox_Datos.Items.Add(text_inicio_combo + valores_elemento[conteo]);
            }
        }



        /// <summary>
        /// Fills the list box the same way as the ComboBox overload, then may restore a saved
        /// multiple selection for this control number.
        /// </summary>
        private void ajustar_datos_en_combo_listas(System.Windows.Forms.ListBox listInstances, System.Collections.Generic.List<string> valores_elemento, int numerocombo, string dir_arch)
        {
            if (listInstances.Items.Count > 0) { listInstances.Items.Clear(); }


            System.Collections.Generic.List<string> contenedor_ini = a(numerocombo, asa.auj.Cm());
            string text_inicio_combo = asa.auj.F();
            int verificador_de_inicio = -1;


            if ((contenedor_ini != null) && (contenedor_ini.Count > 0))
            {
                verificador_de_inicio = Convert.ToInt32(contenedor_ini[0]);
                contenedor_ini.RemoveAt(0);
            }

            if ((verificador_de_inicio >= 0) && (contenedor_ini != null) && (contenedor_ini.Count > 0))
            {
                text_inicio_combo = contenedor_ini[0];
                contenedor_ini.RemoveAt(0);
            }



            for (int conteo = 0; conteo < valores_elemento.Count; conteo++)
            {
                if ((verificador_de_inicio == conteo) && (contenedor_ini != null) && (contenedor_ini.Count > 0))
                {
                    text_inicio_combo = contenedor_ini[0];
                    contenedor_ini.RemoveAt(0);
                }

                listInstances.Items.Add(text_inicio_combo + valores_elemento[conteo]);
            }


            // Only control numbers 1 to 25 whose own flag is set restore a selection. Any other
            // number skips this step.
            if ((numerocombo == 1 && ave.m_multSel01)
                || ((numerocombo == 2 && ave.m_multSel02)
                || ((numerocombo == 3 && ave.m_multSel03)
                || ((numerocombo == 4 && ave.m_multSel04)
                || ((numerocombo == 5 && ave.m_multSel05)
                || ((numerocombo == 6 && ave.m_multSel06)
                || ((numerocombo == 7 && ave.m_multSel07)
                || ((numerocombo == 8 && ave.m_multSel08)
                || ((numerocombo == 9 && ave.m_multSel09)
                || ((numerocombo == 10 && ave.m_multSel10)
                || ((numerocombo == 11 && ave.m_multSel11)
                || ((numerocombo == 12 && ave.m_multSel12)
                || ((numerocombo == 13 && ave.m_multSel13)
                || ((numerocombo == 14 && ave.m_multSel14)
                || ((numerocombo == 15 && ave.m_multSel15)
                || ((numerocombo == 16 && ave.m_multSel16)
                || ((numerocombo == 17 && ave.m_multSel17)
                || ((numerocombo == 18 && ave.m_multSel18)
                || ((numerocombo == 19 && ave.m_multSel19)
                || ((numerocombo == 20 && ave.m_multSel20)
                || ((numerocombo == 21 && ave.m_multSel21)
                || ((numerocombo == 22 && ave.m_multSel22)
                || ((numerocombo == 23 && ave.m_multSel23)
                 || ((numerocombo == 24 && ave.m_multSel24)
                || (numerocombo == 25 && ave.m_multSel25)))))))))))))))))))))))))
            {
                System.Collections.Generic.List<string> lista_instancias = PIC.str_to_list(dir_arch, asa.auj.E());
                // A null result is treated as empty, so every row ends up deselected.
                if (lista_instancias == null) { lista_instancias = new List<string>(); }

                for (int conteo = 0; conteo < valores_elemento.Count; conteo++)
                {
                    // A row is selected when its index text, such as "3" for row 3, is in the
                    // list. Any exception from SetSelected is ignored and the next row is tried.
                    try { listInstances.SetSelected(conteo, lista_instancias.Contains(conteo.ToString())); }
                    catch { }
                }
            }



        }




    }
}
