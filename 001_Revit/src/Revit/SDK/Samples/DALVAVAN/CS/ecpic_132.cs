namespace Revit.SDK.Samples.DALVAVAN.CS
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Implements the Revit add-in interface IExternalCommand
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class ecpic_132 : IExternalCommand
    {
        /// <summary>
        /// Implement this method as an external command for Revit.
        /// </summary>
        /// <param name="commandData">An object that is passed to the external application 
        /// which contains data related to the command, 
        /// such as the application object and active view.</param>
        /// <param name="message">A message that can be set by the external application 
        /// which will be displayed if a failure or cancellation is returned by 
        /// the external application.</param>
        /// <param name="elements">A set of elements to which the external application 
        /// can add elements that are to be highlighted in case of failure or cancellation.</param>
        /// <returns>Return the status of the external command. 
        /// A result of Succeeded means that the API external method functioned as expected. 
        /// Cancelled can be used to signify that the user cancelled the external operation 
        /// at some point. Failure should be returned if the application is unable to proceed with 
        /// the operation.</returns>
        public Result Execute(
      ExternalCommandData commandData,
      ref string message,
      ElementSet elements)
        {
            // This repeats the same guard: the active document goes into shared state and is
            // tested for null before any tool can run.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            // ne neu ko mo dc file
            if (PIC_V.V.Doc == null)
            {
                // So this is how to show messageboxes in Revit
                TaskDialog.Show(asa.auj.ak(), asa.auj.jM());
                // The notice ends the command with Succeeded, so Revit adds no dialog of its own.
                return Result.Succeeded;
            }
            // The application handles are stored only once a document is confirmed open.
            PIC_V.V.App = commandData.Application.Application;
            // Revit UIApplication, nen gan UIApped
            PIC_V.V.UiApp = commandData.Application;
            // A.B.I uses the same shared fields, so it must stay after all three assignments.
            A.B.I();
            return Result.Succeeded;
        }
    }
}
