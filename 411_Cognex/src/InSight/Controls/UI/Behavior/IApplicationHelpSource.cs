/*
 * Returns a help file path per a forceEnglish flag and resolves topic strings.
 */
using System.Diagnostics.Contracts;

namespace Cognex.InSight.Controls.UI.Behavior
{
    public interface IApplicationHelpSource
    {
        string GetHelpFilePath(bool forceEnglish);

        string ResolveTopic(string topic);
    }
}
