// Stand-in for Revit's API: TransactionGroup, keeping its status.
using System;

namespace Autodesk.Revit.DB
{
    public class TransactionGroup : IDisposable
    {
        /// <summary>
        /// The document is ignored, so Start never checks it; Revit refuses to start a group while
        /// a transaction is open.
        /// </summary>
        public TransactionGroup(Document document, string name)
        {
            Name = name;
        }

        public string Name { get; }

        public TransactionStatus GetStatus() => Status;

        public bool HasStarted() => Status == TransactionStatus.Started;

        public TransactionStatus Start()
        {
            if (HasStarted()) throw new Exceptions.InvalidOperationException("The transaction group has already started.");
            return Status = TransactionStatus.Started;
        }

        public TransactionStatus Assimilate() => End(TransactionStatus.Committed);

        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        public void Dispose()
        {
            if (HasStarted()) RollBack();
        }

        private TransactionStatus Status { get; set; } = TransactionStatus.Uninitialized;

        private TransactionStatus End(TransactionStatus status)
        {
            if (!HasStarted()) throw new Exceptions.InvalidOperationException("The transaction group has not been started.");
            return Status = status;
        }
    }
}
