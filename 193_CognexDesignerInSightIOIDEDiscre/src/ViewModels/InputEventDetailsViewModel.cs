/*
 * Holds the edge type choice for one input event details model. The choice is written back only
 * when OK runs, which then requests a close with a true result; without OK the model keeps its
 * value.
 */
using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public class InputEventDetailsViewModel : IRequestClose
    {
        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Rising, falling or both edges are the only choices offered.
        /// </summary>
        public EdgeType[] AvailableEdgeTypes { get; } = {EdgeType.Rising, EdgeType.Falling, EdgeType.Both};

        public InputEventDetailsViewModel(InSightIOLineInputEventDetails model)
        {
            Model = model;

            EdgeType = model.EdgeType;

            OkCommand = new RelayCommand(o => ExecuteOk());
        }

        public RelayCommand OkCommand { get; }

        /// <summary>
        /// The details object passed in, either the line's stored one or a fresh default; OK
        /// mutates it in place.
        /// </summary>
        public InSightIOLineInputEventDetails Model { get; }

        public EdgeType EdgeType { get; set; }

        private void SaveSettingsToModel()
        {
            Model.EdgeType = EdgeType;
        }

        private void ExecuteOk()
        {
            SaveSettingsToModel();

            OnRequestClose(true);
        }

        private void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }
    }
}
