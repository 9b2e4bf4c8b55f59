namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// The add-in's options at startup: ExternalApp.OnStartup hands itself in, and the started application is kept here.
    /// </summary>
    public static class ApplicationOptions
    {
        public static ExternalApp Application { get; private set; }

        public static void Initialize(ExternalApp application)
        {
            Application = application;
        }
    }
}
