/*
 * Rebuilds the device's list of editable acquisition, focus, illumination and status properties by
 * reconciling cached values with what the camera currently reports. It can first reset the camera
 * to acquisition defaults, then fetches the camera's acquisition settings and probes its I/O
 * settings and focus resolution. For each supported setting it either writes the cached value to
 * the camera (when not forcing a refresh, the value is valid and the device is idle) or takes the
 * camera's value into the cache, then adds a matching property. The finished list replaces
 * CustomProperties, fills a name lookup table, subscribes ApplyCustomProperty to each entry and
 * raises SettingsChanged.
 */
namespace Cognex.Designer.InSight.Multicam.Device
{
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	using Cognex.Designer.Core;
	using Cognex.Designer.InSight.Properties;
	using Cognex.InSight.Remoting.Serialization;
	using global::Designer.CustomProperties;
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;

	public partial class InSightDevice
	{
		/// <summary>
		/// Reads the acquisition settings of the camera, writes the cached values back to it
		/// and rebuilds the list of acquisition properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RebuildCustomProperties()
		{
			// The scope returned here is disposed in the finally block, so it closes even when a
			// camera call below throws.
			IDisposable untilScopeDisposal = BeginTraceScope((string)GetResourceString(2976));

			try
			{
				// A running device never takes the reset path, so a refresh requested while
				// running only reconciles values and does not reset the camera.
				if (this.IsRunning)
				{
					this.ForceRefresh = false;
				}

				// On a forced refresh the camera is reset first, so the settings fetched next
				// reflect defaults and every branch below takes the camera's values instead of the
				// cached ones.
				if (this.ForceRefresh)
				{
					LogInfoMessage(GetResourceString(3042));
					try
					{
						// WaitForTask blocks until the reset finishes; a failed reset is only
						// logged, and the rebuild continues with whatever settings the camera
						// reports.
						WaitForTask(ResetAcquisitionDefaults(this.InSight.CogSocket.Acq));
					}
					catch (Exception ex)
					{
						LogDebugWithException(SecureResourceLoader.DecryptString(3168), ex);
					}
				}

				// Get current available acq properties
				this.acquisitionSettings = (SolmetorCogAcqSettings)FetchAcqSettings(this.InSight.CogSocket.Acq);

				// These flags come from whether the fetched settings contain focus and
				// illumination sections; the focus and illumination blocks later check them
				// together with their own support tests.
				this.HasFocusSettings = this.acquisitionSettings.Focus != null;
				this.HasIlluminationSettings = this.acquisitionSettings.Illumination != null;

				SolmetorCogIoSettings settings = null;
				// Result blocks until the I/O request completes, and a failed request surfaces as
				// an exception here, which leaves HasPassFailLed false instead of aborting the
				// rebuild.
				try
				{
					settings = this.InSight.CogSocket.Io.GetIoSettings().Result;
					this.HasPassFailLed = settings.PassFailLed != null;
				}
				catch (Exception ex)
				{
					LogDebugWithException(GetResourceString(3250), ex);
					this.HasPassFailLed = false;
				}

				// If the resolution query fails, 1.0 is used; the value is only passed to
				// SetDefaultValue on the focus position property further down.
				double focusPositionResolution;
				try
				{
					focusPositionResolution = this.InSight.CogSocket.Acq.GetAcqFocusPositionResolution().Result;
				}
				catch (Exception ex)
				{
					LogDebugWithException(GetResourceString(3310), ex);
					focusPositionResolution = 1.0;
				}

				// Properties are gathered here and published in one assignment to
				// CustomProperties, so the list is never seen half built.
				var propertiesToAdd = new List<ICustomProperty>();

				//////////////////////////////////////////////////////////////
				// Adds Trigger Mode to Acquisition category.
				//////////////////////////////////////////////////////////////
				propertiesToAdd.Add(item:new CustomProperty<string>(
										this, Resources.Acquisition, "TriggerModeString",
										(string)TriggerModeLabel(), (string)TriggerModeDescription(),
										"TriggerModeString", 100, this.TriggerModeString));

				//////////////////////////////////////////////////////////////
				// Adds Delay to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadDelaySupported(this.acquisitionSettings) == true)
				{
					// Every setting below follows the same rule: keep and push the cached value if
					// no refresh is forced and it lies inside the camera's range, otherwise adopt
					// the camera's value. For example, with DelayRange [0, 1000] and Delay 250 on
					// an idle device, 250 is written to the camera; with Delay 1500 the camera's
					// delay replaces the cached one.
					if (this.ForceRefresh == false &&
						this.Delay >= ((int[])this.acquisitionSettings.DelayRange)[0] &&
						this.Delay <= this.acquisitionSettings.DelayRange[1])
					{
						// While running, a valid cached value is kept but not written, so the
						// camera is left unchanged during acquisition.
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("Delay", this.Delay);
						}
					}
					else
					{
						this.CachedDelay = this.acquisitionSettings.Delay;
					}

					// The delay property receives the camera's range array as bounds and order
					// value 200, which places it after trigger mode (100) and trigger debounce
					// (150) in the numbering used here.
					propertiesToAdd.Add(item:new CustomProperty<int>(
											this, (string)AcquisitionLabel(), "Delay", Resources.Delayms,
											(string)DelayDescription(), (string)GetResourceString(878), 200,
											(int[])ReadDelayRange(this.acquisitionSettings), this.Delay));
				}

				//////////////////////////////////////////////////////////////
				// Adds StrobeStart to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadStrobeStartSupported(this.acquisitionSettings) == true)
				{
					// StrobeStartValues is keyed by the enum's integer as text, so a cached
					// StrobeStart whose numeric value is 2 is valid only if the key "2" exists.
					if (this.ForceRefresh == false &&
						this.acquisitionSettings.StrobeStartValues.ContainsKey(((int)this.StrobeStart).ToString()))
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("StrobeStart", (int)this.StrobeStart);
						}
					}
					else
					{
						this.CachedStrobeStart = (StrobeStart)this.acquisitionSettings.StrobeStart;
					}

					// The allowed values dictionary is wrapped in an object array and handed to
					// the property as its option source, and the current value is passed as an
					// int.
					propertiesToAdd.Add(item:new CustomProperty<int>(
											this, (string)AcquisitionLabel(), "StrobeStart",
											(string)StrobeStartLabel(), Resources.DefinesWhenTheStrobeShouldStart,
											"StrobeStart", 300, new object[] { this.acquisitionSettings.StrobeStartValues }, (int)this.StrobeStart));
				}

				//////////////////////////////////////////////////////////////
				// Adds Strobe Polarity to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadStrobePolaritySupported(this.acquisitionSettings) == true)
				{
					// Only High and Low count as valid cached polarities; any other value makes
					// the camera's polarity replace it.
					if (this.ForceRefresh == false &&
						(this.StrobePolarity == StrobePolarity.High ||
						this.StrobePolarity == StrobePolarity.Low))
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("StrobePolarity", (int)this.StrobePolarity);
						}
					}
					else
					{
						this.CachedStrobePolarity = (StrobePolarity)ReadStrobePolarity(this.acquisitionSettings);
					}

					propertiesToAdd.Add(item:new CustomProperty<StrobePolarity>(
											this, (string)AcquisitionLabel(), "StrobePolarity",
											(string)StrobePolarityLabel(), (string)StrobeDescription(),
											(string)null, 400, this.StrobePolarity));
				}

				//////////////////////////////////////////////////////////////
				// Adds Exposure to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadExposureSupported(this.acquisitionSettings) == true)
				{
					// Exposure uses double bounds, unlike the integer ranges of delay, offset and
					// gain.
					if (this.ForceRefresh == false &&
						this.Exposure >= ((double[])this.acquisitionSettings.ExposureRange)[0] &&
						this.Exposure <= ((double[])this.acquisitionSettings.ExposureRange)[1])
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<double>("Exposure", this.Exposure);
						}
					}
					else
					{
						this.CachedExposure = ReadExposure(this.acquisitionSettings);
					}

					propertiesToAdd.Add(item:new CustomProperty<double>(
											this, (string)AcquisitionLabel(), "Exposure",
											(string)ExposureLabel(), (string)ExposureDescription(),
											(string)GetResourceString(3608), 500, this.acquisitionSettings.ExposureRange, this.Exposure));
				}

				//////////////////////////////////////////////////////////////
				// Adds Offset to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadOffsetSupported(this.acquisitionSettings) == true)
				{
					// Offset is checked against both ends of OffsetRange inclusively, so values
					// equal to either bound are still written.
					if (this.ForceRefresh == false &&
						this.Offset >= ((int[])this.acquisitionSettings.OffsetRange)[0] &&
						this.Offset <= ((int[])this.acquisitionSettings.OffsetRange)[1])
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("Offset", this.Offset);
						}
					}
					else
					{
						this.CachedOffset = ReadOffset(this.acquisitionSettings);
					}

					propertiesToAdd.Add(item:new CustomProperty<int>(
											this, (string)AcquisitionLabel(), "Offset",
											(string)OffsetLabel(), (string)OffsetDescription(),
											(string)GetResourceString(878), 600, this.acquisitionSettings.OffsetRange, this.Offset));
				}

				//////////////////////////////////////////////////////////////
				// Adds Gain to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadGainSupported(this.acquisitionSettings) == true)
				{
					// The gain range is read once for each bound and once more for the property,
					// each time from the settings fetched at the start of this method.
					if (this.ForceRefresh == false &&
						this.Gain >= ((int[])ReadGainRange(this.acquisitionSettings))[0] &&
						this.Gain <= ((int[])ReadGainRange(this.acquisitionSettings))[1])
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("Gain", this.Gain);
						}
					}
					else
					{
						this.CachedGain = ReadGain(this.acquisitionSettings);
					}

					propertiesToAdd.Add(item:new CustomProperty<int>(
											this, (string)AcquisitionLabel(), "Gain", Resources.Gain,
											(string)GainDescription(), (string)GetResourceString(878), 700,
											(int[])ReadGainRange(this.acquisitionSettings), this.Gain));
				}

				//////////////////////////////////////////////////////////////
				// Adds Orientation to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (this.acquisitionSettings.IsOrientationSupported == true)
				{
					// Orientation validity is tested by key lookup, just like strobe start, rather
					// than by a numeric range.
					if (this.ForceRefresh == false &&
						this.acquisitionSettings.OrientationValues.ContainsKey(((int)this.Orientation).ToString()))
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("Orientation", (int)this.Orientation);
						}
					}
					else
					{
						this.CachedOrientation = (Orientation)ReadOrientation(this.acquisitionSettings);
					}

					propertiesToAdd.Add(item:new CustomProperty<int>(
											this, (string)AcquisitionLabel(), "Orientation", (string)OrientationLabel(),
											(string)OrientationDescription(), "Orientation", 800,
											new object[] { this.acquisitionSettings.OrientationValues }, (int)this.Orientation));
				}

				// Start row, rows, start column and columns add a property only when the camera
				// marks them editable; a read-only value is simply copied into the cache with no
				// property shown.
				if (ReadStartRowSupported(this.acquisitionSettings) == true)
				{
					if (ReadStartRowEditable(this.acquisitionSettings) == false)
					{
						this.CachedStartRow = ReadStartRow(this.acquisitionSettings);
					}
					else
					{
						// An editable start row follows the usual range rule, with the range's
						// lower bound and upper bound read from the same settings.
						if (this.ForceRefresh == false &&
							this.StartRow >= this.acquisitionSettings.StartRowRange[0] &&
							this.StartRow <= ((int[])ReadStartRowRange(this.acquisitionSettings))[1])
						{
							if (!this.IsRunning)
							{
								this.InSight.CogSocket.Acq.PutAcqSetting<int>("StartRow", this.StartRow);
							}
						}
						else
						{
							this.CachedStartRow = ReadStartRow(this.acquisitionSettings);
						}

						propertiesToAdd.Add(item:new CustomProperty<int>(
												this, Resources.Acquisition, "StartRow", Resources.StartRow,
												(string)StartRowDescription(), (string)GetResourceString(878), 900,
												(int[])ReadStartRowRange(this.acquisitionSettings), this.StartRow));
					}
				}

				if (this.acquisitionSettings.IsNumberOfRowsSupported == true)
				{
					if (ReadNumberOfRowsEditable(this.acquisitionSettings) == false)
					{
						this.CachedNumberOfRows = ReadNumberOfRows(this.acquisitionSettings);
					}
					else
					{
						// The cached row count is written under the camera key "NumRows", which is
						// also the property name used for lookups.
						if (this.ForceRefresh == false &&
							this.NumberOfRows >= ((int[])ReadNumberOfRowsRange(this.acquisitionSettings))[0] &&
							this.NumberOfRows <= ((int[])ReadNumberOfRowsRange(this.acquisitionSettings))[1])
						{
							if (!this.IsRunning)
							{
								this.InSight.CogSocket.Acq.PutAcqSetting<int>("NumRows", this.NumberOfRows);
							}
						}
						else
						{
							this.CachedNumberOfRows = ReadNumberOfRows(this.acquisitionSettings);
						}

						propertiesToAdd.Add(item:new CustomProperty<int>(
												this, (string)AcquisitionLabel(), "NumRows", (string)NumberOfRowsLabel(),
												(string)NumberOfRowsDescription(), (string)GetResourceString(878), 1000,
												(int[])ReadNumberOfRowsRange(this.acquisitionSettings), this.NumberOfRows));
					}
				}

				if (ReadStartColumnSupported(this.acquisitionSettings) == true)
				{
					if (ReadStartColumnEditable(this.acquisitionSettings) == false)
					{
						this.CachedStartColumn = ReadStartColumn(this.acquisitionSettings);
					}
					else
					{
						// The start column is sent under the key "StartCol", matching the property
						// name added below.
						if (this.ForceRefresh == false &&
							this.StartColumn >= this.acquisitionSettings.StartColumnRange[0] &&
							this.StartColumn <= ((int[])ReadStartColumnRange(this.acquisitionSettings))[1])
						{
							if (!this.IsRunning)
							{
								this.InSight.CogSocket.Acq.PutAcqSetting<int>("StartCol", this.StartColumn);
							}
						}
						else
						{
							this.CachedStartColumn = ReadStartColumn(this.acquisitionSettings);
						}

						propertiesToAdd.Add(item:new CustomProperty<int>(
												this, (string)AcquisitionLabel(), "StartCol",
												(string)StartColumnLabel(), (string)StartColumnDescription(),
												(string)GetResourceString(878), 1100,
												(int[])ReadStartColumnRange(this.acquisitionSettings), this.StartColumn));
					}
				}

				if (ReadNumberOfColumnsSupported(this.acquisitionSettings) == true)
				{
					if (ReadNumberOfColumnsEditable(this.acquisitionSettings) == false)
					{
						// A read-only column count is copied straight from the settings and no
						// property is added for it.
						this.CachedNumberOfColumns = this.acquisitionSettings.NumberOfColumns;
					}
					else
					{
						// The column count uses the key "NumCol" both for the camera write and for
						// the property name.
						if (this.ForceRefresh == false &&
							this.NumberOfColumns >= ((int[])ReadNumberOfColumnsRange(this.acquisitionSettings))[0] &&
							this.NumberOfColumns <= ((int[])ReadNumberOfColumnsRange(this.acquisitionSettings))[1])
						{
							if (!this.IsRunning)
							{
								this.InSight.CogSocket.Acq.PutAcqSetting<int>("NumCol", this.NumberOfColumns);
							}
						}
						else
						{
							this.CachedNumberOfColumns = ReadNumberOfColumns(this.acquisitionSettings);
						}

						propertiesToAdd.Add(item:new CustomProperty<int>(
												this, (string)AcquisitionLabel(), "NumCol",
												(string)NumberOfColumnsLabel(), (string)NumberOfColumnsDescription(),
												(string)GetResourceString(878), 1200,
												(int[])ReadNumberOfColumnsRange(this.acquisitionSettings), this.NumberOfColumns));
					}
				}

				//////////////////////////////////////////////////////////////
				// Adds camera temperature to Status category.
				//////////////////////////////////////////////////////////////
				propertiesToAdd.Add(item:new CustomProperty<string>(
										this, (string)StatusLabel(), "Temperature", (string)TemperatureLabel(),
										Resources.DisplaysTheInternalTemperatureOfTheInSightCamera, "Temperature", 1400,
										GetGuardedValue()));

				//////////////////////////////////////////////////////////////
				// Adds TriggerDebounce to Acquisition category.
				//////////////////////////////////////////////////////////////
				if (ReadTriggerDebounceSupported(this.acquisitionSettings) == true)
				{
					// Trigger debounce follows the same range rule with double bounds; its order
					// value 150 sorts it between trigger mode and delay in the numbering, even
					// though it is added late.
					if (this.ForceRefresh == false &&
						this.TriggerDebounce >= ((double[])ReadTriggerDebounceRange(this.acquisitionSettings))[0] &&
						this.TriggerDebounce <= ((double[])ReadTriggerDebounceRange(this.acquisitionSettings))[1])
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<double>("TriggerDebounce", this.TriggerDebounce);
						}
					}
					else
					{
						this.CachedTriggerDebounce = this.acquisitionSettings.TriggerDebounce;
					}

					propertiesToAdd.Add(item:new CustomProperty<double>(
											this, (string)AcquisitionLabel(), "TriggerDebounce",
											(string)TriggerDebounceLabel(),
											(string)TriggerDebounceDescription(), (string)GetResourceString(3608), 150,
											(double[])ReadTriggerDebounceRange(this.acquisitionSettings), this.TriggerDebounce));
				}

				#region Focus
				//////////////////////////////////////////////////////////////
				// Adds Focus Region, Autofocus and Focus Position to the focus category.
				//////////////////////////////////////////////////////////////
				if (this.HasFocusSettings == true && ReadFocusSettingsSupported(this.acquisitionSettings) == true)
				{
					// The focus region branch runs only if the focus settings report region
					// support, beyond the general focus checks.
					if (((SolmetorCogFocusSettings)ReadFocusSettings(this.acquisitionSettings)).IsRegionSupported == true)
					{
						var acqFocusSettings = (SolmetorCogFocusSettings)ReadFocusSettings(this.acquisitionSettings);
						// A region is created from the camera's focus region the first time
						// through, so the check below always has a region whose bounds it can
						// test.
						if (this.focusRegion == null)
						{
							var frc = (SolmetorCogRegion)ReadFocusRegion(this.acquisitionSettings.Focus);
							this.focusRegion = new ToolboxAdjustableRegion(frc);
						}

						// VerifyFocusRegion tests the cached X, Y, width and height against the
						// focus settings; an invalid or forced region is rebuilt from the camera's
						// current region.
						if (this.ForceRefresh == false &&
							VerifyFocusRegion(acqFocusSettings, this.FocusRegion.X, this.FocusRegion.Y,
											this.FocusRegion.Width, this.FocusRegion.Height))
						{
							if (!this.IsRunning)
							{
								ApplyFocusRegion(this.FocusRegion);
							}
						}
						else
						{
							var frc = (SolmetorCogRegion)ReadFocusRegion(ReadFocusSettings(this.acquisitionSettings));
							this.focusRegion = new ToolboxAdjustableRegion(frc);
						}

						propertiesToAdd.Add(item:new FocusRegionProperty(
												this, (string)FocusControlsLabel(), "FocusRegion",
												Resources.FocusRegion, (string)FocusRegionDescription(), 100,
												this, this.FocusRegion));
					}

					// The autofocus property is added with initial value 0 whenever the focus
					// settings support a position.
					if (ReadFocusPositionSupported(this.acquisitionSettings.Focus) == true)
					{
						propertiesToAdd.Add(item:new AutofocusProperty(
												this, (string)FocusControlsLabel(), "FocusMode",
												Resources.Autofocus, (string)AutofocusDescription(), 200,
												this, 0));
					}

					if (ReadFocusPositionSupported(this.acquisitionSettings.Focus) == true)
					{
						// The focus position follows the usual range rule against PositionRange,
						// with both bounds inclusive.
						if (this.ForceRefresh == false &&
							this.FocusPosition >= ((double[])((SolmetorCogFocusSettings)this.acquisitionSettings.Focus).PositionRange)[0] &&
							this.FocusPosition <= ((double[])((SolmetorCogFocusSettings)this.acquisitionSettings.Focus).PositionRange)[1])
						{
							if (!this.IsRunning)
							{
								this.InSight.CogSocket.Acq.PutAcqSetting<double>("FocusPosition", this.FocusPosition);
							}
						}
						else
						{
							this.CachedFocusPosition = ReadFocusPosition(this.acquisitionSettings.Focus);
						}

						var focusPositionProperty = new CustomProperty<double>(
												this, Resources.FocusControls, "FocusPosition",
												Resources.FocusPosition, (string)FocusPositionDescription(),
												(string)GetResourceString(3608), 300,
												((SolmetorCogFocusSettings)this.acquisitionSettings.Focus).PositionRange, this.FocusPosition);
						// The resolution obtained earlier, or 1.0 on failure, is given to the
						// property as its default value before it is added.
						focusPositionProperty.SetDefaultValue(focusPositionResolution);
						propertiesToAdd.Add(item:focusPositionProperty);
					}
				}

				#endregion

				#region WhiteBalance
				//////////////////////////////////////////////////////////////
				// Adds white balance settings. This is not supported by all cameras and will be null
				// if it is not supported.
				//////////////////////////////////////////////////////////////
				if (ReadWhiteBalance(this.acquisitionSettings) != null)
				{
					// White balance builds its own properties and receives ForceRefresh so it can
					// apply the same keep-or-adopt rule; its entries are appended after the focus
					// ones.
					propertiesToAdd.AddRange(collection:this.WhiteBalance.InitAcqProperties(this.ForceRefresh));
				}
				#endregion

				#region Illumination
				//////////////////////////////////////////////////////////////
				// Adds Illumination settings. This is not supported by all cameras and will be
				// null if it is not supported.
				//////////////////////////////////////////////////////////////
				if (this.HasIlluminationSettings == true && ReadIlluminationSettingsSupported(this.acquisitionSettings) == true)
				{
					// Illumination mode validity uses the key lookup on IlluminationModeValues,
					// and the mode is sent to the camera as a double setting.
					if (this.ForceRefresh == false &&
						((SolmetorCogIlluminationSettings)this.acquisitionSettings.Illumination).IlluminationModeValues.ContainsKey(((int)this.IlluminationMode).ToString()))
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<double>(
								"IlluminationMode", (double)this.IlluminationMode);
						}
					}
					else
					{
						// On a forced refresh or an unknown mode, the camera's mode is stored in
						// the illuminationMode field.
						this.illuminationMode =
							(IlluminationMode)ReadIlluminationMode(ReadIllumination(this.acquisitionSettings));
					}

					propertiesToAdd.Add(item:new CustomProperty<int>(
											this, (string)IlluminationControlsLabel(), (string)GetResourceString(4046),
											Resources.IlluminationMode, (string)IlluminationModeDescription(),
											(string)GetResourceString(4046), 100,
											new object[] { this.acquisitionSettings.Illumination.IlluminationModeValues }, (int)this.IlluminationMode));

					// Light bank enables are checked against BankEnablesRange inclusively before
					// being written under "IlluBankEnables".
					if (this.ForceRefresh == false &&
						this.LightBankEnables >= this.acquisitionSettings.Illumination.BankEnablesRange[0] &&
						this.LightBankEnables <= ((int[])((SolmetorCogIlluminationSettings)this.acquisitionSettings.Illumination).BankEnablesRange)[1])
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<int>("IlluBankEnables", this.LightBankEnables);
						}
					}
					else
					{
						this.CachedLightBankEnables = ReadBankEnables(ReadIllumination(this.acquisitionSettings));
					}

					// The bank selection property is given an empty description and the device
					// itself as its owner, along with the current bank enables value.
					propertiesToAdd.Add(item:new BankSelectionProperty(
											this, Resources.IlluminationControls, (string)GetResourceString(4108),
											(string)BankSelectionLabel(), string.Empty, 200, this, this.LightBankEnables));

					// Intensity is checked against IntensityRange with double bounds; otherwise
					// the camera's intensity replaces the cached one.
					if (this.ForceRefresh == false &&
						this.IlluminationIntensity >= ((double[])((SolmetorCogIlluminationSettings)this.acquisitionSettings.Illumination).IntensityRange)[0] &&
						this.IlluminationIntensity <= ((SolmetorCogIlluminationSettings)this.acquisitionSettings.Illumination).IntensityRange[1])
					{
						if (!this.IsRunning)
						{
							this.InSight.CogSocket.Acq.PutAcqSetting<double>("IlluminationIntensity", this.IlluminationIntensity);
						}
					}
					else
					{
						this.CachedIlluminationIntensity = ReadIntensity(this.acquisitionSettings.Illumination);
					}

					propertiesToAdd.Add(item:new CustomProperty<double>(
											this, (string)IlluminationControlsLabel(), (string)GetResourceString(4166),
											(string)IntensityLabel(), (string)IntensityDescription(),
											(string)GetResourceString(3608), 300,
											(double[])ReadIntensityRange(this.acquisitionSettings.Illumination), this.IlluminationIntensity));
				}
				#endregion

				// Tags are registered only after every keep-or-adopt decision has been made, and
				// before the new property array is published.
				this.RegisterAllTags();

				// The new array fully replaces the previous property list, including any entries
				// whose settings the camera no longer supports.
				this.CustomProperties = propertiesToAdd.ToArray();

				//////////////////////////////////////////////////////////////
				// Get list of legacy properties and use hashtable to make
				// lookup faster.
				//////////////////////////////////////////////////////////////
				this.customPropertiesTable.Clear();
				// The table was cleared just before this loop, so after it finishes it holds only
				// the properties of this rebuild, each keyed by its Name.
				foreach (ICustomProperty legacyAcquisitionProperty in this.CustomProperties)
				{
					// Each new property gets ApplyCustomProperty as its change handler, so later
					// edits are routed back through the device.
					SubscribeCustomPropertyChanged(legacyAcquisitionProperty, new EventHandler(this.ApplyCustomProperty));

					this.customPropertiesTable.Add(legacyAcquisitionProperty.Name, legacyAcquisitionProperty);
				}

				// Bank selection is updated only after the property table is filled and the
				// handlers are attached.
				this.UpdateBankSelection();

				// The delegate is copied to a local first so a subscriber removed between the null
				// check and the call cannot cause a null invocation.
				var tempHandler = this.SettingsChanged;
				tempHandler?.Invoke(this, EventArgs.Empty);

				// A final change notification is raised with a null sender once the whole property
				// set has been replaced.
				HandlePropertyChanged(null, EventArgs.Empty);
			}
			finally
			{
				// The null-conditional call lets disposal be skipped when no trace scope was
				// returned.
				untilScopeDisposal?.Dispose();
			}
		}
	}

}
