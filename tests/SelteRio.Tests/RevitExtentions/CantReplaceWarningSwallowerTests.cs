/*
 * Runs one transaction per test with CantReplaceWarningSwallower as its failures preprocessor and
 * checks what Commit reports for a posted failure. A plain error that clears on resolution lets
 * the commit go through. A failure that stays after resolution, or a CannotMakeTypeCB failure,
 * ends in rollback.
 */
using Autodesk.Revit.DB;
using SelteRio.Revit.Extentions.Forms;
using Xunit;

namespace SelteRio.Tests.RevitExtentions;

public class CantReplaceWarningSwallowerTests
{
    /// <summary>
    /// Each call builds a fresh Document, so no failure carries over between tests. The options are
    /// set before Start and the failure is posted inside the transaction, so the preprocessor sees
    /// it when Commit runs.
    /// </summary>
    private static TransactionStatus CommitWith(FailureMessage failure)
    {
        var document = new Document();
        var transaction = new Transaction(document, "Replace");
        transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions()
            .SetFailuresPreprocessor(new CantReplaceWarningSwallower()));
        transaction.Start();
        document.PostFailure(failure);
        return transaction.Commit();
    }

    [Fact]
    public void FreshFailureContinuesAndCommits()
    {
        var failure = new FailureMessage(BuiltInFailures.GeneralFailures.DuplicateValue, FailureSeverity.Error);

        Assert.Equal(TransactionStatus.Committed, CommitWith(failure));
    }

    [Fact]
    public void FailureThatPersistsThroughThreeResolutionsRollsBack()
    {
        // The flag keeps the failure present after every resolution attempt. The expected outcome
        // is therefore rollback, not commit.
        var failure = new FailureMessage(BuiltInFailures.GeneralFailures.DuplicateValue, FailureSeverity.Error)
        {
            PersistsAfterResolution = true
        };

        Assert.Equal(TransactionStatus.RolledBack, CommitWith(failure));
    }

    [Fact]
    public void CannotMakeTypeRollsBack()
    {
        // No persistence flag is set here, yet this failure type is expected to roll back on its
        // own.
        var failure = new FailureMessage(BuiltInFailures.FamilyFailures.CannotMakeTypeCB);

        Assert.Equal(TransactionStatus.RolledBack, CommitWith(failure));
    }
}
