/*
 * Models a white-balance region argument that is typed as an int but whose edited value is a
 * region. UpdateValue fetches the region from the acquisition service once. It then opens a region
 * editor seeded with the latest edit, or with that original if there is none. The editor is
 * bounded by the descriptor's bounds and given the first view of the property sheet results. Each
 * non-null edit replaces the latest region, and IsWhiteBalanceRegionChanged compares it with the
 * original.
 */
using Cognex.InSight.Services;
using Cognex.InSight.Remoting.Serialization;
using System.ComponentModel.DataAnnotations;
using Cognex.Foundations.Wpf;
using Cognex.InSight.Internal;
using Cognex.InSight;
using System.Threading.Tasks; 

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition {
    internal class WhiteBalanceRegionPropertyBasedMockArgument : BasePropertyBasedMockArgument<int>
    {
        private SolmetorCogRegion _originalWhiteBalanceRegion;
        private SolmetorCogRegion _latestWhiteBalanceRegion;
        private IPropertySheetService _propertySheetService;
        private SolmetorCogRegion _imageRegion;

        public WhiteBalanceRegionPropertyBasedMockArgument(int argIndex, UntypedDescribedProperty descriptor, IAcqSystemService acqService, IPropertySheetService propertySheetService) : base(argIndex, descriptor, SolmetorFunctionArgTypes.Int, acqService, true)
        {
            this._propertySheetService = propertySheetService;
            // A descriptor value that is null or not an int gives a current value of 0.
            this.CurrentValue = (descriptor.Value as int?) ?? 0;
            this._imageRegion = descriptor.Bounds;
        }

        public override bool TryParseProperty(string expression, out int value) => int.TryParse(expression, out value);
        public override async System.Threading.Tasks.Task<bool> UpdateValue(string argExpression, bool force = false)
        {
            // Only this exact expression triggers the region edit; any other expression does
            // nothing here.
            if (argExpression == "......")
            {
                // The original is fetched only on the first edit, so it stays the fixed baseline
                // for later comparison.
                if (this._originalWhiteBalanceRegion == null)
                {
                    this._originalWhiteBalanceRegion = await base.AcqService.GetPropertyValue<SolmetorCogRegion>(base.Property);
                }

                // Edits chain: the editor opens on the last accepted region and falls back to the
                // original.
                SolmetorCogRegion oldValue = this._latestWhiteBalanceRegion == null ? this._originalWhiteBalanceRegion : this._latestWhiteBalanceRegion;

                SolmetorPropertySheetResult result = await this._propertySheetService.GetResultsAsync();

                // A null result, or a null or empty Views array, leaves the view null when it is
                // passed to the editor.
                SolmetorCogView solmetorCogView = null;
                if (result != null)
                {
                    int? viewsLength = result.Views?.Length;
                    if (viewsLength > 0)
                    { 
                        solmetorCogView = result.Views[0];
                    }
                }

                SolmetorCogRegion newValue = await AcqService.EditRegion(oldValue, this._imageRegion, solmetorCogView);

                // A null return from the editor keeps the previous latest region.
                if (newValue != null)
                {
                    this._latestWhiteBalanceRegion = newValue;
                }
            }

            // Every path reaches this false result, so an edit is exposed only through
            // LatestWhiteBalanceRegion.
            return false;
        }

        public SolmetorCogRegion OriginalWhiteBalanceRegion
        {
            get
            {
                return this._originalWhiteBalanceRegion;
            }
        }
        public SolmetorCogRegion LatestWhiteBalanceRegion
        {
            get
            {
                return this._latestWhiteBalanceRegion;
            }
        }
        public bool IsWhiteBalanceRegionChanged
        {
            get
            {
                // Gives false until both regions exist. After that it gives true only when X, Y,
                // Width or Height differ. For example, an original of 10,10,50,50 and a latest of
                // 10,12,50,50 give true.
                if (this._originalWhiteBalanceRegion != null)
                {
                    if (this._latestWhiteBalanceRegion != null)
                    {
                        if (this._originalWhiteBalanceRegion.X != this._latestWhiteBalanceRegion.X ||
                             this._originalWhiteBalanceRegion.Y != this._latestWhiteBalanceRegion.Y ||
                             this._originalWhiteBalanceRegion.Width != this._latestWhiteBalanceRegion.Width ||
                             this._originalWhiteBalanceRegion.Height != this._latestWhiteBalanceRegion.Height)
                        {
                            return true;
                        }
                        return false;
                    }
                }
                return false;
            }
        }
    }
}
