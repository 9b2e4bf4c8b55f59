// Stand-in for Revit's API: the add-in's handler of the failures a transaction raises, and what it is handed.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public enum FailureProcessingResult { Continue, ProceedWithCommit, ProceedWithRollBack, WaitForUserInput }

    public enum FailureSeverity { None, Warning, Error, DocumentCorruption }

    public class FailureMessageAccessor
    {
        private readonly FailureSeverity m_severity;
        internal FailureMessageAccessor(FailureSeverity severity) { m_severity = severity; }
        public FailureSeverity GetSeverity() => m_severity;
    }

    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> m_messages;
        internal FailuresAccessor(List<FailureMessageAccessor> messages) { m_messages = messages; }
        public IList<FailureMessageAccessor> GetFailureMessages() => new List<FailureMessageAccessor>(m_messages);
        /// <summary>
        /// Any message is removed here; Revit throws unless the message is a warning.
        /// </summary>
        public void DeleteWarning(FailureMessageAccessor failure) => m_messages.Remove(failure);
    }
}
