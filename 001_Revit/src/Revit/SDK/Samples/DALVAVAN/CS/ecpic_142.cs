/*
 * Revit external command that stores the active UI document, the application and the UI
 * application in V, then calls A.B.a with 10. When no document is open, it shows a task dialog and
 * returns Succeeded without calling A.B.a.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using A;
using asa;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_142 : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument Doc;
            UIApplication uiapp;
            Application app;
            #region OBTER_DADOS_REVIT
            Doc = commandData.Application.ActiveUIDocument;
            // V.Doc is set before the null check, so it is left null when there is no active
            // document.
            V.Doc = Doc;
            if (Doc == null)
            {
                TaskDialog.Show(auj.ak(), auj.jM());
                return Result.Succeeded;
            }
            app = commandData.Application.Application;
            uiapp = commandData.Application;
            V.App = app;
            V.UiApp = uiapp;
            #endregion

            A.B.a(10);
            return Result.Succeeded;
        }
    }
}
