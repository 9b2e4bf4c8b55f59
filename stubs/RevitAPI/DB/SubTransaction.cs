// Stand-in for Revit's API: a part of the open transaction that can be rolled back on its own.
using System;

namespace Autodesk.Revit.DB
{
    public class SubTransaction : IDisposable
    {
        private readonly Document m_doc;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;
        private int m_mark;

        public SubTransaction(Document document) { m_doc = document; }

        public TransactionStatus GetStatus() => m_status;
        public bool HasStarted() => m_status != TransactionStatus.Uninitialized;
        public bool HasEnded() => m_status == TransactionStatus.Committed || m_status == TransactionStatus.RolledBack;

        public TransactionStatus Start()
        {
            if (m_doc.OpenTransaction == null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            m_mark = m_doc.UndoLog.Count;
            return m_status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => m_status = TransactionStatus.Committed;

        public TransactionStatus RollBack()
        {
            m_doc.UndoTo(m_mark);
            return m_status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }
}
