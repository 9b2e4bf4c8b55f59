/*
 * Creates Revit electrical circuits and fills in the fitting settings of cable tray types for the
 * partial class PIC. fcn_create_cir gathers voltage, pole count and level from the elements it is
 * given and places a temporary "tom_base_pe" instance whose type name is built from those values.
 * It then builds a power circuit from all the elements, assigns the circuit to the panel and
 * deletes the temporary instance again. create_type_dut reads coded entries that name fitting
 * families and types, loads them, and returns the cable tray type whose name matches. When no type
 * matches, it fills the empty fitting parameters of the cable tray types instead. Each document
 * change runs in its own transaction unless the caller passes one to create_type_dut.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using System.Collections.Generic;
using Autodesk.Revit.DB.Mechanical;
using System.IO;
using Autodesk.Revit.DB.Electrical;
using System.Windows.Forms;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    internal partial class PIC
    {
        /// <summary>
        /// Builds a power circuit from the elements in lcnx_cir and assigns it to the panel qd,
        /// reporting problems through alert into lmsg with scir as the circuit label. It returns
        /// the circuit, or null when it can't be created or the panel rejects it. A null lcnx_cir
        /// together with v == -1 asks for a simple circuit made only of a placed 127 V device.
        /// </summary>
        public static ElectricalSystem fcn_create_cir(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.Element qd, List<ElementId> lcnx_cir, double v, int np, int n_n, Autodesk.Revit.DB.Level lv, bool setar, string scir, List<string> lmsg)
        {
            // Insertion point for the temporary device; stays null when lcnx_cir is null or none
            // of its elements has a point or curve location.
            XYZ p1 = null;

            ElectricalSystem scir_01 = null;

            // In simple mode the check before creation ignores np, lv and qd, and the method
            // returns before the panel step.
            bool bCircuitoSimples = (lcnx_cir == null && v == -1);


            // Pegando dados de Voltagem e Polos dos dispositivos
            if (lcnx_cir != null)
            {
                foreach (ElementId idConn in lcnx_cir)
                {
                    Autodesk.Revit.DB.Element ele = document.GetElement(idConn);
                    // A point-based element gives its point and a line-based element the middle
                    // of its curve. p1 keeps the position of the last element in the list.
                    if (ele.Location is LocationPoint) { p1 = (ele.Location as LocationPoint).Point; }
                    else if (ele.Location is LocationCurve) { p1 = (ele.Location as LocationCurve).Curve.Evaluate(0.5, true); }

                    // The first element with a valid level supplies lv when the caller passed
                    // none; later elements don't change it.
                    if (lv == null && !ele.LevelId.Equals(ElementId.InvalidElementId))
                    { lv = document.GetElement(ele.LevelId) as Level; }

                    // With setar, fcn_dat_elet is asked for the element's voltage, with v as the
                    // value passed in.
                    double vDispositivo = v;
                    if (setar)
                    {
                        vDispositivo = Convert.ToDouble(fcn_dat_elet(idConn, setar, v, 0, "", ""));
                        int ip = Convert.ToInt32(fcn_dat_elet(idConn, setar, np, 1, "", ""));
                    }
                    // When the voltage or the pole count is not positive, both are read from the
                    // element's electrical connectors. The values are written back into v and np,
                    // so they carry over to the elements that follow and to the symbol name.
                    if (vDispositivo <= 0 || np <= 0)
                    {
                        FamilyInstance eleFamInst = ele as FamilyInstance;
                        if (eleFamInst != null && eleFamInst.MEPModel.ConnectorManager != null)
                        {
                            if (setar)
                            {
                                alert("alerta", "Implementar Setar Voltagem pelo ConnectorManager", lmsg);
                            }

                            ConnectorSetIterator connectorSetIterator = eleFamInst.MEPModel.ConnectorManager.Connectors.ForwardIterator();

                            // Every electrical connector is visited and each one overwrites the
                            // values, so the last connector that has them wins.
                            while (connectorSetIterator.MoveNext())
                            {
                                Connector conn = connectorSetIterator.Current as Connector;

                                if (conn != null && conn.Domain == Domain.DomainElectrical)
                                {
                                    MEPFamilyConnectorInfo connInfo = conn.GetMEPConnectorInfo() as MEPFamilyConnectorInfo;
                                    DoubleParameterValue connVoltages = connInfo.GetConnectorParameterValue(new ElementId(BuiltInParameter.RBS_ELEC_VOLTAGE)) as DoubleParameterValue;
                                    if (connVoltages != null)
                                    { v = UnitUtils.ConvertFromInternalUnits(connVoltages.Value, UnitTypeId.Volts); }
                                    IntegerParameterValue connNumPoles = connInfo.GetConnectorParameterValue(new ElementId(BuiltInParameter.RBS_ELEC_NUMBER_OF_POLES)) as IntegerParameterValue;
                                    if (connNumPoles != null)
                                    { np = connNumPoles.Value; }
                                }
                            }
                        }
                    }
                }
            }

            // Criando o Circuito
            if ((np != 0 && v != 0 && lv != null && qd != null) || bCircuitoSimples)
            {
                // fcn_load_family supplies the family that holds one type per voltage and pole
                // combination; when it returns null, nothing is created and no alert is raised.
                Family family = fcn_load_family("tom_base_pe", true, true, null);
                if (family != null)
                {
                    if (bCircuitoSimples) { v = 127; }

                    // Procurar o Símbolo para ser inserido do Circuito
                    string nsimbolo = "tom_base_PE_" + v.ToString() + "_" + np.ToString();
                    ISet<ElementId> family_element_ids = family.GetFamilySymbolIds();
                    FamilyInstance newDevice = null;
                    FamilySymbol s_device = null;
                    bool verif_v_np = false;
                    // Types are matched by exact name and the search stops at the first match.
                    foreach (ElementId id in family_element_ids)
                    {
                        FamilySymbol fs = document.GetElement(id) as FamilySymbol;
                        if (fs != null && fs.Name == nsimbolo)
                        { s_device = fs; break; }
                    }
                    // A missing type only raises an alert. The circuit is still created below from
                    // lcnx_cir alone, without a placed device.
                    if (s_device == null)
                    { alert("Erro", "Não foi encontrado o símbolo:\n\n" + nsimbolo + "\n\nNa família [" + "tom_base_pe" + "]", lmsg); }
                    // An exception while placing the device or creating the circuit is caught here
                    // and leaves scir_01 null, which leads to the failure alert further down.
                    try
                    {
                        // Inserir a instancia da Familia
                        if (s_device != null)
                        {
                            // A family type must be active before an instance of it can be placed,
                            // so it is activated and the document regenerated in a separate,
                            // committed transaction.
                            if (!s_device.IsActive && s_device != null)
                            {
                                using (Transaction t1 = new Transaction(document))
                                {
                                    t1.Start("Regenerate");
                                    s_device.Activate();
                                    document.Regenerate();
                                    t1.Commit();
                                }
                            }

                            using (Transaction t2 = new Transaction(document))
                            {
                                t2.Start("insert symbol");
                                XYZ dv0;
                                // The device goes 0.1 internal units (feet) below the last
                                // element's location, or at (100, 100, 0) when there is no
                                // location.
                                if (p1 != null) { dv0 = new XYZ(p1.X, p1.Y, p1.Z - .1); }
                                else { dv0 = new XYZ(100, 100, 0); }
                                newDevice = document.Create.NewFamilyInstance(dv0, s_device, lv, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                t2.Commit();
                            }

                            if (newDevice != null)
                            {
                                Autodesk.Revit.DB.Element inst = document.GetElement(newDevice.Id);

                                if (verif_v_np && !bCircuitoSimples)
                                {

                                    double vDispositivo = Convert.ToDouble(fcn_dat_elet(inst.Id, true, v, 0, "", ""));
                                    int ip = Convert.ToInt32(fcn_dat_elet(inst.Id, true, np, 1, "", ""));
                                }
                                // The placed device joins the circuit's element list. With a null
                                // list, it becomes the only member of the circuit.
                                if (lcnx_cir == null)
                                { lcnx_cir = new List<ElementId>(); }
                                lcnx_cir.Add(inst.Id);
                            }
                        }
                        // The circuit transaction commits even when there is no list, in which
                        // case scir_01 stays null.
                        using (Transaction t3 = new Transaction(document))
                        {
                            t3.Start("create circuit");
                            if (lcnx_cir != null)
                            {
                                scir_01 = ElectricalSystem.Create(document, lcnx_cir, ElectricalSystemType.PowerCircuit);
                            }
                            t3.Commit();
                        }
                    }
                    catch (Exception)
                    { }

                    // A simple circuit is returned as it is: no panel is assigned and the placed
                    // device is kept.
                    if (bCircuitoSimples)
                    { return scir_01; }
                    // Panel assignment runs only for a created circuit and a panel that is a
                    // FamilyInstance; the other cases only add an alert to lmsg.
                    if (scir_01 != null)
                    {
                        if (qd != null)
                        {
                            FamilyInstance fam_qd = qd as FamilyInstance;
                            if (fam_qd != null)
                            {
                                try
                                {
                                    using (Transaction t5 = new Transaction(document))
                                    {
                                        t5.Start("Select Panel");
                                        // A panel that does not fit makes this throw. The method
                                        // then deletes the circuit and the temporary device and
                                        // returns null.
                                        scir_01.SelectPanel(fam_qd);
                                        t5.Commit();
                                    }

                                }
                                catch
                                {
                                    // Both the circuit and the placed device are removed in one
                                    // transaction, so a rejected panel leaves no trace in the
                                    // model.
                                    using (Transaction t6 = new Transaction(document))
                                    {
                                        t6.Start("delete circuit");
                                        document.Delete(scir_01.Id);
                                        if (newDevice != null && newDevice.IsValidObject) { document.Delete(newDevice.Id); }
                                        t6.Commit();
                                    }
                                    return null;
                                }
                            }
                            else
                            { alert("Error", "Circuito " + scir + " não foi atribuído ao quadro", lmsg); }
                        }
                        else
                        { alert("Error", "Circuito " + scir + " [quadro inexistente]", lmsg); }
                    }
                    else
                    { alert("Error", "Falha ao criar o circuito " + scir, lmsg); }

                    // Outside simple mode, the placed device is deleted after every panel outcome
                    // except the rejection above, including when circuit creation failed.
                    if (newDevice != null)
                    {
                        Autodesk.Revit.DB.Element ele_apagar = document.GetElement(newDevice.Id);
                        using (Transaction t4 = new Transaction(document))
                        {
                            t4.Start("delete symbol");
                            document.Delete(ele_apagar.Id);
                            t4.Commit();
                        }
                    }
                }
            }
            else
            { alert("alerta", "Não foi possível criar o Circuito\n" + scir, lmsg); }

            // Holds the circuit that was assigned or attempted, or null when creation failed or
            // the first check did not pass.
            return scir_01;
        }

        /// <summary>
        /// Loads the fitting families named in lCnxTub and returns the cable tray type called sfam.
        /// Entry 0 says whether the tray types have fittings, and each later entry holds a
        /// five-character code at positions 1 to 5 followed by "family:type" from position 7. With
        /// tx the caller's open transaction is used; with a null tx the method opens and commits
        /// its own.
        /// </summary>
        public static CableTrayType create_type_dut(string sfam, string sdia, double ndia, double idia, double edia, Transaction tx, List<string> lCnxTub)
        {

            // The document comes from the static PIC_V.V.Doc reference, not from a parameter.
            Autodesk.Revit.DB.Document document = PIC_V.V.Doc.Document;
            // A null list returns before any transaction is started.
            if (lCnxTub == null)
            {
                return null;
            }
            Family famd = null, fami = null, fame = null, famit = null, fameu = null, famcruz = null, famc_v_i = null, famtrans = null, famunion = null;
            string nTypeC = "", nTypeI = "", nTypeE = "", nTypeU = "", nTypeD = "", nTypeC_V_I = "", nTypeC_V_E = "", symbTrans = "", symbUnion = "";

            // Remembers whether this method owns the transaction, because it is committed and
            // reopened below only in that case.
            bool vl_tx_null = tx == null;
            if (vl_tx_null)
            {
                tx = new Transaction(document);
                tx.Start("parameter");
            }

            bool bwfit = true;
            // Characters 4 and 5 of entry 0 equal to "_F" select tray types without fittings; any
            // other value selects types with fittings. Entry 0 must be at least six characters
            // long, or Substring throws.
            if (lCnxTub[0].Substring(4, 2) == "_F") { bwfit = false; }
            List<string> lfam_to_load = new List<string>();

            // Index 0 is skipped because it holds the fitting flag. Every later entry must be at
            // least six characters long for Substring(1, 5).
            for (int i1 = 1; i1 < lCnxTub.Count; i1++)
            {
                if (lCnxTub[i1].Substring(1, 5) == "C_HOR" || lCnxTub[i1].Substring(1, 5) == "C_V_I" || lCnxTub[i1].Substring(1, 5) == "C_V_E" || lCnxTub[i1].Substring(1, 5) == "TE__H" || lCnxTub[i1].Substring(1, 5) == "TE__U" || lCnxTub[i1].Substring(1, 5) == "TE__D" || lCnxTub[i1].Substring(1, 5) == "CRUZE" || lCnxTub[i1].Substring(1, 5) == "TRANS" || lCnxTub[i1].Substring(1, 5) == "UNION")
                {
                    // For an entry "xC_HOR:famA:typeB", Substring(7) is "famA:typeB", and split on
                    // ':' it gives the family famA and the type typeB.
                    List<string> ltyp = str_to_list(lCnxTub[i1].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1) { lfam_to_load.Add(ltyp[0]); }
                }
            }
            // All named families are loaded in one call first; the loop below then calls
            // fcn_load_family again per entry to get each Family object.
            if (lfam_to_load.Count > 0)
            { fcn_load_family(lfam_to_load, false, false, tx, false); }


            // Each code fills one family and type-name pair. A code that appears more than once
            // keeps the values of its last entry, and a code that doesn't appear leaves its family
            // null.
            for (int i2 = 1; i2 < lCnxTub.Count; i2++)
            {
                if (lCnxTub[i2].Substring(1, 5) == "C_HOR")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        famd = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeC = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "C_V_I")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        fami = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeC_V_I = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "C_V_E")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        fame = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeC_V_E = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "TE__H")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        famit = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeI = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "TE__U")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        fameu = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeE = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "TE__D")
                {
                    // TE__D fills famc_v_i and nTypeU, which are used below for the down tee
                    // parameter.
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        famc_v_i = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeU = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "CRUZE")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        famcruz = fcn_load_family(ltyp[0], true, true, tx);
                        nTypeD = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "TRANS")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        famtrans = fcn_load_family(ltyp[0], true, true, tx);
                        symbTrans = ltyp[1];
                    }
                }
                else if (lCnxTub[i2].Substring(1, 5) == "UNION")
                {
                    List<string> ltyp = str_to_list(lCnxTub[i2].Substring(7), ":");
                    if (ltyp != null && ltyp.Count > 1)
                    {
                        famunion = fcn_load_family(ltyp[0], true, true, tx);
                        symbUnion = ltyp[1];
                    }
                }
            }

            // The owned transaction is committed here, so each parameter change below needs its
            // own transaction.
            if (vl_tx_null)
            { tx.Commit(); }
            FilteredElementCollector ful = new FilteredElementCollector(document);
            ICollection<Autodesk.Revit.DB.Element> elis = ful.OfClass(typeof(CableTrayType)).ToElements();
            CableTrayType ct1 = null;


            // The search runs through all types without stopping, so with several types named sfam
            // the last one is kept.
            foreach (Autodesk.Revit.DB.Element e in elis)
            {
                CableTrayType type = null;
                if (e != null)
                {
                    type = e as CableTrayType;
                }
                if (e != null && type != null && type.Name == sfam)
                { ct1 = e as CableTrayType; }
            }

            // Only when no type is named sfam are the existing types with the matching fitting
            // setting updated, and ct1 stays null in that case.
            if (ct1 == null)
            {
                foreach (Autodesk.Revit.DB.Element e in elis)
                {
                    CableTrayType type = null;
                    if (e != null)
                    {
                        type = e as CableTrayType;
                    }

                    // Types whose IsWithFitting differs from bwfit are left untouched.
                    if (e != null && type != null && type.IsWithFitting == bwfit)
                    {
                        ParameterSetIterator param_list = type.Parameters.ForwardIterator();
                        while (param_list.MoveNext())
                        {
                            Autodesk.Revit.DB.Parameter pr1 = param_list.Current as Autodesk.Revit.DB.Parameter;
                            if (pr1 != null)
                            {
                                Family faml = null;
                                string sTypeT2 = "";
                                InternalDefinition id1 = pr1.Definition as InternalDefinition;
                                // Each fitting parameter maps to one code: horizontal bend C_HOR,
                                // inside vertical bend C_V_I, outside vertical bend C_V_E, tee
                                // TE__H, up tee TE__U, down tee TE__D, cross CRUZE, transition
                                // TRANS and union UNION.
                                if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_HORIZONTAL_BEND_PARAM))
                                {

                                    // A parameter is filled only when its current value doesn't
                                    // resolve to an element, so fittings that are already set are
                                    // kept.
                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = famd;
                                        sTypeT2 = nTypeC;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLE_TRAY_INSIDE_VERTICAL_BEND_TYPE_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = fami;
                                        sTypeT2 = nTypeC_V_I;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLE_TRAY_OUTSIDE_VERTICAL_BEND_TYPE_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = fame;
                                        sTypeT2 = nTypeC_V_E;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_TEE_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = famit;
                                        sTypeT2 = nTypeI;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLE_TRAY_UP_TEE_TYPE_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = fameu;
                                        sTypeT2 = nTypeE;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLE_TRAY_DOWN_TEE_TYPE_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = famc_v_i;
                                        sTypeT2 = nTypeU;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_CROSS_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = famcruz;
                                        sTypeT2 = nTypeD;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_TRANSITION_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = famtrans;
                                        sTypeT2 = symbTrans;
                                    }
                                }
                                else if (id1.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_UNION_PARAM))
                                {

                                    if (type.Document.GetElement(pr1.AsElementId()) == null)
                                    {
                                        faml = famunion;
                                        sTypeT2 = symbUnion;
                                    }
                                }

                                // faml is null when the parameter already has a fitting or its
                                // code was not in lCnxTub, and then the parameter is skipped.
                                if (faml != null)
                                {
                                    FamilySymbol fs = null;

                                    // The last type in the family with the requested name is used.
                                    foreach (ElementId id in faml.GetFamilySymbolIds())
                                    {
                                        FamilySymbol fs1 = document.GetElement(id) as FamilySymbol;
                                        if (fs1 != null)
                                        {
                                            if (fs1.Name == sTypeT2) { fs = fs1; }
                                        }
                                    }
                                    // With an owned transaction, each parameter change gets a
                                    // fresh transaction that is committed right away; with the
                                    // caller's transaction, the change stays inside it.
                                    if (vl_tx_null)
                                    {
                                        tx = new Transaction(document);
                                        tx.Start("parameter");
                                    }
                                    // When no type has the requested name, the parameter keeps its
                                    // empty value.
                                    if (fs != null) { pr1.Set(fs.Id); }
                                    if (vl_tx_null)
                                    { tx.Commit(); }
                                }
                            }
                        }
                    }
                }
            }
            // Only the type named sfam is returned; updating other types never changes the result.
            return ct1;
        }
    }
}
