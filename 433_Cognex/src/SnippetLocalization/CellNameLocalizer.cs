/*
 * Builds display names for tool cells. LocalizeToolCellName parses the location string and
 * compares the result with SolmetorCellLocation.Invalid through CellLocationsEqual. A match defers
 * to the base SnippetLocalizer, and any other result goes to EzSnippet.AssembleFullCellName.
 */
using Cognex.InSight;
using Cognex.InSight.EasyBuilder.ViewModels;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
namespace SnippetLocalization
{
    internal class CellNameLocalizer : SnippetLocalizer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CellNameLocalizer(global::System.Resources.ResourceManager resourceManager)
  : base(resourceManager)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string LocalizeToolCellName(string toolName, string location, bool qualified)
        {
            // The parsed value is used only for this check; both branches receive the original
            // location string.
            if (CellLocationsEqual(SolmetorCellLocation.TryParse(location), SolmetorCellLocation.Invalid))
            {
                return base.LocalizeToolCellName(toolName, location, qualified);
            }
            // The same three arguments reach EzSnippet unchanged, so qualified is honoured here as
            // well.
            return
      EzSnippet.AssembleFullCellName(toolName, location, qualified);
        }
        /// <summary>
        /// Equality goes through the SolmetorCellLocation == operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CellLocationsEqual(SolmetorCellLocation first, SolmetorCellLocation second)
        {
            return
      first == second;
        }
    }
}
