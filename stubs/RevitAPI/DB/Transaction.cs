// Stand-in for Revit's API: a transaction. Only one is open per document; RollBack (or Dispose while open) undoes its changes.
using System;

namespace Autodesk.Revit.DB
{
    public class Transaction : IDisposable
    {
        private readonly Document m_doc;
        private TransactionStatus m_status = TransactionStatus.Uninitialized;
        private int m_mark;

        public Transaction(Document document) : this(document, "") { }
        /// <summary>
        /// The name is dropped here, whereas Revit keeps it as the transaction's name.
        /// </summary>
        public Transaction(Document document, string name) { m_doc = document; }

        public TransactionStatus GetStatus() => m_status;

        private FailureHandlingOptions m_failureOptions = new FailureHandlingOptions();
        public FailureHandlingOptions GetFailureHandlingOptions() => m_failureOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) => m_failureOptions = options;

        public TransactionStatus Start(string name) => Start();

        public TransactionStatus Start()
        {
            if (m_status == TransactionStatus.Started || m_doc.OpenTransaction != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A transaction is already open in this document.");
            m_mark = m_doc.UndoLog.Count;
            m_doc.OpenTransaction = this;
            return m_status = TransactionStatus.Started;
        }

        /// <summary>
        /// Commit runs no failure processing here, so the stored failure handling options have no
        /// effect; Revit handles failures on commit as these options set.
        /// </summary>
        public TransactionStatus Commit()
        {
            if (m_status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            m_doc.OpenTransaction = null;
            m_doc.UndoLog.Clear();
            return m_status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            if (m_status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            m_doc.UndoTo(m_mark);
            m_doc.OpenTransaction = null;
            return m_status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }
}
