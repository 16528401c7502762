/*
 * Forwards acquisition property reads and writes to the socket's acquisition device, runs or
 * reruns a sequence task, and lets the user edit a rectangular region on the display. The
 * constructor takes the InSight instance from the display and the device from that instance's
 * socket, and every property member delegates to that stored device. CommitAsync writes a new
 * expression, optionally pushes changed focus and white balance regions, and records an undo
 * action when the expression changed. EditRegion converts a SolmetorCogRegion into an editable
 * graphic region, runs an interactive edit against the display's current image, and converts the
 * result back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.ViewModels.PropertySheet;
using Cognex.InSight.Graphic;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.InSight.Acquisition;
using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
using Cognex.InSight.Controls.Display.Internal;
using Task = System.Threading.Tasks.Task;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
	/// <summary>
	/// Implementation of an InSight acquisition system service based on an Acquire Image task.
	/// </summary>
	public partial class AcquireImageAcqSystemService : IAcqSystemService, ICogSocketAcqProperties
	{
		private readonly SolmetorInSight _InSight;
		/// <summary>
		/// Captured once at construction; the property members use this reference, while Autofocus
		/// and Autowhitebalance read the socket's Acq again on each call.
		/// </summary>
		private readonly SolmetorCogSocketAcq _Device;
		private readonly IComponentRunnerFactory _ComponentRunnerFactory;
		/// <summary>
		/// Serves both RunSequence, which builds a runner from it, and the TaskStartGenerator
		/// property, which CommitAsync also checks before pushing region settings.
		/// </summary>
		private readonly Cognex.Designer.Sequences.Internal.Task _Task;
		private readonly ITriggerModeComponent _Trigger;
		private readonly SolmetorInSightDisplay _Display;
		private readonly IMultiCameraStartupInfo _MultiCameraStartupInfo;

		/// <summary>
		/// Initializes an instance of the <see cref="AcquireImageAcqSystemService"/> class.
		/// </summary>
		/// <param name="display"><see cref="SolmetorInSightDisplay"/> for which this instance is responsible.</param>
		/// <param name="componentRunnerFactory">A <see cref="IComponentRunnerFactory"/> instance.</param>
		/// <param name="task"><see cref="Cognex.Designer.Sequences.Internal.Task"/> to use to perform discrete acqusitions.</param>
		/// <param name="device"><see cref="ITriggerModeComponent"/> controlling the <see cref="SolmetorInSightDisplay"/>.</param>
		/// <param name="multiCameraStartupInfo">An instance of <see cref="IMultiCameraStartupInfo"/></param>
		public AcquireImageAcqSystemService(SolmetorInSightDisplay display, IComponentRunnerFactory componentRunnerFactory,
			Cognex.Designer.Sequences.Internal.Task task, ITriggerModeComponent device, IMultiCameraStartupInfo multiCameraStartupInfo)
		{
			_Display = display;
			_ComponentRunnerFactory = componentRunnerFactory;
			_Task = task;
			_InSight = display.InSightInternal;
			// The cast throws InvalidCastException if the socket's Acq is not a SolmetorCogSocketAcq,
			// so construction fails early rather than on first use.
			_Device = (SolmetorCogSocketAcq) _InSight.CogSocket.Acq;
			_Trigger = device;
			_MultiCameraStartupInfo = multiCameraStartupInfo;
		}

		#region IAcqPropertiesService Members

		/// <inheritdoc />
		public async Task<IEnumerable<SolmetorCogPropertyDescriptorGroup>> GetEditableProperties()
		{
			return await _Device.GetEditableProperties();
		}

		/// <inheritdoc />
		public async Task<IEnumerable<UntypedDescribedProperty>> GetAllProperties()
		{
			return await _Device.GetAllProperties();
		}
		#endregion //IAcqPropertiesService Members

		#region ICogSocketAcqProperties Members

		/// <inheritdoc />
		public SolmetorCogIlluminationObject GetIlluminationObject()
		{
			return _Device.GetAcqIlluminationObject();
		}

		/// <inheritdoc />
		public async Task SetPropertyValue<T>(UntypedDescribedProperty property, T value)
		{
			await _Device.SetPropertyValue(property, value);
		}

		/// <inheritdoc />
		public async Task SetPropertyValue<T>(SolmetorCogPropertyDescriptor property, T value)
		{
			await _Device.SetPropertyValue(property, value);
		}

		/// <inheritdoc />
		public async Task<T> GetPropertyValue<T>(UntypedDescribedProperty property)
		{
			return await _Device.GetPropertyValue<T>(property);
		}

		/// <inheritdoc />
		public async Task<T> GetPropertyValue<T>(SolmetorCogPropertyDescriptor property)
		{
			return await _Device.GetPropertyValue<T>(property);
		}

		/// <inheritdoc />
		public async Task ResetAcqSettingToDefault()
		{
			await _Device.ResetAcqSettingToDefault();
		}

		#endregion //ICogSocketAcqProperties Members

		/// <inheritdoc />
		public async Task RunSequence(bool forceDownload)
		{
			// A new runner is created on every call and disposed in a continuation in both
			// branches.
			var runner = _ComponentRunnerFactory.CreateComponentRunner(_Task);
			if (!forceDownload && runner is RemoteSequenceRunner result)
			{
				// Reruns without downloading; the continuation disposes the runner whether ReRun
				// completes or faults.
				await result.ReRun().ContinueWith((t) => result.Dispose());
			}
			else
			{
				// The lambda starts Run without awaiting it, so this await ends once Run has been
				// started, not when it finishes; disposal follows Run's completion.
				await TaskManager.StartNew(() =>
				{
					runner.Run().ContinueWith((t) => ((IDisposable)runner).Dispose());
				}, nameof(RunSequence));
			}
		}

		/// <inheritdoc />
		public TaskStartGenerator TaskStartGenerator
		{
			get { return _Task.TaskStartGenerator; }
			set { _Task.TaskStartGenerator = value; }
		}

		/// <inheritdoc />
		public string TriggerMode
		{
			get { return _Trigger.TriggerMode; }
			set { _Trigger.TriggerMode = value; }
		}

		/// <inheritdoc />
		public string EventSource => ((IApplicationComponent)_Trigger).Handle.Name;

		/// <inheritdoc />
		public async Task CommitAsync(SolmetorCellLocation location, string oldFakeExpression, string newFakeExpression,
			IMockedPropertySheetArgument[] args)
		{
			// Read before any of the writes below; it is used only to build the undo description.
			string _aqCellExpression = _InSight.Results.Cells[location].Expression;
			FocusRegionPropertyBasedMockArgument focusRegionArg =
				(FocusRegionPropertyBasedMockArgument)args.FirstOrDefault(a => a is FocusRegionPropertyBasedMockArgument);
			WhiteBalanceRegionPropertyBasedMockArgument wbArg =
				(WhiteBalanceRegionPropertyBasedMockArgument)args.FirstOrDefault(a => a is WhiteBalanceRegionPropertyBasedMockArgument);

			// Written on every commit, even when the old and new expressions are equal.
			await SetPropertyValue(new UntypedDescribedProperty(_AqCellExpressionPropertyName), newFakeExpression);
			// A region is pushed only when it is flagged as changed and a task start generator is
			// set.
			if (focusRegionArg != null && focusRegionArg.IsFocusRegionChanged && TaskStartGenerator != null)
			{
				//auto focuse region changer;
				await _Device.PutAutoFocusTaskStartGenerator(focusRegionArg.NewFocusRegion);
			}

			if (wbArg != null && wbArg.IsWhiteBalanceRegionChanged && TaskStartGenerator != null)
			{
				//white balance region changer;
				await _Device.PutWhiteBalanceRegionSetting(wbArg.NewWhiteBalanceRegion);
			}

			// String equality compares values, so an unchanged expression adds no undo entry; the
			// description joins the cell expression and location with an underscore.
			if (oldFakeExpression != newFakeExpression)
			{
				var undoHandler = _InSight.UndoHandler;
				undoHandler.AddUndo(new AyncUndoFakeExpressionAction(_InSight, location, oldFakeExpression, newFakeExpression,
					$"{_aqCellExpression}_{location}", args));
			}
		}

		/// <inheritdoc />
		public void Autofocus()
		{
			// Uses the socket's current Acq rather than the stored device.
			_InSight.CogSocket.Acq.DoAutofocus();
		}

		/// <inheritdoc />
		public void Autowhitebalance()
		{
			_InSight.CogSocket.Acq.DoAutoWhiteBalance();
		}

		/// <inheritdoc />
		public async Task<SolmetorCogRegion> EditRegion(SolmetorCogRegion region, SolmetorCogRegion bounds, SolmetorCogView editView)
		{
			SolmetorCogRegion result;
			List<SolmetorGraphic> graphics = new List<SolmetorGraphic>();
			// This constructor takes height before width, while SolmetorCogRegion below takes width
			// before height; keep the orders matched when editing.
			SolmetorGraphicRegion graphicRegion =
				new SolmetorGraphicRegion(SolmetorCellLocation.Invalid,
					new PointF((float) region.X, (float) region.Y), region.Height, region.Width, 0.0, 0.0,
					string.Empty);

			// Only resizing is allowed, with end points visible as handles.
			graphicRegion.EditFlags = SolmetorEditFlags.Resize | SolmetorEditFlags.VisibleEndPoints;

			// The edit is confined to the bounds rectangle passed in.
			graphicRegion.EditBounds = new RectangleF((float) bounds.X, (float) bounds.Y, (float) bounds.Width,
				(float) bounds.Height);

			graphics.Add(graphicRegion);

			// The display's current image view name selects which output supplies the fallback
			// image.
			string resultName = _Display.ImageView;
			SolmetorCogView sourceView = _Display.Results.Outputs[resultName] as SolmetorCogView;
			// Null is returned when the display's current image view is not a SolmetorCogView, and the
			// region is left unedited.
			if (sourceView == null)
			{
				return null;
			}

			// The edit view's own image layer is preferred; the source view's is used only when
			// the edit view has none.
			SolmetorCogImageLayer bkgImageLayer = editView.GetDefaultImageLayer() as SolmetorCogImageLayer
				?? sourceView.GetDefaultImageLayer() as SolmetorCogImageLayer;
			if (bkgImageLayer == null)
			{
				return null;
			}

			// This replaces all of the edit view's layers, so only the background image remains
			// under the edited graphic.
			editView.Record.Layers = new object[] {bkgImageLayer};

			SolmetorGraphic[] editGraphics =
				await new DisplayGraphicsProvider(_Display).EditGraphics(graphics.ToArray(), editView);

			// A null or empty result from the editor, such as when the edit yields no graphics,
			// gives a null region.
			if (editGraphics != null && editGraphics.Length > 0)
			{
				// Only the first returned graphic is used, matching the single region that was
				// passed in.
				SolmetorGraphicRegion ResultRegion = editGraphics[0] as SolmetorGraphicRegion;
				if (ResultRegion != null)
				{
					// Only position and size come from the edited graphic; the remaining arguments
					// are fixed, and unchecked is needed because the colour literal exceeds
					// int.MaxValue.
					result =
						new SolmetorCogRegion(ResultRegion.Location.X, ResultRegion.Location.Y, ResultRegion.Width,
							ResultRegion.Height, 0.0, 0.0, false, false, false, false, unchecked((int)0xff00008b),
							"");
				}
				else
				{
					result = null;
				}
			}
			else
			{
				result = null;
			}

			return result;
		}

		/// <inheritdoc />
		public bool AreDiscreteInputTriggersSupported => !_MultiCameraStartupInfo.IsStarfish;

		/// <inheritdoc />
		public async Task<IEnumerable<ValueTuple<SolmetorCellLocation, IEnumerable<string>>>> FindApplyAcqSettingCells()
		{
			// Asks the sheet for every cell matching the acquisition command expression, returning
			// only their position and expression properties.
			var result = await _InSight.CogSocket.Sheet.QueryCells(AcqCommandCellExpression, new[] { PositionProperty, ExpressionProperty });
			// Select is deferred, so this projection runs when the caller enumerates: each row's
			// position string becomes a SolmetorCellLocation, and its expression array is cast to
			// strings, which throws on any non-string element.
			var list = result.Select(c => new ValueTuple<SolmetorCellLocation, IEnumerable<string>>(new SolmetorCellLocation((string) c[PositionProperty]), ((object[]) c[ExpressionProperty]).Cast<string>()));
			return list;
		}
	}
}
