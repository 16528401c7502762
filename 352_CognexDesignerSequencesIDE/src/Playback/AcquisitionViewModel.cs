using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	/// <summary>
	/// ViewModel for <see cref="Acquisition"/>
	/// </summary>
	internal class AcquisitionViewModel : INotifyPropertyChanged, IDisposable, IAcquisitionViewModel
	{
		#region Constructors
		/// <summary>
		/// Construct the <see cref="AcquisitionViewModel"/> with a given <see cref="Acquisition"/>.
		/// </summary>
		/// <param name="acquisition">The model object to use.</param>
		/// <param name="burstViewModel">The parent block.</param>
		/// <param name="customDataFactory">Factory to construct the custom data view model.</param>
		public AcquisitionViewModel(Acquisition acquisition, BurstViewModel burstViewModel, IAcquisitionCustomDataFactory customDataFactory = null)
		{
			Model = acquisition;
			// Dispose removes this handler. Without Dispose, the model keeps this view model
			// alive.
			Model.PropertyChanged += ModelOnPropertyChanged;
			Parent = burstViewModel;
			CustomDataViewModel = customDataFactory?.CreateViewModel(this);
			Path = Model.Path;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Get the custom view model data. Returns null if no custom data factory was provided.
		/// </summary>
		public object CustomDataViewModel { get; }

		/// <summary>
		/// The parent.
		/// </summary>
		public IBurstViewModel Parent { get; }

		/// <summary>
		/// The recorded file path.
		/// </summary>
		public string Path
		{
			get => path;
			set
			{
				if (value == path)
					return;

				path = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The model object.
		/// </summary>
		public Acquisition Model { get; }
		#endregion

		#region INotifyPropertyChanged
		/// <summary>
		/// INotifyPropertyChanged interface.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region IDisposable Interface

		/// <summary>
		/// IDisposable interface. Cleans up the view model.
		/// </summary>
		public void Dispose()
		{
			// Clearing Path notifies bindings before the model subscription is dropped.
			Path = null;

			Model.PropertyChanged -= ModelOnPropertyChanged;

			// Custom data view models are disposed only when they implement IDisposable.
			if (CustomDataViewModel is IDisposable disposable)
				disposable.Dispose();
		}
		#endregion

		#region Presentation
		/// <summary>
		/// The tool tip for the filmstrip image: the file path, followed by the camera model, recording date and project name when available, each on its own line.
		/// </summary>
		public string ToolTip
		{
			get
			{
				// The file path line always comes first. Each later line is added only when its
				// value is non-null, e.g. "File path: C:\rec\a.png" then "Camera model: X" on a
				// new line.
				var toolTip = Properties.Resources.FilePath + ": " + Path;

				if (Parent?.Model?.CameraModel != null)
					toolTip = toolTip + "\n" + Properties.Resources.CameraModel + ": " + Parent.Model.CameraModel;

				if (Parent?.Parent?.Model?.RecordingDate != null)
					toolTip = toolTip + "\n" + Properties.Resources.RecordingDate + ": " + Parent.Parent.Model.RecordingDate;

				if (Parent?.Parent?.Model?.ProjectName != null)
					toolTip = toolTip + "\n" + Properties.Resources.ProjectName + ": " + Parent.Parent.Model.ProjectName;

				return toolTip;
			}
		}
		#endregion

		#region Event Handlers
		private void ModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The model's new path is copied into Path, which raises its own change, and ToolTip
			// is raised too, since the tool tip text includes the path.
			if (e.PropertyName == nameof(Path))
			{
				Path = Model.Path;
				OnPropertyChanged(nameof(ToolTip));
			}
		}
		#endregion

		#region Private Methods
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Fields
		private string path;
		#endregion
	}
}
