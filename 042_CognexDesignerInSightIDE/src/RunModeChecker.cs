/*
 * Run mode is allowed only when every open document that implements IRunModeAllowed permits it;
 * other documents are skipped, so having none yields true.
 */
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.InSight.IDE
{
    internal static class RunModeChecker
    {
        public static bool CheckIfRunModeIsAllowed(this IDocumentManager manager)
        {
            bool result = true;
            foreach (var doc in manager.CurrentDocuments)
            {
                var allowedDoc = doc as IRunModeAllowed;
                if (allowedDoc != null)
                    result &= allowedDoc.IsRunModeAllowed;
            }
            return result;
        }
    }
}
