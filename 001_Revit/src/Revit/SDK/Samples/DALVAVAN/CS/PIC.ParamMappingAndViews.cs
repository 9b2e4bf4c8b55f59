/*
 * Links parameter keys to real parameters of a Revit element and writes values into them. The rest
 * are helpers for views, tag families and run lengths of conduits and cable trays. fcn_set_lparam
 * asks the user through get_list to pick an element parameter for each unmapped key, records the
 * choice in the caller's dictionary, sets values inside a transaction and saves the whole map to a
 * DAT file under the application path. get_open_view gathers views of given types, filtered by
 * level and by whether they are open, can let the user choose one and can make it active.
 * round_val_dsj snaps numbers to a fixed ladder of values, load_tags loads every family file from
 * a per-category folder, and get_cmp_m_eletroduto estimates a length in meters from curve length
 * or fitting parameters.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

using Elec = Autodesk.Revit.DB.Electrical;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    internal partial class PIC
    {
        /// <summary>
        /// Maps each key in lsparam (item [0] the key, item [1] a description used for matching and
        /// as dialog title) to a parameter of element e1, and writes lvparam[p] into that parameter
        /// when lvparam is given. dlst_param is both input and output: a key already present is
        /// never prompted again, and new choices are added to it. Mapped values are a type letter
        /// followed by the parameter name, taken from get_lparam entries. Returns null at once when
        /// the element is not found or lsparam is null or empty.
        /// </summary>
        public static List<resBuf> fcn_set_lparam(ElementId e1, List<List<string>> lsparam, List<resBuf> lvparam, Dictionary<string, string> dlst_param, List<int> lgetp1, List<string> lgetp2, List<int> lgetp3, Transaction tx)
        { // nome, descrição, valor
            Document doc = PIC_V.V.Doc.Document;
            var ent = doc.GetElement(e1);
            if(ent == null || lsparam == null || lsparam.Count == 0)
            {
                return null;
            }
            List<resBuf> lvparam_ori = null;
            bool algum_atualizado = false;
            // When the caller passes no transaction, this method starts, commits and on failure
            // rolls back its own; a caller's transaction is used as is and left for the caller to
            // finish.
            bool transaction_ori = tx == null;
            try
            {
                if(transaction_ori)
                { // Start a new transaction
                    tx = new Transaction(doc);
                    tx.Start("parameter");
                }
                List<string> lparam_doc = null;
                for (int p = 0; p < lsparam.Count; p++)
                {
                    string param = lsparam[p][0];
                    // Blank keys are skipped without prompting or writing.
                    if (param == null || param.Trim() == "")
                    {
                        continue;
                    }
                    // A null value slot skips the key entirely, so no prompt is shown for it; with
                    // lvparam null every unmapped key is still prompted for but nothing is
                    // written.
                    if (lvparam != null && lvparam[p] == null)
                    {
                        continue;
                    }
                    // Only keys with no recorded mapping reach the selection dialog; a key stored
                    // earlier, even with an empty mapping, is not asked again.
                    if (!dlst_param.ContainsKey(param))
                    {
                        int ifilt = 0;
                        string strif = "";
                        int strifitm = -1;
                        // Missing or short filter lists fall back to 0, an empty string and -1 for
                        // this index.
                        if(lgetp1 != null && p < lgetp1.Count)
                        {
                            ifilt = lgetp1[p];
                        }
                        if(lgetp2 != null && p < lgetp2.Count)
                        {
                            strif = lgetp2[p];
                        }
                        if(lgetp3 != null && p < lgetp3.Count)
                        {
                            strifitm = lgetp3[p];
                        }
                        // The element's parameter list is fetched once per call, with the filter
                        // values of the first unmapped key; later keys reuse that same list.
                        if (lparam_doc == null)
                        {
                            lparam_doc = get_lparam(ent.Id, ifilt, strif, strifitm);
                        }
                        get_lparam(ent.Id, -1, "", -1);
                        if (lparam_doc != null)
                        {
                            List<string> jlparam = new List<string>();
                            int nmaxlen = 0;
                            // Appends the original index to each name (type letter dropped) so the
                            // position survives sorting; e.g. ["DComprimento", "SMarca"] becomes
                            // "Comprimento 0" and "Marca 1". nmaxlen tracks the longest name for
                            // the list width.
                            for (int i = 0; i < lparam_doc.Count; i++)
                            {
                                jlparam.Add(lparam_doc[i].Substring(1) + " " + i.ToString());
                                nmaxlen = Math.Max(nmaxlen, lparam_doc[i].Length - 1);
                            }


                            jlparam.Sort();
                            List<string> jlparam_po = new List<string>();
                            jlparam_po.Add("***Nenhum dos Parâmetros abaixo***");
                            Dictionary<int, int> djlparam_pos = new Dictionary<int, int>();
                            // Cuts the appended index back off each sorted entry by peeling
                            // characters up to the last space, so names that contain spaces keep
                            // them. Display position i + 1 maps to the original index, since
                            // position 0 is the fixed first entry; for the example above
                            // jlparam_po is [first entry, "Comprimento", "Marca"] and djlparam_pos
                            // is {1: 0, 2: 1}.
                            for (int i = 0; i < jlparam.Count; i++)
                            {
                                string s = jlparam[i];
                                string s1 = "";
                                while(s.Length > 1 && s.Substring(s.Length - 1) != " ")
                                {
                                    s1 = s.Substring(s.Length - 1) + s1;
                                    s = s.Substring(0, s.Length - 1);
                                }
                                if(s.Length > 1 && s.Substring(s.Length - 1) == " ")
                                {
                                    s = s.Substring(0, s.Length - 1);
                                }
                                if(s1.Length > 0)
                                {
                                    jlparam_po.Add(s);
                                    djlparam_pos.Add(i + 1, Convert.ToInt32(s1));
                                }
                            }

                            // The dialog width is the largest of the longest name, the first
                            // entry, the description and 36 characters.
                            nmaxlen = Math.Max(nmaxlen, jlparam_po[0].Length); // corrigir tamanho da lista
                            nmaxlen = Math.Max(nmaxlen, lsparam[p][1].Length); // corrigir tamanho da lista
                            nmaxlen = Math.Max(nmaxlen, 36); // corrigir tamanho da lista
                            int selpos = -1;
                            // Text used to guess a default: the description in upper case,
                            // extended with a piece of the key split on '-' when the key contains
                            // a dash.
                            string nomep = lsparam[p][1].ToUpper();
                            if(param.Contains("-"))
                            {
                                jlparam = str_to_list(param, "-");
                                if(jlparam.Count > 0)
                                {
                                    nomep = nomep + " " + jlparam[1];
                                }
                            }
                            string sname_sel = "";
                            // buscar parametro parametro na lista de parametros da família incluindo letras da primeira palavra/antes do espaço como primeira prioridade
                            if (selpos < 0)
                            {
                                // First guess: the longest leading part of nomep that starts some
                                // parameter name, case-insensitive, shortening by one character
                                // per round. E.g. nomep "POTENCIA" against "Pot Ativa" fails until
                                // "POT", which matches. For one length the first match in sorted
                                // order wins; an empty nomep gives no match.
                                string snompar = nomep;
                                while (snompar.Length > 0)
                                {
                                    for (int i = 1; i < jlparam_po.Count; i++)
                                    {
                                        if (jlparam_po[i].Length >= snompar.Length && snompar == jlparam_po[i].ToUpper().Substring(0, snompar.Length))
                                        {
                                            sname_sel = snompar;
                                            selpos = i;
                                            break;
                                        }
                                    }
                                    if (selpos > 0)
                                    {
                                        break;
                                    }
                                    if (snompar.Length > 1)
                                    {
                                        snompar = snompar.Substring(0, snompar.Length - 1);
                                    }
                                    else
                                    {
                                        snompar = "";
                                    }
                                }
                            }


                            // Second guess: split nomep on spaces and strip leading and trailing
                            // characters outside A–Z and 0–9 from each word, never below one
                            // character; accented letters count as outside, so they are stripped
                            // at word edges. E.g. "[KVA]" becomes "KVA".
                            int selpos2 = -1;
                            string sname_sel2 = "";
                            if (selpos2 < 0)
                            {
                                jlparam = str_to_list(nomep, " ");
                                for (int i = 0; i < jlparam.Count; i++)
                                {
                                    string nomepc = jlparam[i];
                                    bool trimmed = true;
                                    while(trimmed)
                                    {
                                        trimmed = false;
                                        if (nomepc.Length > 1)
                                        {
                                            char scmpc = nomepc.ToUpper()[0];
                                            if (scmpc < '0' || scmpc > '9')
                                            {
                                                if (scmpc < 'A' || scmpc > 'Z')
                                                {
                                                    nomepc = nomepc.Substring(1);
                                                    trimmed = true;
                                                }
                                            }
                                        }
                                    }
                                    trimmed = true;
                                    while (trimmed)
                                    {
                                        trimmed = false;
                                        if (nomepc.Length > 1)
                                        {
                                            char scmpc = nomepc.ToUpper()[nomepc.Length - 1];
                                            if (scmpc < '0' || scmpc > '9')
                                            {
                                                if (scmpc < 'A' || scmpc > 'Z')
                                                {
                                                    nomepc = nomepc.Substring(0, nomepc.Length - 1);
                                                    trimmed = true;
                                                }
                                            }
                                        }
                                    }
                                    jlparam[i] = nomepc;
                                }
                                // Only with two or more words, the words are tried longest first
                                // (ties go to the earliest), each blanked after its turn, and the
                                // first parameter name containing that word anywhere is taken. A
                                // single-word description never gets this guess.
                                if (jlparam.Count > 1)
                                {
                                    for (int i = 0; i < jlparam.Count; i++)
                                    {
                                        int iposmaior = 0;
                                        for (int j = 1; j < jlparam.Count; j++)
                                        {
                                            if (jlparam[j].Length > jlparam[iposmaior].Length)
                                            {
                                                iposmaior = j;
                                            }
                                        }
                                        string nomepc = jlparam[iposmaior];
                                        jlparam[iposmaior] = "";
                                        if (nomepc.Length > 0)
                                        {
                                            for (int j = 1; j < jlparam_po.Count; j++)
                                            {
                                                if (jlparam_po[j].ToUpper().Contains(nomepc))
                                                {
                                                    sname_sel2 = nomepc;
                                                    selpos2 = j;
                                                    break;
                                                }
                                            }
                                        }
                                        if(selpos2 > 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            // sname_sel3 is the first word of the prefix-matched name. The word
                            // match replaces the prefix match when there is no prefix match, or
                            // when the matched word is longer than the prefix and the prefix is
                            // shorter than that first word. E.g. prefix "POT" matched "Potencia
                            // Ativa" (first word 8 characters) and word "ATIVA" matched some name:
                            // 5 > 3 and 3 < 8, so the word match wins.
                            string sname_sel3 = "";
                            if (selpos > 0)
                            {
                                sname_sel3 = str_to_list(jlparam_po[selpos], " ")[0];
                            }
                            if (selpos < 0 || (sname_sel2.Length > sname_sel.Length && sname_sel.Length < sname_sel3.Length))
                            {
                                selpos = selpos2;
                            }
                            // With neither guess the dialog opens on position 0, the entry that
                            // stands for no parameter.
                            if (selpos < 0 || selpos >= jlparam_po.Count)
                            {
                                selpos = 0;
                            }

                            // A negative result stores nothing, so the key is asked again on a
                            // later call; position 0 stores an empty mapping, which stops both
                            // future prompts and writes for that key.
                            selpos = get_list("Selecione o Parâmetro Correspondente", lsparam[p][1], jlparam_po, nmaxlen, selpos);
                            if (selpos >= 0)
                            {
                                algum_atualizado = true;
                                if(djlparam_pos.ContainsKey(selpos))
                                {
                                    // Stores the original get_lparam entry, type letter included,
                                    // found through the display position.
                                    dlst_param.Add(param, lparam_doc[djlparam_pos[selpos]]);
                                }
                                else
                                {
                                    dlst_param.Add(param, "");
                                }
                            }
                        }
                    }

                    // Writes only keys mapped to a real parameter name (length above 1, the first
                    // character being the type letter) and only when the element's parameter of
                    // that name is writable.
                    if (dlst_param.ContainsKey(param) && lvparam != null && p < lvparam.Count && dlst_param[param].Length > 1)
                    {
                        var par = ent.LookupParameter(dlst_param[param].Substring(1));
                        if (par != null && !par.IsReadOnly)
                        {
                            // A value is written only when the parameter's storage type agrees
                            // with the recorded type letter ('S', 'I' or 'D'); otherwise it is
                            // skipped without notice. v_type 1, 2 and 3 select the integer, double
                            // and string field of the value.
                            if (par.StorageType == StorageType.String && dlst_param[param][0] == 'S')
                            {
                                if (lvparam[p].v_type == 3)
                                {
                                    par.Set(lvparam[p].v3_s);
                                }
                                else if (lvparam[p].v_type == 1)
                                {
                                    par.Set(lvparam[p].v1_i.ToString());
                                }
                                else if (lvparam[p].v_type == 2)
                                {
                                    // Doubles go to text parameters through num_to_str.
                                    par.Set(num_to_str(lvparam[p].v2_d, false, 1, 2, true));
                                }
                            }
                            else if (par.StorageType == StorageType.Integer && dlst_param[param][0] == 'I')
                            {
                                if (lvparam[p].v_type == 3)
                                {
                                    // Convert.ToInt32 throws on text that is not an integer, which
                                    // leaves the loop through the catch and rolls back this
                                    // method's own transaction, so later keys are not processed.
                                    par.Set(Convert.ToInt32(lvparam[p].v3_s));
                                }
                                else if (lvparam[p].v_type == 1)
                                {
                                    par.Set(lvparam[p].v1_i);
                                }
                                else if (lvparam[p].v_type == 2)
                                {
                                    // Convert.ToInt32 on a double rounds to the nearest integer
                                    // with halves to even: 2.5 becomes 2 and 3.5 becomes 4.
                                    par.Set(Convert.ToInt32(lvparam[p].v2_d));
                                }
                            }
                            else if (par.StorageType == StorageType.Double && dlst_param[param][0] == 'D')
                            {
                                if (lvparam[p].v_type == 3)
                                {
                                    // Text goes to double parameters through str_to_num, with no
                                    // unit conversion in this method.
                                    par.Set(str_to_num(lvparam[p].v3_s));
                                }
                                else if (lvparam[p].v_type == 1)
                                {
                                    par.Set(Convert.ToDouble(lvparam[p].v1_i));
                                }
                                else if (lvparam[p].v_type == 2)
                                {
                                    par.Set(lvparam[p].v2_d);
                                }
                            }
                        }
                    }
                }
                // Commit Transaction
                //If this function started it will commit
                if (transaction_ori)
                {
                    tx.Commit();
                }
            }
            catch (Exception ex)
            {
                // Changes made before an exception are rolled back when this method owns the
                // transaction.
                if (transaction_ori && tx != null && tx.GetStatus() == TransactionStatus.Started)
                {
                    tx.RollBack();
                }
            }
            // The mapping file is written after the try block, so it is saved even when a write
            // failed, but only when this call recorded at least one new choice and
            // get_path_app(true) returns a non-empty path.
            if ((dlst_param != null && dlst_param.Count > 0) & algum_atualizado)
            {
                string lpath = get_path_app(true);
                if (lpath.Length > 0)
                {
                    List<string> lpar_prev = new List<string>();
                    for (int i = 0; i < dlst_param.Count; i++)
                    {
                        // Each line holds the key and its mapping joined by "##sep_str##"; the
                        // whole dictionary is written, including entries the caller passed in.
                        lpar_prev.Add(dlst_param.ElementAt(i).Key + "##sep_str##" + dlst_param.ElementAt(i).Value);
                    }
                    grava_arq_dat(lpath + "RVT_DIAG_U_PARAM.DAT", lpar_prev);//grava a última seleção efetuada em arquivo DAT
                }
            }
            return lvparam_ori;
        }

        /// <summary>
        /// Rounds up to the next value of a fixed ladder: 6, 10, 13, 16, 20, 25, 32, 40, 50, 63,
        /// 80, 100, 125, 150, 200, 225, 275, 300. E.g. 7 gives 10 and 26 gives 32; any input at or
        /// below 6, zero and negatives included, gives 6.
        /// </summary>
        public static double round_val_dsj(double ip) // arredonda para valores comerciais
        {
            //20                                                    <= '20'
            //20 até '25'                  <= '25'
            //25 até '32'                 <= '32'
            //32 até '40'                 <= '40'
            //40 até '50'                 <= '50'
            //50 até '63'                 <= '63'
            //63 até '80'                 <= '80'
            //80 até '100'               <= '100'
            //100 até '125'            <= '125'
            //125 até '150'            <= '150'
            //150 até '200'            <= '200'
            //200 até '225'            <= '225'
            //225 até '275'            <= '275'
            //275 até '300'            <= '300'
            //300 até '350'            <= '350'
            //350 até '400'            <= '400'
            //400 até '450'            <= '450'
            //450 até '500'            <= '500'
            //500 até '550'            <= '550'
            //550 até '600'            <= '600'
            //600 até '650'            <= '650'
            //650 até '700'            <= '700'
            //700 até '750'            <= '750'
            //750 até '800'            <= '800'
            //800 até '850'            <= '850'
            //850 até '900'            <= '900'
            //900 até '950'            <= '950'
            //950 até '1000'          <= '1000'
            if(ip <= 6)
            {
                ip = 6;
            }
            else if(ip <= 10)
            {
                ip = 10;
            }
            else if(ip <= 13)
            {
                ip = 13;
            }
            else if(ip <= 16)
            {
                ip = 16;
            }
            else if(ip <= 20)
            {
                ip = 20;
            }
            else if(ip <= 25)
            {
                ip = 25;
            }
            else if(ip <= 32)
            {
                ip = 32;
            }
            else if(ip <= 40)
            {
                ip = 40;
            }
            else if(ip <= 50)
            {
                ip = 50;
            }
            else if(ip <= 63)
            {
                ip = 63;
            }
            else if(ip <= 80)
            {
                ip = 80;
            }
            else if(ip <= 100)
            {
                ip = 100;
            }
            else if(ip <= 125)
            {
                ip = 125;
            }
            else if(ip <= 150)
            {
                ip = 150;
            }
            else if(ip <= 200)
            {
                ip = 200;
            }
            else if(ip <= 225)
            {
                ip = 225;
            }
            else if(ip <= 275)
            {
                ip = 275;
            }
            else if(ip <= 300)
            {
                ip = 300;
            }
            else
            {
                // Above 300 the result moves in steps of 50: an exact multiple of 100 stays, a
                // remainder above 50 goes up to the next hundred, and any other remainder becomes
                // the hundred plus 50. E.g. 301 gives 350, 350 stays 350, 360 gives 400 and 400
                // stays 400.
                ip = ip / 100;
                if(ip - Math.Floor(ip) == 0)
                {
                    ip = ip * 100;
                }
                else if(ip - Math.Floor(ip) > 0.5)
                {
                    ip = Math.Ceiling(ip) * 100;
                }
                else
                {
                    ip = Math.Floor(ip) * 100 + 50;
                }
            }
            return ip;
        }

        /// <summary>
        /// Plan view overload; forwards to the View version.
        /// </summary>
        public static Level get_view_level(ViewPlan viewp)
        {
            return get_view_level(viewp as View);
        }
        /// <summary>
        /// Reads the view's PLAN_VIEW_LEVEL parameter as text and returns the first Level in the
        /// document whose name equals it exactly. Returns null for a null view, a missing or blank
        /// parameter, or no level of that name; when several levels share the name, the collector's
        /// first one is returned.
        /// </summary>
        public static Level get_view_level(View view)
        {
            if (view == null)
            {
                return null;
            }
            Document doc = view.Document;
            if (view.Document == null)
            {
                return null;
            }
            var plv = view.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            if (plv == null || plv.AsString().Trim() == "")
            {
                return null;
            }
            return new FilteredElementCollector(doc)
                .OfClass(typeof(Level))
                .FirstOrDefault(q => q.Name == plv.AsString()) as Level;
        }

        public static List<View> get_open_view(ViewType vtyp, int with_level, int only_open, bool set_focus, int usr_sel, string str_dlg)
        {
            return get_open_view(new List<ViewType>() { vtyp }, with_level, only_open, set_focus, usr_sel, str_dlg); //0 without, 1 with, 2 any
        }
        /// <summary>
        /// Collects views of the requested types and returns the chosen ones; ViewType.Undefined in
        /// the list accepts any type. The active view is considered first and heads the list; other
        /// views are split into open and closed by the ids of the open UI views. only_open 0
        /// appends closed views after open ones, 2 uses the closed ones only when nothing else
        /// qualified, and any other value keeps open views only. usr_sel 0 returns without asking,
        /// 1 asks only with more than one candidate, 2 asks whenever there is at least one.
        /// </summary>
        public static List<View> get_open_view(List<ViewType> lvtyp, int with_level, int only_open, bool set_focus, int usr_sel, string str_dlg)
        {
            Document doc = PIC_V.V.Doc.Document;
            List<View> lview_sel = new List<View>();
            List<View> lviews = new List<View>();
            List<View> lviews_closed = new List<View>();
            Level view_level = null;

            foreach (ViewType vtyp in lvtyp)
            {
                if (doc.ActiveView.ViewType == vtyp || vtyp == ViewType.Undefined)
                {
                    // The Contains check keeps the active view from being added twice when several
                    // requested types match it.
                    if (!lviews.Contains(doc.ActiveView))
                    {
                        // The level is looked up only when it matters: with_level 2 and 3D, legend
                        // and sheet views pass the level test regardless.
                        if (with_level != 2 && vtyp != ViewType.ThreeD && vtyp != ViewType.Legend && vtyp != ViewType.DrawingSheet)
                        {
                            view_level = get_view_level(doc.ActiveView);
                        }
                        if (with_level == 2 || vtyp == ViewType.ThreeD || vtyp == ViewType.Legend || vtyp == ViewType.DrawingSheet || (with_level == 0 && view_level == null) || (with_level == 1 && view_level != null))
                        {
                            lviews.Add(doc.ActiveView);
                        }
                    }
                }
            }
            // With usr_sel 3, when the active view already qualifies, the search of other views is
            // skipped and the result is the active view alone; otherwise, and for every other
            // usr_sel value, all views in the document are examined.
            if (lviews.Count == 0 || usr_sel != 3)
            { //usr_sel == 3 => não interessa as views abertas! (algoritmo preliminar tenta primeiro buscar entre as abertas, com esse parâmetro, pode apenas as que não estão!)
                List<ElementId> lviews_openid = new List<ElementId>();
                foreach (UIView v in PIC_V.V.Doc.GetOpenUIViews())
                {
                    lviews_openid.Add(v.ViewId);
                }
                var htvw = new FilteredElementCollector(doc);
                htvw.OfClass(typeof(View));
                List<View> lviewsa = htvw.Cast<View>().ToList<View>();
                foreach (View view in lviewsa)
                {
                    foreach (ViewType vtyp in lvtyp)
                    {
                        if (view.ViewType == vtyp || (vtyp == ViewType.Undefined && vtyp != ViewType.Legend && vtyp != ViewType.DrawingSheet))
                        {
                            // The active view is excluded here because it was handled above.
                            if (view.Id.IntegerValue != doc.ActiveView.Id.IntegerValue)
                            {
                                if (with_level != 2 && vtyp != ViewType.ThreeD)
                                {
                                    view_level = get_view_level(view);
                                }
                                if (with_level == 2 || vtyp == ViewType.ThreeD || vtyp == ViewType.Legend || vtyp == ViewType.DrawingSheet || (with_level == 0 && view_level == null) || (with_level == 1 && view_level != null))
                                {
                                    if (lviews_openid.Contains(view.Id))
                                    {
                                        lviews.Add(view);
                                    }
                                    else
                                    {
                                        lviews_closed.Add(view);
                                    }
                                }
                            }
                        }
                    }
                }
                // Closed views go after open ones, so an open view keeps the first place used as
                // the dialog default.
                if(only_open == 0 && lviews_closed.Count > 0)
                {
                    foreach (View v in lviews_closed)
                    {
                        lviews.Add(v);
                    }
                }
                if (only_open == 2 && lviews.Count == 0)
                {
                    lviews = lviews_closed;
                }
            }
            // From here usr_sel 3 behaves like 1.
            if(usr_sel == 3)
            {
                usr_sel = 1;
            }
            // Without focus change and without a dialog the collected list is returned as is,
            // which may be empty rather than null.
            if (!set_focus && usr_sel == 0)
            {
                return lviews;
            }
            if ((usr_sel == 1 && lviews.Count > 1) || (usr_sel == 2 && lviews.Count > 0))
            {
                if (str_dlg == null || str_dlg == "")
                {
                    str_dlg = "Vista a utilizar:";
                }
                // The dialog lists names sorted; views sharing a name all map to the first one
                // met, and the preselected entry is the first collected view, the active view when
                // it qualified.
                List<string> lsview = new List<string>();
                Dictionary<string, View> lvw_nam = new Dictionary<string, View>();
                int nmaxlen = 28;
                foreach (View v in lviews)
                {
                    lsview.Add(v.Name);
                    nmaxlen = Math.Max(nmaxlen, v.Name.Length);
                    if (!lvw_nam.ContainsKey(v.Name))
                    {
                        lvw_nam.Add(v.Name, v);
                    }
                }
                lsview.Sort();
{
                    int nview_sel = 0;
                    if (lsview.Contains(lviews[0].Name))
                    {
                        nview_sel = lsview.IndexOf(lviews[0].Name);
                    }
                    nview_sel = get_list(("Selecione a vista"), str_dlg, lsview, nmaxlen, nview_sel);
                    if (nview_sel < 0)
                    {
                        // A negative index from get_list ends the whole call with null.
                        return null;
                    }
                    lview_sel.Add(lvw_nam[lsview[nview_sel]]);
                }
            }
            else if (lviews != null && lviews.Count == 1)
            {
                // A single candidate is taken without a dialog for usr_sel 1, and also for usr_sel
                // 0 with set_focus true; with several candidates in that last case nothing is
                // selected and the call returns null.
                lview_sel = lviews;
            }
            // The active view is switched only for one selected view that is not already active;
            // if the switch throws, the call returns null.
            if (set_focus && lview_sel != null && lview_sel.Count == 1 && lview_sel[0].Id.IntegerValue != doc.ActiveView.Id.IntegerValue)
            { 
                try
                {
                    PIC_V.V.UiApp.ActiveUIDocument.ActiveView = lview_sel[0];
                }
                catch(Exception ex)
                {
                    return null;
                }
            }
            // An empty selection is returned as null, so callers get either null or a non-empty
            // list here.
            if (lview_sel != null && lview_sel.Count == 0)
            {
                lview_sel = null;
            }
            return lview_sel;
        }

        /// <summary>
        /// Loads every family file from a folder named after the tag category, under
        /// get_path_app(), in one transaction. Categories not in the switch leave the name empty
        /// and nothing happens.
        /// </summary>
        public static void load_tags(BuiltInCategory bic)
        {
            string snomef = "";
            switch (bic)
            {
                case BuiltInCategory.OST_ElectricalFixtureTags:
                    snomef = "TAGS_EF";
                    break;
                case BuiltInCategory.OST_ElectricalEquipmentTags:
                    snomef = "TAGS_LF";
                    break;
                case BuiltInCategory.OST_ElectricalCircuitTags:
                    snomef = "TAGS_LD";
                    break;
                case BuiltInCategory.OST_GenericAnnotation:
                    snomef = "TAGS_GA";
                    break;
                case BuiltInCategory.OST_WireTags:
                    snomef = "TAGS_W";
                    break;
            }
            if (snomef.Length > 0)
            {
                List<string> lpathexist = new List<string>();
                List<string> lpatterns = new List<string>();
                lpatterns.Add("*.rfa");
                lpatterns.Add("*.dtr");
                // Only the top level of the folder is searched, .rfa files first and then .dtr.
                string spath = get_path_app() + snomef + "\\";
                Transaction tr = new Transaction(PIC_V.V.Doc.Document);                
                tr.Start("load tags");
                foreach (string spa in lpatterns)
                {
                    foreach (string f in System.IO.Directory.GetFiles(spath, spa, System.IO.SearchOption.TopDirectoryOnly))
                    {
                        // Both extensions are four characters with the dot, so cutting four leaves
                        // the path without extension, and the last backslash piece is the bare
                        // name. Names are compared in upper case, so A.rfa and a.dtr load once,
                        // the .rfa winning because its pattern runs first.
                        string sname = f.Substring(0, f.Length - 4);
                        sname = str_to_list(sname, "\\").Last();
                        if (!lpathexist.Contains(sname.ToUpper()))
                        {
                            lpathexist.Add(sname.ToUpper());
                            // The family is named by its path relative to the application folder,
                            // and the open transaction is passed along.
                            fcn_load_family(snomef + "\\" + sname, false, false, tr);
                        }
                    }
                }
                tr.Commit();
            }
        }

        // Gets total of meters of a pipe
        /// <summary>
        /// Gets total of meters of a pipe
        /// </summary>
        /// <param name="entid">conduit or cable tray</param>
        /// <returns>size in meters or -1</returns>
        public static double get_cmp_m_eletroduto(ElementId entid)
        {
            // Resolves the id in the current document; an id with no element gives null and so -1.
            return get_cmp_m_eletroduto(PIC_V.V.Doc.Document.GetElement(entid));
        }
        // Gets total of meters of a pipe
        /// <summary>
        /// Gets total of meters of a pipe
        /// </summary>
        /// <param name="ent">conduit or cable tray</param>
        /// <returns>size in meters or -1</returns>
        public static double get_cmp_m_eletroduto(Element ent)
        {
            // -1 marks no usable length; any branch that finds nothing leaves dval negative.
            double dval = -1;
            if (ent == null)
            {
                return dval;
            }
            // Exact type comparison, so only Conduit and CableTray elements themselves take this
            // branch. Straight runs use the curve length parameter, converted with unit_int_to_mm
            // and divided by 1000.
            if (ent.GetType() == typeof(Elec.Conduit) || ent.GetType() == typeof(Elec.CableTray)) // reto usa .Length e curvo perece não ter
            {
                Parameter param = ent.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH);
                if (param != null && param.HasValue && param.StorageType == StorageType.Double)
                {
                    dval = unit_int_to_mm(param.AsDouble()) / 1000;
                }
            }
            else if (ent.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitFitting) // eletroduto curva - caixa curva - curva reto something
            {
                // Conduit fittings: angle times center-to-end distance, the arc length form angle
                // × radius. E.g. π/2 with a distance that unit_int_to_mm turns into 500 gives
                // 1.571 × 500 / 1000 ≈ 0.785.
                double dang = 0;
                Parameter param = ent.LookupParameter("Angle");
                if (param != null && param.HasValue && param.StorageType == StorageType.Double)
                {
                    dang = param.AsDouble();
                    param = ent.LookupParameter("Center to End");
                    if (param != null && param.HasValue && param.StorageType == StorageType.Double)
                    {
                        dval = dang * unit_int_to_mm(param.AsDouble()) / 1000;
                    }
                }
            }
            else if (ent.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting)
            {
                // Cable tray fittings: the width comes from the first of three width names holding
                // a positive double, and the angle from the first of four angle names holding a
                // double.
                double dlen = -1;
                double dang = -1;
                Parameter param = ent.LookupParameter("Largura 1");
                if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                {
                    param = ent.LookupParameter("Largura");
                }
                if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                {
                    param = ent.LookupParameter("Largura 2");
                }
                if (param != null && param.HasValue && param.StorageType == StorageType.Double && param.AsDouble() > 0)
                {
                    dlen = unit_int_to_mm(param.AsDouble()) / 1000;
                }
                
                param = ent.LookupParameter("Angle");
                if (param == null || !param.HasValue || param.StorageType != StorageType.Double)
                {
                    param = ent.LookupParameter("Angulo");
                }
                if (param == null || !param.HasValue || param.StorageType != StorageType.Double)
                {
                    param = ent.LookupParameter("ANG");
                }
                if (param == null || !param.HasValue || param.StorageType != StorageType.Double)
                {
                    param = ent.LookupParameter("Ângulo");
                }
                // At π/4, compared through equal_ang_rad, the estimate is 0.2 plus angle times
                // half the width: width 0.3 gives 0.2 + 0.785 × 0.15 ≈ 0.318.
                if (param != null && param.HasValue && param.StorageType == StorageType.Double && param.AsDouble() > 0)
                {
                    dang = param.AsDouble();
                    if (equal_ang_rad(dang, Math.PI / 4))
                    {
                        dval = 0.2 + dang * (dlen / 2);
                    }
                    else
                    { // angulo diferente de 45 graus - curvas
                        // For other angles a family value containing " RETO" gives (0.1 + half
                        // width) × 2, e.g. 0.5 for width 0.3; otherwise 0.2 + angle × (half width
                        // + 0.1), e.g. π/2 and 0.3 give 0.2 + 1.571 × 0.25 ≈ 0.593.
                        param = ent.LookupParameter("Família");
                        if (param == null || !param.HasValue)
                        {
                            param = ent.LookupParameter("Family");
                        }
                        if (param != null && param.HasValue && param.AsValueString().ToUpper().Contains(" RETO"))
                        {                                                                   // cruz reto L R T R
                            dval = (0.1 + dlen / 2) * 2; // 10 de expessura -> 5 para cima 5 para baixo da bandeja = comprimento somar 0.1 + metade do tamanho
                        }
                        else
                        {
                            dval = 0.2 + dang * (dlen / 2 + 0.1);
                        }
                    }
                }
                // With no usable angle but a width, the family value again decides: " RETO" gives
                // (0.1 + half width) × 2, otherwise (0.2 + half width) × 2, e.g. 0.7 for width
                // 0.3. The parameter name here comes from fcn_string_in_lang.
                if (dval < 0 && dlen > 0)
                {
                    param = ent.LookupParameter(fcn_string_in_lang("Family"));
                    if (param != null && param.HasValue && param.AsValueString().ToUpper().Contains(" RETO"))
                    {                                                                   // cruz reto L R T R
                        dval = (0.1 + dlen / 2) * 2; // 10 de expessura -> 5 para cima 5 para baixo da bandeja = comprimento somar 0.1 + metade do tamanho
                    }
                    else
                    {
                        dval = (0.2 + dlen / 2) * 2;
                    }
                }
                // Fittings still without a value try English and Portuguese tray width names and
                // several bend radius names, giving angle × (radius + half width), with the angle
                // set to π/2 when none was found. E.g. radius 0.3 and width 0.2 give 1.571 × 0.4 ≈
                // 0.628.
                if(dval < 0)
                {
                    param = ent.LookupParameter("Tray Width 1");
                    if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                    {
                        param = ent.LookupParameter("Tray Width");
                    }
                    if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                    {
                        param = ent.LookupParameter("Tray Width 3");
                    }
                    if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                    {
                        param = ent.LookupParameter("Tamanho da bandeja 1");
                    }
                    if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                    {
                        param = ent.LookupParameter("Tamanho da bandeja");
                    }
                    if (param == null || !param.HasValue || param.StorageType != StorageType.Double || param.AsDouble() <= 0)
                    {
                        param = ent.LookupParameter("Tamanho da bandeja 3");
                    }
                    if (param != null && param.HasValue && param.StorageType == StorageType.Double && param.AsDouble() > 0)
                    {
                        dlen = unit_int_to_mm(param.AsDouble()) / 1000;
                    }
                    param = ent.LookupParameter("Radius Label");
                    if (param == null || !param.HasValue)
                    {
                        param = ent.LookupParameter("Legenda do raio");
                    }
                    if (param == null || !param.HasValue)
                    {
                        param = ent.get_Parameter(BuiltInParameter.ELEMENT_FAMILY_PARAM);
                    }
                    if (param == null || !param.HasValue || param.StorageType != StorageType.Double)
                    {
                        param = ent.LookupParameter("Raio de curvatura");
                    }
                    if (param != null && param.HasValue && param.StorageType == StorageType.Double && param.AsDouble() > 0)
                    {
                        double drag = unit_int_to_mm(param.AsDouble()) / 1000;
                        if (dang == -1)
                        {
                            dang = Math.PI / 2;
                        }
                        dval = dang * (drag + dlen / 2);
                    }
                }
            }
            // Any negative estimate is reported as -1.
            if (dval < 0)
            {
                return -1;
            }
            else
            {
                return dval;
            }
        }
    }
}
