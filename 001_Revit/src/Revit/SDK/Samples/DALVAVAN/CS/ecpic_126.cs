/*
 * Revit external command that stores the active UI document, application and UI application on
 * PIC_V.V and then calls A.B.A with true. With no open document it only shows a dialog, and it
 * returns Succeeded on both paths.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual), Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_126 : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            if (PIC_V.V.Doc == null)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.jM()); return Result.Succeeded;
            }
            // App and UiApp are set only after the document check passes.
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            A.B.A(true);
            return Result.Succeeded;
        }
    }
}
