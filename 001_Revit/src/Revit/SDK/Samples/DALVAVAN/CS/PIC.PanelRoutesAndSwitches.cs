/*
 * Finds conduit routes through a Revit electrical model and answers several related questions
 * about it. get_way_tub walks outward from an origin element along conduit runs, then runs a
 * shortest-distance search to produce a route to each requested target. get_SwitchSystem finds
 * electrical circuits. get_luminarias_comandadas and get_interruptores_comandando use it, together
 * with parameters whose names start with "XDATA_", to link switches and the luminaires they
 * control in both directions. The remaining methods mark an unrouted pair with a leader note,
 * format an id pair as text, check a file against a digit string in a companion ".csf" file, and
 * pause the calling thread. Every document access goes through the shared static Doc.Document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;

using static Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// Returns a dictionary keyed by each reached target, or by a nested child of a reached
        /// supercomponent, holding its route from entqd. A route is chosen by the smallest summed
        /// run length. Returns null when entqd is null, lcnxfi is null or empty, the origin element
        /// is missing, no usable run is found, or no target is reached. With ret_lista_simplificada
        /// the route alternates equipment ids and run-key ids; otherwise each run key is expanded
        /// into the run's own conduit and cable tray ids.
        /// </summary>
        public static Dictionary<ElementId, List<ElementId>> get_way_tub(ElementId entqd, List<ElementId> lcnxfi, Boolean ret_lista_simplificada)
        {
            Document Doc0 = Doc.Document;
            if (entqd == null)
                return null;
            if (lcnxfi == null || lcnxfi.Count == 0)
                return null;
            Element eqdorigem = Doc0.GetElement(entqd);
            if (eqdorigem == null)
                return null;
            Dictionary<ElementId,List<ElementId>> lentsupercomps_way = new Dictionary<ElementId, List<ElementId>>();
            // The key is the interior element at one end of a run. The value is the run's ids,
            // starting with the equipment at that end.
            Dictionary<ElementId, List<ElementId>> ltrecho_eqd_sel = new Dictionary<ElementId, List<ElementId>>();
            Dictionary<ElementId, List<ElementId>> lcmp_eletrodutos = new Dictionary<ElementId, List<ElementId>>();
            // Run lengths, stored under both interior end ids of a run so that either end finds
            // the same value.
            Dictionary<ElementId, Double> lcmp_lengths = new Dictionary<ElementId, Double>();
            // Seeded with the targets and appended to during the scan below, so it acts as the
            // work queue of equipment still to examine.
            List<ElementId> lentsupercomps = new List<ElementId>(lcnxfi);
            Dictionary <ElementId, List < ElementId >> ldicsupercomps = new Dictionary<ElementId,List<ElementId>>(); //dic de chave Element com nova supercomp, conteúdo do dic é a relação dos elementos intern
            // Targets nested in a SuperComponent add their parent to the queue and are recorded
            // under it. The remove-and-add on 49–55 rebuilds the parent's list with the new child
            // appended. For example, children 101 and 102 of parent 100 give ldicsupercomps[100] =
            // [101, 102].
            foreach(ElementId entcfi in lcnxfi)
            {
                Element ecxf = Doc0.GetElement(entcfi);
                if(ecxf != null)
                {
                    FamilyInstance fi = ecxf as FamilyInstance;
                    if(fi != null)
                    {
                        Element supercomp = fi.SuperComponent;
                        if(supercomp != null)
                        {
                            if(!lentsupercomps.Contains(supercomp.Id))
                                lentsupercomps.Add(supercomp.Id);
                            List<ElementId> lcmp_supercomp = null;
                            if(ldicsupercomps.ContainsKey(supercomp.Id))
                            {
                                lcmp_supercomp = new List<ElementId>(ldicsupercomps[supercomp.Id]);
                                ldicsupercomps.Remove(supercomp.Id);
                            }
                            else
                                lcmp_supercomp = new List<ElementId>();
                            lcmp_supercomp.Add(entcfi);
                            ldicsupercomps.Add(supercomp.Id,lcmp_supercomp);
                        }
                    }
                }
            }
            // lconns_analisadas stops a run from being processed twice. lendfinais keeps one key
            // per run, and these keys are the edges of the shortest-distance phase.
            List<ElementId> lconns_analisadas = new List<ElementId>();
            List<ElementId> lendfinais = new List<ElementId>();
            // Count is read again on every pass, so far-end equipment appended at 149 is also
            // scanned, spreading the search outward until no new equipment appears.
            for (Int32 ish = 0; ish < lentsupercomps.Count; ish++)
            {
                ElementId entsh = lentsupercomps[ish];
                Element ecfi = Doc0.GetElement(entsh);
                List<Connector> lconectores = get_lconectores(ecfi, false, true);
                if(ecfi != null && lconectores != null)
                {
                    foreach (Connector conn in lconectores)
                    {
                        Connector conn_conected = get_conector_connected(conn, false, true, -1d);
                        if(conn_conected != null && eh_eletroduto(conn_conected.Owner))
                        {
                            if(!lconns_analisadas.Contains(conn_conected.Owner.Id))
                            {
                                List<Element> ltheq = null;
                                if(ltrecho_eqd_sel.ContainsKey(conn_conected.Owner.Id))
                                {
                                    ltheq = new List<Element>();
                                    for (Int32 isu = 0; isu < ltrecho_eqd_sel[conn_conected.Owner.Id].Count; isu++)
                                    {
                                        Element eisu = Doc0.GetElement(ltrecho_eqd_sel[conn_conected.Owner.Id][isu]);
                                        ltheq.Add(eisu);
                                    }
                                }
                                else
                                    ltheq = get_trecho_tub(conn_conected.Owner, false, false, true);
                                // A run is used only if it has at least one interior element and
                                // both ends are accepted as non-eletroduto. A run that ends in an
                                // open conduit is ignored.
                                if (ltheq != null && ltheq.Count > 2 && !eh_eletroduto(ltheq[0]) && !eh_eletroduto(ltheq[ltheq.Count - 1]))
                                {
                                    Element eqorigeminicio = ltheq[0];
                                    Element eqorigemfim = ltheq[ltheq.Count - 1];
                                    // If neither end of the run is the element being scanned, the
                                    // run is skipped after the dialog.
                                    if(!eqorigeminicio.Id.Equals(ecfi.Id) && !eqorigemfim.Id.Equals(ecfi.Id))
                                        TaskDialog.Show("ProElétrica","Conexão inicial e Final diferentes da conexão de origem");
                                    else
                                    {
                                        // The length is reused from the cache under either
                                        // interior end. Otherwise it is the sum over interior
                                        // elements, skipping values of zero or less; for example,
                                        // 3.0, -1 and 2.5 give 5.5.
                                        Double totlength_way_h = 0;
                                        if (lcmp_lengths.ContainsKey(ltheq[1].Id))
                                            totlength_way_h = lcmp_lengths[ltheq[1].Id];
                                        else if (lcmp_lengths.ContainsKey(ltheq[ltheq.Count - 2].Id))
                                            totlength_way_h = lcmp_lengths[ltheq[ltheq.Count - 2].Id];
                                        else
                                        {
                                            for (Int32 j = 1; j < ltheq.Count - 1; j++)
                                            {
                                                Double lentub_j = get_cmp_m_eletroduto(ltheq[j]);
                                                if (lentub_j > 0)
                                                    totlength_way_h += lentub_j;
                                            }
                                        }
                                        if (!lcmp_lengths.ContainsKey(ltheq[1].Id))
                                            lcmp_lengths.Add(ltheq[1].Id, totlength_way_h);
                                        if (!lcmp_lengths.ContainsKey(ltheq[ltheq.Count - 2].Id))
                                            lcmp_lengths.Add(ltheq[ltheq.Count - 2].Id, totlength_way_h);
                                        // Reversing puts ecfi at index 0, so ltheq[1] is always
                                        // the element touching ecfi and the last item is the far
                                        // equipment.
                                        if(eqorigemfim.Id.Equals(ecfi.Id))
                                            ltheq.Reverse();
                                        Element eqfinal = ltheq[ltheq.Count-1];
                                        lendfinais.Add(ltheq[1].Id);
                                        // Both interior ends are marked, so meeting the same run
                                        // again from the far equipment is skipped at 74. In a
                                        // three-element run both ends are the same element, hence
                                        // the count check.
                                        lconns_analisadas.Add(ltheq[1].Id);
                                        if(ltheq.Count - 2 > 1) 
                                            lconns_analisadas.Add(ltheq[ltheq.Count-2].Id);
                                        List<ElementId> ltheqIds = new List<ElementId>();
                                        for (int iheq = 0; iheq < ltheq.Count; iheq++)
                                        {
                                            ltheqIds.Add(ltheq[iheq].Id);
                                        }
                                        // The run is stored forward under its near end and
                                        // reversed under its far end, so a lookup by either end
                                        // yields a list that starts at that end's equipment.
                                        if(!ltrecho_eqd_sel.ContainsKey(ltheqIds[1]))
                                            ltrecho_eqd_sel.Add(ltheqIds[1],ltheqIds);
                                        List<ElementId> ltheqIdsinv = new List<ElementId>(ltheqIds);
                                        ltheqIdsinv.Reverse();
                                        if(!ltrecho_eqd_sel.ContainsKey(ltheqIdsinv[1]))
                                            ltrecho_eqd_sel.Add(ltheqIdsinv[1],ltheqIdsinv);
                                        // Records, for the scanned equipment and for the far
                                        // equipment, the interior end ids of runs that touch them,
                                        // without duplicates.
                                        if (!lcmp_eletrodutos.ContainsKey(ecfi.Id))
                                        {
                                            List<ElementId> lcmpheq = new List<ElementId>();
                                            lcmpheq.Add(ltheq[1].Id);
                                            lcmp_eletrodutos.Add(ecfi.Id, lcmpheq);
                                        }
                                        else if (!lcmp_eletrodutos[ecfi.Id].Contains(ltheq[1].Id))
                                            lcmp_eletrodutos[ecfi.Id].Add(ltheq[1].Id);
                                        if (!lcmp_eletrodutos.ContainsKey(eqfinal.Id))
                                        {
                                            List<ElementId> lcmpfim1 = new List<ElementId>();
                                            lcmpfim1.Add(ltheq[ltheq.Count-2].Id);
                                            lcmp_eletrodutos.Add(eqfinal.Id, lcmpfim1);
                                        }
                                        else if (!lcmp_eletrodutos[eqfinal.Id].Contains(ltheq[ltheq.Count - 2].Id))
                                            lcmp_eletrodutos[eqfinal.Id].Add(ltheq[ltheq.Count - 2].Id);
                                        // The far equipment joins the queue unless it is the
                                        // origin, which is never rescanned.
                                        if (!eqfinal.Id.Equals(eqdorigem.Id) && !lentsupercomps.Contains(eqfinal.Id))
                                            lentsupercomps.Add(eqfinal.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // total_length_ways holds the best distance to each reached equipment, starting with
            // entqd at 0. lcmps_visitados holds reached equipment. lcmps_visitados_next holds runs
            // already used. lstay_ordenado holds each reached equipment's path back toward the
            // origin, newest first and without entqd.
            if(lendfinais.Count > 0)
            {
                Dictionary<ElementId, List<ElementId>> lstay_ordenado = new Dictionary<ElementId, List<ElementId>>(); //chave é o elemento de fim da ordenação para o entqd, valor é a lista ordenada começando e terminando com elementos do entqd
                Dictionary<ElementId, Double> total_length_ways = new Dictionary<ElementId, Double>();
                List<ElementId> lcmps_visitados = new List<ElementId>();
                List<ElementId> lcmps_visitados_next = new List<ElementId>();
                List<ElementId> lwaysfin = new List<ElementId>();
                total_length_ways.Add(entqd, 0);
                lcmps_visitados.Add(entqd);
                Boolean repete = true;
                while (repete)
                {
                    repete = false;
                    Boolean acheirepita = false;
                    ElementId entcmpray = ElementId.InvalidElementId;
                    Double dtotalmin = 0;
                    ElementId entcol0 = ElementId.InvalidElementId;
                    ElementId entfim = ElementId.InvalidElementId;
                    // Among unused runs with exactly one reached end, picks the run giving the
                    // smallest distance to its unreached end. The first candidate is taken
                    // unconditionally through acheirepita; later candidates replace it only when
                    // strictly smaller, so ties keep lendfinais order.
                    for (Int32 irc = 0; irc < lendfinais.Count; irc++)
                    {
                        ElementId entcmprc = lendfinais[irc];
                        if (lcmps_visitados_next.Contains(entcmprc))
                            continue;
                        if (!ltrecho_eqd_sel.ContainsKey(entcmprc))
                            continue; 
                        List<ElementId> ltway = ltrecho_eqd_sel[entcmprc];
                        Int32 iw0 = 0;
                        Int32 iwn = ltway.Count - 1;
                        if ((lcmps_visitados.Contains(ltway[iw0]) && !lcmps_visitados.Contains(ltway[iwn])) || (!lcmps_visitados.Contains(ltway[iw0]) && lcmps_visitados.Contains(ltway[iwn])))
                        {
                            ElementId eidcol1 = ElementId.InvalidElementId;
                            ElementId eidcol2 = ElementId.InvalidElementId;
                            if (lcmps_visitados.Contains(ltway[iw0]))
                            {
                                eidcol1 = ltway[iw0];
                                eidcol2 = ltway[iwn];
                            }
                            else
                            {
                                eidcol1 = ltway[iwn];
                                eidcol2 = ltway[iw0];
                            }
                            if (total_length_ways.ContainsKey(eidcol1))
                            {
                                // lcmp_lengths[entcmprc] is present because every key in
                                // lendfinais was added to lcmp_lengths at 110 or 112.
                                if (!acheirepita || (total_length_ways[eidcol1] + lcmp_lengths[entcmprc]) < dtotalmin)
                                {
                                    acheirepita = true;
                                    entcmpray = entcmprc;
                                    dtotalmin = total_length_ways[eidcol1] + lcmp_lengths[entcmprc];
                                    entcol0 = eidcol1;
                                    entfim = eidcol2;
                                }
                            }

                        }
                    }
                    // When no candidate is found, repete stays false and the loop ends.
                    // Unreachable targets then simply have no entry.
                    if(acheirepita)
                    {
                        total_length_ways.Add(entfim, dtotalmin);
                        lcmps_visitados.Add(entfim);
                        lcmps_visitados_next.Add(entcmpray);
                        // The path is built as [entfim, run, then the path of entcol0]. For
                        // example, origin Q with run r1 to A gives [A, r1]; a later run r2 from A
                        // to B gives [B, r2, A, r1].
                        List<ElementId> ltway = new List<ElementId> { entfim, entcmpray };
                        if(lstay_ordenado.ContainsKey(entcol0))
                            for (int ihkl = 0; ihkl < lstay_ordenado[entcol0].Count; ihkl++)
                                ltway.Add(lstay_ordenado[entcol0][ihkl]);
                        if(lstay_ordenado.ContainsKey(entfim))
                            lstay_ordenado.Remove(entfim);
                        lstay_ordenado.Add(entfim, ltway);
                        repete = true;
                        // Reaching a target or a supercomponent closes the path with entqd and
                        // reverses it. Continuing the example, this gives [Q, r1, A, r2, B].
                        if (lcnxfi.Contains(entfim) || ldicsupercomps.ContainsKey(entfim))
                        {
                            List<ElementId> way01 = new List<ElementId>(ltway);
                            way01.Add(entqd);
                            way01.Reverse();
                            if(lentsupercomps_way.ContainsKey(entfim))
                                lentsupercomps_way.Remove(entfim);    
                            lentsupercomps_way.Add(entfim, way01);
                            lwaysfin.Add(entfim);
                            // Each nested child takes the parent's route with the parent swapped
                            // for the child, giving [Q, r1, A, r2, child], unless the child
                            // already has a route.
                            if (ldicsupercomps.ContainsKey(entfim) && ldicsupercomps[entfim].Count > 0)
                            {
                                foreach (ElementId entsuper in ldicsupercomps[entfim])
                                {
                                    if (!lwaysfin.Contains(entsuper))
                                    {
                                        lwaysfin.Add(entsuper);
                                        List<ElementId> way02 = new List<ElementId>(ltway);
                                        way02.RemoveAt(0);
                                        way02.Add (entqd);
                                        way02.Reverse();
                                        way02.Add(entsuper);
                                        if (lentsupercomps_way.ContainsKey(entsuper))
                                            lentsupercomps_way.Remove(entsuper);
                                        lentsupercomps_way.Add(entsuper, way02);
                                    }
                                }
                            }
                            // The search continues only while some id in lcnxfi still lacks a
                            // route. Once all have one it stops, even if unused runs remain.
                            repete = false;
                            for (Int32 icnxfi = 0; icnxfi < lcnxfi.Count; icnxfi++)
                            {
                                if (!lwaysfin.Contains(lcnxfi[icnxfi]))
                                {
                                    repete = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                if(lentsupercomps_way.Count > 0)
                {
                    if (ret_lista_simplificada)
                        return lentsupercomps_way;
                    Dictionary<ElementId, List<ElementId>> lentsupercomps_way2 = new Dictionary<ElementId,List<ElementId>>();
                    Boolean tem_asstub = false;
                    // ElementAt walks the dictionary by position. Entries that are run keys are
                    // replaced by the run's members, keeping only exact Conduit or CableTray
                    // types, which drops fittings and equipment. Other entries are copied as they
                    // are, and duplicates are dropped either way.
                    for (Int32 iway = 0;  iway< lentsupercomps_way.Count; iway++)
                    {
                        ElementId entway = lentsupercomps_way.ElementAt(iway).Key;
                        List<ElementId> lway = lentsupercomps_way.ElementAt(iway).Value;
                        List<ElementId> lway2 = new List<ElementId>();
                        foreach(ElementId entiway in lway)
                        {
                            if(ltrecho_eqd_sel.ContainsKey(entiway))
                            {
                                tem_asstub = true;
                                List<ElementId> ltrecho_iway = ltrecho_eqd_sel[entiway];
                                // IndexOf gives the first occurrence, so the orientation of a run
                                // is judged against the element that comes before the key's first
                                // appearance.
                                Int32 iprev = lway.IndexOf(entiway) - 1;
                                if (iprev >= 0 && !ltrecho_iway[0].Equals(lway[iprev]))
                                {
                                    ltrecho_iway = new List<ElementId>(ltrecho_iway);
                                    ltrecho_iway.Reverse();
                                }
                                foreach (ElementId elit_int in ltrecho_iway)
                                {
                                    Element elit = Doc0.GetElement(elit_int);
                                    if (!lway2.Contains(elit_int) && elit != null)
                                    {
                                        if (elit.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || elit.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray))
                                            lway2.Add(elit_int);
                                    }
                                }
                            }
                            else
                            {
                                if (!lway2.Contains(entiway))
                                    lway2.Add(entiway);
                            }
                        }
                        lentsupercomps_way2.Add(entway, lway2);
                    }
                    // When no route entry was a run key, the unexpanded dictionary is returned
                    // instead.
                    if (tem_asstub)
                        return lentsupercomps_way2;
                    else
                        return lentsupercomps_way;
                }
                else
                    return null;
            }
            return null;
        }
        /// <summary>
        /// Scans every MEPSystem in the electrical circuit category and returns the first match, or
        /// null. With eh_int, a match is a circuit whose BaseEquipment is ent. Otherwise, a match
        /// is a circuit whose Elements include ent.
        /// </summary>
        public static MEPSystem get_SwitchSystem(ElementId ent, Boolean eh_int)
        {
            Document Doc0 = Doc.Document;
            ElementCategoryFilter ecat = new ElementCategoryFilter(BuiltInCategory.OST_ElectricalCircuit);
            FilteredElementCollector fecl = new FilteredElementCollector(Doc0);
            foreach (Element eq in fecl.WherePasses(ecat).OfClass(typeof(MEPSystem)))
            {
                MEPSystem eqr = (MEPSystem)eq;
                if (eh_int)
                {
                    if (eqr != null && eqr.BaseEquipment != null && eqr.BaseEquipment.Id == ent)
                        return eqr; //eqr.Elements contém a luminárias do circuito
                }
                else
                {
                    foreach (Element elsw in eqr.Elements)
                    {
                        if (elsw.Id == ent)
                            return eqr; //eqr.Elements contém o interruptor
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Combines two sources: the elements of the circuit whose base equipment is the switch,
        /// and elements carrying an integer parameter named "XDATA_II" followed by the switch's id.
        /// Returns null when the switch is missing or nothing is found.
        /// </summary>
        public static List<ElementId> get_luminarias_comandadas(ElementId entint)
        {
            Document Doc0 = Doc.Document;
            Element eint = Doc0.GetElement(entint);
            if (eint == null) return null;
            //function para obter as luminarias comandadas pelo interruptor
            List<ElementId> leidlumcomand = new List<ElementId>();
            MEPSystem msys = get_SwitchSystem(entint, true);
            if (msys != null)
            {
                foreach (Element elum in msys.Elements)
                {
                    if (elum != null && elum.IsValidObject)
                        leidlumcomand.Add(elum.Id);
                }
            }
            // The content of XDATA_SL1 only decides whether the second lookup runs; its
            // space-separated items are not matched one by one. For switch id 12345, the parameter
            // searched for is "XDATA_II12345". An element found by both sources is added twice.
            Parameter parm_xdsl = eint.LookupParameter("XDATA_SL1");
            if (parm_xdsl != null && parm_xdsl.HasValue && parm_xdsl.StorageType == StorageType.String && parm_xdsl.AsString().Trim().Length > 0)
            {
                List<String> lstr_lums = str_to_list(parm_xdsl.AsString().Trim(), " ");
                if (lstr_lums != null && lstr_lums.Count > 0)
                {
                    ElementParameterFilter epf = new ElementParameterFilter(new SharedParameterApplicableRule("XDATA_II" + entint.IntegerValue.ToString()));
                    ICollection<ElementId> lid_cmp_int = new FilteredElementCollector(Doc0).WherePasses(epf).ToElementIds();
                    if (lid_cmp_int != null && lid_cmp_int.Count > 0)
                    {
                        foreach (ElementId idlm_int in lid_cmp_int)
                        {
                            Element lm_int = Doc0.GetElement(idlm_int);
                            if (lm_int != null && lm_int.IsValidObject)
                            {
                                Parameter par_lm = lm_int.LookupParameter("XDATA_II" + entint.IntegerValue.ToString());
                                if (par_lm != null && par_lm.HasValue && par_lm.StorageType == StorageType.Integer)
                                    leidlumcomand.Add(lm_int.Id);
                            }
                        }
                    }
                }
            }
            if (leidlumcomand.Count > 0)
                return leidlumcomand;
            return null;
        }
        /// <summary>
        /// The inverse of get_luminarias_comandadas. It returns the base equipment of the circuit
        /// that contains the luminaire, plus each element whose id is encoded in the name of one of
        /// the luminaire's "XDATA_II" integer parameters. Returns null when the luminaire is
        /// missing or nothing is found.
        /// </summary>
        public static List<ElementId> get_interruptores_comandando(ElementId entlum)
        {
            Document Doc0 = Doc.Document;
            Element elum = Doc0.GetElement(entlum);
            if (elum == null) return null;
            List<ElementId> leidints = new List<ElementId>();

            MEPSystem msys = get_SwitchSystem(entlum, false);
            if (msys != null && msys.BaseEquipment != null)
                leidints.Add(msys.BaseEquipment.Id);

            foreach (Parameter parm in elum.Parameters)
            {
                // Only the parameter name carries the switch id; its integer value is not read.
                // Length > 8 guarantees a suffix after the prefix.
                if (parm != null && parm.HasValue && parm.StorageType == StorageType.Integer && parm.Definition != null && parm.Definition.Name != null && parm.Definition.Name.Length > 8 && parm.Definition.Name.Substring(0, 8).Equals("XDATA_II"))
                {
                    // A suffix that is not a number makes Convert.ToInt32 throw, and the exception
                    // leaves this method. Values of zero or less are ignored.
                    Int32 eiid_cmp_int = Convert.ToInt32(parm.Definition.Name.Substring(8));
                    ElementId eiid = null;
                    if (eiid_cmp_int > 0)
                        eiid = new ElementId(eiid_cmp_int);
                    if (eiid != null)
                    {
                        Element e1 = Doc0.GetElement(eiid);
                        if(e1 != null)
                            leidints.Add(e1.Id);
                    }
                }
            }
            if (leidints.Count > 0)
                return leidints;
            return null;
        }
        /// <summary>
        /// Returns null if either element is missing. When indica is set, it places a leader note
        /// at the midpoint of the two location points, pointing at both, and returns it. When msg
        /// is set, it also shows a dialog. Without indica it returns null.
        /// </summary>
        public static Element assinala_sem_caminhamento(ElementId e1, ElementId e2, Boolean msg, Boolean indica)
        {
            Document Doc0 = Doc.Document;

            Element el1 = Doc0.GetElement(e1);
            if (el1 == null)
                return null;
            Element el2 = Doc0.GetElement(e2);
            if (el2 == null)
                return null;
            Element tx = null;
            if(indica)
            {
                XYZ pt1 = get_pt_from_location(el1.Location);
                XYZ pt2 = get_pt_from_location(el2.Location);
                List<XYZ> lpt = new List<XYZ>();
                lpt.Add(pt1);
                lpt.Add(pt2);
                XYZ ptm = get_pt_medio(pt1, pt2);
                tx = fcn_ins_leader(Doc0,"Sem Caminhamento entre", ptm, lpt ,4, 255, 0, 0, false, true, "", "");
            }
            if(msg)
                TaskDialog.Show("ProElétrica", "Caminhamento não encontrado entre os objetos assinalados na tela");
            return tx;
        }
        /// <summary>
        /// Joins the integer ids as "a,b", swapping their order when reverte is true. For example,
        /// ids 10 and 20 with reverte give "20,10". A null side becomes empty, so a null e2 gives
        /// "10,", and two nulls give "".
        /// </summary>
        public static String elementid_to_str(ElementId e1, ElementId e2, Boolean reverte)
        {
            ElementId ea = e1;
            ElementId eb = e2;
            if (reverte == true)
            {
                ea = e2;
                eb = e1;
            }
            if (ea == null && eb == null)
                return "";
            if(eb == null)
                return ea.IntegerValue.ToString() + ",";
            if(ea ==null)
                return "," + eb.IntegerValue.ToString();
            return ea.IntegerValue.ToString() + "," + eb.IntegerValue.ToString();
        }
        /// <summary>
        /// Returns true only when the sum of the file's bytes plus 255 equals the number read from
        /// its companion ".csf" file. Returns false for a name under five characters, a missing
        /// file, a missing ".csf" file or a mismatch.
        /// </summary>
        public static Boolean chk_sum_file(String sarq)
        {
            if (sarq == null || sarq.Trim().Length<5)
                return false;
            String sfile = sarq.Trim();
            String scsf = sfile+".csf";
            // Fallback companion name: the last four characters are replaced. For example,
            // "plan.txt" is tried as "plan.txt.csf" first and then as "plan.csf".
            String csf = (sfile.Substring(0, sfile.Length - 4)) + ".csf";
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(sfile);
                if (!fi.Exists)
                    return false;
                fi = new System.IO.FileInfo(scsf);
                if (!fi.Exists)
                {
                    scsf = csf;
                    fi = new System.IO.FileInfo(scsf);
                }
                if (!fi.Exists)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            // Reading happens outside the try block, so an I/O error here reaches the caller
            // instead of returning false.
            Byte[] bytes_sarq = System.IO.File.ReadAllBytes(sfile);
            Byte[] bytes_scsf = System.IO.File.ReadAllBytes(scsf);
            UInt64 vsum = 0;
            // The sum is accumulated in a UInt64; for example, file bytes 1, 2 and 3 give 6, so
            // the companion must yield the digits "261".
            foreach (Byte b in bytes_sarq)
                vsum = vsum + b;
            String sn = "";
            foreach (Byte b in  bytes_scsf)
            {
                // Only bytes 98 to 107 count; each becomes the digit character 50 codes lower, so
                // 98 becomes '0' and 107 becomes '9'. All other bytes are ignored.
                if (b >= 98 && b <= 107)
                {
                    Char cr = Convert.ToChar(b - 50);
                    if (cr >= '0' && cr <= '9')
                        sn += cr;
                }
            }
            if (sn.Length == 0)
                return false;
            // UInt64 holds at most 18446744073709551615. Rejecting more than 20 digits, or 20
            // digits starting at 18446 or above, keeps Convert.ToUInt64 from overflowing.
            if (sn.Length > 20 || (sn.Length == 20 && Convert.ToInt32(sn.Substring(0, 5)) >= 18446))
                return false;
            if (Convert.ToUInt64(sn) != vsum + 255)
                return false;
            return true;
        }
        /// <summary>
        /// Blocks the calling thread for 100 milliseconds; it does not process pending messages.
        /// </summary>
        public static void doevents()
        {
            System.Threading.Thread.Sleep(100);
        }

    }
}
