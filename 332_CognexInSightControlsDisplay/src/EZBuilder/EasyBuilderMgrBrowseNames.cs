/*
 * Browse-name constants for snippet managers; only the PROFINET name is defined.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public static class EasyBuilderMgrBrowseNames
    {
        public const string Profinet = "PROFINET";
    }
}
