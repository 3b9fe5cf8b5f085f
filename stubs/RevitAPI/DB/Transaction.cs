// Stand-in of the host API's Transaction. Commit runs rounds of failure processing as the host
// does: the preprocessor sees the posted failures; on Continue warnings are dismissed and each
// error gets its default resolution attempted, which clears it unless it persists.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Revit also has Uninitialized, Pending, Error and Proceed.
    /// </summary>
    public enum TransactionStatus { Started, RolledBack, Committed }

    public class Transaction
    {
        private const int MaxFailureProcessingRounds = 10;
        private readonly Document _document;
        private readonly string _name;
        private FailureHandlingOptions _options = new FailureHandlingOptions();

        public Transaction(Document document, string name)
        {
            _document = document;
            _name = name;
        }

        internal List<FailureMessage> Failures { get; } = new List<FailureMessage>();

        public string GetName() => _name;

        public FailureHandlingOptions GetFailureHandlingOptions() => _options;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { _options = options; }

        public TransactionStatus Start()
        {
            if (_document.OpenTransaction != null)
                throw new InvalidOperationException("Another transaction is open in this document.");
            _document.OpenTransaction = this;
            Failures.Clear();
            return TransactionStatus.Started;
        }

        /// <summary>
        /// Revit throws when committing a transaction that was not started; this stub commits
        /// regardless.
        /// </summary>
        public TransactionStatus Commit()
        {
            for (int round = 0; Failures.Count > 0; round++)
            {
                if (round == MaxFailureProcessingRounds)
                    return RollBack();
                var result = _options.Preprocessor?.PreprocessFailures(new FailuresAccessor(this)) ?? FailureProcessingResult.Continue;
                if (result == FailureProcessingResult.ProceedWithRollBack)
                    return RollBack();
                Failures.RemoveAll(f => f.Severity != FailureSeverity.Error);
                foreach (var error in Failures.ToList())
                {
                    error.AttemptedResolutions.Add(FailureResolutionType.Default);
                    if (!error.PersistsAfterResolution)
                        Failures.Remove(error);
                }
            }
            _document.OpenTransaction = null;
            return TransactionStatus.Committed;
        }

        /// <summary>
        /// Revit exposes RollBack publicly; here only Commit reaches it.
        /// </summary>
        private TransactionStatus RollBack()
        {
            Failures.Clear();
            _document.OpenTransaction = null;
            return TransactionStatus.RolledBack;
        }
    }
}
