// Stand-in for Revit's API: the application as an add-in sees it at startup.
namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        internal ControlledApplication(Application application) { Application = application; }
        internal Application Application { get; }
        public string SharedParametersFilename { get => Application.SharedParametersFilename; set => Application.SharedParametersFilename = value; }
    }
}
