/*
 * Details view model for lines whose only details are LED colors. It has no details model of its
 * own, and saving just copies the base class's LED configuration onto the owning line view model.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public class LedColorDetailsViewModel : ReadLedViewModel
    {
        public LedColorDetailsViewModel(DIOLineViewModel lineViewModel) : base(lineViewModel)
        {}

        protected override void SaveSettings()
        {
            LineViewModel.LedConfiguration = LedConfiguration;
        }
    }
}
