using System.Collections.Generic;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Interfaces
{
    /// <summary>
    /// Makes a view model for each camera that the wizard can offer.
    /// </summary>
    public interface ICameraViewModelFactory
    {
        IEnumerable<ICameraViewModel> CreateViewModels();
    }
}
