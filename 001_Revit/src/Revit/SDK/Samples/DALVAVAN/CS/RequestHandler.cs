/*
 * Runs on Revit's side when the external event fires. Execute takes the pending request, maps it
 * to an action on door instances and applies it to the current selection inside a transaction
 * named after the request. ProcessFamilies narrows the selection to elements in the doors category
 * and runs the action on each inside one transaction, so a request commits as a whole or is rolled
 * back when an exception escapes before Commit and the transaction is disposed. Most helpers read
 * FacingFlipped and HandFlipped to reach a target state; Flip_Both toggles both flags
 * unconditionally. Whatever happens, the finally block asks ApplicationModeless to wake the form.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;



namespace Revit.SDK.Samples.DALVAVAN.CS
{

    public class RequestHandler : IExternalEventHandler
    {
        #region Request
        /// <summary>
        /// A shared value passed from the form to its external event handler ("this").
        /// </summary>
        public Request Request
        {
            get
            {
                return m_request;
            }
        }
        /// <summary>
        /// Created once per handler and exposed through the Request property, so the form and the
        /// handler use the same slot.
        /// </summary>
        private Request m_request = new Request();
        #endregion

        #region GetName
        /// <summary>
        /// An arbitrary identifying name providing traceability.
        /// </summary>
        public string GetName()
        {
            // Fixed name that Revit uses to identify this handler.
            return "External Event Sample";
        }
        #endregion

        #region Event Handler Execute

        public void Execute(UIApplication uiapp)
        {
            try
            {
                // Take also clears the slot; None or any id without a case here does nothing and
                // goes straight to the finally block.
                switch (Request.Take())
                {
                    case RequestId.Delete:
                        // Deleted instances are removed inside the same transaction, so an undo
                        // restores the whole batch.
                        ProcessFamilies(uiapp, "Delete",
                          fi => fi.Document.Delete(fi.Id));
                        break;
                    case RequestId.FlipLeftRight:
                        ProcessFamilies(uiapp, "Flip Left Right",
                          fi => fi.flipHand());
                        break;
                    case RequestId.FlipInOut:
                        ProcessFamilies(uiapp, "Flip In Out",
                          fi => fi.flipFacing());
                        break;
                    case RequestId.MakeLeft:
                        ProcessFamilies(uiapp, "Make Left",
                          Set_Flip_n_Hand); // we could also use an anonymous-delegate here
                        break;
                    case RequestId.MakeRight:
                        ProcessFamilies(uiapp, "Make Right",
                          Set_Flip_then_Hand);
                        break;
                    case RequestId.TurnOut:
                        ProcessFamilies(uiapp, "Turn Out",
                          Set_noFlip_n_noHand);
                        break;
                    case RequestId.TurnIn:
                        ProcessFamilies(uiapp, "Turn In",
                          Set_YesFlip_n_noHand);
                        break;
                    case RequestId.Rotate:
                        ProcessFamilies(uiapp, "Rotate",
                          Flip_Both);
                        break;
                }
            }
            finally
            {
                // at last - force the next dialog to be shown up after finishing
                // (no matter whether something changed or the operation failed):
                ApplicationModeless.Instance.WakeFormUp();
            }
        }

        private void ProcessFamilies(UIApplication application, string label,
          Action<FamilyInstance> action)
        {
            UIDocument uidoc = application.ActiveUIDocument;
            // No active document, no selection object or an empty selection each end the call
            // before a transaction is started, so nothing is recorded for undo.
            if (null == uidoc)
            {
                return;
            }

            if (null == uidoc.Selection)
            {
                return;
            }

            ICollection<ElementId> selectedElementIds = uidoc.Selection.GetElementIds();

            int cnt_aux = selectedElementIds.Count;

            if (cnt_aux <= 0)
            {
                return;
            }


            FilteredElementCollector selectedComponents = new FilteredElementCollector(uidoc.Document, selectedElementIds);
            // OfCategory keeps only door-category elements, so other selected elements are
            // ignored; if none are doors the list is empty and the transaction commits without
            // changes.
            ICollection<Element> els = selectedComponents.OfCategory(BuiltInCategory.OST_Doors).ToElements();

            if (els == null)
            {
                return;
            }


            using (Transaction t = new Transaction(uidoc.Document))
            {
                if (TransactionStatus.Started == t.Start(label))
                {

                    // All actions run before the single Commit, so the whole selection changes
                    // together as one undo step.
                    foreach (FamilyInstance fi in els)
                    {
                        action(fi);
                    }
                    t.Commit();
                }
            }
        }
        #region Helper Action methods
        /// <summary>
        /// Toggles both flags, so applying it twice returns a door to its starting state.
        /// </summary>
        private void Flip_Both(FamilyInstance fi)
        {
            fi.flipFacing();
            fi.flipHand();
        }
        /// <summary>
        /// Example: FacingFlipped true and HandFlipped false give XOR true, so hand is flipped and
        /// both become true; afterwards the two flags always match.
        /// </summary>
        private static void Set_Flip_n_Hand(FamilyInstance fi)
        {
            if (fi.FacingFlipped ^ fi.HandFlipped) // XOR
            {
                fi.flipHand();
            }
        }
        /// <summary>
        /// Flips hand only when the flags match, leaving them different; for example, both false
        /// gives XOR false, so HandFlipped becomes true.
        /// </summary>
        private void Set_Flip_then_Hand(FamilyInstance fi)
        {
            if (!(fi.FacingFlipped ^ fi.HandFlipped)) // XOR
            {
                fi.flipHand();
            }
        }
        /// <summary>
        /// Ensures FacingFlipped ends true and leaves hand untouched; repeating it changes nothing.
        /// </summary>
        private void Set_YesFlip_n_noHand(FamilyInstance fi)
        {
            if (!fi.FacingFlipped)
            {
                fi.flipFacing();
            }
        }
        /// <summary>
        /// Ensures FacingFlipped ends false; on a door that is not facing-flipped it changes
        /// nothing.
        /// </summary>
        private void Set_noFlip_n_noHand(FamilyInstance fi)
        {
            if (fi.FacingFlipped)
            {
                fi.flipFacing();
            }
        }
        #endregion // Helper Action methods
        #endregion // Event Handler Execute
    }
}
