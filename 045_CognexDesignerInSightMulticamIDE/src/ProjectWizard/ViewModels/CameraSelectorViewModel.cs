using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels.Interfaces;
using Cognex.Designer.Remote.Editor.Wizard;
using Cognex.Extensions;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ViewModels
{
    /// <summary>
    /// Viewmodel for managing the users's camera selection.
    /// </summary>
    internal class CameraSelectorViewModel : NotifyObject, IWizardPage
    {
        private bool isMulti;
        private bool isActive;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cameras">Manageable cameras.</param>
        public CameraSelectorViewModel(IEnumerable<ICameraViewModel> cameras)
        {
            // The sequence is kept as given and enumerated again by every query below, so it
            // should yield the same cameras each time.
            this.Cameras = cameras;
        }

        /// <summary>
        /// All of the cameras that this viewmodel manages.
        /// </summary>
        public IEnumerable<ICameraViewModel> Cameras { get; }

        /// <summary>
        /// The cameras that have been selected.
        /// </summary>
        public IEnumerable<ICameraViewModel> SelectedCameras => this.Cameras.Where(c => c.IsSelected);

        /// <summary>
        /// Whether or not multiple cameras are selected.
        /// </summary>
        public bool IsMulti
        {
            get => this.isMulti;

            set
            {
                // The field is updated first because the branch below reads IsMulti and must see
                // the new value.
                this.SetBackingField(ref this.isMulti, value);

                if (this.IsMulti)
                {
                    // Only attached cameras are selected here; unattached cameras keep their
                    // current selection state.
                    this.Cameras.Where(c => c.IsAttached).ForEach(c => c.IsSelected = true);
                }
                else
                {
                    // In single mode the first attached camera in enumeration order is selected and
                    // all others are deselected; with no attached camera the selection stays as it is.
                    var selectedCamera = this.Cameras.FirstOrDefault(c => c.IsAttached);
                    if (selectedCamera != null)
                    {
                        this.Cameras.Where(c => c != selectedCamera).ForEach(c => c.IsSelected = false);
                        selectedCamera.IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Whether or not the page is valid (i.e. passes validation checks).
        /// </summary>
        public bool IsValid => this.SelectedCameras.Any();

        /// <summary>
        /// Whether or not the page is active.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }

            set
            {
                this.isActive = value;

                // Every camera, attached or not, receives the flag, so live images run only while
                // the page is active.
                this.Cameras.ForEach(c => c.ShowLiveImage = value);
            }
        }

        /// <summary>
        /// Whether or not several attached cameras are available.
        /// </summary>
        public bool AreMultipleOptionsAvailable => this.Cameras.Count(c => c.IsAttached) > 1;
    }
}
