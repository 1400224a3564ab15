// Stand-in for Revit's API: Transaction, keeping its status; a started transaction makes the document modifiable, and
// its commit runs the registered updaters that its changes trigger.
using System;

namespace Autodesk.Revit.DB
{
    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private FailureHandlingOptions _failureHandlingOptions = new FailureHandlingOptions();
        private int _firstFailure;

        public Transaction(Document document, string name)
        {
            _document = document;
            Name = name;
        }

        public string Name { get; }

        public TransactionStatus GetStatus() => Status;

        public bool HasStarted() => Status == TransactionStatus.Started;

        /// <summary>
        /// Another open transaction on the document is allowed here, as the count just grows; Revit
        /// refuses to start one inside another.
        /// </summary>
        public TransactionStatus Start()
        {
            if (HasStarted()) throw new Exceptions.InvalidOperationException("The transaction has already started.");
            _document.OpenTransactions++;
            _firstFailure = _document.PostedFailures.Count;
            return Status = TransactionStatus.Started;
        }

        // Revit runs the updaters whose triggers match what the transaction changed before the failures are processed.
        public TransactionStatus Commit()
        {
            if (HasStarted()) UpdaterRegistry.Run(_document);
            var result = _failureHandlingOptions.FailuresPreprocessor?.PreprocessFailures(new FailuresAccessor(_document, _firstFailure));
            return End(result == FailureProcessingResult.ProceedWithRollBack ? TransactionStatus.RolledBack : TransactionStatus.Committed);
        }

        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        public FailureHandlingOptions GetFailureHandlingOptions() => _failureHandlingOptions;

        public void SetFailureHandlingOptions(FailureHandlingOptions options) => _failureHandlingOptions = options;

        public void Dispose()
        {
            if (HasStarted()) RollBack();
        }

        private TransactionStatus Status { get; set; } = TransactionStatus.Uninitialized;

        private TransactionStatus End(TransactionStatus status)
        {
            if (!HasStarted()) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            _document.OpenTransactions--;
            _document.Changes.Clear();
            return Status = status;
        }
    }
}
