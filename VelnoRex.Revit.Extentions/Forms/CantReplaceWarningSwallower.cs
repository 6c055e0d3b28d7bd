/*
 * Acts as a Revit failure preprocessor that walks a transaction's failure messages in order and
 * rolls the transaction back on the first message that has had three or more attempted resolutions
 * or carries the CannotMakeTypeCB failure id.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;


namespace VelnoRex.Revit.Extentions.Forms {
    public class CantReplaceWarningSwallower : IFailuresPreprocessor {
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor) {
            var resolutions = new List<FailureResolutionType>();
            var failureMessages = new List<FailureMessageAccessor>();
            IList<FailureMessageAccessor> fmas = failuresAccessor.GetFailureMessages();
            string transactionName = failuresAccessor.GetTransactionName();

            foreach (var fma in fmas) {
                // The first matching message returns immediately, so later messages are never
                // checked.
                if (failuresAccessor.GetAttemptedResolutionTypes(fma).Count >= 3) {
                    TaskDialog.Show("Error", $"Cannot resolve failures - transaction will be rolled back.");
                    return FailureProcessingResult.ProceedWithRollBack;
                } else if (fma.GetFailureDefinitionId() == BuiltInFailures.FamilyFailures.CannotMakeTypeCB) {
                    // This id rolls back silently, without the dialog.
                    return FailureProcessingResult.ProceedWithRollBack;
                }
            }
            // No message matched, so Revit handles the failures normally.
            return FailureProcessingResult.Continue;
        }

    }
}
