/*
 * Reads and writes electrical parameters on Revit elements and circuits, and walks chains of
 * connected conduits or cable trays through their connectors. fcn_dat_elet finds its target
 * parameter in stages: the element's Mark by exact name, then an optional electrical
 * sub-component, then a lookup by name or by parameter type through fcn_get_parameter_cjt, and
 * last a scan over the electrical parameter groups. It passes values in and out through a resBuf
 * whose v_type picks the field that carries them, and fcn_conv_unid_elet converts volts,
 * volt-amperes and watts to and from internal units. fcn_dat_qd does a plain get or set by name on
 * an ElectricalSystem and returns the value as text. get_conector_connected finds the connector
 * joined to a given one, and get_trecho_tub uses it to collect a run starting from one element and
 * to order it from end to end. Every write runs in its own Transaction on the document held in
 * PIC_V.V.Doc, and an exception from a write is caught so the search goes on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        // <summary>
        // fcn_dat_elet: Faz a operação de Set ou Get do parametro indicado
        // </summary>
        // <param name="e1">Elemento Alvo</param>
        // <param name="setar">Se é operação de Set</param>
        // <param name="rb1">ResBuff que contem o parâmetro para Set e receberá o valor para Get</param>
        // <param name="itip">-3 nenhum específico, 0 tensao, 1 nro polos, 2 potencia aparente, 3 potencia, -1 nome, -2 Componente como Multipolo OU -2001060 Equipment, -2001120 Fixture, -2008087 Lighting Device, 4 Rotation Angle, 5 Carga</param>
        // <param name="stip">Se itip = -1, este parâmetro deve ter o nome do parâmetro</param>
        // <param name="spfx">Prefixo do nome do parâmetro; pode ser "" indiferente</param>
        // <param name="ipfx">Se mais de um parâmetro com mesmo tipo, este parâmetro selecionará o 'ipfx+1'-ésimo parâmetro; pode ser '-1' indiferente</param>
        public static resBuf fcn_dat_elet(ElementId e1, bool setar, resBuf rb1, int itip, string stip = "", string spfx = "", int ipfx = -1) {
            // Every lookup and transaction below uses this shared document, so e1 has to be an id
            // from it.
            Document ELET_IN = PIC_V.V.Doc.Document;

            // A set call with no buffer carries no value to write, so the method returns before
            // the document is touched.
            if (rb1 == null & setar) {
                //gravar mas sem nada !
                return null;
            }
            // A get call with no buffer gets a new one typed as double (v_type 2) starting at 0,
            // so the result comes back in v2_d.
            if (rb1 == null) {
                rb1 = new resBuf(); rb1.v_type = 2; rb1.v2_d = 0;
            }
            // dy is the incoming value as a double, used by the set branches of the scan: v2_d for
            // type 2, v1_i converted for type 1, and 0 for string or id buffers. For example,
            // v_type 1 with v1_i = 3 gives dy = 3.0.
            double dy = 0;
            if (rb1.v_type == 2) {
                dy = rb1.v2_d;
            } else if (rb1.v_type == 1) {
                dy = System.Convert.ToDouble(rb1.v1_i);
            }

            // An id that no longer resolves to an element makes the whole call return null.
            Element elem = ELET_IN.GetElement(e1);
            if (elem == null) {
                //apagou !
                return null;
            }
            // fi1 stays null for elements that are not family instances, and the later steps then
            // read from elem itself.
            FamilyInstance fi1 = elem as FamilyInstance;
            if (fi1 == null & itip == -2 & ipfx > 0) {
                //nao é familia mas pede um multipolo (que é um componente)
                return null;
            }
            // tenta por nome
            if (itip == (-1) && ipfx < 0 && spfx == "" && stip != "") {
                // The by-name path only fires for a plain named request (itip -1, no prefix, no
                // index), and it acts on the element's Mark (DOOR_NUMBER) only when stip names it.
                // Otherwise, or if the element has no Mark, the search falls through to the general
                // lookups below.
                Parameter par = elem.get_Parameter(BuiltInParameter.DOOR_NUMBER);
                // The name check is an exact, case-sensitive string comparison with stip.
                if (par != null && par.Definition != null && par.Definition.Name == stip) {
                    //parâmetro Mark (Door Number)
                    if (setar) {
                        // The write has its own transaction. If it throws, the exception is
                        // swallowed and control continues to the general lookups below instead of
                        // returning.
                        try {
                            using (Transaction t = new Transaction(ELET_IN)) {
                                t.Start("change param");
                                if (rb1.v_type == 1) {
                                    par.Set(rb1.v1_i);
                                } else if (rb1.v_type == 2) {
                                    par.Set(rb1.v2_d);
                                } else if (rb1.v_type == 3) {
                                    par.Set(rb1.v3_s);
                                } else if (rb1.v_type == 4) {
                                    par.Set(rb1.v4_id);
                                }
                                t.Commit();
                            }
                            return rb1;
                        } catch (Exception) {
                        }
                    } else {
                        // Get
                        if (rb1.v_type == 1) {
                            // The raw stored value goes into the field that matches v_type. A
                            // v_type outside 1 to 4 returns nothing here, and the search
                            // continues.
                            rb1.v1_i = par.AsInteger();
                            return rb1;
                        } else if (rb1.v_type == 2) {
                            rb1.v2_d = par.AsDouble();
                            return rb1;
                        } else if (rb1.v_type == 3) {
                            rb1.v3_s = par.AsString();
                            return rb1;
                        } else if (rb1.v_type == 4) {
                            rb1.v4_id = par.AsElementId();
                            return rb1;
                        }
                    }
                }
            }
            // iel numbers the matching sub-components from 1, so ipfx = 1 selects the first one in
            // the three accepted categories.
            int iel = 0;
            // subelet is the element that the type lookups search. It stays elem unless a
            // sub-component is chosen below.
            Element subelet = elem;
            // Only a family instance asked for a component (itip -2) with a positive ipfx enters
            // the sub-component search.
            if (fi1 != null & itip == -2 & ipfx > 0) {
                //pede sub-elemento
                ICollection<ElementId> sub = fi1.GetSubComponentIds();
                iel = 1;
                foreach (ElementId sei in sub) {
                    Element sube1 = ELET_IN.GetElement(sei);
                    // Sub-components of any other category are skipped without advancing iel. For
                    // example, with sub-components [fixture, other, lighting device] and ipfx = 2,
                    // the fixture is number 1, the other one is ignored, and the lighting device
                    // matches as number 2.
                    if (sube1 != null) {
                        // The <param> note above calls these three categories Equipment, Fixture
                        // and Lighting Device.
                        if (sube1.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures) {
                            if (ipfx == iel) {
                                subelet = sube1;
                                fi1 = sube1 as FamilyInstance;
                                // Once a match is found, fi1 points at the sub-component and the
                                // prefix and index are cleared. The name lookup and the scan then
                                // read the sub-component's parameters with no prefix or index
                                // filtering. When nothing matches, fi1 and subelet still refer to
                                // the host.
                                ipfx = 0; spfx = "";
                                break;
                            } else {
                                ++iel;
                            }
                        } else if (sube1.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures) {
                            if (ipfx == iel) {
                                subelet = sube1;
                                fi1 = sube1 as FamilyInstance;
                                ipfx = 0; spfx = "";
                                break;
                            } else {
                                ++iel;
                            }
                        } else if (sube1.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices) {
                            if (ipfx == iel) {
                                subelet = sube1;
                                fi1 = sube1 as FamilyInstance;
                                ipfx = 0; spfx = "";
                                break;
                            } else {
                                ++iel;
                            }
                        }
                    }
                }
            }
            Parameter par1 = null;
            // For negative itip with a name, the lookup tries fi1 (the chosen sub-component or the
            // instance itself) first, then the host element.
            if (itip < 0 & stip != "") {
                if (fi1 != null) {
                    par1 = fi1.LookupParameter(stip);
                }
                if (par1 == null) {
                    par1 = elem.LookupParameter(stip);
                }
            }
            // If no parameter was found by name, a lookup by parameter type is tried on subelet
            // for itip 0, 1, 2, 3 and 5. itip 4 and negative values skip this step.
            if (par1 == null) {
                if (itip == 0) {
                    // tenta por tipo: tensao; se falhar, vai no manual
                    par1 = fcn_get_parameter_cjt(subelet, ParameterType.ElectricalPotential);
                }
                if (itip == 1) {
                    // tenta por tipo: numero polos; se falhar, vai no manual
                    par1 = fcn_get_parameter_cjt(subelet, ParameterType.NumberOfPoles);
                }
                if (itip == 2) {
                    // tenta por tipo: potencia aparente; se falhar, vai no manual
                    par1 = fcn_get_parameter_cjt(subelet, ParameterType.ElectricalApparentPower);
                }
                if (itip == 3) {
                    // tenta por tipo: potencia ativa; se falhar, vai no manual
                    par1 = fcn_get_parameter_cjt(subelet, ParameterType.ElectricalPower);
                }
                if (itip == 5) {
                    // tenta por tipo: LoadClassification; se falhar, vai no manual
                    par1 = fcn_get_parameter_cjt(subelet, ParameterType.LoadClassification);
                }
            }
            // A missing or read-only parameter falls through to the scan below. This applies to
            // gets as well, and the scan itself does accept read-only parameters for reading.
            if (par1 != null && !par1.IsReadOnly) {
                if (setar) {
                    // A double value for voltage, apparent power or power is taken as volts,
                    // volt-amperes or watts and converted, as in the scan below.
                    try {
                        using (Transaction t = new Transaction(ELET_IN)) {
                            t.Start("change param");
                            if (rb1.v_type == 1) {
                                par1.Set(rb1.v1_i);
                            } else if (rb1.v_type == 2) {
                                // Only double buffers go through fcn_conv_unid_elet. Integer,
                                // string and id values are written as they are.
                                par1.Set(fcn_conv_unid_elet(itip, rb1.v2_d, true));
                            } else if (rb1.v_type == 3) {
                                par1.Set(rb1.v3_s);
                            } else if (rb1.v_type == 4) {
                                par1.Set(rb1.v4_id);
                            }
                            t.Commit();
                        }
                        // A successful write returns at once. A thrown exception is swallowed and
                        // the scan below is tried instead.
                        return rb1;
                    } catch (Exception) {
                    }
                } else {
                    // Get Tensao
                    if (rb1.v_type == 1) {
                        rb1.v1_i = par1.AsInteger();
                        return rb1;
                    } else if (rb1.v_type == 2) {
                        // For itip 0, 2 or 3 the internal value is converted to volts,
                        // volt-amperes or watts. Any other itip returns the raw stored double.
                        rb1.v2_d = fcn_conv_unid_elet(itip, par1.AsDouble(), false);
                        return rb1;
                    } else if (rb1.v_type == 3) {
                        rb1.v3_s = par1.AsString();
                        return rb1;
                    } else if (rb1.v_type == 4) {
                        rb1.v4_id = par1.AsElementId();
                        return rb1;
                    }
                }
            }
            // Tenta no manual !
            ParameterSetIterator ite1 = null;
            // The scan reads the chosen sub-component when one was picked, otherwise the family
            // instance, otherwise the plain element.
            if (fi1 != null) {
                ite1 = fi1.Parameters.ForwardIterator();
            } else {
                ite1 = elem.Parameters.ForwardIterator();
            }
            if (ite1 != null) {
                // iw counts parameters of the requested kind skipped so far. The skip test checks
                // only the kind, not the prefix. So with spfx "A" and ipfx 1, the first parameter
                // of that kind is skipped whatever its name, and later ones must start with "A".
                // With spfx "" or ipfx -1 nothing is skipped.
                int iw = 0;
                while (ite1.MoveNext()) {
                    Parameter par = ite1.Current as Parameter;
                    if (par != null) {
                        // Type-based requests ignore parameters that have no value. Name-based
                        // requests (itip < 0) also consider empty ones.
                        if (par.HasValue || itip < 0) {
                            // A write needs a writable parameter. A read accepts read-only ones.
                            if (!par.IsReadOnly | !setar) {
                                InternalDefinition InternalDefinition1 = par.Definition as InternalDefinition;
                                // Only parameters in these five electrical groups take part. A
                                // matching name or type in any other group is ignored.
                                if (InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_ENGINEERING) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS)) {
                                    // ParameterType é ElectricalPotential
                                    if (itip == 0) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.ElectricalPotential)) {
                                            if (spfx != "" && iw < ipfx) {
                                                ++iw;
                                                continue;
                                            }
                                        }
                                    }
                                    if (itip == 0) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.ElectricalPotential)) {
                                            // The prefix test compares the first spfx.Length
                                            // characters of the name. Min keeps Substring in range
                                            // for shorter names, which then fail the test. For
                                            // example, the name "V" against spfx "Vn" compares "V"
                                            // with "Vn".
                                            if (spfx == "" || ((InternalDefinition1.Name.Substring(0, System.Math.Min(InternalDefinition1.Name.Length, spfx.Length))) == spfx)) {
                                                if (setar) {
                                                    // The write uses dy, not the buffer field, so an
                                                    // integer buffer also works. v2_d is updated to the
                                                    // value written.
                                                    rb1.v2_d = dy;
                                                    try {
                                                        using (Transaction t = new Transaction(ELET_IN)) {
                                                            t.Start("change voltage");
                                                            par.Set(UnitUtils.ConvertToInternalUnits(dy, UnitTypeId.Volts));
                                                            t.Commit();
                                                        }
                                                        return rb1;
                                                    } catch (Exception) {
                                                    }
                                                } else {
                                                    // A voltage of zero or below is passed over so that
                                                    // a later parameter of the same type can answer. If
                                                    // none does, rb1 returns unchanged at the end.
                                                    if (par.AsDouble() > 0) {
                                                        rb1.v2_d = UnitUtils.ConvertFromInternalUnits(par.AsDouble(), UnitTypeId.Volts);
                                                        return rb1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //ParameterType.NumberOfPoles OU indicado pelo SubElemento (parametro já vai estar na variavel "par")
                                    if (itip == 1) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.NumberOfPoles)) {
                                            if (spfx != "" && iw < ipfx) {
                                                ++iw;
                                                continue;
                                            }
                                        }
                                    }
                                    if (itip == 1) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.NumberOfPoles)) {
                                            if (spfx == "" || ((InternalDefinition1.Name.Substring(0, System.Math.Min(InternalDefinition1.Name.Length, spfx.Length))) == spfx)) {
                                                if (setar) {
                                                    rb1.v2_d = dy;
                                                    // Both conversions round to the nearest integer,
                                                    // with ties going to the even value. For example, dy
                                                    // = 2.5 stores 2 poles and dy = 3.5 stores 4.
                                                    rb1.v1_i = System.Convert.ToInt32(dy);
                                                    try {
                                                        using (Transaction t = new Transaction(ELET_IN)) {
                                                            t.Start("change num poles");
                                                            par.Set((int)(System.Math.Round(dy)));
                                                            t.Commit();
                                                        }
                                                        return rb1;
                                                    } catch (Exception) {
                                                    }
                                                } else {
                                                    // Only 1 to 3 poles are accepted as a reading. Other
                                                    // stored values are skipped and the scan moves on.
                                                    if (par.AsInteger() > 0 && par.AsInteger() <= 3) {
                                                        rb1.v2_d = par.AsInteger();
                                                        rb1.v1_i = par.AsInteger();
                                                        return rb1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (itip == 2) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.ElectricalApparentPower)) {
                                            if (spfx != "" && iw < ipfx) {
                                                ++iw;
                                                continue;
                                            }
                                        }
                                    }
                                    //ParameterType.electricalapperentpower OU indicado pelo SubElemento
                                    if (itip == 2) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.ElectricalApparentPower)) {
                                            if (spfx == "" || ((InternalDefinition1.Name.Substring(0, System.Math.Min(InternalDefinition1.Name.Length, spfx.Length))) == spfx)) {
                                                if (setar) {
                                                    rb1.v2_d = dy;
                                                    try {
                                                        using (Transaction t = new Transaction(ELET_IN)) {
                                                            t.Start("change Apparent Power");
                                                            // dy is taken as volt-amperes and converted to
                                                            // internal units before it is stored.
                                                            par.Set(UnitUtils.ConvertToInternalUnits(dy, UnitTypeId.VoltAmperes));
                                                            t.Commit();
                                                        }
                                                        return rb1;
                                                    } catch (Exception) {
                                                    }
                                                } else {
                                                    // As with voltage, a zero or negative apparent power
                                                    // is passed over in favour of a later parameter of
                                                    // this type.
                                                    if (par.AsDouble() > 0) {
                                                        rb1.v2_d = UnitUtils.ConvertFromInternalUnits(par.AsDouble(), UnitTypeId.VoltAmperes);
                                                        return rb1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //ParameterType.ElectricalPower OU indicado pelo SubElemento
                                    if (itip == 3) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.ElectricalPower)) {
                                            if (spfx != "" && iw < ipfx) {
                                                ++iw;
                                                continue;
                                            }
                                        }
                                    }
                                    if (itip == 3) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.ElectricalPower)) {
                                            if (spfx == "" || ((InternalDefinition1.Name.Substring(0, System.Math.Min(InternalDefinition1.Name.Length, spfx.Length))) == spfx)) {
                                                if (setar) {
                                                    rb1.v2_d = dy;
                                                    try {
                                                        using (Transaction t = new Transaction(ELET_IN)) {
                                                            t.Start("change Power");
                                                            // dy is taken as watts and converted to internal
                                                            // units before it is stored.
                                                            par.Set(UnitUtils.ConvertToInternalUnits(dy, UnitTypeId.Watts));
                                                            t.Commit();
                                                        }
                                                        return rb1;
                                                    } catch (Exception) {
                                                    }
                                                } else {
                                                    // The value read back is converted from internal
                                                    // units to watts. Non-positive values are skipped.
                                                    if (par.AsDouble() > 0) {
                                                        rb1.v2_d = UnitUtils.ConvertFromInternalUnits(par.AsDouble(), UnitTypeId.Watts);
                                                        return rb1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //se informou o nome, O PROCURA POR NOME
                                    if (itip < 0 || itip == 4) {
                                        // This name test uses Contains, a case-sensitive substring
                                        // match, unlike the exact match used earlier. itip 4 also
                                        // takes this path, so stip has to be given for it.
                                        if (stip != null && stip.Trim().Length > 0 && InternalDefinition1.Name.Contains(stip)) {
                                            if (spfx != "" && iw < ipfx) {
                                                ++iw;
                                                continue;
                                            }
                                        }
                                    }
                                    if (itip < 0 || itip == 4) {
                                        if (stip != null && stip.Trim().Length > 0 && InternalDefinition1.Name.Contains(stip)) {
                                            if (spfx == "" || ((InternalDefinition1.Name.Substring(0, System.Math.Min(InternalDefinition1.Name.Length, spfx.Length))) == spfx)) {
                                                // Values on this path are written and read without
                                                // unit conversion, so doubles are in internal units.
                                                if (setar) {
                                                    try {
                                                        using (Transaction t = new Transaction(ELET_IN)) {
                                                            t.Start("change param");
                                                            if (rb1.v_type == 1) {
                                                                par.Set(rb1.v1_i);
                                                            } else if (rb1.v_type == 2) {
                                                                par.Set(rb1.v2_d);
                                                            } else if (rb1.v_type == 3) {
                                                                par.Set(rb1.v3_s);
                                                            } else if (rb1.v_type == 4) {
                                                                par.Set(rb1.v4_id);
                                                            }
                                                            t.Commit();
                                                        }
                                                        return rb1;
                                                    } catch (Exception) {
                                                    }
                                                } else {
                                                    if (rb1.v_type == 1) {
                                                        rb1.v1_i = par.AsInteger();
                                                        return rb1;
                                                    } else if (rb1.v_type == 2) {
                                                        rb1.v2_d = par.AsDouble();
                                                        return rb1;
                                                    } else if (rb1.v_type == 3) {
                                                        rb1.v3_s = par.AsString();
                                                        return rb1;
                                                    } else if (rb1.v_type == 4) {
                                                        rb1.v4_id = par.AsElementId();
                                                        return rb1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (itip == 5) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.LoadClassification)) {
                                            if (spfx != "" && iw < ipfx) {
                                                ++iw;
                                                continue;
                                            }
                                        }
                                    }
                                    if (itip == 5) {
                                        if (InternalDefinition1.ParameterType.Equals(ParameterType.LoadClassification)) {
                                            if (spfx == "" || ((InternalDefinition1.Name.Substring(0, System.Math.Min(InternalDefinition1.Name.Length, spfx.Length))) == spfx)) {
                                                if (setar) {
                                                    // The load classification is set by name. v3_s must
                                                    // exactly equal the Name of an
                                                    // ElectricalLoadClassification in the document, and
                                                    // its id is what gets stored.
                                                    ElementId eid1 = null;
                                                    IEnumerable<Element> elements = new FilteredElementCollector(ELET_IN).OfClass(typeof(ElectricalLoadClassification)).ToElements();
                                                    if (elements != null) {
                                                        foreach (Element elem1 in elements) {
                                                            if (rb1.v3_s == elem1.Name) {
                                                                eid1 = elem1.Id;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // If no classification has that name, the call
                                                    // returns null at once without writing and without
                                                    // trying later parameters.
                                                    if (eid1 == null) {
                                                        return null;
                                                    }

                                                    try {
                                                        using (Transaction t = new Transaction(ELET_IN)) {
                                                            t.Start("change LoadClassification");
                                                            par.Set(eid1);
                                                            t.Commit();
                                                        }
                                                        return rb1;
                                                    } catch (Exception) {
                                                    }
                                                } else {
                                                    // The stored id is mapped back to a classification
                                                    // name. If no classification has that id, v3_s is
                                                    // left as "" and rb1 is still returned.
                                                    if (par.AsElementId() != null) {
                                                        rb1.v3_s = "";
                                                        IEnumerable<Element> elements = new FilteredElementCollector(ELET_IN).OfClass(typeof(ElectricalLoadClassification)).ToElements();
                                                        if (elements != null) {
                                                            foreach (Element elem1 in elements) {
                                                                if (elem1.Id.Equals(par.AsElementId())) {
                                                                    rb1.v3_s = elem1.Name;
                                                                }
                                                            }
                                                        }
                                                        return rb1;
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
            } else {
                return null;
            }
            // When no candidate answered, rb1 comes back with its incoming values. For a get with
            // a null buffer, that means v_type 2 with v2_d = 0.
            return rb1;
        }

        /// <summary>
        /// fcn_dat_qd: Faz a operação de Set ou Get do parametro indicado
        /// </summary>
        /// <param name="es">Elemento Alvo</param>
        /// <param name="setar">Se é operação de Set</param>
        /// <param name="stipval">"S" faz set/get de string, "D" faz set/get de double, "I" faz set/get de int</param>
        /// <param name="snew_val">Novo valor a ser setado ou com valor "vazio" busca no parâmetro o valor lido</param>
        /// <param name="inew_val">Novo valor a ser setado ou com valor zero busca no parâmetro o valor lido</param>
        /// <param name="dnew_val">Novo valor a ser setado ou com valor zero busca no parâmetro o valor lido</param>
        /// <param name="nome_param">Nome do parametro a ser lido ou alterado</param>
        /// <returns>valor do parametro</returns>
        public static string fcn_dat_qd(ElectricalSystem es, bool setar, string stipval, string snew_val, int inew_val, double dnew_val, string nome_param) {
            // The circuit's parameters are read or written in the same document that fcn_dat_elet
            // uses.
            Document ELET_IN = PIC_V.V.Doc.Document;

            // "" is returned both for a null circuit and when no parameter named nome_param passes
            // the filters.
            string sretorno = "";
            if (es == null) {
                return sretorno;
            }
            //PARAMETROS
            ParameterSetIterator ite1 = es.Parameters.ForwardIterator();
            // The loop never breaks. If several parameters share the name, each one is processed,
            // and the last one determines sretorno; on a set, each is written in its own
            // transaction.
            while (ite1.MoveNext()) {
                Parameter par = ite1.Current as Parameter;
                if (par != null) {
                    // A read needs a parameter that has a value. A write accepts empty ones.
                    if (par.HasValue | setar) {
                        if (!par.IsReadOnly | !setar) {
                            InternalDefinition InternalDefinition1 = par.Definition as InternalDefinition;
                            // A parameter qualifies if it is in one of the five electrical groups,
                            // or if its type is Number, Length or Integer whatever its group.
                            if (InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_ENGINEERING) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING) | InternalDefinition1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS)
                                | InternalDefinition1.ParameterType.Equals(ParameterType.Number) | InternalDefinition1.ParameterType.Equals(ParameterType.Length) | InternalDefinition1.ParameterType.Equals(ParameterType.Integer)) {
                                // The name must match nome_param exactly, case included.
                                if (InternalDefinition1.Name == nome_param) {
                                    if (setar) {
                                        try {
                                            using (Transaction t = new Transaction(ELET_IN)) {
                                                t.Start("change param");
                                                // stipval chooses both the Set overload and which
                                                // new value is used. Any other code commits an empty
                                                // transaction and leaves sretorno as "". Doubles are
                                                // stored as given, in internal units.
                                                if (stipval == "D") {
                                                    // The text comes from ToString, which formats with
                                                    // the current culture. For example, 2.5 may appear
                                                    // as "2,5".
                                                    sretorno = dnew_val.ToString();
                                                    par.Set(dnew_val);
                                                } else if (stipval == "I") {
                                                    sretorno = inew_val.ToString();
                                                    par.Set(inew_val);
                                                } else if (stipval == "S") {
                                                    sretorno = snew_val;
                                                    par.Set(snew_val);
                                                }
                                                t.Commit();
                                            }
                                        } catch (Exception) {
                                        }
                                    } else {
                                        if (stipval == "D") {
                                            // The raw internal value is turned into text with no
                                            // unit conversion, in the same culture-dependent
                                            // format as the set branch.
                                            sretorno = par.AsDouble().ToString();
                                        } else if (stipval == "I") {
                                            sretorno = par.AsInteger().ToString();
                                        } else if (stipval == "S") {
                                            sretorno = par.AsString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sretorno;
        }

        /// <summary>
        /// get_conector_at_point: Retorna conector de elemento que está em um ponto [Ainda nao implementado !!]
        /// </summary>
        /// <returns>Caso encontre, retorna "Connector"</returns>
        public static Connector get_conector_at_point(XYZ point, double prec) {
            Document ELET_IN = PIC_V.V.Doc.Document;

            // One point filter is shared by both collectors. It passes elements whose bounding box
            // contains the point, widened by Tolerance in internal length units.
            BoundingBoxContainsPointFilter filter = new BoundingBoxContainsPointFilter(point);
            FilteredElementCollector collector = new FilteredElementCollector(ELET_IN);
            collector.OfClass(typeof(Conduit));
            filter.Tolerance = 1; // 1 ft
            collector.WherePasses(filter);
            //tenta conduits
            foreach (Element elem in collector) {
                string s1 = elem.Name;
            }
            //tenta cabletrays
            FilteredElementCollector collector1 = new FilteredElementCollector(ELET_IN);
            collector1.OfClass(typeof(CableTray));
            filter.Tolerance = 1; // 1 ft
            collector1.WherePasses(filter);
            foreach (Element elem in collector1) {
                string s1 = elem.Name;
            }
            alert("alerta", "Função [PIC.get_conector_at_point] não implementada!", null);
            return null;
        }

        public static Connector get_conector_connected(Connector connector, bool in_same_element, bool is_equal_pt, double prec_negativa_para_auto) {
            // A negative precision selects the 10 mm default. A zero or positive value is used as
            // given for the point comparison.
            double dprec = prec_negativa_para_auto;
            if (dprec < 0) {
                dprec = mm_to_unit_int(10); // 10 mm
            }
            // AllRefs holds the connectors joined to this one. The first candidate that passes
            // every test is returned, in the order AllRefs gives.
            foreach (Connector sub in connector.AllRefs) {
                if (sub != null) {
                    if (sub.ConnectorType == ConnectorType.End || sub.ConnectorType == ConnectorType.Curve || sub.ConnectorType == ConnectorType.Physical) {
                        // The candidate must report the connection back to this connector and must
                        // belong to the cable tray and conduit domain.
                        if (sub.IsConnected && sub.IsConnectedTo(connector) && sub.Domain == Domain.DomainCableTrayConduit) {
                            // With in_same_element set, only a connector on the same owner
                            // qualifies. Otherwise the owner must differ, and when is_equal_pt is
                            // set the two origins must also pass equal_pt within dprec.
                            if ((in_same_element && connector.Owner.Id.Equals(sub.Owner.Id))
                               || (!in_same_element && !connector.Owner.Id.Equals(sub.Owner.Id) && (!is_equal_pt || equal_pt(connector.Origin, sub.Origin, dprec)))) {
                                return sub;
                            }
                        }
                    }
                }
            }
            return null;
        }

        // <summary>
        /// get_trecho_tub: Retorna trecho(ões) de eletrodutos conectados
        /// </summary>
        /// <param name="t1">Elemento inicial (primeiro)</param>
        /// <param name="so_hor">Sinalizador de apenas trechos horizontais</param>
        /// <param name="maior_trecho">Se há mais de um eletroduto, detecta apenas o que tiver o maior trecho (se houver empate no comprimento de trechos, será escolhido com base na ordem do passe)</param>
        /// <param name="ret_cnxs">Se 'true' encontra na primeira lista o primeiro e último; se 'false' não encontra e retorne os elementos que não tinham conexão nesses links</param>
        /// <returns>Caso encontrar, retorna "lista com eletrodutos do trecho"</returns>
        public static List<Element> get_trecho_tub(Element t1, bool so_hor, bool maior_trecho, bool ret_cnxs) {
            Document ELET_IN = PIC_V.V.Doc.Document;

            if (t1 == null) {
                return null;
            }
            // lret gathers every conduit or cable tray visited. lret_maior keeps those that pass
            // the horizontal and longest filters, and lpasse is the queue of ids still to visit.
            List<ElementId> lret = new List<ElementId>();
            List<ElementId> lret_maior = new List<ElementId>();
            List<ElementId> lpasse = new List<ElementId>();
            // cnt2_first and cnt2_last hold the first two connectors found on neighbours of
            // another kind. ccret_end holds the last open end seen, and dprec1 is the length of
            // the last segment kept in lret_maior.
            Connector cnt2_last = null;
            Connector cnt2_first = null;
            Connector ccret_end = null;
            double dprec1 = 0;

            lpasse.Add(t1.Id);
            // Taking ids from the front of lpasse makes this a breadth-first walk outward from t1.
            while (lpasse.Count > 0) {
                Element e1 = ELET_IN.GetElement(lpasse[0]);
                lpasse.RemoveAt(0);
                List<Connector> lcon1 = get_lconectores(e1, false, true);
                if (lcon1 != null && lcon1.Count > 0) {
                    // Only Conduit or CableTray objects, or elements in either of the two category
                    // ids, are recorded and expanded. If t1 itself is of another kind, nothing is
                    // collected and the method returns null.
                    if (e1.GetType() == typeof(Autodesk.Revit.DB.Electrical.Conduit) || e1.Category.Id.IntegerValue == (int)-2008128
                        || e1.GetType() == typeof(Autodesk.Revit.DB.Electrical.CableTray) || e1.Category.Id.IntegerValue == (int)-2008126) {
                        lret.Add(e1.Id);
                        // With so_hor, a segment qualifies only if it has exactly two connectors
                        // whose origins fail equal_pt and lie more than 10 mm apart. With
                        // maior_trecho, it must also be strictly longer than the segment currently
                        // kept. For example, lengths 3, 5, 5 keep the first 5, so a tie keeps the
                        // earlier element in visit order.
                        if ((!so_hor || (lcon1.Count == 2 && !equal_pt(lcon1[0].Origin, lcon1[1].Origin, (mm_to_unit_int(10)), true) && lcon1[0].Origin.DistanceTo(lcon1[1].Origin) > mm_to_unit_int(10))) && (!maior_trecho || lret_maior.Count == 0 || lcon1[0].Origin.DistanceTo(lcon1[1].Origin) > dprec1)) {
                            if (maior_trecho) {
                                lret_maior.Clear();
                            }
                            lret_maior.Add(e1.Id);
                            if (lcon1.Count > 1) {
                                dprec1 = lcon1[0].Origin.DistanceTo(lcon1[1].Origin);
                            }
                        }
                        // Each connector is classed three ways. An open end is remembered. A
                        // neighbour of another kind fills cnt2_first, then cnt2_last, and any
                        // further ones are ignored. A conduit or tray not yet visited is queued.
                        foreach (Connector cnt1 in lcon1) {
                            Connector conector1 = get_conector_connected(cnt1, false, true, -1);
                            if (conector1 == null || conector1.Owner == null || !conector1.Owner.IsValidObject) {
                                // ponta sem conexão
                                ccret_end = cnt1;
                            } else if (conector1.Owner.GetType() != typeof(Autodesk.Revit.DB.Electrical.Conduit) && conector1.Owner.Category.Id.IntegerValue != (int)-2008128
                                    && conector1.Owner.GetType() != typeof(Autodesk.Revit.DB.Electrical.CableTray) && conector1.Owner.Category.Id.IntegerValue != (int)-2008126) {
                                if (cnt2_first == null) {
                                    cnt2_first = conector1;
                                } else if (cnt2_last == null) {
                                    cnt2_last = conector1;
                                }
                            } else if (!lret.Contains(conector1.Owner.Id)) {
                                lpasse.Add(conector1.Owner.Id);
                            }
                        } // do for
                    }
                }
            }
            // If segments were visited but none passed the filters, the result is still null.
            if (lret_maior.Count == 0) {
                //não encontrou
                return null;
            }
            // If the run touched no other kind of element but has an open end, the walk starts
            // from the other connector of the segment that owns that open end. This works only
            // when that segment has exactly two connectors.
            if (cnt2_first == null & ccret_end != null) {
                //não encontrou por ter um trecho intermediario no fim ou começo
                //pega apenas o outro lado
                List<Connector> lcon1 = get_lconectores(ccret_end.Owner, false);
                if (lcon1 != null && lcon1.Count == 2) {
                    if (ccret_end.Id == lcon1[0].Id) {
                        cnt2_first = lcon1[1];
                    } else {
                        cnt2_first = lcon1[0];
                    }
                }
            }
            // With ret_cnxs false, no neighbour owners are returned. When every visited segment
            // qualified, this also sends the result through the unordered branch.
            if (!ret_cnxs) {
                //opçao é não retornar pontas
                cnt2_first = null;
                cnt2_last = null;
            }
            //ordena a partir do primeiro cnt2_first
            List<Element> lret1 = new List<Element>();
            // When the filters dropped some segments, the list has the qualifying ones first, a
            // null separator, then the rest. If any neighbours remain, another null and their
            // owners follow. For example, lret [A, B, C], lret_maior [B] and a neighbour F give
            // [B, null, A, C, null, F].
            if (lret.Count > lret_maior.Count) {
                //ordena colocando os de maior prioridade primeiro
                foreach (ElementId eid1 in lret_maior) {
                    lret1.Add(ELET_IN.GetElement(eid1));
                }
                lret1.Add(null);
                foreach (ElementId eid1 in lret) {
                    if (!lret_maior.Contains(eid1)) {
                        lret1.Add(ELET_IN.GetElement(eid1));
                    }
                }
                if (cnt2_first != null || cnt2_last != null) {
                    lret1.Add(null);
                    if (cnt2_first != null) {
                        lret1.Add(cnt2_first.Owner);
                    }
                    if (cnt2_last != null) {
                        lret1.Add(cnt2_last.Owner);
                    }
                }
                return lret1; // termina função
            } else {
                // When every visited segment qualified and there is no starting connector, the
                // kept segments are returned in visit order.
                if (cnt2_first == null) {
                    //só tem um trecho, e não tem conector do final
                    //adiciona e termina função !
                    foreach (ElementId eid1 in lret_maior) {
                        lret1.Add(ELET_IN.GetElement(eid1));
                    }
                    return lret1; // termina função
                } else {
                    // The ordered walk starts from the owner of cnt2_first. It then follows each
                    // connection, stopping at a missing connection, an element already listed, or
                    // an element that is not in lret_maior. For a run F–A–B–L with F and L of
                    // another kind, this gives [F, A, B, L].
                    List<ElementId> lret2 = new List<ElementId>();
                    lret1.Add(cnt2_first.Owner);
                    lret2.Add(cnt2_first.Owner.Id);
                    while (cnt2_first != null) {
                        cnt2_first = get_conector_connected(cnt2_first, false, true, -1);
                        if (cnt2_first == null || cnt2_first.Owner == null || !cnt2_first.Owner.IsValidObject || lret2.Contains(cnt2_first.Owner.Id) || !lret_maior.Contains(cnt2_first.Owner.Id)) {
                            //elemento repetido por isso volta ou não foi eletroduto
                            cnt2_first = null;
                        } else {
                            lret1.Add(cnt2_first.Owner);
                            lret2.Add(cnt2_first.Owner.Id);
                            // segue pelo outro conector do mesmo trecho
                            List<Connector> lcon2 = get_lconectores(cnt2_first.Owner, false);
                            Connector cnx_outro = null;
                            if (lcon2 != null) {
                                foreach (Connector c2 in lcon2) {
                                    // The other connector is the first one whose Id differs from
                                    // the one just entered. On elements with more than two
                                    // connectors, only that one branch is followed.
                                    if (c2.Id != cnt2_first.Id) {
                                        cnx_outro = c2;
                                        break;
                                    }
                                }
                            }
                            cnt2_first = cnx_outro;
                        }
                    } //while
                    // Qualifying segments the walk did not reach are appended after the ordered
                    // part, and the far neighbour comes last.
                    foreach (ElementId eid1 in lret_maior) {
                        Element etub1 = ELET_IN.GetElement(eid1);
                        if (!lret2.Contains(eid1)) {
                            lret1.Add(etub1);
                            lret2.Add(eid1);
                        }
                    }
                    if (cnt2_last != null) {
                        lret1.Add(cnt2_last.Owner);
                    }
                    return lret1; // termina função
                }
            }
        }

        // <summary>
        /// get_lconectores: Retorna conectores do elemento
        /// </summary>
        /// <returns>Caso encontre conectores, retorna "Lista de Connector"</returns>
        public static List<Connector> get_lconectores(Element e1, bool livres) {
            // The two-argument form passes false as the third argument of the three-argument
            // overload.
            return get_lconectores(e1, livres, false);
        }

        // Converte tensao, potencia aparente e potencia entre unidades do usuario e internas.
        private static double fcn_conv_unid_elet(int itip, double dv, bool para_interno) {
            // Only itip 0, 2 and 3 have a unit. Any other itip, such as poles (1) or load
            // classification (5), returns dv unchanged in both directions.
            if (itip == 0) {
                return para_interno ? UnitUtils.ConvertToInternalUnits(dv, UnitTypeId.Volts) : UnitUtils.ConvertFromInternalUnits(dv, UnitTypeId.Volts);
            } else if (itip == 2) {
                return para_interno ? UnitUtils.ConvertToInternalUnits(dv, UnitTypeId.VoltAmperes) : UnitUtils.ConvertFromInternalUnits(dv, UnitTypeId.VoltAmperes);
            } else if (itip == 3) {
                return para_interno ? UnitUtils.ConvertToInternalUnits(dv, UnitTypeId.Watts) : UnitUtils.ConvertFromInternalUnits(dv, UnitTypeId.Watts);
            }
            return dv;
        }
    }
}
