/*
 * Wraps an integer focus-region property as a 32-bit integer mock argument whose update runs an
 * interactive region edit and records the region before and after editing. The constructor keeps
 * the descriptor's bounds as a region and the property sheet service for later use. UpdateValue
 * reads the current region from the acquisition service, remembers the first one seen as the
 * original, and edits it with the first property-sheet view, if there is one. It writes any
 * non-null result back to the property and keeps it as the latest, which IsFocusRegionChanged
 * compares against the original.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Services;
using System.Threading.Tasks;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
  class FocusRegionPropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
  {
    /// <summary>
    /// Assigned only on the first InitialState update, so later edits keep the same baseline for
    /// comparison.
    /// </summary>
    private SolmetorCogRegion originalFocusRegion = null;
    private SolmetorCogRegion latestFocusRegion = null;
    private IPropertySheetService propertySheetService = null;
    private SolmetorCogRegion focusRegion = null;
      
    public FocusRegionPropertyBasedMockArgument(int argIndex, UntypedDescribedProperty descriptor, IAcqSystemService acqService, IPropertySheetService propertySheetService)
      : base(argIndex, descriptor, SolmetorFunctionArgTypes.Integer32, acqService, true)
    {
      this.propertySheetService = propertySheetService;
      CurrentValue = (descriptor.Value as int?) ?? 0;
      // A non-null Bounds of another type makes this cast throw InvalidCastException.
      this.focusRegion = (SolmetorCogRegion)descriptor.Bounds;
    }

    public override bool TryParseProperty(string expression, out int value)
    {
      return int.TryParse(expression, out value);
    }

    public override async Task<bool> UpdateValue(string argExpression, bool force = false)
    {
      bool result = false;

      // Any other expression leaves the property and both recorded regions untouched.
      if (argExpression == TilesEditStrings.InitialState)
      {
        var currentFocusRegion = await AcqService.GetPropertyValue<SolmetorCogRegion>(this.Property);

        if (this.originalFocusRegion == null)
        {
          this.originalFocusRegion = currentFocusRegion;
        }

        var propertySheetResult = await this.propertySheetService.GetResultsAsync();

        var views = propertySheetResult?.Views;
        var count = views?.Length ?? 0;
        
        // If there are no results or no views, null is passed as the edit view.
        var editRegion = (count > 0) ? views[0] : null;

        var regionResult = await this.AcqService.EditRegion(currentFocusRegion, this.focusRegion, editRegion);

        // A null result leaves the property and latestFocusRegion as they were.
        if (regionResult != null)
        {
          await AcqService.SetPropertyValue(Property, regionResult);

          this.latestFocusRegion = regionResult;
        }
      }

      return result;
    }

    public SolmetorCogRegion OriginalFocusRegion => this.originalFocusRegion;

    public SolmetorCogRegion LatestFocusRegion => this.latestFocusRegion;

    public bool IsFocusRegionChanged
    {
      get
      {
        if ((originalFocusRegion != null) && (latestFocusRegion != null))
        {
          // Only position and size are compared; an original at (10,20) sized 100x50 and a latest
          // at (10,20) sized 120x50 differ in Width, so this returns true.
          if ((originalFocusRegion.X != latestFocusRegion.X) || (originalFocusRegion.Y != latestFocusRegion.Y) || (originalFocusRegion.Width != latestFocusRegion.Width) || (originalFocusRegion.Height != latestFocusRegion.Height))
          {
            return true;
          }
          else
          {
            return false;
          }
        }

        // Stays false until both an original and a non-null edit result have been recorded.
        return false;
      }
    }
  }
}
