// Stand-in for Revit's API: SubTransaction, a step inside an open transaction, keeping its status.
using System;

namespace Autodesk.Revit.DB
{
    public class SubTransaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status = TransactionStatus.Uninitialized;

        public SubTransaction(Document document)
        {
            _document = document;
        }

        public TransactionStatus Start()
        {
            if (!_document.IsModifiable) throw new Exceptions.InvalidOperationException("The document has no open transaction.");
            return _status = TransactionStatus.Started;
        }

        /// <summary>
        /// Commits even when never started; Revit throws unless the subtransaction has started.
        /// </summary>
        public TransactionStatus Commit() => _status = TransactionStatus.Committed;

        public TransactionStatus RollBack() => _status = TransactionStatus.RolledBack;

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
        }
    }
}
