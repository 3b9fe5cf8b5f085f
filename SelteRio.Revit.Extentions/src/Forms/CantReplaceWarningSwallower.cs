/*
 * Rolls back the Revit transaction, with an error dialog, when any failure message has had three
 * or more resolution attempts, or silently when a CannotMakeTypeCB failure appears; otherwise
 * processing continues.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace SelteRio.Revit.Extentions.Forms;

public class CantReplaceWarningSwallower : IFailuresPreprocessor
{
    public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
    {
        var failureMessages = failuresAccessor.GetFailureMessages();
        foreach(FailureMessageAccessor msg in failureMessages)
        {
            // Checked before the type test, so a retried CannotMakeTypeCB failure still shows the
            // dialog.
            if (failuresAccessor.GetAttemptedResolutionTypes(msg).Count >= 3)
            {
                TaskDialog.Show("Error", "Cannot resolve failures - transaction will be rolled back.");
                return FailureProcessingResult.ProceedWithRollBack;
            }
            if (msg.GetFailureDefinitionId() == BuiltInFailures.FamilyFailures.CannotMakeTypeCB)
            { 
                return FailureProcessingResult.ProceedWithRollBack;
            }
        }

        // Reached only when no message forced a rollback, including when the list is empty.
        return FailureProcessingResult.Continue;
    }
}
