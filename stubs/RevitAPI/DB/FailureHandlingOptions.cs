// Stand-in for Revit's API: how a transaction handles the failures (warnings, errors) that its changes raise.
// The stand-in raises none, so the preprocessor is kept and never called.
namespace Autodesk.Revit.DB
{
    public class FailureHandlingOptions
    {
        internal IFailuresPreprocessor Preprocessor { get; private set; }

        public void SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) => Preprocessor = preprocessor;
    }
}
