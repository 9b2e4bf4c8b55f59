/*
 * Revit external command that stores the active UI document, the application and the UI
 * application in the shared PIC_V.V fields and then calls A.B.c with false. When no document is
 * open, it shows a message and returns Succeeded without calling A.B.c.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using asa;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_147 : IExternalCommand
    {
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            if (PIC_V.V.Doc == null)
            {
                TaskDialog.Show(auj.ak(), auj.jM());
                return Result.Succeeded;
            }
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;
            // The argument false is the only difference from ecpic_144, which passes true here.
            A.B.c(false);
            return Result.Succeeded;
        }
    }
}
