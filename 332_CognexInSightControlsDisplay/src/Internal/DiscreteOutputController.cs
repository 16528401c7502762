/*
 * Drives a settings page for 14 discrete output lines: it builds a 24-entry catalogue of
 * output-type display items and a list of programmed signals, then pushes each line's name, type,
 * signal, force and control enable states into an IDiscreteOutputView. The expected order is to
 * assign BooleanSignals and DiscreteOutputs, call InitializeProgrammedData, and then let
 * InitializeControlGui fill the view, because the GUI setup hands mProgrammedData to every line.
 * After that, view events call the On... handlers. These write name and type changes straight into
 * the line settings objects and write signal and force choices into the snippet. OnOK copies only
 * the de-energize-while-offline flag back to Settings.
 */
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.EZBuilder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The base class provides Settings, IOSettings, EZSystem and InSight, which are not declared
    /// here. This controller reads and writes the per-line objects those members return, and sends
    /// every visual change through mView.
    /// </summary>
    public class DiscreteOutputController : BaseDiscreteIOController
    {
        /// <summary>
        /// The view that receives all display updates, including enable flags, item lists and
        /// selected values. It is fixed for the controller's lifetime.
        /// </summary>
        private readonly IDiscreteOutputView mView;

        // These fields should only be expected to be valid during initialization. No attempt
        // is made to maintain any state synchronization outside of initialization.
        private EasyBuilderSignals mBooleanSignals;
        /// <summary>
        /// Holds the programmed-signal entries offered in every line's Programmed combo box. The
        /// Undefined entry is kept at index 0 once the list is built.
        /// </summary>
        private readonly List<FormatElement> mProgrammedData;
        /// <summary>
        /// Fallback entry used when a signal name has no match, and placed first in the programmed
        /// list. It starts as a placeholder whose Key and Name are both the Undefined resource
        /// text. InitializeProgrammedData replaces it when the converted signals contain their own
        /// Undefined element.
        /// </summary>
        private FormatElement mUndefinedProgrammedData;
        private DiscreteOutputsSnippet mDiscreteOutputSnippet;

        /// <summary>
        /// Only the Programmed entry and the PassFail entry change their text with this flag. Every
        /// other type label is the same for both products.
        /// </summary>
        private readonly bool mIsSpreadsheet; // Selects spreadsheet (true) vs EasyBuilder (false) for appropriate labels of Output based on product
        private readonly List<SolmetorOutputTypeDisplayItem> mOutputItems = new List<SolmetorOutputTypeDisplayItem>();
        /// <summary>
        /// Starts true, so lines are editable until InitializeControlGui has checked the sensor. It
        /// gates most enable states, but not the Forced combo box.
        /// </summary>
        private bool mIsEditable = true;

        /// <summary>
        /// The constructor fills the type catalogue at once, so GetDefault and GetAllTypes work
        /// before any settings or signals are supplied.
        /// </summary>
        public DiscreteOutputController(IDiscreteOutputView iControl, bool isSpreadsheet = true)
        {
            mView = iControl;
            mProgrammedData = new List<FormatElement>();
            mIsSpreadsheet = isSpreadsheet;

            // Because Key equals the Undefined resource text, passing that text to
            // SetOutputLineSignalItem always resolves to this entry, even before any programmed
            // data exists.
            mUndefinedProgrammedData = new FormatElement
            {
                Key = Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteOutputLineSignalUndefined,
                Name = Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteOutputLineSignalUndefined
            };

            AddOutputItems();
        }


        /// <summary>
        /// List should have same ordering as SolmetorOutputType and allow mapping of
        /// enum value to same index in items list
        /// </summary>
        private void AddOutputItems()
        {
            // Entry 0. GetDefault returns it, and RetrieveDiscreteOutputLineItems reads entries by
            // position, so inserting or reordering entries here shifts every index used there.
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = mIsSpreadsheet ? Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsProgrammed : Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsUserDefined,
                Type = SolmetorOutputType.Programmed
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsHigh,
                Type = SolmetorOutputType.High,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsLow,
                Type = SolmetorOutputType.Low,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsAcquisitionStart,
                Type = SolmetorOutputType.AcquisitionStart,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsAcquisitionEnd,
                Type = SolmetorOutputType.AcquisitionEnd,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsJobCompleted,
                Type = SolmetorOutputType.JobCompleted,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsSystemBusy,
                Type = SolmetorOutputType.SystemBusy
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsJobLoadOK,
                Type = SolmetorOutputType.JobLoadOK,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsJobLoadFail,
                Type = SolmetorOutputType.JobLoadFail,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsMissedAcquisition,
                Type = SolmetorOutputType.MissedAcquisition,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsTrackingOverrun,
                Type = SolmetorOutputType.TrackingOverrun,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsTrackingQueueFull,
                Type = SolmetorOutputType.TrackingQueueFull,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsOnlineOffline,
                Type = SolmetorOutputType.OnlineOffline,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsIOModuleStandby,
                Type = SolmetorOutputType.IOModuleStandby,
            });

            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsStrobe,
                Type = SolmetorOutputType.Strobe,
            });

            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsLightControl,
                Type = SolmetorOutputType.LightControl,
            });
            // Light is listed twice. Index 15 is the normal text and index 16 is the text used for
            // the CIO_1460 module, so each entry after this one sits one place past its
            // neighbour.
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsLightControlNo1460,
                Type = SolmetorOutputType.LightControl,
            });
            // Entry 17. From here on, RetrieveDiscreteOutputLineItems indexes by casting the enum
            // value. This relies on each enum value equalling its position in this list.
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsLifeline,
                Type = SolmetorOutputType.Lifeline,
            });

            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsWaveform,
                Type = SolmetorOutputType.Waveform,
            });

            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.Encoder,
                Type = SolmetorOutputType.Encoder,
            });

            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.SerialTransmit,
                Type = SolmetorOutputType.SerialTransmit,
            });

            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsSynchronizerComplete,
                Type = SolmetorOutputType.SynchronizerComplete,
            });
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = Cognex.InSight.Explorer.Resources.Resource.OutputTypeStringsSynchronizerFail,
                Type = SolmetorOutputType.SynchronizerFail,
            });

            // Entry 23. RetrieveDiscreteOutputLineItems reads it by the literal index 23, so this
            // must stay the last of the 24 entries.
            mOutputItems.Add(new SolmetorOutputTypeDisplayItem()
            {
                Text = mIsSpreadsheet ? Cognex.InSight.Controls.Display.Resources.InSightDisplay.OutputTypeStringsPassFailCell : Cognex.InSight.Controls.Display.Resources.InSightDisplay.OutputTypeStringsPassFail,
                Type = SolmetorOutputType.PassFail,
            });
        }

        /// <summary>
        /// Returns the Programmed item at position 0.
        /// </summary>
        public SolmetorOutputTypeDisplayItem GetDefault()
        {
            return mOutputItems[0];
        }

        /// <summary>
        /// Returns the list itself rather than a copy, in the order it was built, including both
        /// LightControl entries.
        /// </summary>
        public IEnumerable<SolmetorOutputTypeDisplayItem> GetAllTypes()
        {
            return mOutputItems;
        }

        /// <summary>
        /// Invoked when the IOSettings property of the base class changes. Allows derived classes to cache the
        /// IOSettings member variable with additional per derived class checks.
        /// </summary>
        protected override void OnSettingsChanged()
        {
            // The checkbox is enabled only when the hardware supports the option and the sensor is
            // editable. Its checked state follows Settings even when it is disabled.
            mView.DeEnergizeOutputsWhileOfflineEnabled = Settings.DeEnergizeOutputsWhileOfflineSupported && mIsEditable;
            mView.DeEnergizeOutputsWhileOffline = Settings.DeEnergizeOutputsWhileOffline;
        }

        public EasyBuilderSignals BooleanSignals
        {
            get { return mBooleanSignals; }
            set { mBooleanSignals = value; }
        }

        public DiscreteOutputsSnippet DiscreteOutputs
        {
            get { return mDiscreteOutputSnippet; }
            set { mDiscreteOutputSnippet = value; }
        }

        /// <summary>
        /// Rebuilds the programmed list from scratch. If EZSystem or BooleanSignals is null, the
        /// list is left empty and not even the Undefined entry is added.
        /// </summary>
        public void InitializeProgrammedData()
        {
            mProgrammedData.Clear();

            if (EZSystem != null && mBooleanSignals != null)
            {
                // The converter turns the boolean signals into display elements. The final true
                // argument is passed through unchanged.
                mProgrammedData.AddRange(FormatElement.Converter(EZSystem.Display, mBooleanSignals, true));

                // move undefined programmed data first to be displayed in the list
                for (int i = 0; i < mProgrammedData.Count; ++i)
                {
                    FormatElement element = mProgrammedData[i];
                    if (element.Name.Equals(Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteOutputLineSignalUndefined))
                    {
                        mUndefinedProgrammedData = element;
                        mProgrammedData.RemoveAt(i);
                        break;
                    }
                }
                mProgrammedData.Insert(0, mUndefinedProgrammedData);
            }
        }

        /// <summary>
        /// Fills the view for all 14 lines between BeginInit and EndInit. Each line is either
        /// populated from its settings or fully cleared and disabled. Lines that are not supported,
        /// or that have no settings object, take the clearing branch.
        /// </summary>
        protected override void InitializeControlGui()
        {
            mView.BeginInit();
            bool programmedItemsCreated = false;
            // Taken once here. The whole pass, including the refresh loop at the end, reads this
            // same collection.
            SolmetorOutputCollection outputs = IOSettings.Outputs;

            if (EZSystem != null && EZSystem.InSight != null)
            {
                // A soft-online or node-locked sensor makes the page read-only. If EZSystem or its
                // InSight is null, mIsEditable keeps its previous value, which is true on first
                // use.
                mIsEditable = !EZSystem.InSight.SoftOnline && !EZSystem.InSight.GetInternalIsp().IsNodeLocked;
            }

            mView.DeEnergizeOutputsWhileOfflineEnabled = Settings.DeEnergizeOutputsWhileOfflineSupported && mIsEditable;

            // The line count is fixed at 14 here and in the refresh loop below. It does not come
            // from the outputs collection.
            for (int lineIndex = 0; lineIndex < 14; lineIndex++)
            {
                ISolmetorDiscreteOutputLine outputLine = null;
                if (Settings.IsOutputLineSupported(lineIndex))
                {
                    outputLine = outputs.GetSettings(lineIndex);
                }

                if (outputLine != null)
                {
                    mView.SetOutputLineName(lineIndex, outputLine.Name);
                    mView.SetDetailsButtonEnable(lineIndex, mIsEditable);
                    mView.SetNameTextboxEnable(lineIndex, mIsEditable);
                    mView.SetTypeComboBoxEnable(lineIndex, mIsEditable);
                    mView.SetProgrammedComboBoxEnable(lineIndex, mIsEditable);
                    // The Forced combo box is enabled whatever mIsEditable says, although later
                    // steps in this iteration may disable it again.
                    mView.SetForcedComboBoxEnable(lineIndex, true);
                    mView.SetLineNumberLabelEnable(lineIndex, mIsEditable);

                    // The type list is filtered for this line, so each line can offer a different
                    // set of types.
                    mView.SetValidOutputTypeItems(lineIndex, RetrieveDiscreteOutputLineItems(outputLine));
                    mView.SetOutputLineType(lineIndex, outputLine.Type);
                    // Every supported line receives the same list instance as its programmed
                    // items.
                    mView.SetValidProgrammedItems(lineIndex, mProgrammedData);

                    if (mDiscreteOutputSnippet != null)
                    {
                        SolmetorCellLocation cellLocation = mDiscreteOutputSnippet.GetSignalCellLocation(lineIndex);
                        // A valid signal cell means the snippet already maps this line to a
                        // signal. The line's selection is restored from the matching signal name,
                        // and an invalid cell shows Undefined.
                        if (cellLocation.IsValid)
                        {
                            if (mBooleanSignals != null)
                            {
                                EasyBuilderSignal signal = mBooleanSignals.Find(cellLocation);
                                if (signal != null)
                                {
                                    SetOutputLineSignalItem(lineIndex, signal.Name);
                                }
                                else
                                {
                                    // If the signal did not exist (it should), then create it, and log the fact
                                    // that we programmed this signal
                                    mBooleanSignals.Add("Job." + cellLocation.ToString(), cellLocation);

                                    // We need to recreate the update content
                                    this.InitializeProgrammedData();

                                    // Reinitialize the programmed items for each line
                                    mView.SetValidProgrammedItems(lineIndex, mProgrammedData);

                                    // Then set the appropriate item
                                    EasyBuilderSignal addeddSignal = mBooleanSignals.Find(cellLocation);
                                    if (addeddSignal != null)
                                    {
                                        SetOutputLineSignalItem(lineIndex, addeddSignal.Name);
                                        programmedItemsCreated = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            SetOutputLineSignalItem(lineIndex, Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteOutputLineSignalUndefined);
                        }

                        // Force Signals
                        mView.SetValidForceItems(lineIndex, sForceItems);
                        DiscreteIOForce force = mDiscreteOutputSnippet.GetForce(lineIndex);
                        // An NA force means the snippet has no force setting for this line, so the
                        // Forced combo box is disabled instead of showing a value.
                        if (force != DiscreteIOForce.NA)
                        {
                            mView.SetOutputLineForceValue(lineIndex, force);
                        }
                        else
                        {
                            mView.SetForcedComboBoxEnable(lineIndex, false);
                        }
                    }

                    // Replays the line's current type through the change handler so that the
                    // enable rules apply. This can override the enable flags set above. For
                    // example, a non-Programmed line gets its Programmed and Forced boxes
                    // disabled, and ResetOutputLine writes force None into the snippet and shows
                    // Undefined as its signal.
                    this.OnLineOutputTypeChanged(lineIndex, outputLine.Type);
                }
                else
                {
                    mView.SetDetailsButtonEnable(lineIndex, false);
                    mView.SetNameTextboxEnable(lineIndex, false);
                    mView.SetLineNumberLabelEnable(lineIndex, false);
                    mView.ClearOutputLineName(lineIndex);
                    mView.ClearComboBoxOutputTypeLists(lineIndex);
                    mView.ClearProgrammedComboBoxLists(lineIndex);
                    mView.ClearForcedComboBoxLists(lineIndex);
                    mView.SetTypeComboBoxEnable(lineIndex, false);
                    mView.SetProgrammedComboBoxEnable(lineIndex, false);
                    mView.SetForcedComboBoxEnable(lineIndex, false);
                }
            }

            if (programmedItemsCreated)
            {
                // Runs only when at least one signal was created in the loop. It gives every line
                // with settings the final programmed list, so that all combo boxes include the new
                // signals.
                for (int i = 0; i < 14; ++i)
                {
                    ISolmetorDiscreteOutputLine outputLine = outputs.GetSettings(i);
                    if (outputLine != null)
                    {
                        mView.SetValidProgrammedItems(i, mProgrammedData);
                    }
                }
            }

            mView.EndInit();
        }

        /// <summary>
        /// Lazily yields the types this line accepts, in a fixed display order. The entries before
        /// Strobe come by position. Then at most one of IOModuleStandby and hardware-supported
        /// Strobe appears, standby taking priority. Then one of the two LightControl texts appears,
        /// followed by the remaining types, each only if the line accepts it.
        /// </summary>
        public IEnumerable<SolmetorOutputTypeDisplayItem> RetrieveDiscreteOutputLineItems(ISolmetorDiscreteOutputLine outputLineSettings)
        {
            // Walks enum values from 0 up to, but not including, Strobe, and uses each value
            // directly as a list index. This holds only while the enum order matches the catalogue
            // order.
            for (int outputType = 0; outputType < (int)SolmetorOutputType.Strobe; ++outputType)
            {
                SolmetorOutputType type = (SolmetorOutputType)outputType;
                if (outputLineSettings.IsValidOutputType(type))
                {
                    yield return mOutputItems[outputType];
                }
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.IOModuleStandby))
            {
                yield return mOutputItems[13];
            }
            else if (outputLineSettings.IsValidOutputType(SolmetorOutputType.Strobe) && Settings.HardwareStrobeSupported)
            {
                yield return mOutputItems[14];
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.LightControl))
            {
                // The CIO_1460 module selects entry 16 and any other module selects entry 15. Both
                // entries carry the LightControl type and differ only in their text. A null
                // Settings falls back to entry 15.
                bool DisplayAsSTMP_L1460 = Settings != null && Settings.ActiveIOModule == SolmetorIOModule.CIO_1460;

                if (DisplayAsSTMP_L1460)
                {
                    yield return mOutputItems[16];
                }
                else
                {
                    yield return mOutputItems[15];
                }
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.Lifeline))
            {
                yield return mOutputItems[(int)SolmetorOutputType.Lifeline];
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.Waveform))
            {
                // Waveform is offered only when InSight is available and the sensor's firmware
                // version compares at or above 4.4.1. With no InSight it is never offered.
                bool isWaveformSupported = InSight != null && InSight.Sensor.Version.CompareTo(4, 4, 1) >= 0;
                if (isWaveformSupported)
                {
                    yield return mOutputItems[(int)SolmetorOutputType.Waveform];
                }
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.Encoder))
            {
                yield return mOutputItems[(int)SolmetorOutputType.Encoder];
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.SerialTransmit))
            {
                yield return mOutputItems[(int)SolmetorOutputType.SerialTransmit];
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.SynchronizerComplete))
            {
                yield return mOutputItems[(int)SolmetorOutputType.SynchronizerComplete];
            }
            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.SynchronizerFail))
            {
                yield return mOutputItems[(int)SolmetorOutputType.SynchronizerFail];
            }

            if (outputLineSettings.IsValidOutputType(SolmetorOutputType.PassFail))
            {
                yield return mOutputItems[23];
            }
        }

        /// <summary>
        /// The Details button is enabled only on an editable page, and then only for types that
        /// have something to configure: Strobe, LightControl, types with a pulse-length setting or
        /// pulse and acquisition delay, and tri-colour LED lines. A tri-colour LED line set to
        /// PassFail does not qualify on that ground alone.
        /// </summary>
        private void DetermineDetailsButtonEnable(int lineIndex, SolmetorOutputType outputType, ISolmetorDiscreteOutputLine outputLine)
        {
            if (!mIsEditable)
            {
                mView.SetDetailsButtonEnable(lineIndex, false);
                return;
            }

            bool isPulseLength = outputType == SolmetorOutputType.Strobe;
            bool isLightTimeOut = outputType == SolmetorOutputType.LightControl;
            bool isPulseAndAcquisition = SolmetorDiscreteOutputLineHelper.SupportsPulseLengthSetting(outputType);
            bool isPulseAndAcquisitionDelay = SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(outputType);
            bool isTriLed = outputLine.SupportsTriColorLED && (outputType != SolmetorOutputType.PassFail);
            mView.SetDetailsButtonEnable(lineIndex, isPulseLength || isLightTimeOut || isPulseAndAcquisition || isPulseAndAcquisitionDelay || isTriLed);
        }

        private void DetermineProgrammedComboBoxEnable(int lineIndex, SolmetorOutputType outputType)
        {
            // Only the Programmed type uses a signal and a force. Every other type disables both
            // boxes and clears the line's signal and force, so a stale mapping cannot remain in
            // the snippet.
            bool isProgrammed = outputType == SolmetorOutputType.Programmed;
            mView.SetProgrammedComboBoxEnable(lineIndex, isProgrammed && mIsEditable);
            mView.SetForcedComboBoxEnable(lineIndex, isProgrammed);
            if (!isProgrammed)
            {
                // Reset the Output line to have no signal programmed
                this.ResetOutputLine(lineIndex);
            }
        }

        /// <summary>
        /// Resets an Output line (including mapped signal and force to None)
        /// </summary>
        private void ResetOutputLine(int lineIndex)
        {
            // Writes force None into the snippet first, then updates the view to show force None
            // and the Undefined signal. Any exception from these steps is caught and dropped, so
            // callers carry on whatever happens.
            try
            {
                // Set the force option
                SetForceOutputInSnippet(lineIndex, DiscreteIOForce.None);

                // Set to force None
                mView.SetOutputLineForceValue(lineIndex, DiscreteIOForce.None);

                // Set to signal none
                this.SetOutputLineSignalItem(lineIndex, Cognex.InSight.Controls.Display.Resources.InSightDisplay.DiscreteOutputLineSignalUndefined);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sets the Programmed Output Selected Item to the specified signal name. If the signal name is not found, then
        /// defaults to the "Undefined" item.
        /// </summary>
        /// <param name="lineIndex">The line index of the Output to set.</param>
        /// <param name="signalName">The event signal name.</param>
        private void SetOutputLineSignalItem(int lineIndex, string signalName)
        {
            // Matches by Key with an ordinal comparison. A name missing from the current list,
            // including when the list is empty, falls back to the Undefined entry.
            FormatElement element = mProgrammedData.FirstOrDefault(p => string.Equals(p.Key, signalName));
            if (element == null)
            {
                element = mUndefinedProgrammedData;
            }

            mView.SetOutputLineSignalItem(lineIndex, element.Key);
        }

        /// <summary>
        /// Only the de-energize flag is written here. Name and type edits were already applied to
        /// the line objects as they happened, and signal and force choices were written into the
        /// snippet.
        /// </summary>
        public override void OnOK()
        {
            if (Settings != null)
            {
                Settings.DeEnergizeOutputsWhileOffline = mView.DeEnergizeOutputsWhileOffline;
            }
        }

        /// <summary>
        /// Lines without settings are ignored.
        /// </summary>
        public void OnLineNameTextChanged(int lineIndex, string lineName)
        {
            SolmetorOutputCollection outputs = IOSettings.Outputs;
            ISolmetorDiscreteOutputLine outputLine = outputs.GetSettings(lineIndex);
            if (outputLine == null)
            {
                return;
            }

            try
            {
                // The setter can reject a name with ArgumentException. In that case the error is
                // shown and the view text is restored to the name the line still holds, so the
                // view and the settings stay in step.
                outputLine.Name = lineName;
            }
            catch (ArgumentException argEx)
            {
                SolmetorMessageBox.Show(argEx.Message, Cognex.InSight.Controls.Display.Resources.InSightDisplay.FormatOutputBufferTooManyItemsCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                mView.SetOutputLineName(lineIndex, outputLine.Name);
            }
        }

        /// <summary>
        /// Applies a type change to the line, then updates dependent state: the Details and
        /// Programmed enable flags, a minimum pulse length on network IO modules, single-line
        /// encoder pairing across outputs, and serial pairing with the inputs.
        /// </summary>
        public void OnLineOutputTypeChanged(int lineIndex, SolmetorOutputType outputType)
        {
            SolmetorOutputCollection outputs = IOSettings.Outputs;
            ISolmetorDiscreteOutputLine outputLine = outputs.GetSettings(lineIndex);
            if (outputLine == null)
            {
                return;
            }

            // The pulsed state has to be captured before the type is overwritten, so that the
            // check below can tell whether this change is what made the line pulsed.
            bool wasPulsed = IsPulsed(outputLine);

            outputLine.Type = outputType;

            DetermineDetailsButtonEnable(lineIndex, outputType, outputLine);
            DetermineProgrammedComboBoxEnable(lineIndex, outputType);

            // make sure pulse length is set properly when Ethernet IOModule
            if(Settings.ActiveIOModule == SolmetorIOModule.EthernetIPModule ||
               Settings.ActiveIOModule == SolmetorIOModule.ProfinetModule ||
               Settings.ActiveIOModule == SolmetorIOModule.ModbusModule)
            {
                // Raises the pulse length only when the change made the line newly pulsed and its
                // length is below the minimum. Lines that were already pulsed keep their length.
                if (!wasPulsed && IsPulsed(outputLine) && outputLine.PulseLength < GetMinimumPulseLength())
                {
                    outputLine.PulseLength = GetMinimumPulseLength();
                }
            }

            if (Settings.EncoderOutputSupport)
            {
                // When this line becomes Encoder, the first other line that can carry an encoder
                // is switched to Encoder through the view. Array.Find returns null when no line
                // qualifies, and then nothing is changed.
                if (outputType == SolmetorOutputType.Encoder)
                {
                    // set the other encoder capable output line to encoder as well
                    ISolmetorDiscreteOutputLine o = Array.Find(outputs.Items, o1 => o1.Line != lineIndex && SolmetorDiscreteOutputLineHelper.SupportsEncoder(Settings, Settings.ActiveIOModule, o1.Line));
                    if (o != null && o.Type != SolmetorOutputType.Encoder)
                    {
                        mView.SetOutputLineType(o.Line, SolmetorOutputType.Encoder);
                    }
                }
                else if (SolmetorDiscreteOutputLineHelper.SupportsEncoder(Settings, Settings.ActiveIOModule, lineIndex))
                {
                    // make sure there isn't an output with encoder type already
                    var o = Array.Find(outputs.Items, ol => ol.Type == SolmetorOutputType.Encoder);
                    if (o != null)
                    {
                        mView.SetOutputLineType(o.Line, SolmetorOutputType.Programmed);
                    }
                }
            }

            if (Settings.SerialSupportOnIO)
            {
                // SerialTransmit on an output makes the first serial-capable input line SerialRX.
                // Moving a serial-capable output to another type returns the first SerialRX input
                // to UserData. These input changes are written straight to the settings, not
                // through the view.
                if (outputType == SolmetorOutputType.SerialTransmit)
                {
                    // make sure corresponding discrete input line is set to serial
                    var i = Array.Find(IOSettings.Inputs.Items, input => SolmetorDiscreteInputLineHelper.SupportsSerial(Settings, Settings.ActiveIOModule, input.Line));
                    if (i != null)
                    {
                        i.Type = SolmetorInputType.SerialRX;
                    }
                }
                else if (SolmetorDiscreteOutputLineHelper.SupportsSerial(Settings, Settings.ActiveIOModule, lineIndex))
                {
                    // make sure there isn't an input with serial type already
                    var i = Array.Find(IOSettings.Inputs.Items, input => input.Type == SolmetorInputType.SerialRX);
                    if (i != null)
                    {
                        i.Type = SolmetorInputType.UserData;
                    }
                }
            }
        }

        /// <summary>
        /// On the three network IO modules, returns the smallest of 10, the poll rate plus 20, and
        /// 1.5 times the poll rate rounded up. For example, a poll rate of 4 gives min(10, 24, 6) =
        /// 6, and a poll rate of 20 gives min(10, 40, 30) = 10. Because 10 is always one of the
        /// candidates, the result never exceeds 10. Other modules get 10.
        /// </summary>
        public int GetMinimumPulseLength()
        {
            if(Settings.ActiveIOModule == SolmetorIOModule.EthernetIPModule ||
               Settings.ActiveIOModule == SolmetorIOModule.ProfinetModule ||
               Settings.ActiveIOModule == SolmetorIOModule.ModbusModule)
            {
                return new int[]{10,
                    Settings.EthernetIOPollRate + 20,
                    (int)Math.Ceiling(Settings.EthernetIOPollRate * 1.5f)}.Min();
            }
            return 10;
        }

        /// <summary>
        /// A line counts as pulsed when its type has a pulse-length setting, or when its type
        /// supports pulse and acquisition delay and the pulse-enabled or strobed-edge flag is set.
        /// </summary>
        private bool IsPulsed(ISolmetorDiscreteOutputLine output)
        {
            return (SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(output.Type) && output.PulseEnabledOrStrobedEdge)
                || SolmetorDiscreteOutputLineHelper.SupportsPulseLengthSetting(output.Type);
        }

        /// <summary>
        /// Looks the signal up by the selected name and maps the line to that signal's cell in the
        /// snippet. If there is no snippet, no signal list or no matching signal, nothing is
        /// written.
        /// </summary>
        public void OnUserDefinedSignalChanged(int lineIndex, string selectedItem)
        {
            if (mDiscreteOutputSnippet != null && mBooleanSignals != null)
            {
                EasyBuilderSignal signal = mBooleanSignals.Find(selectedItem);
                if (signal != null)
                {
                    var signalIdentifierAsCellLocation = signal.CellLocation;
                    mDiscreteOutputSnippet.SetSignalCell(lineIndex,signalIdentifierAsCellLocation);
                }
            }
        }

        /// <summary>
        /// Does nothing when no snippet is assigned, so ResetOutputLine then changes only the view.
        /// </summary>
        public void SetForceOutputInSnippet(int lineIndex, DiscreteIOForce value)
        {
            if (mDiscreteOutputSnippet != null)
            {
                mDiscreteOutputSnippet.SetForce(lineIndex, value);
            }
        }

        /// <summary>
        /// Opens the details dialog modally for the line's settings object, which the dialog
        /// receives directly. The using block disposes the dialog once it closes. Lines without
        /// settings do nothing.
        /// </summary>
        public void OnDetailsButtonClick(int lineIndex)
        {
            SolmetorOutputCollection outputs = IOSettings.Outputs;
            ISolmetorDiscreteOutputLine outputLine = outputs.GetSettings(lineIndex);
            if (outputLine == null)
            {
                return;
            }

            using (DiscreteOutputDetailsDialog dlg = new DiscreteOutputDetailsDialog(InSight, Settings, outputLine))
            {
                dlg.ShowDialog();
            }
        }
    }
}
