/*
 * Keeps the profiler's settings in step with the editor's project file. Serialize turns the
 * serialization service's current project data into a string and stores it in the project under
 * resource key 362. LoadProjectData reads that key back from a ZipProject and hands the result to
 * the project manager. Load and Unload run their work on the app synchronization context, and
 * project changes trigger a single profiler run unless one is already in progress. The private
 * static helpers each cast loosely typed arguments to the real interface and forward one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.EZ;
using Cognex.Designer.Implementation.Project;
using Cognex.Designer.Profiler.Models;
using Cognex.Designer.Profiler.Models.Acquisition;
using Cognex.Designer.Profiler.Models.ProfilerServices;
using Cognex.Designer.Profiler.Models.ProfilerServices.SerializationService;
using Cognex.Designer.Profiler.Models.Serialization;
using Cognex.Designer.Remote.Modes.Internal;
using Cognex.Diagnostics.Logging;

namespace ProfilerProjectSync
{
  [Layer(ApplicationLayer.EditorSynchronization)]
  internal partial class ProfilerProjectComponent : ProjectComponentContainerService, ICustomProjectComponentRoot, IProjectComponentRoot, IProjectComponent, ILogSource
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnProjectChanged(object sender, EventArgs args)
    {
      // The session is disposed by the using block even on the early return when the profiler is
      // already running.
      using (ProfilerSession profilerSession = new ProfilerSession((IProfilerSession) _profilerService))
      {
        if (_profilerService.IsRunning)
          return;
        RunProfilerOnce(_profilerService);
      }
    }

        /// <summary>
        /// Returns the resource string with id 342 as this service's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetServiceName()
        {
            return (string)GetResourceString(342);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Serialize(IWriteableProject project)
        {
            // Whatever the serialization service holds now is what gets saved, so unsaved edits
            // made through that service are included.
            ProjectDataDescriptor projectData = (ProjectDataDescriptor)GetProjectData2(_serializationService);
            StoreProjectValue(project, GetResourceString(362), SerializeData(_serializer, projectData));
        }

    /// <summary>
    /// SynchronizationContext.Send is synchronous: Load returns only after LoadProjectData has
    /// finished on the context's thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Load()
    {
      SendToSynchronizationContext(GetSynchronizationContext(_syncContextProvider), new SendOrPostCallback(LoadProjectData), (object) null);
    }

    /// <summary>
    /// Also a blocking Send, so the project has been reset to a new one by the time Unload returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Unload()
    {
      SendToSynchronizationContext(GetSynchronizationContext(_syncContextProvider), new SendOrPostCallback(ResetProjectData), (object) null);
    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStart()
        {
            // Capabilities are pushed into the project filler before base.OnStart, so they are
            // available by the time the base start logic runs.
            CapabilitiesDataDescriptor capabilities = (CapabilitiesDataDescriptor)GetCapabilities2(_serializationService);
            FillCapabilities2(_projectFiller, capabilities);
            // Only the first ProjectSettingsService is used, and if none exists or it has no
            // Settings, the run-mode flag is left unchanged.
            ProjectSettingsService settingsService = System.Linq.Enumerable.FirstOrDefault<ProjectSettingsService>((System.Collections.Generic.IEnumerable<ProjectSettingsService>)this.yNrYp840v.FindComponents<ProjectSettingsService>());
            if (settingsService?.Settings != null)
                SetProcessingWhenRunModeStarts(settingsService.Settings, false);
            base.OnStart();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadProjectData(object state)
    {
      // Starts as null, so if anything throws before an assignment the project manager is loaded
      // with null.
      ProjectDataDescriptor projectData = (ProjectDataDescriptor) null;
      try
      {
          // A project that is not a ZipProject (including no current project) skips
          // deserialization and uses the service's current data.
          ZipProject zipProject = GetCurrentProject(_projectSource) as ZipProject;
          if (zipProject != null)
          {
              // The key comes from the same resource id 362 that Serialize writes under, so a
              // saved project reads back its own entry.
              string serializedData = (string)GetProjectValue(zipProject, ResourceHelper.ResourceLookup.jBQcenEpV8(362));
              projectData = _serializer.Deserialize<ProjectDataDescriptor>(serializedData);
              // The stored data is pushed into the serialization service before the model check,
              // so it stays set even when the check rejects it.
              SetProjectData2(_serializationService, projectData);
              // Only the first stored sensor is compared; an empty sensor list makes First throw,
              // which lands in the catch below. For example, a stored model name that matches the
              // current camera's ModelName keeps the stored data, while any difference leads to
              // the warning.
              if (IsDifferentModel(System.Linq.Enumerable.First<SensorConfigDataDescriptor>(projectData.Sensors.Sensors).modelName, ((IDisplacementSensor)GetCurrentCamera(GetAcquisition(_profilerTask))).ModelName))
              {
                  LogSourceExtensions.LogWarn<ProfilerProjectComponent>(this, (string)GetResourceString(410), new object[] { System.Linq.Enumerable.First<SensorConfigDataDescriptor>(((SensorsConfigDataDescriptor)GetSensors(projectData)).Sensors).modelName, ((IDisplacementSensor)GetCurrentCamera(GetAcquisition(_profilerTask))).ModelName });
                  // After the mismatch warning, the data handed on is whatever GetProjectData
                  // returns at this point.
                  projectData = (ProjectDataDescriptor)GetProjectData2(_serializationService);
              }
          }
          else projectData = (ProjectDataDescriptor)GetProjectData2(_serializationService);
      }
      catch (Exception ex)
      {
          // Errors are logged rather than rethrown, so the two Load calls below still run with
          // whatever projectData held when the exception occurred.
          LogSourceExtensions.LogException<ProfilerProjectComponent>(this, LogLevel.Error, (string)GetExceptionMessage(ex), ex);
      }
      _projectManager.Load(projectData);
      // Runs only after the project manager has received the project data.
      miw5QDNLd.Load();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetProjectData(object state)
    {
      // Init runs before the project manager creates its new empty project, the reverse of the
      // order used when loading.
      miw5QDNLd.Init();
      CreateNewProject(_projectManager);
    }
        #region Methods
        /// <summary>
        /// The handler must be an EventHandler, otherwise the cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddProjectChangedHandler(object projectSource, object handler)
        {
            ((IProjectSource)projectSource).ProjectChanged += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunProfilerOnce(object profilerService)
        {
            ((IProfilerService)profilerService).RunOnce();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeSession(object session)
        {
            ((IDisposable)session).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int id)
        {
            // GetResourceString and the direct jBQcenEpV8 call in LoadProjectData return the same
            // value for the same id.
            return ResourceHelper.ResourceLookup.jBQcenEpV8(id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectData2(object serializationService)
        {
            return ((IProfilerSerializationService)serializationService).GetProjectData();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeData(object serializer, object data)
        {
            // The result is cast to string by StoreProjectValue, so the serializer must return a
            // string.
            return ((ISerializer)serializer).Serialize(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StoreProjectValue(object project, object key, object value)
        {
            ((IWriteableProject)project).StoreValue((string)key, (string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSynchronizationContext(object provider)
        {
            // Every call on the provider reads the context again, so Load and Unload use whatever
            // context is current at the time.
            return ((IAppSyncContextProvider)provider).SynchronizationContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SendToSynchronizationContext(object context, object callback, object state)
        {
            ((SynchronizationContext)context).Send((SendOrPostCallback)callback, state);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCapabilities2(object serializationService)
        {
            return ((IProfilerSerializationService)serializationService).GetCapabilities();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillCapabilities2(object projectFiller, object capabilities)
        {
            ((IProjectFiller)projectFiller).FillCapabilities((CapabilitiesDataDescriptor)capabilities);
        }

        /// <summary>
        /// Passing false stops processing from starting automatically when run mode begins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProcessingWhenRunModeStarts(object settings, bool enabled)
        {
            ((ControllerRuntimeSettings)settings).EnableProcessingWhenRunModeStarts = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProject(object projectSource)
        {
            return ((IProjectSource)projectSource).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProjectValue(object project, object key)
        {
            // Throws InvalidCastException if the project is not a ZipProject, which is why the
            // caller checks first.
            return ((ZipProject)project).GetValue((string)key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProjectData2(object serializationService, object projectData)
        {
            ((IProfilerSerializationService)serializationService).SetProjectData((ProjectDataDescriptor)projectData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAcquisition(object task)
        {
            return ((IProfilerTask)task).Acquisition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentCamera(object acquisition)
        {
            return ((IProfilerAcquisitionModel)acquisition).CurrentCamera;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDifferentModel(object storedModel, object currentModel)
        {
            // String inequality compares by ordinal value and is case-sensitive, so two null names
            // count as the same model while a null and a non-null name differ.
            return (string)storedModel != (string)currentModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSensors(object projectData)
        {
            return ((ProjectDataDescriptor)projectData).Sensors;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// Replaces the manager's project with a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateNewProject(object projectManager)
        {
            ((IProfilerProjectManager)projectManager).New();
        }
        #endregion
    }
}
