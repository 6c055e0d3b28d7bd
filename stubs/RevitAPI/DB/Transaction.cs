// Revit stand-in (not Autodesk's code): transactions scoping changes; Commit runs the registered updaters, RollBack restores the document.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private readonly FailureHandlingOptions _options = new FailureHandlingOptions();

        public Transaction(Document document) : this(document, "Transaction") { }
        public Transaction(Document document, string name) { _document = document; Name = name; }

        public string Name { get; }

        public TransactionStatus Start()
        {
            _document.Begin(this);
            return _status = TransactionStatus.Started;
        }

        /// <summary>
        /// The name is ignored, so Name keeps the constructor's value. Revit's Start(string)
        /// renames the transaction.
        /// </summary>
        public TransactionStatus Start(string name) => Start();

        /// <summary>Runs the failures preprocessor over the failures posted in the transaction; rolling back undoes it.</summary>
        public TransactionStatus Commit()
        {
            if (_status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            var result = FailureProcessingResult.Continue;
            if (_options.Preprocessor != null && _document.PostedFailures.Count > 0)
                result = _options.Preprocessor.PreprocessFailures(new FailuresAccessor(Name, _document.PostedFailures));
            _document.PostedFailures.Clear();
            // Every result other than ProceedWithRollBack commits at once here. In Revit,
            // ProceedWithCommit runs failure processing again before the commit.
            if (result == FailureProcessingResult.ProceedWithRollBack) return RollBack();
            _document.End(true);
            return _status = TransactionStatus.Committed;
        }

        /// <summary>
        /// This stub doesn't check the status, so rolling back a transaction that was never started
        /// still ends the document's transaction. Revit throws in that case.
        /// </summary>
        public TransactionStatus RollBack()
        {
            _document.PostedFailures.Clear();
            _document.End(false);
            return _status = TransactionStatus.RolledBack;
        }

        public TransactionStatus GetStatus() => _status;
        public bool HasStarted() => _status == TransactionStatus.Started;
        public bool HasEnded() => _status == TransactionStatus.Committed || _status == TransactionStatus.RolledBack;
        public FailureHandlingOptions GetFailureHandlingOptions() => _options;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) => _options.Preprocessor = options.Preprocessor;

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
        }
    }

    public class FailureHandlingOptions
    {
        internal IFailuresPreprocessor Preprocessor { get; set; }
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { Preprocessor = preprocessor; return this; }
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public enum FailureProcessingResult { Continue, ProceedWithCommit, ProceedWithRollBack, WaitForUserInput }

    public enum FailureResolutionType { Invalid, Default, MoveElements, DeleteElements, SkipElements, UnlockConstraints, DetachElements, SetValue, SaveDocument, FixElements, CreateElements, QuitEditMode, ShowElements, Others }

    public class FailureDefinitionId : IEquatable<FailureDefinitionId>
    {
        public FailureDefinitionId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public bool Equals(FailureDefinitionId other) => other is not null && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as FailureDefinitionId);
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(FailureDefinitionId a, FailureDefinitionId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(FailureDefinitionId a, FailureDefinitionId b) => !(a == b);
    }

    public static class BuiltInFailures
    {
        public static class FamilyFailures
        {
            public static FailureDefinitionId CannotMakeTypeCB { get; } = new FailureDefinitionId(new Guid("6f1c5e4a-2d1b-4a53-9f3e-3c0d2b1a0001"));
        }

        public static class GeneralFailures
        {
            public static FailureDefinitionId DuplicateValue { get; } = new FailureDefinitionId(new Guid("6f1c5e4a-2d1b-4a53-9f3e-3c0d2b1a0002"));
        }
    }

    /// <summary>A failure posted to the document; each one may carry the resolutions already tried on it.</summary>
    public class FailureMessage
    {
        public FailureMessage(FailureDefinitionId id) { Id = id; }
        public FailureDefinitionId Id { get; }
        public List<FailureResolutionType> AttemptedResolutions { get; } = new List<FailureResolutionType>();
    }

    public class FailureMessageAccessor
    {
        private readonly FailureMessage _message;
        internal FailureMessageAccessor(FailureMessage message) { _message = message; }
        public FailureDefinitionId GetFailureDefinitionId() => _message.Id;
        internal IList<FailureResolutionType> Attempted => _message.AttemptedResolutions;
    }

    public class FailuresAccessor
    {
        private readonly string _transactionName;
        private readonly List<FailureMessageAccessor> _messages = new List<FailureMessageAccessor>();

        public FailuresAccessor(string transactionName, IEnumerable<FailureMessage> messages)
        {
            _transactionName = transactionName;
            foreach (var m in messages) _messages.Add(new FailureMessageAccessor(m));
        }

        public IList<FailureMessageAccessor> GetFailureMessages() => _messages;
        public string GetTransactionName() => _transactionName;
        public IList<FailureResolutionType> GetAttemptedResolutionTypes(FailureMessageAccessor failure) => failure.Attempted;
    }

    public partial class Document
    {
        internal List<FailureMessage> PostedFailures { get; } = new List<FailureMessage>();

        public FailureMessageKey PostFailure(FailureMessage failure)
        {
            PostedFailures.Add(failure);
            return new FailureMessageKey();
        }
    }

    public class FailureMessageKey
    {
    }
}
