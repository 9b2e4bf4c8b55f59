// Stand-in for Revit's API: a group of transactions, kept (Assimilate, Commit) or undone together (RollBack).
using System;

namespace Autodesk.Revit.DB
{
    public class TransactionGroup : IDisposable
    {
        private readonly Document m_doc;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;
        private int m_mark;

        public TransactionGroup(Document document) : this(document, "") { }
        public TransactionGroup(Document document, string name) { m_doc = document; }

        public TransactionStatus GetStatus() => m_status;
        public bool HasStarted() => m_status != TransactionStatus.Uninitialized;
        public bool HasEnded() => m_status == TransactionStatus.Committed || m_status == TransactionStatus.RolledBack;

        public TransactionStatus Start()
        {
            m_mark = m_doc.UndoLog.Count;
            m_doc.OpenGroups++;
            return m_status = TransactionStatus.Started;
        }

        public TransactionStatus Assimilate() => Commit();

        public TransactionStatus Commit()
        {
            if (--m_doc.OpenGroups == 0) m_doc.UndoLog.Clear();
            return m_status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            m_doc.UndoTo(m_mark);
            m_doc.OpenGroups--;
            return m_status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }
}
