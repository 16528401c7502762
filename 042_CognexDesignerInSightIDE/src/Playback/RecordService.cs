/*
 * Saves a recording task's camera images to playback files each time that task's sequence results
 * change. AttachSequenceResultsProvider creates one results provider for each Task in the sequence
 * service and routes every provider's ResultsChanged to Provider_ResultsChanged. That handler
 * fetches each BMP image output of the task's multi-camera blocks from its InSight device over
 * HTTP, saves it into the task's playback directory, gathers the files into an image set, writes
 * the set and raises RecordCompleted. The liveInSightDevices list, rebuilt by CreateList, supplies
 * both the image set's cameras and the device lookup by name. OnStop releases the providers.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Devices;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight.IDE.Playback
{
	/// <summary>
	/// Implements the ability to record an inspection. Application note: contained in IDE layer.
	/// </summary>
	[Layer(ApplicationLayer.DesignApp, -500000)]
	[TypeName("Record")]
	public class RecordService : ProjectComponentContainerService, IDisposable
	{
		/// <summary>
		/// Occurs when Record is done writing image file(s).
		/// </summary>
		public event RecordCompletedEventHandler RecordCompleted;

		#region Protected Methods (1) 

	/// <summary>
	/// Called when [stop].
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void OnStop()
		{
			// Unsubscribes and disposes every results provider so no recording happens after the
			// service stops.
			this.DetachSequenceResultsProvider();
		}

		#endregion Protected Methods 

		#region Data Members (5) 

		#pragma warning disable 0649
		/// <summary>
		/// Holds the providers subscribed by AttachSequenceResultsProvider;
		/// DetachSequenceResultsProvider empties it after disposing each one.
		/// </summary>
		private List<ISequenceResultsProvider> resultsProviders;
		/// <summary>
		/// Tasks matched by name against a provider's results block name;
		/// AttachSequenceResultsProvider clears and refills it.
		/// </summary>
		private List<Task> tasks;
		private ProjectComponentContainer devices;
		private IResultProviderFactory resultProviderFactory;
		#pragma warning restore 0649

		#endregion Data Members 

		#region Public Methods (2) 

	/// <summary>
	/// Releases all resources used by this <see cref="T:System.ComponentModel.Component" />.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
		void IDisposable.Dispose()
		{
		}

		#endregion Public Methods 

		#region Private Methods (7) 

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateList()
		{
			// Clearing first means a rebuild never keeps devices that have left the project.
			liveInSightDevices.Clear();
			foreach (IProjectComponent item in this.devices.ChildComponents)
			{
				// Add InSight devices in this project to this list
				InSightDevice inSightDevice = item as InSightDevice;
				if (inSightDevice != null)
				{
					this.liveInSightDevices.Add(inSightDevice);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Devices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.CreateList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AttachSequenceResultsProvider()
		{
			// Detaching first keeps a rebuild from leaving a second subscription, and so a second
			// recording, on the same task.
			DetachSequenceResultsProvider();
			this.tasks.Clear();
			foreach (IProjectComponent component in Register.ChildComponents)
			{
				Task task = component as Task;

				if (task != null)
				{
					ISequenceResultsProvider provider = resultProviderFactory.CreateResultsProviderFor(task);
					provider.ResultsChanged += Provider_ResultsChanged;
					resultsProviders.Add(provider);
					tasks.Add(task);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DetachSequenceResultsProvider()
		{
			foreach (ISequenceResultsProvider provider in resultsProviders)
			{
				provider.ResultsChanged -= this.Provider_ResultsChanged;
				// Each provider is disposed once it is unsubscribed, because a new one is created
				// per task on every attach.
				provider.Dispose();
			}
			resultsProviders.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Register_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			AttachSequenceResultsProvider();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Provider_ResultsChanged(object sender, EventArgs e)
		{
			ISequenceResultsProvider provider = sender as ISequenceResultsProvider;
			if (provider == null)
			{
				return;
			}
			string sequenceName = provider.Results.BlockName;
			// If two tasks share a name, only the first one found is recorded.
			Task t = tasks.FirstOrDefault(p => p.Name == sequenceName);
			if (t == null || !t.IsRecording)
			{
				return;
			}

			try
			{
				string recordDirectory = t.PlaybackDirectory;

				// Starts from placeholder entries for the live devices; each saved image is then
				// placed by camera port.
				ImageSet imageSet = ImageSet.GetEmptyImageSet(liveInSightDevices.ToArray());
				foreach (IProjectComponent p in t.ChildComponents)
				{
					var cameraBlock = p as MultiCameraBlock;
					if (cameraBlock != null)
					{
						// A block results provider is created for each camera block and disposed
						// once its outputs have been read.
						using (IBlockResultsProvider blockProvider = resultProviderFactory.CreateResultsProviderFor(cameraBlock))
						{
							IGetDevice getDevice = cameraBlock;
							foreach (KeyValuePair<string, Pin> output in cameraBlock.Outputs)
							{
								if (output.Value.Type == typeof (Image))
								{
									string deviceName = getDevice.GetDevice(output.Key);
									// The device name returned for the output pin must equal a
									// live device's handle name, or that output is skipped.
									InSightDevice id = liveInSightDevices.FirstOrDefault(d => d.Handle.Name == deviceName);
									if (id != null)
									{
										int cameraNumber = id.CameraPort;
										Ref res = blockProvider.Results.OutputPinResults[output.Key] as Ref;
										// Only BMP image references are fetched and saved; all
										// other content types are ignored.
										if (res != null && res.ContentType == "image/bmp")
										{
											string url = id.InSight.CogSocket.MakeHttpUrl(res.Url);
											Bitmap b = id.InSight.CogSocket.GetImageByHttp(url);
											try
											{
												string filepath = PlaybackImage.CreateNewFileName(recordDirectory);
												// The image is saved only when a file name is
												// returned and no file already exists at that path,
												// so existing recordings are not overwritten.
												if (!string.IsNullOrEmpty(filepath) && !File.Exists(filepath))
												{
													b.Save(filepath);

													CameraImages cameraImages = imageSet.CameraImages.FirstOrDefault(c => c.CameraIndex == cameraNumber);
													// A camera holding one placeholder gets that entry's
													// path replaced. For example, a camera's first image
													// replaces the placeholder, and its second image is
													// appended as a new entry.
													if (cameraImages.Images.Count == 1 && cameraImages.Images[0].IsPlaceholder)
													{
														cameraImages.Images[0].Path = filepath;
													}
													else
													{
														cameraImages.Add(new PlaybackImage { Path = filepath });
													}
												}
											}
											finally
											{
												// The bitmap is disposed even when saving it throws,
												// which releases its image memory.
												if(b != null) b.Dispose();
											}

										}
									}
								}

							}
						}
					}
				}
				// The image set is written, and RecordCompleted raised, only when a file name for
				// the set is returned.
				string imageSetFilepath = ImageSet.CreateNewFileName(recordDirectory);
				if (!string.IsNullOrEmpty(imageSetFilepath))
				{
					imageSet.FileName = imageSetFilepath;
					imageSet.Write();
					this.OnRecordCompleted(t, imageSet);
				}
			}
			catch (Exception ex)
			{
				// Failures are logged and not rethrown, so one failed recording does not stop
				// later results events.
				log.ErrorException("Unable to create InSight playback file.", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRecordCompleted(Task task, ImageSet imageSet)
		{
			// Copying the delegate to a local keeps a listener that unsubscribes after the null
			// check from causing a null call.
			RecordCompletedEventHandler listeners = this.RecordCompleted;
			if (listeners != null)
			{
				listeners(this, new RecordCompletedEventArgs(task, imageSet));
			}
		}

		#endregion Private Methods 

		#region Properties (2) 

		private static SequenceService Register
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Looks up the sequence service from the host register on each access rather than
				// caching it.
				return (SequenceService)Host.Register.GetComponent(SequenceService.RegisterPath);
			}
		}

		#endregion Properties 

		#region Protected Properties (1) 

		/// <summary>
		/// Gets the name of the service.
		/// </summary>
		/// <returns>The name of the service.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetServiceName()
		{
			return "Record";
		}

		#endregion Protected Properties 

		#region Internal Fields (3) 

		internal static readonly ILogger log = LogManager.GetLogger(typeof(RecordService));
		#pragma warning disable 0649
		internal List<InSightDevice> liveInSightDevices;
		#pragma warning restore 0649

		#endregion Internal Fields 
	}
}
