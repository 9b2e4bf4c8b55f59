/*
 * Revit external command that stores the active UI document, the application and the UI
 * application in V, then calls a.A and acts on the integer it returns. A result of 1 calls A.B.a
 * with 5 and a result of 2 calls it with 3. Any other result does nothing. When no document is
 * open, it shows a task dialog and stops.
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
    public class ecpic_140 : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument Doc;
            UIApplication uiapp;
            Application app;
            #region OBTER_DADOS_REVIT
            Doc = commandData.Application.ActiveUIDocument;
            // V.Doc is assigned before the null check, so it holds null whenever no document is
            // active.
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
            // Result.Succeeded is returned for every outcome, including the early exit without a
            // document.
            int ddi = a.A(auj.ma(), auj.mB(), null, auj.mb(), auj.mC(), null, null);
            if (ddi == 1)
            {
                A.B.a(5);
            }
            else if (ddi == 2)
            {
                A.B.a(3);
            }
            return Result.Succeeded;
        }
    }
}
