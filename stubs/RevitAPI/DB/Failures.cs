// Stand-in of the host API's failure handling: failures posted in a transaction and handed to
// an IFailuresPreprocessor when it commits.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Revit also has None and DocumentCorruption, which this stub lacks.
    /// </summary>
    public enum FailureSeverity { Warning, Error }

    public enum FailureResolutionType { Default }

    /// <summary>
    /// Revit also offers ProceedWithCommit and WaitForUserInput, which this stub lacks.
    /// </summary>
    public enum FailureProcessingResult { Continue, ProceedWithRollBack }

    public sealed class FailureDefinitionId : IEquatable<FailureDefinitionId>
    {
        internal FailureDefinitionId(Guid guid) { Guid = guid; }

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
            public static FailureDefinitionId CannotMakeTypeCB { get; } = new FailureDefinitionId(new Guid("5a1f3c2e-0b4d-4e61-9a0c-7f00c0a1b001"));
        }

        public static class GeneralFailures
        {
            public static FailureDefinitionId DuplicateValue { get; } = new FailureDefinitionId(new Guid("5a1f3c2e-0b4d-4e61-9a0c-7f00c0a1b002"));
        }
    }

    /// <summary>
    /// A failure posted in a transaction. An error whose resolution does not clear it
    /// (<see cref="PersistsAfterResolution"/>) comes back on the next round of failure processing.
    /// </summary>
    public class FailureMessage
    {
        /// <summary>
        /// In Revit the severity comes from the registered failure definition, not from a
        /// constructor argument.
        /// </summary>
        public FailureMessage(FailureDefinitionId id, FailureSeverity severity = FailureSeverity.Warning)
        {
            Id = id;
            Severity = severity;
        }

        public FailureDefinitionId Id { get; }
        public FailureSeverity Severity { get; }
        public bool PersistsAfterResolution { get; set; }
        internal List<FailureResolutionType> AttemptedResolutions { get; } = new List<FailureResolutionType>();
    }

    public class FailureMessageAccessor
    {
        internal FailureMessageAccessor(FailureMessage message) { Message = message; }

        internal FailureMessage Message { get; }

        public FailureDefinitionId GetFailureDefinitionId() => Message.Id;
    }

    /// <summary>
    /// Revit's accessor can also delete warnings and resolve failures; this one only lists them and
    /// their attempted resolutions.
    /// </summary>
    public class FailuresAccessor
    {
        private readonly Transaction _transaction;

        internal FailuresAccessor(Transaction transaction) { _transaction = transaction; }

        public IList<FailureMessageAccessor> GetFailureMessages() =>
            _transaction.Failures.Select(f => new FailureMessageAccessor(f)).ToList();

        public IList<FailureResolutionType> GetAttemptedResolutionTypes(FailureMessageAccessor failure) =>
            failure.Message.AttemptedResolutions.ToList();
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class FailureHandlingOptions
    {
        internal IFailuresPreprocessor Preprocessor { get; private set; }

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor)
        {
            Preprocessor = preprocessor;
            return this;
        }
    }
}
