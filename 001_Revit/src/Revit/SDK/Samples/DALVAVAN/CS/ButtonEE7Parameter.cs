/*
 * Runs a Revit external-event action chosen by the shared index V.idx_myEE7ActionParameter. Mode 1
 * writes a string into the "Herstellungskommentar" parameter of V.e1_g. Mode 2 hands off to
 * E_.Execute. Mode 3 deletes the elements found from V.selectionInsTubM, or from one pick if that
 * selection yields nothing. Callers must fill the matching V fields before raising the event,
 * since Execute takes no other input.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;



#endregion

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    [Transaction(TransactionMode.Manual)]
    public class ButtonEE7Parameter : IExternalEventHandler
    {
        public void Execute(UIApplication uiapp)
        {


            // Defaults to the active document; mode 1 may switch to the target element's own
            // document.
            Document doc = uiapp.ActiveUIDocument.Document;
            

            if (V.idx_myEE7ActionParameter == 1)
            {
                if (V.e1_g != null && V.e1_g.IsValidObject)
                {
                    // The transaction must be opened on the document that owns V.e1_g, which need
                    // not be the active one.
                    doc = V.e1_g.Document;
                }
                try
                {
                    // If anything inside throws, the transaction is disposed without Commit, so
                    // its changes are rolled back before the dialog appears.
                    using (Transaction trans1 = new Transaction(doc, "PIC_SetOrders"))
                    {
                        trans1.Start();
                        resBuf rb1 = new resBuf();
                        rb1.v_type = 3;
                        // A missing string is computed once and stored back in V.str_g, so later
                        // runs reuse it.
                        if (V.str_g == null)
                        {
                            V.str_g = PIC_V.Z.pz1_strgetCountForNewOrders();
                        }
                        rb1.v3_s = V.str_g;
                        PIC.fcn_parameter_add(V.e1_g.Id, "Herstellungskommentar", rb1, true);
                        trans1.Commit();
                    }

                }
                catch (Exception ex)
                {
                    TaskDialog.Show("Error", "Error in SetOrders_" + Environment.NewLine + Environment.NewLine + ex.Message);
                }


                return;
            }
            else if (V.idx_myEE7ActionParameter == 2)
            {
                E_.Execute();
                return;
            }
            else if (V.idx_myEE7ActionParameter == 3)
            {

                Selection sel1 = V.selectionInsTubM;
                // Stays true unless at least one selected id yields a non-empty list from
                // FindAllParentsOrSelf.
                bool selectionemtpy = true;
                List<ElementId> elIdsTmp = new List<ElementId>();
                if (sel1.GetElementIds().Count > 0)
                {
                    foreach (var eId in sel1.GetElementIds())
                    {
                        // Each selected id is replaced by the element list FindAllParentsOrSelf
                        // returns, and those ids are what get deleted.
                        List<Element> el1Tmp1 = XYZCmds.FindAllParentsOrSelf(doc.GetElement(eId), isInterActive: false);
                        if (el1Tmp1 != null && el1Tmp1.Count > 0)
                        {
                            selectionemtpy = false;
                            foreach (var el1 in el1Tmp1)
                            {
                                elIdsTmp.Add(el1.Id);
                            }

                        }
                    }
                }
                // The interactive pick is only a fallback for when the stored selection produced
                // no elements.
                if (selectionemtpy)
                {
                    ISelectionFilter tube_Selection_Filter1 = new tub_SelFilter();
                    Reference progRefTmp1 = null;
                    // PickObject throws when the user cancels; the empty catch leaves elIdsTmp
                    // empty, so nothing is deleted.
                    try
                    {
                        progRefTmp1 = sel1.PickObject(ObjectType.Element, tube_Selection_Filter1, V.str_SelFilterTextTUB_M_Konstruktion);
                        List<Element> el1Tmp1 = XYZCmds.FindAllParentsOrSelf(doc.GetElement(progRefTmp1), isInterActive: false);
                        if (el1Tmp1 != null && el1Tmp1.Count > 0)
                        {
                            foreach (var el1 in el1Tmp1)
                            {
                                elIdsTmp.Add(el1.Id);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (elIdsTmp.Count > 0)
                {
                    try
                    {
                        using (Transaction trans1 = new Transaction(doc, "PIC_deleteElements"))
                        {
                            trans1.Start();
                            doc.Delete(elIdsTmp);
                            trans1.Commit();
                        }
                    }
                    catch { }
                }

                return;
            }
        }

        public string GetName()
        {
            // Appending the current time makes the returned name differ from call to call.
            return "RevitSDK_" + DateTime.Now.ToString();
        }

    }
}
