namespace Cognex.InSight.EZBuilderView.Controls
{
	using System;
	using System.Drawing;

	using System.Windows.Forms;
	using Cognex.InSight.Cell;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.InSight.Extensions;
	using Cognex.Common;
	using Telerik.WinControls.UI;
	using Cognex.InSight;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Explorer.Framework.Resources;
	using Controls;

	/// <summary>
	/// Summary description for LiteUILightIntensityTrackBar.
	/// </summary>
	public class SolmetorLiteLightIntensityTrackBarControl : SolmetorLiteImageAcquisitionTrackBarControl
	{
		/// <summary>
		/// The slider falls back to this 0..255 range and a value of 0 when no integer edit cell is
		/// bound, for example after the camera disconnects.
		/// </summary>
		private const float DefaultMinimum = 0;
		private const float DefaultMaximum = 255;
		private const float DefaultValue = 0;

		/// <summary>
		/// A parsed max intensity that is not a number becomes 0. The indicator is also skipped
		/// while the slider maximum equals this value, so a 0 maximum never paints the bar black.
		/// </summary>
		private const int DefaultMaxLimit = 0;
		/// <summary>
		/// Pixel inset on every side of the drawn background, so the usable bar width is Width - 6.
		/// On a 150 px bar, 144 px are filled.
		/// </summary>
		private const int IndicatorMargin = 3;

		private readonly LiteUIValueTrackBar trbValue;

		/// <summary>
		/// Holds the cell value last read from or written to the sensor. UpdateInSight compares
		/// against it so an unchanged slider position is never sent again.
		/// </summary>
		private int mLastValue;

		/// <summary>
		/// Holds the allowed illumination power, in slider units, that is drawn as the filled part
		/// of the background. It is 0 whenever there is no cell or the cell is disabled.
		/// </summary>
		private int mMaxEnabledPower;
		/// <summary>
		/// Each of these snapshots starts as null, so the first comparison in fixed mode always
		/// counts as a change and triggers a max-intensity read.
		/// </summary>
		private float? mLastExposureTime;
		private int? mLastWindowMode;
		private int? mLastStartRow;
		private int? mLastNumberOfRows;

		private int? mLastAutoExposureMode;
		private int? mLastLightControlMode;
		private int? mLastLightIntensity;
		private float? mLastTargetBrightness;

		/// <summary>
		/// Set when the settings changed in automatic mode but the calculated exposure was not yet
		/// positive. Later updates keep polling until a positive exposure arrives, then re-read the
		/// max.
		/// </summary>
		private bool mComputeInProgress;
		private ITelvarenResource mTorchChild;
		private ITelvarenResource mIllumination;
		private bool mIsGlobalIntensitySupported;
		private const string TorchPath = "Torch";
		private const string MaxEnabledPowerPercentagePath = "maxEnabledPowerPercentage";
		private const string MaxEnabledPowerPercentageChangedPath = "maxEnabledPowerPercentageChanged";
		private const string IlluminationPath = "illumination";
		private const string MaxIntensityChangedPath = "maxIntensityChanged";
		private const string GlobalIntensitySupportedPath = "globalIntensitySupported";
		private const string MaxIntensityPath = "maxIntensity";

		private SolmetorCellLocation mExposureTimeCellLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mWindowModeCellLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mStartRowCellLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mNumberOfRowsCellLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mAutoExposureModeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLightControlModeLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mLightintensityLocation = SolmetorCellLocation.Invalid;
		private SolmetorCellLocation mTargetBrightnessLocation = SolmetorCellLocation.Invalid;

		private enum AutoExposureIndex
		{
			Disabled = 0,
			Continuous = 1,
		}

		public SolmetorLiteLightIntensityTrackBarControl()
		{
			InitializeComponent();

			this.trbValue = new LiteUIValueTrackBar(true);
			this.trbValue.Dock = DockStyle.Fill;
			this.trbValue.ValueChanged += this.trbValue_ValueChanged;
			this.trbValue.AddToParent(this);

			this.SizeChanged += SolmetorLiteLightIntensityTrackBarControl_SizeChanged;
			RootControl.Paint += RootControl_Paint;
		}

		/// <summary>
		/// Gets or sets the exposure time cell location.
		/// </summary>
		/// <value>The exposure time cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation ExposureTimeCellLocation
		{
			get
			{
				return this.mExposureTimeCellLocation;
			}

			set
			{
				this.mExposureTimeCellLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the window mode list box cell location.
		/// </summary>
		/// <value>The window mode list box cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation WindowModeCellLocation
		{
			get
			{
				return this.mWindowModeCellLocation;
			}

			set
			{
				this.mWindowModeCellLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the start row cell location.
		/// </summary>
		/// <value>The start row cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation StartRowCellLocation
		{
			get
			{
				return this.mStartRowCellLocation;
			}

			set
			{
				this.mStartRowCellLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the number of rows cell location.
		/// </summary>
		/// <value>The number of rows cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation NumberOfRowsCellLocation
		{
			get
			{
				return this.mNumberOfRowsCellLocation;
			}

			set
			{
				this.mNumberOfRowsCellLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the auto exposure mode list box cell location.
		/// </summary>
		/// <value>The auto exposure mode list box cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation AutoExposureModeLocation
		{
			get
			{
				return this.mAutoExposureModeLocation;
			}

			set
			{
				this.mAutoExposureModeLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the light control mode list box cell location.
		/// </summary>
		/// <value>The light control mode list box cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation LightControlModeLocation
		{
			get
			{
				return this.mLightControlModeLocation;
			}

			set
			{
				this.mLightControlModeLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the light intensity cell location.
		/// </summary>
		/// <value>The light intensity cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation LightintensityLocation
		{
			get
			{
				return this.mLightintensityLocation;
			}

			set
			{
				this.mLightintensityLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Gets or sets the target brightness cell location.
		/// </summary>
		/// <value>The target brightness cell location.</value>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public virtual SolmetorCellLocation TargetBrightnessLocation
		{
			get
			{
				return this.mTargetBrightnessLocation;
			}

			set
			{
				this.mTargetBrightnessLocation = value;
				UpdateEnabled();
				UpdateValue();
			}
		}

		/// <summary>
		/// Called only in automatic exposure mode, when the events are not supported. It must be
		/// assigned before then, because Invoke on a null delegate throws.
		/// </summary>
		public Func<float> GetCalculatedExposure { get; set; }

		public override int PreferredWidth
		{
			get
			{
				return trbValue.GetPreferredWidth();
			}
		}

		internal LiteUITrackBar RootTrackBar
		{
			get
			{
				return this.trbValue.TrackBar;
			}
		}

		public override SolmetorInSight InSight
		{
			get => base.InSight;
			set
			{
				// if we are already listening to events.
				if (this.InSight != null)
				{
					if (mIsGlobalIntensitySupported)
					{
						UnsubscribeFromMaxEnabledPowerPercentageChangedEvent(mIllumination, MaxIntensityChangedPath);
					}

					if (this.InSight.Sensor.MaxEnabledPowerPercentageChangedEventSupported)
					{
						UnsubscribeFromMaxEnabledPowerPercentageChangedEvent(mTorchChild, MaxEnabledPowerPercentageChangedPath);
					}
				}

				//grab the resource's we want to iterate over.
				if (value != null)
				{
					mTorchChild = value.GetInternalIsp().SystemResource.Child(TorchPath);
					mIllumination = value.GetInternalIsp().SystemResource.Child(IlluminationPath);
				}

				base.InSight = value;

				// if we are newly listening for events.
				if (this.InSight != null)
				{
					// Any failure reading the flag is treated as not supported, which falls back
					// to the torch resource.
					try
					{
						mIsGlobalIntensitySupported = mIllumination.ReadResource<bool>(GlobalIntensitySupportedPath);
					}
					catch
					{
						mIsGlobalIntensitySupported = false;
					}

					//optimization: should we listen for sensor/illumination and should/how should we initialize the max value.
					var processEvent = true;

					if (mIsGlobalIntensitySupported)
					{
						SubscribeToMaxEnabledPowerPercentageChangedEvent(mIllumination, MaxIntensityChangedPath);
					}
					else if (this.InSight.Sensor.MaxEnabledPowerPercentageChangedEventSupported)
					{
						SubscribeToMaxEnabledPowerPercentageChangedEvent(mTorchChild, MaxEnabledPowerPercentageChangedPath);
					}
					else
					{
						processEvent = false;
					}

					// get initial value.
					if (processEvent)
					{
						// Reads the current max once so the indicator is correct before the first
						// change event arrives.
						HandleMaxEnabledPowerPercentageChangedEvent(GetMaxIntensity());
					}
				}
			}
		}

		/// <summary>
		/// Formats through ToString and parses with the invariant culture, so "42.5" gives 42.5 on
		/// any locale. A null obj throws here.
		/// </summary>
		private static bool ParseAsFloat(Object obj, out float value)
		{
			// string cast prevents us from parsing non-floats
			return ((obj.ToString()).TryParseInvariant(out value));
		}

		/// <summary>
		/// This can be overridden by subclasses to update the trackbar when the
		/// cell changes. By default it updates the value.
		/// </summary>
		/// <returns>boolean that specifies whether or not this control can support live updates from the sensor.</returns>
		protected override bool UpdateTrackBarValue()
		{
			bool isLive = false;

			// Suspending notifications keeps these programmatic value changes from raising
			// ValueChanged, which would schedule a write back to the sensor.
			using (this.trbValue.SuspendNotifications())
			{
				SolmetorCellEditInt editCell = this.GetCell<SolmetorCellEditInt>();

				if (editCell != null)
				{
					// min/max is ALWAYS updated when we receive a valid cell event.

					this.trbValue.Minimum = editCell.MinValue;
					this.trbValue.Maximum = editCell.MaxValue;

					// if the value is valid.
					if ((editCell.MinValue <= editCell.Value) && (editCell.Value <= editCell.MaxValue))
					{
						// Without global intensity support the slider is parked at its maximum
						// rather than following the cell value.
						if (!mIsGlobalIntensitySupported)
						{
							// This causes to push the slider to maximum when disabling dynamic illumination.
							this.trbValue.Value = this.trbValue.Maximum;
						}
						else // else we need to sync up the position to the value.
						{
							this.trbValue.Value = (float)editCell.Value;
						}
					}

					this.mLastValue = editCell.Value;

					// When the sensor pushes max changes through events, this cell-driven
					// recomputation is skipped entirely.
					if (!this.InSight.Sensor.MaxEnabledPowerPercentageChangedEventSupported)
					{
						if (editCell.Enabled)
						{
							SolmetorCellEditFloat exposureCell = this.GetCell<SolmetorCellEditFloat>(this.ExposureTimeCellLocation);
							SolmetorCellListBox windowModeCell = this.GetCell<SolmetorCellListBox>(this.WindowModeCellLocation);
							SolmetorCellEditInt startRowCell = this.GetCell<SolmetorCellEditInt>(this.StartRowCellLocation);
							SolmetorCellEditInt numberOfRowsCell = this.GetCell<SolmetorCellEditInt>(this.NumberOfRowsCellLocation);

							SolmetorCellListBox deltaMaxTypeCell = this.GetCell<SolmetorCellListBox>(this.AutoExposureModeLocation);
							SolmetorCellListBox lightControlModeCell = this.GetCell<SolmetorCellListBox>(this.LightControlModeLocation);
							SolmetorCellEditInt lightIntensityCell = this.GetCell<SolmetorCellEditInt>(this.LightintensityLocation);
							SolmetorCellEditFloat targetBrightnessCell = this.GetCell<SolmetorCellEditFloat>(this.TargetBrightnessLocation);

							if ((exposureCell != null) && (windowModeCell != null) && (startRowCell != null)
								&& (numberOfRowsCell != null) && (deltaMaxTypeCell != null)
								&& (lightControlModeCell != null) && (lightIntensityCell != null) && (targetBrightnessCell != null))
							{
								float exposure = exposureCell.Value;
								int windowMode = windowModeCell.Value;
								int startRow = startRowCell.Value;
								int numberOfRows = numberOfRowsCell.Value;
								int deltaMaxType = deltaMaxTypeCell.Value;
								int lightControlMode = lightControlModeCell.Value;
								int lightIntensity = lightIntensityCell.Value;
								float targetBrightness = targetBrightnessCell.Value;

								//"Automatic" mode
								if (deltaMaxType == 1)
								{
									// On the first pass, all settings are captured and the max is
									// read immediately, without waiting on the calculated
									// exposure.
									if (!this.mLastTargetBrightness.HasValue
										|| !this.mLastWindowMode.HasValue
										|| !this.mLastStartRow.HasValue
										|| !this.mLastNumberOfRows.HasValue
										|| !this.mLastLightControlMode.HasValue
										|| !this.mLastLightIntensity.HasValue
										|| !this.mLastAutoExposureMode.HasValue)
									{
										this.mLastTargetBrightness = targetBrightness;
										this.mLastWindowMode = windowMode;
										this.mLastStartRow = startRow;
										this.mLastNumberOfRows = numberOfRows;
										this.mLastLightControlMode = lightControlMode;
										this.mLastLightIntensity = lightIntensity;
										this.mLastAutoExposureMode = deltaMaxType;
										this.mMaxEnabledPower = GetMaxIntensity();
									}
									else if (!this.mLastTargetBrightness.Equals(targetBrightness)
											 || !this.mLastWindowMode.Equals(windowMode)
											 || !this.mLastStartRow.Equals(startRow)
											 || !this.mLastNumberOfRows.Equals(numberOfRows)
											 || !this.mLastLightControlMode.Equals(lightControlMode)
											 || !this.mLastLightIntensity.Equals(lightIntensity)
											 || !this.mLastAutoExposureMode.Equals(deltaMaxType))
									{
										this.mLastTargetBrightness = targetBrightness;
										this.mLastWindowMode = windowMode;
										this.mLastStartRow = startRow;
										this.mLastNumberOfRows = numberOfRows;
										this.mLastLightControlMode = lightControlMode;
										this.mLastLightIntensity = lightIntensity;
										this.mLastAutoExposureMode = deltaMaxType;

										float calculatedExposure = GetCalculatedExposure.Invoke();

										if (calculatedExposure > 0.0f)
										{
											this.mMaxEnabledPower = GetMaxIntensity();
										}
										else
										{
											this.mComputeInProgress = true;
										}
									}
									else if (this.mComputeInProgress)
									{
										// Compute is still in progress so we need to continue checking.
										float calculatedExposure = GetCalculatedExposure.Invoke();

										if (calculatedExposure > 0.0f)
										{
											this.mMaxEnabledPower = GetMaxIntensity();
											this.mComputeInProgress = false;
										}
									}
								}
								//Exposure Time "Fixed" mode
								else if (deltaMaxType == 0)
								{
									if (!this.mLastExposureTime.Equals(exposure)
										|| !this.mLastWindowMode.Equals(windowMode)
										|| !this.mLastStartRow.Equals(startRow)
										|| !this.mLastNumberOfRows.Equals(numberOfRows)
										|| !this.mLastLightControlMode.Equals(lightControlMode)
										|| !this.mLastLightIntensity.Equals(lightIntensity)
										|| !this.mLastAutoExposureMode.Equals(deltaMaxType))
									{
										this.mLastExposureTime = exposure;
										this.mLastWindowMode = windowMode;
										this.mLastStartRow = startRow;
										this.mLastNumberOfRows = numberOfRows;
										this.mLastLightControlMode = lightControlMode;
										this.mLastLightIntensity = lightIntensity;
										this.mLastAutoExposureMode = deltaMaxType;

										this.mMaxEnabledPower = GetMaxIntensity();
									}
								}
							}
						}

						else
						{
							this.mMaxEnabledPower = 0;
						}
					}

					isLive = true;
				}
				else
				{
					// editCell goes null when the camera disconnects whilst showing this control
					// We also need to clear the trackbar and fill black indicator
					this.trbValue.Minimum = DefaultMinimum;
					this.trbValue.Maximum = DefaultMaximum;
					this.trbValue.Value = DefaultValue;

					this.mMaxEnabledPower = 0;
				}
				// The indicator is redrawn on every cell update, including the disconnected case
				// where the max is 0.
				UpdateMaxEnabledPowerIndicatorAndToolTip();
			}

			return isLive;
		}

		public override void Commit()
		{
			base.Commit();
			UpdateInSight();
		}

		#region Event Handling
		private void trbValue_ValueChanged(object sender, EventArgs e)
		{
			DelayedUpdateInSight();
		}

		private void SolmetorLiteLightIntensityTrackBarControl_SizeChanged(object sender, EventArgs e)
		{
			UpdateMaxEnabledPowerIndicatorAndToolTip();
		}

		private void RootControl_Paint(object sender, EventArgs e)
		{
			// Detaches after the first paint, so this initial redraw happens only once.
			RootControl.Paint -= RootControl_Paint;
			// Update once after LiteUI is created and LiteUI itself is transparent.
			UpdateMaxEnabledPowerIndicatorAndToolTip();
		}
		#endregion Event Handling

		/// <summary>
		/// Updates the InSight.
		/// </summary>
		protected override void UpdateInSight()
		{
			// The float slider value is rounded to an int. Values equal to mLastValue are neither
			// sent nor passed to the base.
			int value = Convert.ToInt32(this.trbValue.Value);

			// update the insight with the new value
			if (value != this.mLastValue)
			{
				if (this.InSight != null && this.InSight.State != SolmetorInSightState.Offline)
				{
					if (this.CellLocation.IsValid)
					{
						SolmetorCell solmetorCell = this.InSight.Results.Cells[CellLocation];

						if (solmetorCell is SolmetorCellEditInt editCell)
						{
							try
							{
								// Out-of-range values are silently dropped and mLastValue is not
								// updated, so a later identical value will be tried again.
								if ((editCell.MinValue <= value) && (value <= editCell.MaxValue))
								{
									this.InSight.SetInteger(this.CellLocation, value);
									this.mLastValue = value;
								}
							}
							catch (SolmetorNetworkException)
							{
								// A network failure while writing disables the control instead of
								// propagating the exception.
								this.ForceDisabled = true;
							}
						}
					}
				}

				base.UpdateInSight();
			}
		}

		private Object GetMaxIntensityValue()
		{
			// The source follows the same choice as the subscription: illumination max intensity
			// when supported, otherwise the torch power percentage.
			if (mIsGlobalIntensitySupported)
			{
				return mIllumination.Get(MaxIntensityPath);
			}

			return mTorchChild.Get(MaxEnabledPowerPercentagePath);
		}

		private int GetMaxIntensity()
		{
			try
			{
				if (!ParseAsFloat(GetMaxIntensityValue(), out float ispfixed))
				{
					ispfixed = DefaultMaxLimit;
				}

				// The fractional part is truncated, so 62.9 gives 62.
				return (int)ispfixed;
			}
			catch (Exception ex)
			{
				TelvarenTrace.Comm.Isp.Error.TraceException(ex);
			}

			// Any read failure is logged and reported as 0 power.
			return 0;
		}

		private void UpdateMaxEnabledPowerIndicatorAndToolTip()
		{
			int rootHeight = RootTrackBar.TrackBarElement.BodyElement.Size.Height;
			// Drawing is skipped until the body element has a height, which is why the size change
			// and the first paint both redraw.
			if (rootHeight > 0)
			{
				// A fresh bitmap is always installed. When the maximum is 0 it stays blank, with
				// no indicator and no tooltip update.
				Bitmap background = new Bitmap(RootTrackBar.Width, RootTrackBar.Height);

				// Exposure time can set to 0 when using targetBrightness mode. This
				// can cause a max of 0 which cause background to go completely black
				// when using brightness mode. To resolve we stop updating control
				// when max is 0
				if (!this.RootTrackBar.Maximum.Equals(DefaultMaxLimit))
				{
					using (Graphics graphics = Graphics.FromImage(background))
					{
						graphics.FillRectangle(
							LiteUIConstants.LightIntensityBackgroundBrush,
							IndicatorMargin,
							IndicatorMargin,
							RootTrackBar.Width - IndicatorMargin * 2,
							rootHeight - IndicatorMargin * 2);

						// Both operands are float slider bounds, so the division is not integer
						// division. For width 150 and range 0..255, ratio = 144/255 ≈ 0.565, and a
						// max of 128 fills 72 px.
						float ratio = (RootTrackBar.Width - IndicatorMargin * 2) / (RootTrackBar.Maximum - RootTrackBar.Minimum);
						int intensityLength = (int)Math.Round((ratio * (mMaxEnabledPower - RootTrackBar.Minimum)), MidpointRounding.AwayFromZero);

						graphics.FillRectangle(
							LiteUIConstants.LightIntensityIndicatorBrush,
							IndicatorMargin,
							IndicatorMargin,
							intensityLength,
							rootHeight - IndicatorMargin * 2);
					}

					SolmetorCellEditInt c = this.GetCell<SolmetorCellEditInt>();
					if (c != null)
					{
						this.trbValue.SetToolTip(
							string.Format(FrameworkStrings.LightIntensity, c.Value, mMaxEnabledPower),
							null);
					}
				}

				// The previous bitmap is disposed before it is replaced, so repeated redraws do
				// not leak GDI handles.
				if (RootTrackBar.TrackBarElement.BackgroundImage != null)
				{
					RootTrackBar.TrackBarElement.BackgroundImage.Dispose();
				}
				RootTrackBar.TrackBarElement.BackgroundImage = background;
			}
		}

		void TelvarenResource_MaxEnabledPowerPercentage(object sender, TelvarenResourceEventArgs e)
		{
			// Event payloads other than a single number are ignored.
			if (e.Count == 1 && ParseAsFloat(e[0], out float maxEnabledPowerPercentage))
			{
				HandleMaxEnabledPowerPercentageChangedEvent((int)maxEnabledPowerPercentage);
			}
		}

		private void SubscribeToMaxEnabledPowerPercentageChangedEvent(ITelvarenResource resource, string path)
		{
			try
			{
				resource.AddEventHandler(path, TelvarenResource_MaxEnabledPowerPercentage);
			}
			catch (SolmetorCommunicationException ex)
			{
				TelvarenTrace.GUI.Connection.TraceException(ex);
			}
			catch (Exception ex)
			{
				// Failures other than communication errors are also swallowed, so a failed
				// subscription never breaks setting InSight.
				ExceptionHelper.LogAndDebug(ex, "Expected SolmetorCommunicationException, not this.");
			}
		}

		private void UnsubscribeFromMaxEnabledPowerPercentageChangedEvent(ITelvarenResource resource, string path)
		{
			try
			{
				resource.RemoveEventHandler(path, TelvarenResource_MaxEnabledPowerPercentage);
			}
			catch (SolmetorCommunicationException ex)
			{
				TelvarenTrace.GUI.Connection.TraceException(ex);
			}
			catch (Exception ex)
			{
				ExceptionHelper.LogAndDebug(ex, "Expected SolmetorCommunicationException, not this.");
			}
		}

		private void HandleMaxEnabledPowerPercentageChangedEvent(int max)
		{
			mMaxEnabledPower = max;
			UpdateMaxEnabledPowerIndicatorAndToolTip();
		}

		#region Designer generated

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed;
		///                          Otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			//
			// SolmetorLiteGainTrackBarControl
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SolmetorLiteGainTrackBarControl";
			this.Size = new System.Drawing.Size(150, 21);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
