/*
 * Turns a list of names into families in the document held by PIC_V.V.Doc, plus lookups of
 * families and types by name. An entry without a prefix is found in that document, loaded from a
 * family file, or copied from a default template document. An entry that starts with one of four
 * 12-character markers is copied from a template instead, as a schedule view, conduit type, cable
 * tray type or circuit naming scheme. The list-based A overload does the work and the other A
 * overloads only fill in defaults. It opens at most one general template and one beam or curtain
 * template per call, and collects element ids from each as it goes. After the loop it copies those
 * ids into the document through CopiarDoDefault and closes the templates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    internal partial class a
    {

        /// <summary>
        /// Returns the first family whose Name equals r exactly, with case mattering, or null when
        /// the document has none by that name.
        /// </summary>
        public static Autodesk.Revit.DB.Family A (Autodesk.Revit.DB.Document q, string r)
        {    // FindFamilyByName
            return (from Autodesk.Revit.DB.Family x in (from Autodesk.Revit.DB.Family x in new Autodesk.Revit.DB.FilteredElementCollector(q).OfClass(typeof(Autodesk.Revit.DB.Family)) select x) where x.Name.Equals(r) select x).FirstOrDefault();
		}


		/// <summary>
		/// Finds the family named r with the overload above, then returns the first of its symbols
		/// whose Name equals s. Returns null when the family is missing or has no symbol with that
		/// name.
		/// </summary>
		public static Autodesk.Revit.DB.FamilySymbol A (Autodesk.Revit.DB.Document q, string r, string s)
        { // FindFamilyType
            Autodesk.Revit.DB.Family f = A(q, r);
			if (f != null)
			{
				return (from Autodesk.Revit.DB.ElementId id in f.GetFamilySymbolIds() select q.GetElement(id)).OfType<Autodesk.Revit.DB.FamilySymbol>().Where(x => x.Name.Equals(s)).FirstOrDefault();
			}
			return null;
		}


		/// <summary>
		/// Wraps one name in a list and returns the first family loaded, or null. Its last argument
		/// u lands in the list overload's v slot, so here it means "reload an existing family", not
		/// the final A(doc, t) call, which is passed false.
		/// </summary>
		public static Autodesk.Revit.DB.Family A (string q, bool r, bool s, Autodesk.Revit.DB.Transaction t, bool u)
        { // ImportElementType
            List<Autodesk.Revit.DB.Family> l = A(new List<string>(){ q }, r, s, t, false, u);
			if (l != null && l.Count > 0)
			{
				return l[0];
			}
			return null;
		}


		/// <summary>
		/// Same single-name load with reloading of an existing family turned off.
		/// </summary>
		public static Autodesk.Revit.DB.Family A (string q, bool r, bool s, Autodesk.Revit.DB.Transaction t)
        { // ImportElementType
            return A(q, r, s, t, false);
		}


		/// <summary>
		/// Forwards with v set to false, so a family already in the document is kept as it is and
		/// not reloaded.
		/// </summary>
		public static List<Autodesk.Revit.DB.Family> A (List<string> q, bool r, bool s, Autodesk.Revit.DB.Transaction t, bool u)
        { // ImportElementTypes
            return A(q, r, s, t, u, false);
		}

		/// <summary>
		/// Forwards with w set to false, so transactions this method opens itself get an asj
		/// failures preprocessor.
		/// </summary>
		public static List<Autodesk.Revit.DB.Family> A (List<string> q, bool r, bool s, Autodesk.Revit.DB.Transaction t, bool u, bool v)
        { // ImportElementTypes
			return A(q, r, s, t, u, v, false);
		}

		/// <summary>
		/// q holds the names. r allows a file-open prompt when a file is missing, and s shows a
		/// message when nothing could be loaded. t is the caller's transaction, or null to use its
		/// own. u asks for A(defaultDoc, t) at the end, v forces a reload of families already
		/// present, and w set to true leaves its own transactions without the asj preprocessor.
		/// Returns the families found or loaded, or null when the target document is the default
		/// template itself.
		/// </summary>
		public static List<Autodesk.Revit.DB.Family> A (List<string> q, bool r, bool s, Autodesk.Revit.DB.Transaction t, bool u, bool v, bool w)
        { // ImportElementTypes

            // The target is always the current PIC_V.V document, not a parameter, so a caller's
            // transaction t must belong to that document.
            Autodesk.Revit.DB.Document l_doc = PIC_V.V.Doc.Document;

            // Families collected for the result, from direct loads during the loop and from copies
            // after it.
            List<Autodesk.Revit.DB.Family> l_lfi = new List<Autodesk.Revit.DB.Family>();

            Autodesk.Revit.DB.Document l_default_doc = null;

            // Set once an open of the current default document has been tried, so a failed open is
            // not retried for later names.
            bool l_foi_proccess_default = false;

            // The beam and curtain template is kept apart from the general template; the pair not
            // in use sits in these variables and is swapped in when an entry needs it.
            Autodesk.Revit.DB.Document l_default_doc_outro = null;
            bool l_foi_proccess_default_outro = false;
            // True while l_default_doc and its partner variables hold the beam/curtain pair rather
            // than the general pair.
            bool l_default_eh_viga_cortina = false;

            string l_spathname_default = asa.auj.F();

            // A copy of q, because connector family names found on conduit and cable tray types
            // are appended while the loop runs, and the caller's list must not change.
            List<string> l_lsname_of_all_fams_and_types_to_exam = new List<string>(q);

            // Ids to copy from the current default document, with the names to look up as families
            // in the target once the copy is done.
            List<Autodesk.Revit.DB.ElementId> l_eids = new List<Autodesk.Revit.DB.ElementId>();
            List<string> l_lsstype = new List<string>();
            // The partner lists for the pair not in use; Trocar swaps them with l_eids and
            // l_lsstype.
            List<Autodesk.Revit.DB.ElementId> l_eids_outro = new List<Autodesk.Revit.DB.ElementId>();
            List<string> l_lsstype_outro = new List<string>();

			Autodesk.Revit.DB.Family l_fm_foi = null;

            bool l_foi_own_transaction = t == null; //I am controlling the transaction and its options
            Autodesk.Revit.DB.Transaction l_tr = null;
            
            // A supplied transaction always gets the asj preprocessor, whatever w says; w only
            // affects transactions this method creates.
            if (!l_foi_own_transaction)
            {
                Autodesk.Revit.DB.FailureHandlingOptions opc = t.GetFailureHandlingOptions();
                opc.SetFailuresPreprocessor(new asj());
                t.SetFailureHandlingOptions(opc);
            }


            int i_fam_name_in_list_to_exam = 0;
            // Count is read again on every pass, so family names appended further down are handled
            // in this same loop as unprefixed entries.
            while (l_lsname_of_all_fams_and_types_to_exam != null && i_fam_name_in_list_to_exam < l_lsname_of_all_fams_and_types_to_exam.Count)
            {

                // Cleared on every pass so an earlier entry's family is not added again at the end
                // of this one.
                l_fm_foi = null;

                string s_fam_name = l_lsname_of_all_fams_and_types_to_exam[i_fam_name_in_list_to_exam];

                // Increments before the entry is processed, so appended names are picked up next.
                i_fam_name_in_list_to_exam++;

                // Only the last element of what bdn returns for the entry is used as the family or
                // type name; the full entry is still used to build file paths.
                string s_fam_or_type_name = bdn(s_fam_name, asa.auj.kg()).Last();

                bool l_foi_modelo_cortina = false;
                bool l_foi_modelo_eletrico = false;
                bool l_foi_modelo_infra = false;
                bool l_foi_modelo_viga = false;
                bool l_foi_modeo_acabamento = false;

                // The length test is strict, so an entry that is exactly one of the 12-character
                // markers falls through to the plain family lookup. A matched marker is cut off,
                // and the rest names a view, conduit type, cable tray type or circuit naming
                // scheme in the template.
                if (s_fam_or_type_name.Length > 12 && s_fam_or_type_name.Substring(0, 12).Equals(asa.auj.wa()))
                {
                    s_fam_or_type_name = s_fam_or_type_name.Substring(12);
                    l_foi_modelo_cortina = true;
                }
                else if (s_fam_or_type_name.Length > 12 && s_fam_or_type_name.Substring(0, 12).Equals(asa.auj.Iv()))
                {
                    s_fam_or_type_name = s_fam_or_type_name.Substring(12);
                    l_foi_modelo_eletrico = true;
                }
                else if (s_fam_or_type_name.Length > 12 && s_fam_or_type_name.Substring(0, 12).Equals(asa.auj.IV()))
                {
                    s_fam_or_type_name = s_fam_or_type_name.Substring(12);
                    l_foi_modelo_infra = true;
                }
                else if (s_fam_or_type_name.Length > 12 && s_fam_or_type_name.Substring(0, 12).Equals(asa.auj.wB()))
                {
                    s_fam_or_type_name = s_fam_or_type_name.Substring(12);
                    l_foi_modelo_viga = true;
                }
                else
                {
                    // Only unprefixed entries are looked up in the target document; prefixed
                    // entries always go on to the template path.
                    l_fm_foi = new Autodesk.Revit.DB.FilteredElementCollector(l_doc).OfClass(typeof(Autodesk.Revit.DB.Family)).Where(x => x.Name.Equals(s_fam_or_type_name)).FirstOrDefault() as Autodesk.Revit.DB.Family;
					l_foi_modeo_acabamento = true;
                }

                Autodesk.Revit.DB.ElementId id_fam_foi = null;
                // With v set, an existing family is remembered by id and treated as missing so it
                // is loaded again. If that load fails, the id is used to delete the old family and
                // retry.
                if (v && l_fm_foi != null)
                {
                    id_fam_foi = l_fm_foi.Id;
                    l_fm_foi = null;
                }

                if (l_fm_foi == null)
                {
                    // Default file path built from C(), B of the full entry and the KJ() suffix. A
                    // file at the C(true) location takes precedence when that location is set and
                    // holds the file.
                    string s_checked_final_pathname = (C() + B(s_fam_name, true) + asa.auj.KJ());

                    string s_local_manual_path = C(true);
                    if(s_local_manual_path != null && System.IO.File.Exists(s_local_manual_path + B(s_fam_name, true) + asa.auj.KJ()))
                    {
                        s_checked_final_pathname = s_local_manual_path + B(s_fam_name, true) + asa.auj.KJ();
                    }

                     string l_spathname_foi = s_checked_final_pathname;
                    bool l_fi_transacao_interna_copia_elementos = false;
                    bool l_fi_origem_do_elemento_foi_obtida_do_tmp = false;

                    // Checa se existe ToolKit
                    if (!System.IO.File.Exists(l_spathname_foi) & l_foi_modeo_acabamento)
                    {
                        // For unprefixed entries whose file is missing, tries the same name with
                        // the wb() suffix.
                        l_spathname_foi = (C() + B(s_fam_name, true) + asa.auj.wb());
                    }

                    // Prefixed entries always take this template branch. Unprefixed ones take it
                    // only when neither file exists.
                    if (!System.IO.File.Exists(l_spathname_foi) || !l_foi_modeo_acabamento)
                    {
                        l_spathname_default = e();
                        if (l_foi_modelo_viga | l_foi_modelo_cortina)
                        {
                            // Beam and curtain entries use their own template at C() plus Wz();
                            // every other entry uses e().
                            l_spathname_default = (C() + asa.auj.Wz());
                        }
                        // When this entry needs the other kind of template, the whole pair is
                        // swapped. For names plain, beam, plain: the first opens the general
                        // document, the beam entry swaps in the empty pair and opens the beam
                        // template, and the third swaps back and reuses the already-open general
                        // document.
                        if ((l_foi_modelo_viga | l_foi_modelo_cortina) != l_default_eh_viga_cortina)
                        {
                            Trocar(ref l_default_doc, ref l_default_doc_outro);
                            Trocar(ref l_foi_proccess_default, ref l_foi_proccess_default_outro);
                            Trocar(ref l_eids, ref l_eids_outro);
                            Trocar(ref l_lsstype, ref l_lsstype_outro);
                            l_default_eh_viga_cortina = l_foi_modelo_viga | l_foi_modelo_cortina;
                        }

                        // Compared case-insensitively. When the target is the template file
                        // itself, the whole call returns null rather than a list, even if earlier
                        // names were already loaded.
                        if ((l_doc.PathName != null) && (l_doc.PathName.ToUpper().Equals(l_spathname_default.ToUpper())))
                        {
                            if (!PIC_V.V.AvisoTemplateComoProjeto)
                            {
                                // PIC_V.V.AvisoTemplateComoProjeto keeps this warning to one
                                // showing for as long as that flag stays set.
                                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.br(), asa.auj.wA());
                                PIC_V.V.AvisoTemplateComoProjeto = true;
                            }
                            return null;
                        }


                        // Each default document is opened at most once per call; the flag stops
                        // later names from retrying after a failed open, while the user prompt
                        // applies only when the entry needing it is not a beam or curtain
                        // entry.
                        if (l_default_doc == null && l_foi_proccess_default == false)
                        {
                            l_foi_proccess_default = true;
                            string s_default_filename = l_spathname_default;
                            if (System.IO.File.Exists(s_default_filename))
                            {
                                try
                                {
                                    l_default_doc = PIC_V.V.App.OpenDocumentFile(s_default_filename);
                                }
                                catch
                                {
                                }
                            }

                            if (l_default_doc == null && !l_foi_modelo_viga && !l_foi_modelo_cortina)
                            {
                                // Before falling back to c(true), tells the user that the default
                                // template could not be opened.
                                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ja(), asa.auj.LF());

                                l_default_doc = c(true);
                            }

                        }

                        // The branches are tried in this order and each needs an open default
                        // document; if none is open, nothing is queued for this entry.
                        if (l_default_doc != null & l_foi_modeo_acabamento)
                        {
                            // Procura Toolkit 
                            Autodesk.Revit.DB.Family l_fm_from_dod = new Autodesk.Revit.DB.FilteredElementCollector(l_default_doc).OfClass(typeof(Autodesk.Revit.DB.Family)).Where(x => x.Name.Equals(s_fam_or_type_name)).FirstOrDefault() as Autodesk.Revit.DB.Family;

                            if (l_fm_from_dod != null)
                            {
                                // Queues the family and every one of its symbols, so the copy
                                // brings all types. The name is recorded so the copied family can
                                // be found in the target afterwards.
                                l_eids.Add(l_fm_from_dod.Id);
                                foreach (Autodesk.Revit.DB.ElementId id in l_fm_from_dod.GetFamilySymbolIds())
                                {
                                    Autodesk.Revit.DB.FamilySymbol fs = l_default_doc.GetElement(id) as Autodesk.Revit.DB.FamilySymbol;
                                    if (fs != null)
                                        l_eids.Add(fs.Id);
                                }

                                l_fi_transacao_interna_copia_elementos = true;
                                l_lsstype.Add(s_fam_or_type_name);
                            }
                        }
                        else if (l_default_doc != null & l_foi_modelo_cortina)
                        {
                            // Procura cortina
                            Autodesk.Revit.DB.View v_found = null;
                            // Gets a list of schedule views from the default document and takes
                            // the first whose name matches.
                            List<Autodesk.Revit.DB.View> lv = A(Autodesk.Revit.DB.ViewType.Schedule, 2, 0, false, 0, asa.auj.F(), l_default_doc);
                            if (lv != null)
                            {
                                foreach (Autodesk.Revit.DB.View lvt in lv)
                                {
                                    if (lvt.Name.Equals(s_fam_or_type_name))
                                    {
                                        v_found = lvt;
                                        break;
                                    }
                                }
                            }
                            if (v_found != null)
                            {
                                l_eids.Add(v_found.Id);
                                l_fi_transacao_interna_copia_elementos = true;
                                l_lsstype.Add(s_fam_or_type_name);
                            }
                        }
                        else if (l_default_doc != null & l_foi_modelo_eletrico)
                        {
                            // Procura Tipo de eletroduto
                            Autodesk.Revit.DB.FilteredElementCollector l_fec_tipos_eletroduto = new Autodesk.Revit.DB.FilteredElementCollector(l_doc);
                            // The current document is searched first, and when a conduit type with
                            // this name already exists, nothing is queued. Electrical entries
                            // never reach the file-loading fallback, so such an entry adds nothing
                            // to the result.
                            IList<Autodesk.Revit.DB.Element> l_ie = l_fec_tipos_eletroduto.OfClass(typeof(Autodesk.Revit.DB.Electrical.ConduitType)).ToElements();

                            bool l_fi_ja_importado_tipo_eletroduto = false;
                            foreach (Autodesk.Revit.DB.Element e in l_ie)
                            {
                                Autodesk.Revit.DB.Electrical.ConduitType l_tipo_eletroduto_foi = null;
                                if (e != null)
                                    l_tipo_eletroduto_foi = e as Autodesk.Revit.DB.Electrical.ConduitType;
                                if (l_tipo_eletroduto_foi != null && s_fam_or_type_name.Equals(l_tipo_eletroduto_foi.Name))
                                {
                                    l_fi_ja_importado_tipo_eletroduto = true;
                                    break;
                                }
                            }

                            if (l_fi_ja_importado_tipo_eletroduto == false)
                            {
                                Autodesk.Revit.DB.FilteredElementCollector l_fec_tipos_eletroduto_de = new Autodesk.Revit.DB.FilteredElementCollector(l_default_doc);
                                foreach (Autodesk.Revit.DB.Element e in l_fec_tipos_eletroduto_de.OfClass(typeof(Autodesk.Revit.DB.Electrical.ConduitType)).ToElements())
                                {
                                    Autodesk.Revit.DB.Electrical.ConduitType l_tipo_eletroduto_foi_de = null;
                                    if (e != null)
                                        l_tipo_eletroduto_foi_de = e as Autodesk.Revit.DB.Electrical.ConduitType;
                                    if (l_tipo_eletroduto_foi_de != null && s_fam_or_type_name.Equals(l_tipo_eletroduto_foi_de.Name))
                                    {
                                        l_eids.Add(l_tipo_eletroduto_foi_de.Id);
                                        l_fi_transacao_interna_copia_elementos = true;
                                        l_lsstype.Add(s_fam_or_type_name);

                                        // Walks the template type's parameters to find the one
                                        // with a fixed built-in id whose value refers to an
                                        // element.
                                        Autodesk.Revit.DB.ParameterSetIterator l_psi = l_tipo_eletroduto_foi_de.Parameters.ForwardIterator();
                                        while (l_psi.MoveNext())
                                        {
                                            Autodesk.Revit.DB.Parameter p = l_psi.Current as Autodesk.Revit.DB.Parameter;
                                            if (p != null && p.HasValue)
                                            {
                                                Autodesk.Revit.DB.InternalDefinition id = p.Definition as Autodesk.Revit.DB.InternalDefinition;
                                                if (id != null && id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114394)) == true)
                                                {
                                                    Autodesk.Revit.DB.Element e_tipo_conexao = p.Element.Document.GetElement(p.AsElementId());
                                                    if (e_tipo_conexao != null)
                                                    {
                                                        Autodesk.Revit.DB.FamilySymbol fs = e_tipo_conexao as Autodesk.Revit.DB.FamilySymbol;
                                                        // When that element is a family symbol, its family
                                                        // name is queued as a new unprefixed entry unless
                                                        // the list already holds it. The family then goes
                                                        // through the normal load-or-copy path in a later
                                                        // pass.
                                                        if (fs != null && !l_lsname_of_all_fams_and_types_to_exam.Contains(fs.FamilyName))
                                                            l_lsname_of_all_fams_and_types_to_exam.Add(fs.FamilyName);
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }



                        }
                        else if (l_default_doc != null & l_foi_modelo_infra)
                        {
                            // Procura Tipo de eletrocalha
                            Autodesk.Revit.DB.FilteredElementCollector l_fec_tipos_eletrocalha = new Autodesk.Revit.DB.FilteredElementCollector(l_doc);
                            // Same pattern as the conduit branch, for cable tray types.
                            IList<Autodesk.Revit.DB.Element> l_ie = l_fec_tipos_eletrocalha.OfClass(typeof(Autodesk.Revit.DB.Electrical.CableTrayType)).ToElements();

                            bool l_fi_ja_importado_tipo_eletrocalha = false;
                            foreach (Autodesk.Revit.DB.Element e in l_ie)
                            {
                                Autodesk.Revit.DB.Electrical.CableTrayType l_tipo_eletrocalha_foi = null;
                                if (e != null)
                                    l_tipo_eletrocalha_foi = e as Autodesk.Revit.DB.Electrical.CableTrayType;
                                if (l_tipo_eletrocalha_foi != null && s_fam_or_type_name.Equals(l_tipo_eletrocalha_foi.Name))
                                {
                                    l_fi_ja_importado_tipo_eletrocalha = true;
                                    break;
                                }
                            }

                            if (l_fi_ja_importado_tipo_eletrocalha == false)
                            {
                                Autodesk.Revit.DB.FilteredElementCollector l_fec_tipos_eletrocalha_de = new Autodesk.Revit.DB.FilteredElementCollector(l_default_doc);
                                foreach (Autodesk.Revit.DB.Element e in l_fec_tipos_eletrocalha_de.OfClass(typeof(Autodesk.Revit.DB.Electrical.CableTrayType)).ToElements())
                                {
                                    Autodesk.Revit.DB.Electrical.CableTrayType l_tipo_eletrocalha_foi_de = null;
                                    if (e != null)
                                        l_tipo_eletrocalha_foi_de = e as Autodesk.Revit.DB.Electrical.CableTrayType;
                                    if (l_tipo_eletrocalha_foi_de != null && s_fam_or_type_name.Equals(l_tipo_eletrocalha_foi_de.Name))
                                    {
                                        l_eids.Add(l_tipo_eletrocalha_foi_de.Id);
                                        l_fi_transacao_interna_copia_elementos = true;
                                        l_lsstype.Add(s_fam_or_type_name);

                                        // Connector families are gathered only for cable tray
                                        // types that have fittings, from any of nine fixed
                                        // built-in parameters.
                                        if (l_tipo_eletrocalha_foi_de.IsWithFitting == true)
                                        {
                                            Autodesk.Revit.DB.ParameterSetIterator l_psi = l_tipo_eletrocalha_foi_de.Parameters.ForwardIterator();
                                            while (l_psi.MoveNext())
                                            {
                                                Autodesk.Revit.DB.Parameter p = l_psi.Current as Autodesk.Revit.DB.Parameter;
                                                if (p != null && p.HasValue)
                                                {
                                                    Autodesk.Revit.DB.InternalDefinition id = p.Definition as Autodesk.Revit.DB.InternalDefinition;
                                                    if (id != null)
                                                    {
                                                        if (id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114393)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114387)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114388)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114111)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114389)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114390)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114112)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114113)) == true ||
                                                            id.BuiltInParameter.Equals((Autodesk.Revit.DB.BuiltInParameter)(-1114131)) == true)
                                                        {
                                                            Autodesk.Revit.DB.Element e_tipo_conexao = p.Element.Document.GetElement(p.AsElementId());
                                                            if (e_tipo_conexao != null)
                                                            {
                                                                Autodesk.Revit.DB.FamilySymbol fs = e_tipo_conexao as Autodesk.Revit.DB.FamilySymbol;
                                                                if (fs != null && !l_lsname_of_all_fams_and_types_to_exam.Contains(fs.FamilyName))
                                                                    l_lsname_of_all_fams_and_types_to_exam.Add(fs.FamilyName);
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
                        else if (l_default_doc != null & l_foi_modelo_viga)
                        {
                            // Procura Viga
                            Autodesk.Revit.DB.FilteredElementCollector l_fco = new Autodesk.Revit.DB.FilteredElementCollector(l_default_doc);
                            // The circuit naming scheme is matched by name in the template. Its id
                            // is queued, but no name goes into l_lsstype, so no family is returned
                            // for this entry.
                            Autodesk.Revit.DB.Element cns = l_fco.OfClass(typeof(Autodesk.Revit.DB.Electrical.CircuitNamingScheme)).Where(x => ((x != null) && (x.Name != null)) && (x.Name.Equals(s_fam_or_type_name))).FirstOrDefault();
                            if (cns != null && cns.Name != null && cns.Name.Equals(s_fam_or_type_name))
                            {
                                l_eids.Add(cns.Id);
                                l_fi_transacao_interna_copia_elementos = true;
                            }
                        }


                    }

                    // Only unprefixed and beam entries can fall back to loading a family file, and
                    // only when nothing was found or queued for copying.
                    if (l_fm_foi == null && l_fi_transacao_interna_copia_elementos == false && !l_foi_modelo_cortina && !l_foi_modelo_eletrico && !l_foi_modelo_infra)
                    {
                        // The not-found list lives on PIC_V.V, so a name the user once declined
                        // keeps being skipped by later calls as long as that list is kept.
                        if (PIC_V.V.l_foi_load_fam_not_found == null)
                            PIC_V.V.l_foi_load_fam_not_found = new List<string>();

                        // The prompt appears only when r allows it, the file is missing and the
                        // name is not on that list.
                        if (r & !System.IO.File.Exists(l_spathname_foi) && PIC_V.V.l_foi_load_fam_not_found.Contains(s_fam_name) == false)
                        {
                            Autodesk.Revit.UI.TaskDialog.Show(asa.auj.wC(), asa.auj.wc() + s_fam_name + asa.auj.KJ());
                            Autodesk.Revit.UI.FileOpenDialog e_frd = new Autodesk.Revit.UI.FileOpenDialog(asa.auj.wD());
                            e_frd.Title = asa.auj.wd() + s_fam_name + asa.auj.wE();
                            e_frd.Show();
                            if (e_frd.GetSelectedModelPath() != null)
                            {
                                l_spathname_foi = Autodesk.Revit.DB.ModelPathUtils.ConvertModelPathToUserVisiblePath(e_frd.GetSelectedModelPath());

                                // When the picked file's last four characters, in upper case,
                                // equal we(), the load path becomes the same path with KJ() in
                                // place of those four characters. Otherwise the picked file is
                                // loaded as it is.
                                if (l_spathname_foi.Substring(l_spathname_foi.Length - 4).ToUpper() == asa.auj.we())
                                {
                                    s_checked_final_pathname = (l_spathname_foi.Substring(0, l_spathname_foi.Length - 4) + asa.auj.KJ());
                                }
                                else
                                {
                                    s_checked_final_pathname = l_spathname_foi;
                                }
                            }
                            else
                            {
                                // Cancelling the dialog records the name so this prompt is not
                                // shown for it again.
                                PIC_V.V.l_foi_load_fam_not_found.Add(s_fam_name);
                            }

                        }

                        if (System.IO.File.Exists(l_spathname_foi))
                        {



                            // A file with the we() ending is renamed to the KJ() path for the load
                            // and renamed back afterwards, on success and in the catch alike.
                            if (l_spathname_foi.Substring(l_spathname_foi.Length - 4).ToUpper() == asa.auj.we())
                            {
                                l_fi_origem_do_elemento_foi_obtida_do_tmp = true;
                                System.IO.File.Move(l_spathname_foi, s_checked_final_pathname);
                            }

                            try
                            {

                                // Document changes need an open transaction, so one is started
                                // here when the caller gave none.
                                if (l_foi_own_transaction)
                                {
                                    l_tr = new Autodesk.Revit.DB.Transaction(l_doc);
                                    l_tr.Start(asa.auj.wF());

                                    if (w == false)
                                    {
                                        Autodesk.Revit.DB.FailureHandlingOptions opc = l_tr.GetFailureHandlingOptions();
                                        opc.SetFailuresPreprocessor(new asj());
                                        l_tr.SetFailureHandlingOptions(opc);
                                    }
                                }
                                // Passed to LoadFamily as the family load options.
                                asl l_fload_hdle = new asl();

                                bool l_foi_ok_load = l_doc.LoadFamily(s_checked_final_pathname, l_fload_hdle, out l_fm_foi);
                                // The delete-and-reload retry runs only when v marked an existing
                                // family; any error there is swallowed and l_fm_foi stays as the
                                // retry left it.
                                if ((l_foi_ok_load == false || l_fm_foi == null) && id_fam_foi != null)
                                {
                                    // Tentar deletar a familia antiga e recarregar
                                    try
                                    {
                                        l_doc.Delete(id_fam_foi);
                                        l_doc.LoadFamily(s_checked_final_pathname, l_fload_hdle, out l_fm_foi);
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (l_fi_origem_do_elemento_foi_obtida_do_tmp)
                                    System.IO.File.Move(s_checked_final_pathname, l_spathname_foi);

                                if (l_foi_own_transaction)
                                    l_tr.Commit();

                            }
                            catch (System.Exception)
                            {
                                if (l_fi_origem_do_elemento_foi_obtida_do_tmp)
                                    System.IO.File.Move(s_checked_final_pathname, l_spathname_foi);

                                // Even after an exception, the method's own transaction is
                                // committed, not rolled back.
                                if (l_foi_own_transaction)
                                    l_tr.Commit();
                            }


                        }
                        // With s set, tells the user the name and path when no family came out of
                        // this entry.
                        if (s == true && l_fm_foi == null)
                            Autodesk.Revit.UI.TaskDialog.Show(asa.auj.iz(), asa.auj.wf() + s_fam_name + asa.auj.wG() + s_checked_final_pathname);
                    }
                }
                // Only families loaded or found directly are added here; copied ones are added
                // later by CopiarDoDefault.
                if (l_fm_foi != null)
                    l_lfi.Add(l_fm_foi);
            }

            // After the loop, a beam/curtain pair left in the main variables is swapped back, so
            // the general template is in l_default_doc whenever both templates were opened.
            if (l_default_eh_viga_cortina && l_default_doc_outro != null)
            {
                Trocar(ref l_default_doc, ref l_default_doc_outro);
                Trocar(ref l_eids, ref l_eids_outro);
                Trocar(ref l_lsstype, ref l_lsstype_outro);
            }
            // The partner template's ids are copied and the document closed first, so the
            // beam/curtain copy happens before the general one.
            if (l_default_doc_outro != null)
            {
                if (l_eids_outro.Count > 0)
                    CopiarDoDefault(l_default_doc_outro, l_eids_outro, l_lsstype_outro, l_doc, l_foi_own_transaction, w, l_lfi);
                // Closed without saving, since the template was only used as a source.
                l_default_doc_outro.Close(false);
            }

            if (l_default_doc != null)
            {
                if (l_eids.Count > 0)
                    CopiarDoDefault(l_default_doc, l_eids, l_lsstype, l_doc, l_foi_own_transaction, w, l_lfi);


                // With u set, A(l_default_doc, t) runs before the template is closed. Without an
                // open template, the else branch makes the same call with a null document.
                if (u)
                {
                    A(l_default_doc, t);
                }

                l_default_doc.Close(false);

            }
            else
            {
                if (u)
                {
                    A(l_default_doc, t);
                }
            }

            return l_lfi;

        }


        /// <summary>
        /// Swaps two variables of any type; used to exchange the general and beam/curtain working
        /// sets.
        /// </summary>
        private static void Trocar<T>(ref T first, ref T second)
        {
            T tmp = first;
            first = second;
            second = tmp;
        }

        /// <summary>
        /// Copies ids from source into target with an identity transform, in its own transaction
        /// when ownTransaction is set. It then adds to families every target family whose name is
        /// in names.
        /// </summary>
        private static void CopiarDoDefault(Autodesk.Revit.DB.Document source, List<Autodesk.Revit.DB.ElementId> ids, List<string> names, Autodesk.Revit.DB.Document target, bool ownTransaction, bool showWarnings, List<Autodesk.Revit.DB.Family> families)
        {
            Autodesk.Revit.DB.Transaction l_tr = null;
            if (ownTransaction)
            {
                l_tr = new Autodesk.Revit.DB.Transaction(target);
                l_tr.Start(asa.auj.wF());
                // showWarnings receives w, so a false value installs the asj preprocessor.
                if (showWarnings == false)
                {
                    Autodesk.Revit.DB.FailureHandlingOptions opc = l_tr.GetFailureHandlingOptions();
                    opc.SetFailuresPreprocessor(new asj());
                    l_tr.SetFailureHandlingOptions(opc);
                }
            }
            try
            {
                // Copy errors are swallowed, and the transaction is committed either way.
                Autodesk.Revit.DB.ElementTransformUtils.CopyElements(source, ids, target, Autodesk.Revit.DB.Transform.Identity, new Autodesk.Revit.DB.CopyPasteOptions());
            }
            catch
            {
            }
            if (ownTransaction)
                l_tr.Commit();
            // The lookup runs even if the copy failed, so a family already in the target with a
            // matching name is still added to the result.
            foreach (string fam_or_type_name in names)
            {
                Autodesk.Revit.DB.Family f = new Autodesk.Revit.DB.FilteredElementCollector(target).OfClass(typeof(Autodesk.Revit.DB.Family)).Where(x => x.Name.Equals(fam_or_type_name)).FirstOrDefault() as Autodesk.Revit.DB.Family;
                if (f != null)
                    families.Add(f);
            }
        }

        /// <summary>
        /// Forwards every argument to the overload that takes a view, with null as the view.
        /// </summary>
        public static Autodesk.Revit.DB.Element A (Autodesk.Revit.DB.Document q, bool r, Autodesk.Revit.DB.XYZ s, Autodesk.Revit.DB.XYZ t, Int32 u, Int32 v, Int32 w, Autodesk.Revit.DB.Transaction x, bool y, string z, Int32 aa, string ab)
        { // PlaceFamilySymbol
            return A(q, (Autodesk.Revit.DB.View)null, r, s, t, u, v, w, x, y, z, aa, ab);
        }
    }
}
