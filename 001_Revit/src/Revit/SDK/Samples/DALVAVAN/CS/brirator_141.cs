/*
 * Revit external command that stores the active UI document, the application and the UI
 * application in the static fields of V, then calls A.B.a with 2. If no document is active, a
 * dialog is shown and Succeeded is returned without that call.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(JournalingMode.UsingCommandData)]

    public class brirator_141 : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            V.Doc = commandData.Application.ActiveUIDocument;
            if (V.Doc is null)
            {
                Autodesk.Revit.UI.TaskDialog.Show(asa.auj.ak(), asa.auj.jM());
                return Autodesk.Revit.UI.Result.Succeeded;
            }

            V.App = commandData.Application.Application;
            V.UiApp = commandData.Application;

            // Called only once all three V fields hold this call's values.
            A.B.a(2);

            return Autodesk.Revit.UI.Result.Succeeded;

        }
    }
}
