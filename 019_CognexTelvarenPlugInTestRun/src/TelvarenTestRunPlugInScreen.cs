/*
 * Runs the stored validation tests on every system in a connection group and shows the results on
 * one screen: an image view, a progress bar, a status LED and a detail list. InitializeValidation
 * builds two parallel lists, one connection and one validation spec per system. The field
 * _systemIndex is a shared cursor that ExecuteValidation, UpdateDetails, IsSummaryFolder and the
 * image view all move or read. ExecuteValidation pumps UI events through its progress callback so
 * Stop can abort the run. Selecting a failed row can lead to a repair, an audit message, a log
 * entry and, on close, an offer to save the changed jobs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Diagnostics;

using Cognex.Telvaren.PlugIn.TestRun.Properties;

namespace Cognex.Telvaren.PlugIn.TestRun
{
	internal class TelvarenTestRunPlugInScreen : TelvarenScreen
	{
		#region Fields
		/// <summary>
		/// Status icons are cached once in static fields and shared by every instance; the detail
		/// list rows only hold references to them.
		/// </summary>
		private static ITelvarenImage __passIcon = TelvarenImage.CacheBitmap(Resources.CheckMark);
		private static ITelvarenImage __failIcon = TelvarenImage.CacheBitmap(Resources.XMark);
		private static ITelvarenImage __incompleteIcon = TelvarenImage.CacheBitmap(Resources.QuestionMark);
		private static ITelvarenImage __unavailableIcon = TelvarenImage.CacheBitmap(Resources.Unavailable);
		private static ITelvarenImage __failRepairedIcon = TelvarenImage.CacheBitmap(Resources.FailRepaired);

		/// <summary>
		/// Parallel to _valInfo: index i in both lists refers to the same system, and every
		/// per-system lookup depends on that pairing.
		/// </summary>
		private List<TelvarenSystemConnection> _systemConnections = new List<TelvarenSystemConnection>();
		/// <summary>
		/// An entry is null when its connection had no connected system when it was read, or when
		/// no validation spec could be read from it.
		/// </summary>
		private List<TelvarenValidationInfo> _valInfo = new List<TelvarenValidationInfo>();
		private ComponentModel.Implementation.SystemGroup.TelvarenSystemGroup _systemGroup;
		/// <summary>
		/// Shared cursor into the two parallel lists. Loops in ExecuteValidation, UpdateDetails,
		/// OnClosed and SaveRepairedTests reassign it, and UpdateImageView, ShowAssociatedImage and
		/// IsSummaryFolder read whatever value it holds at that moment.
		/// </summary>
		private int _systemIndex;
		private bool _validating;
		/// <summary>
		/// Counts started runs. At zero the detail list shows the ready text instead of results; it
		/// is also compared with _replayCount on close.
		/// </summary>
		private int _validationCount;
		/// <summary>
		/// Set to _validationCount whenever ShowAssociatedImage replays up to an image. Starting at
		/// -1 means no replay has happened yet, so OnClosed skips its replay step.
		/// </summary>
		private int _replayCount = -1;
		private DetailLevel _detailLevel;
		private TelvarenValidationAction _currentDetailImage;
		/// <summary>
		/// Raised by the Stop button or by OnClosed and handed to the running validation through
		/// each progress callback; it is reset once the run loop ends.
		/// </summary>
		private bool _abortValidation;
		/// <summary>
		/// Row index in lstDetails of a failed result that may be repaired, or -1 when the selected
		/// result cannot be repaired.
		/// </summary>
		private int _resultToRepairIndex = -1;
		/// <summary>
		/// One flag per system, parallel to _valInfo, marking systems whose tests were repaired;
		/// OnClosed uses these flags to decide whether to offer a job save.
		/// </summary>
		private bool[] _testRepaired = new bool[0];
		private TelvarenTestRunPlugInSettings _settings;
		private TelvarenValidationLog.Settings _logSettings;
		private int _selectedSystemIndex = -1;
		/// <summary>
		/// Row of the selected result; _selectedEndRow is the last detail line inserted under it.
		/// Both are -1 when nothing is selected, so with no selection their difference adds nothing
		/// to the visible range in UpdateDetails.
		/// </summary>
		private int _selectedStartRow = -1;
		private int _selectedEndRow = -1;
		/// <summary>
		/// Kept across list rebuilds so UpdateDetails(true) can build a view for this result even
		/// outside the visible range and then reselect it.
		/// </summary>
		private TelvarenValidationResult _selectedResult = null;
		/// <summary>
		/// Re-entrancy guard for UpdateDetails. Any nested call, for instance from the viewport
		/// handler while the list is being filled, returns at once.
		/// </summary>
		private bool _detailUpdateInProgress = false;
		#endregion

		public TelvarenTestRunPlugInScreen(TelvarenTestRunPlugInSettings settings, ComponentModel.Implementation.SystemGroup.TelvarenSystemGroup
				sysGroup)
		{
			InitializeComponent();

			_systemGroup = sysGroup;
			_settings = settings;
			// The log settings are built once from the plugin settings with a null folder;
			// LogDetails and the repair handler fill in the folder from GetSaveLogLocation just
			// before each log is opened.
			_logSettings = new TelvarenValidationLog.Settings(_settings.MaxNumberOfLogFiles, null, _settings.SaveLogUserName, _settings.SaveLogUserPassword, _settings.SaveLogUserDomain, _settings.SaveLogBaseFileName);

			// Start stays disabled until InitializeValidation finds at least one connection.
			btnValidate.Enabled = false;

			lstDetails.SelectionChanged += new EventHandler(lstDetails_SelectionChanged);
			lstDetails.ViewportChanged += new EventHandler(lstDetails_ViewportChanged);

			PositionControls();

			InitializeValidation();
		}

		public bool Unlicensed
		{
			// The demo warning label's visibility is the only storage for this flag.
			get { return lblDemoWarning.Visible; }
			set { lblDemoWarning.Visible = value; }
		}
		
		/// <summary>
		/// Rebuilds the per-system lists from the group and picks the system the image view
		/// attaches to. It is run again from the connection handler whenever a connection becomes
		/// connected. Any exception puts the screen into an orange FAULT state and clears the
		/// group's connections.
		/// </summary>
		private void InitializeValidation()
		{
			try
			{
				pbr_Validate.Value = 0;
				ledStatus.State = false;
				btnValidate.Enabled = false;

				_systemConnections.Clear();
				_valInfo.Clear();

				int firstWorkingSystemIndex = -1;

				if (_systemGroup != null && _systemGroup.Connections.Length > 0)
				{
					for (int i = 0; i < _systemGroup.Connections.Length; i++)
					{
						TelvarenSystemConnection syscon = _systemGroup.Connections[i];
						TelvarenValidationInfo valInfo =
							((syscon != null) && (syscon.ConnectedSystem != null)) ? ReadValidationSpecification(syscon.ConnectedSystem) : null;

						_valInfo.Add(valInfo);
						_systemConnections.Add(syscon);
						// Handlers are removed before they are added, so repeated calls leave
						// exactly one subscription per event. Both events go to the same handler.
						syscon.ConnectedSystemChanged -= new EventHandler(syscon_ConnectedSystemChanged);
						syscon.ConnectionStateChanged -= new EventHandler(syscon_ConnectedSystemChanged);
						syscon.ConnectedSystemChanged += new EventHandler(syscon_ConnectedSystemChanged);
						syscon.ConnectionStateChanged += new EventHandler(syscon_ConnectedSystemChanged);
						if (firstWorkingSystemIndex < 0 && CanRun(i))
						{
							// ignore state of connected systems when deciding which system the GUI should attach to
							firstWorkingSystemIndex = i;
						}
					}
				}

				if (_systemConnections.Count > 0)
				{
					// Falls back to system 0 when no system can run, so the image view still has a
					// connection to show.
					_systemIndex = Math.Max(firstWorkingSystemIndex, 0);

					// The view is created only on the first successful call; later calls reuse it,
					// and UpdateImageView switches its connection.
					if (vwImage.View == null)
					{
						TelvarenSystemConnectionView view = new TelvarenSystemConnectionView(_systemConnections[_systemIndex], true, true, false, false, TelvarenStatusLevelStyle.Icon);
						vwImage.View = view;
					}

					UpdateImageView();
					LoadSystemSettings(_systemConnections[_systemIndex].ConnectedSystem);
					ledStatus.State = true;
					btnValidate.Text = Strings.Start;
					btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStart);
					btnValidate.Enabled = true;
					btnDone.Enabled = true;
				}

				// Resizes the repaired flags to the new system count and keeps flags for indices
				// that still exist. For example, old flags [true, false, true] shrunk to two
				// systems become [true, false].
				bool[] oldValue = _testRepaired;

				_testRepaired = new bool[_valInfo.Count];
				Array.Copy(oldValue, _testRepaired, Math.Min(oldValue.Length, _testRepaired.Length));
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("InitializeValidation", ex);
				this._systemConnections.Clear();
				this._valInfo.Clear();
				this._systemGroup.ClearConnections();
				btnValidate.Enabled = false;
				btnDone.Enabled = true;
				ledStatus.Text = Strings.FAULT;
				ledStatus.LEDColor = System.Drawing.Color.Orange;
				ledStatus.State = true;
			}
		}

		/// <summary>
		/// Re-initializes only when the sending connection reports Connected; other state changes
		/// are ignored. If re-initialization throws, the screen closes with Cancel.
		/// </summary>
		private void syscon_ConnectedSystemChanged(object sender, EventArgs e)
		{
			TelvarenSystemConnection conn = sender as TelvarenSystemConnection;

			if (conn == null)
			{
				return;
			}
			else
			{
				TelvarenConnectionState connState = conn.ConnectionState;

				if (connState != TelvarenConnectionState.Connected)
				{
					return;
				}
				else
				{
					try
					{
						InitializeValidation();
					}
					catch (Exception)
					{
						this.Close(TelvarenDialogResult.Cancel);
					}
				}
			}
		}

		/// <summary>
		/// Toggles between starting and stopping a run. A second click while running only sets the
		/// abort flag. The running loop picks the flag up in ValidationFolder_ProgressChanged, and
		/// from then on it skips the remaining systems.
		/// </summary>
		private void ExecuteValidation()
		{
			if (_validating)
			{
				btnValidate.Enabled = false;
				_abortValidation = true;
				_validating = false;
			}
			else
			{
				try
				{
					DateTime validationStartTime = DateTime.UtcNow.ToLocalTime();

					btnValidate.Text = Strings.Stop;
					btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStop);
					btnValidate.Enabled = true;
					btnDone.Enabled = false;
					// The count goes up before any system runs, so UpdateDetails stops showing the
					// ready text from this point on.
					_validationCount++;
					_validating = true;

					TelvarenValidationActionType validationAction = TelvarenValidationActionType.StandardTests;

					btnRepair.Visible = false;
					UpdateDetails(true);
					UpdateStatusLED(TelvarenValidationStatus.Untested);

					_resultToRepairIndex = -1;
					_systemIndex = 0;

					int progressMaximum = 0;

					// The progress maximum is the total action count of every system that has a
					// spec, whether or not it can run. Skipped systems add their own count further
					// down, so the bar still ends at the maximum.
					for (int i = 0; i < _valInfo.Count; i++)
					{
						if (_valInfo[i] != null)
						{
							_valInfo[i].ClearResults();
							progressMaximum += _valInfo[i].ValidationFolder.CountActions(validationAction);
						}
					}

					pbr_Validate.Maximum = progressMaximum;
					pbr_Validate.Value = 0;

					bool validationOfOneOrMoreSystemsStarted = false;

					_systemIndex = 0;

					// _systemIndex is used as the loop variable so that UpdateImageView inside the
					// loop shows the system currently being tested.
					while (_systemIndex < _valInfo.Count)
					{
						TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
						ITelvarenSystem system = _systemConnections[_systemIndex].ConnectedSystem;

						if ((system != null) && (valInfo != null))
						{
							if (CanRun(_systemIndex) && !_abortValidation)
							{
								UpdateImageView();
								ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

								if (service != null)
								{
									TelvarenTestRunAuditor.SendMessage(service, "Start", true);
									valInfo.Execute(service, validationAction, new ValidationStepCompleteEventHandler(ValidationFolder_ProgressChanged));

									/* serious things may have happened while executing the validation;
									 * we should not continue on processing GUI events on the assumption that the GUI
									 * still exists. */
									if (this.IsDisposed)
									{
										// if we have been disposed, our GUI is gone; exit the validation method immediately
										return;
									}

									validationOfOneOrMoreSystemsStarted = true;
									TelvarenValidationStatus status = valInfo.OverallStatus;
									string statusTxt;

									switch (status)
									{
										case TelvarenValidationStatus.Incomplete: statusTxt = "Incomplete"; break;
										case TelvarenValidationStatus.Fail: statusTxt = "Fail"; break;
										case TelvarenValidationStatus.FailRepaired: statusTxt = "Repaired"; break;
										case TelvarenValidationStatus.Pass: statusTxt = "Pass"; break;
										default: statusTxt = "Unknown"; break;
									}
									
									TelvarenTestRunAuditor.SendMessage(service, string.Format("Done: {0}", statusTxt), (status == TelvarenValidationStatus.Pass));


								}
							}
							else
							{
								// A skipped or aborted system advances the bar by its action
								// count. For example, with counts 5 and 7 where only the first
								// runs, the bar ends at 12 of 12.
								pbr_Validate.Value += valInfo.ValidationFolder.CountActions(validationAction);
							}
						}

						_systemIndex++;
					}

					// The overall status falls back to Incomplete when no system started or the
					// folded status is still Untested, so the LED never stays on the amber Running
					// state after a run.
					_abortValidation = false;
					TelvarenValidationStatus overallStatus = GetOverallStatus();
					UpdateStatusLED(validationOfOneOrMoreSystemsStarted && (overallStatus != TelvarenValidationStatus.Untested) ? overallStatus : TelvarenValidationStatus.Incomplete);
					_validating = false;
					UpdateDetails(true);
					LogDetails(validationStartTime);

					btnValidate.Text = Strings.Start;
					btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStart);
					btnValidate.Enabled = true;
					btnDone.Enabled = true;
				}
				catch (Exception ex)
				{
					TelvarenApplication.LogCriticalException("ExecuteValidation", ex);
					_abortValidation = false;
					_validating = false;
					btnValidate.Text = Strings.Start;
					btnValidate.TelvarenButtonImage = TelvarenImage.CacheBitmap(Resources.TestRunStart);
					btnValidate.Enabled = true;
					btnDone.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Called once per completed validation step. Application.DoEvents processes pending UI
		/// input, which is how a Stop click can set _abortValidation during the run. Setting
		/// e.Abort then passes that flag back to the validation.
		/// </summary>
		private void ValidationFolder_ProgressChanged(object sender, TelvarenValidationStepCompleteEventArgs e)
		{
			pbr_Validate.Value += 1;
			if (TelvarenTrace.Switch.TraceVerbose)
			{
				TelvarenTrace.TraceVerbose(String.Format("Progress: {0} of {1}", pbr_Validate.Value, pbr_Validate.Maximum));
			}
			Application.DoEvents();
			e.Abort = _abortValidation;

			btnValidate.Enabled = !_abortValidation;
		}

		/// <summary>
		/// Any status not listed here, Untested included, shows the amber Running look;
		/// ExecuteValidation sets it when a run starts. BeginUpdate and EndUpdate bracket the
		/// changes, and finally guarantees EndUpdate runs.
		/// </summary>
		private void UpdateStatusLED(TelvarenValidationStatus newStatus)
		{
			ledStatus.BeginUpdate();
			try
			{
				switch (newStatus)
				{
					case TelvarenValidationStatus.Fail:
						ledStatus.LEDColor = TelvarenColors.Red;
						ledStatus.ForeColor = TelvarenColors.Red.Darken(3);
						ledStatus.Text = Strings.FAIL;
						break;
					case TelvarenValidationStatus.Incomplete:
						ledStatus.LEDColor = TelvarenColors.Yellow;
						ledStatus.ForeColor = TelvarenColors.Yellow.Darken(3);
						ledStatus.Text = Strings.INCOMPLETE;
						break;
					case TelvarenValidationStatus.Pass:
						ledStatus.LEDColor = TelvarenColors.Green.Merge(TelvarenColors.DarkGreen, 1);
						ledStatus.ForeColor = TelvarenColors.DarkGreen.Darken(1);
						ledStatus.Text = Strings.PASS;
						break;
					case TelvarenValidationStatus.Untested:
					default:
						ledStatus.LEDColor = TelvarenColors.Amber;
						ledStatus.ForeColor = TelvarenColors.DarkYellow;
						ledStatus.Text = Strings.Running;
						break;
				}
				ledStatus.State = true;
			}
			finally
			{
				ledStatus.EndUpdate();
			}
		}

		/// <summary>
		/// Fills lstDetails as a virtual list. Every result row that passes the filter takes a
		/// slot. Only rows between startRow and endRow get a real view; the rest hold null
		/// placeholders so row indexes stay stable. With clear false, only views entering or
		/// leaving that window are created or nulled, and header rows are left alone.
		/// </summary>
		private void UpdateDetails(bool clear)
		{
			if (_detailUpdateInProgress)
			{
				return;
			}
			if (this.IsDisposed || (lstDetails.IsDisposed))
				return;
			_detailUpdateInProgress = true;

			// With no detail level the list is emptied and nothing else is built; the guard flag
			// must be cleared here because the finally below is not reached.
			if (_detailLevel == DetailLevel.None)
			{
				btnRepair.Visible = false;
				_resultToRepairIndex = -1;
				lstDetails.Clear();
				_currentDetailImage = null;
				_detailUpdateInProgress = false;
				return;
			}
			int rowIndex = 0;
			int startRow, endRow;

			if (clear)
			{
				btnRepair.Visible = false;
				_resultToRepairIndex = -1;
				startRow = 0;
				lstDetails.Clear();
				_currentDetailImage = null;
				_selectedStartRow = _selectedEndRow = -1;
				_selectedSystemIndex = -1;
			}
			else
			{
				startRow = lstDetails.FirstVisibleRow;
			}

			// The window is extended by the number of detail lines under the selection. For
			// example, FirstVisibleRow 10 and MaxVisibleRows 8 give rows 10 to 17; if the
			// selection spans rows 12 to 15, the window becomes rows 10 to 20.
			endRow = startRow + lstDetails.MaxVisibleRows - 1;

			endRow += (_selectedEndRow - _selectedStartRow);

			try
			{
				lstDetails.BeginUpdate();

				if (_validating)
				{
					if (clear)
					{
						lstDetails.AddTextItem(Strings.TestRunInProgress);
					}
					rowIndex++;
				}
				else if (_validationCount <= 0)
				{
					if (clear)
					{
						lstDetails.AddTextItem(Strings.TestRunReady);
					}
					rowIndex++;
				}
				else
				{
					// The rows are walked in the same order in both branches: an optional system
					// header, then filtered results, then the optional no-failures line. rowIndex
					// must therefore advance identically whether or not a row is written.
					_systemIndex = 0;
					while (_systemIndex < _valInfo.Count)
					{
						string skipReason = GetSkipReason(_systemIndex);

						// A header row is added only when there are several connections or the
						// system is skipped, so a single runnable system lists its results
						// directly.
						if ((_systemConnections.Count > 1) || (skipReason != null))
						{
							if (clear)
							{
								TelvarenListItemView systemView = new TelvarenListItemView(null);

								if (skipReason != null)
								{
									systemView.Icon = __unavailableIcon;
									systemView.Text = string.Format("{0} ({1})", _systemConnections[_systemIndex].DisplayName, skipReason);
								}
								else
								{
								TelvarenValidationStatus status = _valInfo[_systemIndex].OverallStatus;

									switch (status)
									{
										case TelvarenValidationStatus.Pass: systemView.Icon = __passIcon; break;
										case TelvarenValidationStatus.Fail: systemView.Icon = __failIcon; break;
										case TelvarenValidationStatus.FailRepaired: systemView.Icon = __failRepairedIcon; break;
										case TelvarenValidationStatus.Untested:
										default: systemView.Icon = __incompleteIcon; break;
									}

									systemView.Text = _systemConnections[_systemIndex].DisplayName;
								}
								lstDetails.Items.Add(systemView);
								systemView.DrawingFormat = new TelvarenDrawingFormat
									(
										new TelvarenStringFormat(TelvarenHorizontalAlignment.Left,
											TelvarenVerticalAlignment.Center,
											TelvarenStringFormatFlags.None),
										TelvarenFont.Get(TelvarenFontFamily.Sans, lstDetails.Font.Size, lstDetails.Font.Style), 
										TelvarenColors.DarkGray, TelvarenColors.Amber
									);
								systemView.SelectedDrawingFormat = systemView.DrawingFormat;
							}
							rowIndex++;
						}

						if (skipReason == null)
						{
							if (clear)
							{
								bool firstResultItemInFolder = false;

								foreach (TelvarenValidationResult result in _valInfo[_systemIndex].Results)
								{
									if (ShouldBeShown(result))
									{
										// The selected result always gets a real view even outside
										// the window, so the reselect step after the rebuild can
										// find it.
										if (((rowIndex >= startRow) && (rowIndex <= endRow)) || object.ReferenceEquals(_selectedResult, result))
										{
											lstDetails.Items.Add(CreateViewForResult(result));
										}
										else
										{
											lstDetails.Items.Add(null);
										}

										firstResultItemInFolder = true;
										rowIndex++;
									}
								}

								if (!firstResultItemInFolder && (_detailLevel == DetailLevel.AllFail))
								{
									if (clear)
									{
										lstDetails.AddTextItem(Strings.NoTestRunFailuresDetected);
									}
									rowIndex++;
								}
							}
							else
							{
								bool firstResultItemInFolder = false;

								foreach (TelvarenValidationResult result in _valInfo[_systemIndex].Results)
								{
									if (ShouldBeShown(result))
									{
										bool viewIsNull = (lstDetails.Items[rowIndex] == null);
										firstResultItemInFolder = true;
										// At the selected result's row, rowIndex jumps to the last
										// inserted detail line. The increment below then steps
										// past those lines, so they are neither overwritten nor
										// nulled.
										if ((rowIndex >= _selectedStartRow) && (rowIndex <= _selectedEndRow))
										{
											rowIndex = _selectedEndRow;
										}
										else if ((rowIndex >= startRow) && (rowIndex <= endRow))
										{
											if (viewIsNull)
											{
												lstDetails.Items[rowIndex] = CreateViewForResult(result);
											}
										}
										else
										{
											if (!viewIsNull)
											{
												lstDetails.Items[rowIndex] = null;
											}
										}
										rowIndex++;
									}
								}

								// This keeps rowIndex in step with the no-failures text row that
								// the clear branch inserted.
								if (!firstResultItemInFolder && (_detailLevel == DetailLevel.AllFail))
								{
									rowIndex++;
								}
							}
						}

						_systemIndex++;
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				lstDetails.EndUpdate();
				_detailUpdateInProgress = false;
			}

			// After a full rebuild the previously selected result is selected again, and the list
			// scrolls so both ends of its detail block are visible. Failures at this step are
			// ignored.
			if (clear && (_selectedResult != null))
			{
				try
				{
					this.lstDetails.Update();
					lstDetails.SelectItem(_selectedResult, true);
					lstDetails.MakeRowVisible(_selectedEndRow, false);
					lstDetails.MakeRowVisible(_selectedStartRow, false);
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// The icon follows the result's own status, and any status not listed gets the incomplete
		/// icon. Content holds the result, and the selection and repair handlers read it back from
		/// there.
		/// </summary>
		private TelvarenListItemView CreateViewForResult(TelvarenValidationResult result)
		{
			TelvarenListItemView resultView = new TelvarenListItemView(null);
			switch (result.Status)
			{
				case TelvarenValidationStatus.Incomplete: resultView.Icon = __incompleteIcon; break;
				case TelvarenValidationStatus.Fail: resultView.Icon = __failIcon; break;
				case TelvarenValidationStatus.Pass: resultView.Icon = __passIcon; break;
				case TelvarenValidationStatus.FailRepaired: resultView.Icon = __failRepairedIcon; break;
				default: resultView.Icon = __incompleteIcon; break;
			}
			resultView.Text = result.Description;
			resultView.Content = result;

			return resultView;
		}

		/// <summary>
		/// Summary shows only results whose action path is a prefix of one of the summary folders.
		/// AllFail shows every result that did not pass. None never reaches this method because
		/// UpdateDetails returns first.
		/// </summary>
		private bool ShouldBeShown(TelvarenValidationResult result)
		{
			if (this._detailLevel == DetailLevel.All)
			{
				return true;
			}
			else if ((this._detailLevel == DetailLevel.AllFail) && (result.Status != TelvarenValidationStatus.Pass))
			{
				return true;
			}
			else if ((this._detailLevel == DetailLevel.Summary) && IsSummaryFolder(result.Action.Path))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Expands the selected result into read-only explanation rows inserted under it. The rows
		/// added for the previous selection are removed first, by their AllowSelection flag. This
		/// also decides whether the Repair button appears, and it shows the image tied to the
		/// result. It is ignored during a run.
		/// </summary>
		private void lstDetails_SelectionChanged(object sender, EventArgs e)
		{
			if (_validating == true || (this.IsDisposed) || (lstDetails.IsDisposed))
			{
				return;
			}
			
			int oldStartRow = -1, oldEndRow = -1;
			lstDetails.BeginUpdate();
			_resultToRepairIndex = -1;
			try
			{
				ITelvarenView itemView;

				// Rows are removed from the end backwards, so indexes of rows still to be checked
				// do not shift.
				for (int i = lstDetails.Items.Count - 1; i >= 0; i--)
				{
					itemView = lstDetails.Items[i] as ITelvarenView;
					if ((itemView != null) && (itemView.AllowSelection == false))
					{
						lstDetails.Items.RemoveAt(i);
					}
				}

				if (lstDetails.SelectedRows.Length == 0)
				{
					_selectedStartRow = _selectedEndRow = -1;
					_selectedSystemIndex = -1;
				}
				else
				{
					oldStartRow = lstDetails.SelectedRows[0];
					object content = ((object[])lstDetails.SelectedItems)[0];
					_selectedStartRow = _selectedEndRow = oldStartRow;

					if (content != null)
					{
						TelvarenValidationResult result = (TelvarenValidationResult)content;
						TelvarenValidationActionBase valAction = result.Action;

						_selectedSystemIndex = FindSystem(valAction);

						// The selected system becomes the shared cursor, which ShowAssociatedImage
						// and the service lookup below both use.
						_systemIndex = _selectedSystemIndex;
						if (_systemIndex >= 0)
						{
							// show picture
							this.ShowAssociatedImage(valAction);

							ITelvarenReferencedAction refAction = result.RefAction;
							if (refAction == null)
							{
								// then nothing to produce
								return;
							}
							TelvarenListItemView itemView1 = this.lstDetails.Items[oldStartRow] as TelvarenListItemView;
							// The indent is the selected text's count of leading and trailing
							// spaces and dashes plus 8. For example, "  -- Check" trims to
							// "Check", so the indent is 10 - 5 + 8 = 13 spaces.
							int indent = itemView1.IsDisposed ? 0 : (itemView1.Text.Length - itemView1.Text.Trim(new char[] { ' ', '-' }).Length) + 8;
							string indentstr = new String(' ', indent);
							TelvarenColor foreColor = TelvarenColors.DarkGreen;
							TelvarenColor backColor = TelvarenColors.LightGray;

							ITelvarenSystem system = _systemConnections[_systemIndex].ConnectedSystem;
							ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

							List<string> linesToAdd = new List<string>();


							// For a result expected to fail, the action is described with its
							// negated text.
							string expectedActionText = (result.ExpectedOutcome != TelvarenValidationStatus.Fail) ?
								refAction.GetActionText(service) : refAction.GetActionNotText(service);

							if (!string.IsNullOrEmpty(refAction.Comment))
							{
								linesToAdd.Add(indentstr + refAction.Comment);
							}

							// The action line is skipped when the description already contains it,
							// compared case-insensitively. The pre-repair text is preferred when
							// there is one.
							if (!StringContains(result.Description, result.ActionTextBeforeRepair ?? expectedActionText))
							{
								linesToAdd.Add(String.Format(indentstr + Strings.ActionIs0, expectedActionText));
							}

							if (result.TestValue != null)
							{
								linesToAdd.Add(String.Format(indentstr + Strings.TagValueWas0, DisplayString(result.DisplayableTestValueBeforeRepair ?? result.DisplayableTestValue)));
							}

							if (result.ExpectedOutcome != result.ObservedOutcome)
							{
								foreColor = TelvarenColors.DarkRed;
								if (result.ObservedOutcome == TelvarenValidationStatus.Incomplete)
								{
									linesToAdd.Add(indentstr + Strings.ValidationActionCouldNotBeExecuted);
								}
								else if (result.Status == TelvarenValidationStatus.FailRepaired)
								{
									linesToAdd.Add(indentstr + Strings.ValidationActionRepaired);
								}
								else
								{
									linesToAdd.Add(indentstr + Strings.ValidationOfActionFailed);
								}
								if (result.DisplayableTestValueBeforeRepair != null)
								{
									linesToAdd.Add(indentstr + (String.Format(Strings.RepairedValueWas0, DisplayString(result.DisplayableTestValue))));
								}

								if (result.ActionTextAfterRepair != null)
								{
									linesToAdd.Add(indentstr + (String.Format(Strings.RepairedActionIs0, result.ActionTextAfterRepair)));
								}

								// check for repairable action feature
								ITelvarenRepairableAction repairable = refAction as ITelvarenRepairableAction;


								// Repair is offered only for an unrepaired Fail whose referenced
								// action supports repair for the expected outcome, and only when
								// the settings allow that kind of repair, either test repair or
								// value repair.
								if ((result.Status == TelvarenValidationStatus.Fail) &&
									(repairable != null) &&
									(repairable.Repairable(result.ExpectedOutcome)) &&
									( // check that repair is allowed for the circumstances
										(repairable.TestIsRepairable(result.ExpectedOutcome) &&
										_settings.AllowTestRepair) ||
										(repairable.TagIsRepairable(result.ExpectedOutcome) &&
										_settings.AllowValueRepair)))
								{
									_resultToRepairIndex = lstDetails.SelectedRows[0];
								}
							}
							else
							{
								linesToAdd.Add(indentstr + Strings.ValidationOfActionSucceeded);
							}
							oldEndRow = oldStartRow;

							foreach (string line in linesToAdd)
							{
								TelvarenListItemView lineItemView = new TelvarenListItemView(null);
								lineItemView.Text = line;

								// Each line goes directly after the previous one. For example,
								// with the selected row at 5 and three lines, they land at rows 6,
								// 7 and 8, leaving oldEndRow at 8 and _selectedEndRow at 8.
								lstDetails.Items.Insert(oldEndRow = oldEndRow + 1, lineItemView);
								lineItemView.Foreground = foreColor;
								lineItemView.Background = backColor;
							}

							this._selectedEndRow += (linesToAdd.Count);
							this._selectedResult = result;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				lstDetails.EndUpdate();

				// The Repair button's visibility is decided from the recorded row's content rather
				// than the flag alone, and any error hides it.
				bool repairButtonVisible = false;
				try
				{
					TelvarenListItemView itemView1 = (this._resultToRepairIndex < 0) ? null : (this.lstDetails.Items[this._resultToRepairIndex] as TelvarenListItemView);
					TelvarenValidationResult valResult = (itemView1 == null) ? null : (itemView1.Content as TelvarenValidationResult);

					if (valResult != null)
					{
						repairButtonVisible = (valResult.RefAction != null);
					}
				}
				catch
				{
					repairButtonVisible = false;
				}
				btnRepair.Visible = repairButtonVisible;
			}
			int i1;
			if (oldStartRow >= 0)
			{
				try
				{
					// Once the list update ends, the inserted lines are made unselectable, which
					// is how the next selection change finds and removes them. Their drawing
					// format is cleared while keeping the colors that were set.
					for (i1 = (oldStartRow + 1); i1 <= oldEndRow; i1++)
					{
						TelvarenListItemView itemView = lstDetails.Items[i1] as TelvarenListItemView;
						if (itemView != null)
						{
							((ITelvarenView)itemView).AllowSelection = false;
							TelvarenColor oldFG = itemView.Foreground;
							TelvarenColor oldBG = itemView.Background;
							itemView.DrawingFormat = null;
							itemView.Foreground = oldFG;
							itemView.Background = oldBG;
						}
					}
					lstDetails.BeginUpdate();
					lstDetails.MakeRowVisible(oldEndRow, false);
					if (oldEndRow != oldStartRow)
					{
						lstDetails.MakeRowVisible(oldStartRow, false);
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					lstDetails.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Scrolling refreshes only the views entering and leaving the visible window; it does not
		/// rebuild the list.
		/// </summary>
		private void lstDetails_ViewportChanged(object sender, EventArgs e)
		{
			UpdateDetails(false);
		}

		#region Validating

		private void btnValidate_Click(object sender, EventArgs e)
		{
			ExecuteValidation();
		}

		/// <summary>
		/// Returns null for a missing or disposed system. Otherwise the spec is read through the
		/// system's validation service, without the read privilege.
		/// </summary>
		private TelvarenValidationInfo ReadValidationSpecification(ITelvarenSystem system)
		{
			if ((system == null) || (system.IsDisposed))
			{
				return null;
			}
			else
			{
				ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
				return TelvarenValidationInfo.Read(service, /* readPrivilege = */false);
			}
		}

		/// <summary>
		/// Folds every non-null system status with Downgrade, starting from Untested; with no specs
		/// at all the result stays Untested.
		/// </summary>
		private TelvarenValidationStatus GetOverallStatus()
		{
			TelvarenValidationStatus overallStatus = TelvarenValidationStatus.Untested;

			foreach (TelvarenValidationInfo valInfo in _valInfo)
			{
				if (valInfo != null)
				{
					overallStatus = JobValidation.Utilities.TelvarenValidationStatusUtilities.Downgrade(overallStatus, valInfo.OverallStatus);
				}
			}
			return overallStatus;
		}
		#endregion

		private void selDetails_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.BeginUpdate();
			try
			{
				// Selector indexes 0 to 3 map to None, Summary, AllFail and All; any other index
				// is treated as None.
				switch (selDetails.SelectedIndex)
				{
					case 0: default: this._detailLevel = DetailLevel.None; break;
					case 1: this._detailLevel = DetailLevel.Summary; break;
					case 2: this._detailLevel = DetailLevel.AllFail; break;
					case 3: this._detailLevel = DetailLevel.All; break;
				}
				UpdateDetails(true);
			}
			finally
			{
				this.EndUpdate();
				PositionControls();
			}
		}
		
		private void btnDone_Click(object sender, EventArgs e)
		{
			this.Close(TelvarenDialogResult.OK);
		}

		private void Application_ApplicationExit(object sender, EventArgs e)
		{
			this.OnClosed();
		}

		/// <summary>
		/// Stops any running validation and detaches the handlers. The base close is deferred: it
		/// happens in CloseComplete, either at once or after the save prompt and save finish.
		/// </summary>
		protected override void OnClosed()
		{
			TelvarenValidationLog.ForgetCurrentFilename();

			_abortValidation = true;
			vwImage.View = null;

			lstDetails.ViewportChanged -= new EventHandler(lstDetails_ViewportChanged);
			lstDetails.SelectionChanged -= new EventHandler(lstDetails_SelectionChanged);

			bool saveNeeded = false;

			for (_systemIndex = 0; _systemIndex < _valInfo.Count; _systemIndex ++)
			{
				TelvarenSystemConnection syscon = _systemConnections[_systemIndex];
				if (syscon != null)
				{
					syscon.ConnectedSystemChanged -= new EventHandler(syscon_ConnectedSystemChanged);
					syscon.ConnectionStateChanged -= new EventHandler(syscon_ConnectedSystemChanged);
				}

				TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
				if (valInfo != null)
				{
					try
					{
						// The replay runs only when the last image replay belongs to the most
						// recent run, and only for connected systems. Errors are ignored so the
						// close can continue.
						if ((_validationCount == _replayCount) && (syscon.ConnectionState == TelvarenConnectionState.Connected))
						{
							ITelvarenVisionValidationService service = syscon.ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
							valInfo.ReplayUpTo(null, service);
						}
					}
					catch
					{
					}
					try
					{
						// A save is offered only if some repaired system currently has job saving
						// enabled.
						if (_testRepaired[_systemIndex])
						{
							ITelvarenSaveJobService saveService = _systemConnections[_systemIndex].ConnectedSystem.GetService(typeof(ITelvarenSaveJobService)) as ITelvarenSaveJobService;
							if ((saveService != null) && (saveService.SaveJobEnabled))
							{
								saveNeeded = true;
							}
						}
					}
					catch
					{
					}
				}
			}

			if (saveNeeded)
			{
				TelvarenMessageBox.Show
					(this,
					Strings.TestRunTestsHaveBeenRepairedButHaveNotYetBeenSaved,
					Strings.WouldYouLikeToSaveTheseJobsNow,
					MessageBoxButtons.YesNo,
					new TelvarenScreenClosedHandler(SaveRepairedTests));
			}
			else
			{
				CloseComplete();
			}
		}

		#region Logging
		/// <summary>
		/// Writes the run's log when logging is enabled. If the log cannot be created, the method
		/// returns and the finally shows the create-failure message. The finally also reports write
		/// failures and disposes the log.
		/// </summary>
		private void LogDetails(DateTime startTime)
		{
			if (_settings.SaveLog == TelvarenTestRunSaveLogEnum.Disabled)
			{
				return;
			}
			TelvarenValidationLog log = null;

			try
			{
				DateTime completionTime = DateTime.UtcNow.ToLocalTime();

				try
				{
					_logSettings.Folder = _settings.GetSaveLogLocation();
					log = new TelvarenValidationLog(_logSettings, false);
				}
				catch
				{
					log = null;
					return;
				}
				// When the start time's year is above 2010, absolute start and completion times
				// are written; otherwise only the elapsed whole seconds are written.
				if (startTime.Year > 2010)
				{
					log.WriteLine(String.Format(Strings._0_TestRunStarted, startTime));
					log.WriteLine(String.Format(Strings._0_TestRunCompleted, completionTime));
				}
				else
				{
					log.WriteLine(string.Empty);
					log.WriteLine(String.Format(Strings.TestRunCompletedIn0Seconds, (int)(completionTime - startTime).TotalSeconds));
				}
				log.WriteResultHeaders();

				// Only the headers are written while a run is still active or before any run.
				if ((log == null) || _validating || (_validationCount == 0))
				{
					return;
				}

				for (int k = 0; k < _valInfo.Count; k++)
				{
					string sensorName = _systemConnections[k].DisplayName;
					string skipReason = GetSkipReason(k);

					if (!string.IsNullOrEmpty(skipReason))
					{
						// The trademark sign is removed from the skip text before it is written to
						// the log.
						skipReason = skipReason.Replace("™", string.Empty);
						log.WriteSensorName(sensorName, skipReason, TelvarenValidationStatus.Untested);
					}
					else
					{
						TelvarenValidationInfo valInfo = _valInfo[k];
						log.WriteSensorName(sensorName, null, (valInfo != null) ? valInfo.OverallStatus : TelvarenValidationStatus.Untested);
						if (valInfo != null)
						{
							valInfo.LogResults(log);
						}
					}
				}
			}
			finally
			{
				string messageToDisplay = null;
				if (log == null)
				{
					messageToDisplay = Strings.CouldNotCreateTestRunLogFile;
				}
				else
				{
					if (log.CreateFailure)
					{
						messageToDisplay = Strings.CouldNotCreateTestRunLogFile;
					}
					else
					if (log.WriteFailure)
					{
						messageToDisplay = Strings.ErrorWhileWritingToTestRunLogFile;
					}
					log.Dispose();
				}
				if (messageToDisplay != null)
				{
					TelvarenMessageBox.Show(this, messageToDisplay, null, MessageBoxButtons.OK, null);
				}
			}
		}
		#endregion

		/// <summary>
		/// Loads system settings through the system's settings service when the system and the
		/// service both exist.
		/// </summary>
		private void LoadSystemSettings(ITelvarenSystem system)
		{
			if (system != null)
			{
				ITelvarenSystemSettingsService syssetService = (ITelvarenSystemSettingsService)
					system.GetService(typeof(ITelvarenSystemSettingsService));

				if (syssetService != null)
				{
					syssetService.LoadSystemSettings();
				}
			}
		}

		private void grpAlign_Resize(object sender, EventArgs e)
		{
			PositionControls();
		}

		/// <summary>
		/// With no detail level, the image group takes the whole area except the progress bar and
		/// margin. Otherwise, for example, an area height of 900 gives (900 - 8) / 3 = 297 for the
		/// image, 300 clamps up to 168, and 1600 clamps down to 488. The list takes the rest below
		/// the bar.
		/// </summary>
		private void PositionControls()
		{
			this.BeginUpdate();
			try
			{
				switch (this._detailLevel)
				{
					case DetailLevel.None: lstDetails.Visible = false; btnRepair.Visible = false; break;
					default: lstDetails.Visible = true; break;
				}
				const int margin = 4;
				if (lstDetails.Visible == false)
				{
					grpImage.Left = 0;
					grpImage.Top = 0;
					grpImage.Height = grpAlign.Height - pbr_Validate.Height - margin;
					grpImage.Width = grpAlign.Width;
					pbr_Validate.Top = grpImage.Bottom + margin;
					pbr_Validate.Width = grpAlign.Width;
				}
				else
				{
					// give 1/3 of the height to the image viewport, but not more than 488 or less than 168

					int groupHeight = Math.Min(488, Math.Max(168, (grpAlign.Height - (2 * margin)) / 3));

					grpImage.Left = 0;
					grpImage.Top = 0;
					grpImage.Height = groupHeight;
					grpImage.Width = grpAlign.Width;

					pbr_Validate.Top = grpImage.Bottom + margin;
					pbr_Validate.Width = grpAlign.Width;

					lstDetails.Left = 0;
					lstDetails.Top = pbr_Validate.Bottom + margin;
					lstDetails.Height = grpAlign.Height - lstDetails.Top;
					lstDetails.Width = grpAlign.Width;
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Formats test values for detail lines: null becomes the word null, a float keeps three
		/// decimals (1.23456f gives 1.235 with a dot separator), a string is quoted, and anything
		/// else uses ToString.
		/// </summary>
		private string DisplayString(object obj)
		{
			if (obj == null)
			{
				return "null";
			}
			Type type = obj.GetType();
			if (type == typeof(float))
			{
				return string.Format("{0:f3}", obj);
			}
			else if (type == typeof(string))
			{
				return string.Format("\"{0}\"", obj);
			}
			else
			{
				return obj.ToString();
			}
		}

		private bool StringContains(string str, string substr)
		{
			// Case-insensitive substring test. When substr is longer than str the loop never runs
			// and the result is false; an empty substr matches at index 0.
			for (int i = 0; i <= str.Length - substr.Length; i++)
			{
				if (str.Substring(i).StartsWith(substr, StringComparison.InvariantCultureIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the result and system recorded by the last selection; any failure reading them
		/// ends the click with no action. The repair screen's close callback writes the spec back
		/// for test repairs, sends audit messages, marks the result FailRepaired, rebuilds the
		/// list, logs the repair and offers a rerun.
		/// </summary>
		private void btnRepair_Click(object sender, EventArgs e)
		{
			TelvarenValidationResult resultToRepair;
			ITelvarenSystem system;

			try
			{
				TelvarenListItemView itemView = this.lstDetails.Items[this._resultToRepairIndex] as TelvarenListItemView;
				resultToRepair = (itemView == null) ? null : (itemView.Content as TelvarenValidationResult);
				system = this._systemConnections[this._selectedSystemIndex].ConnectedSystem;
			}
			catch
			{
				return;
			}

			ITelvarenRepairableAction refAction = resultToRepair.RefAction as ITelvarenRepairableAction;

			if (refAction != null)
			{
				TelvarenTestRunPlugInRepairScreen scrn = new TelvarenTestRunPlugInRepairScreen(system, resultToRepair, this._settings);
				this.ScreenContainer.ShowScreen(scrn,
					(TelvarenDialogResult result) =>
				{
					if (scrn.Repaired)
					{
						try
						{
							ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

							if (scrn.TestRepaired)
							{
								this._valInfo[this._selectedSystemIndex].Write(service);
								// This flag is what makes OnClosed offer to save the job for this
								// system.
								this._testRepaired[this._selectedSystemIndex] = true;
								string auditMessage = string.Format("Repair Test: Changed [{0}] to [{1}]", resultToRepair.ActionTextBeforeRepair ?? string.Empty, resultToRepair.ActionTextAfterRepair ?? string.Empty);
								TelvarenTestRunAuditor.SendMessage(service, auditMessage, true);
							}
							if (scrn.ValueRepaired)
							{
								string auditMessage = string.Format
									("Repair Value: Changed {0} from [{1}] to [{2}]",
									((ITelvarenReferencedTagAction)refAction).SymbolicTag ?? "tag",
									resultToRepair.DisplayableTestValueBeforeRepair ?? string.Empty, resultToRepair.DisplayableTestValue ?? string.Empty);

								TelvarenTestRunAuditor.SendMessage(service, auditMessage, true);
							}

							btnRepair.Visible = false;

							resultToRepair.Status = TelvarenValidationStatus.FailRepaired;
							UpdateDetails(true);
							if (_settings.SaveLog != TelvarenTestRunSaveLogEnum.Disabled)
							{
								_logSettings.Folder = _settings.GetSaveLogLocation();
								using (TelvarenValidationLog log = new TelvarenValidationLog(_logSettings, true))
								{
									log.WriteSensorName(system.DisplayName, null, TelvarenValidationStatus.FailRepaired);
									log.WriteResult(resultToRepair);
								}
							}
						}
						catch (Exception ex)
						{
							TelvarenMessageBox.Show(this, ex.Message, null, MessageBoxButtons.OK, null);
						}

						TelvarenMessageBox.Show
							(this, Strings.TestRunResultsStale,
							Strings.RerunQuery,
							MessageBoxButtons.YesNo,
							(TelvarenDialogResult refresh) =>
							{
								if (refresh == TelvarenDialogResult.Yes)
								{
									ExecuteValidation();
								}
							}
							);
					}
				}
					);
			}
		}

		/// <summary>
		/// Replays the system up to the image action tied to the selected action. The replay is
		/// skipped when that image is already shown, so reselecting the same row does no work. The
		/// run count is recorded for the replay in OnClosed.
		/// </summary>
		private void ShowAssociatedImage(TelvarenValidationActionBase valAction)
		{
			UpdateImageView();
			TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
			if (valInfo != null)
			{
				TelvarenValidationAction imageAction = valInfo.FindAssociatedImageAction(valAction); 
				if (imageAction != null)
				{
					if (!object.ReferenceEquals(imageAction, _currentDetailImage))
					{
						_currentDetailImage = imageAction;
						ITelvarenVisionValidationService service = _systemConnections[_systemIndex].ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
						valInfo.ReplayUpTo(_currentDetailImage, service);
						_replayCount = _validationCount;
					}
				}
			}
		}

		/// <summary>
		/// Returns the index of the first system whose spec contains the action, or -1 when none
		/// does.
		/// </summary>
		private int FindSystem(TelvarenValidationActionBase valAction)
		{
			for (int i = 0, count = _valInfo.Count; i < count; i++)
			{
				TelvarenValidationInfo valInfo = _valInfo[i];
				if ((valInfo != null) && (valInfo.ContainsAction(valAction)))
				{
					return i;
				}
			}
			return -1;
		}

		private void UpdateImageView()
		{
			if (vwImage == null)
				return;

			try
			{
				vwImage.BeginUpdate();

				// Need a new view in order to change the system
				TelvarenSystemConnectionView curView = this.vwImage.View as TelvarenSystemConnectionView;
				// The existing view is reused and pointed at the current cursor's connection;
				// nothing happens when no view has been created yet.
				if (curView != null)
				{
					curView.Connection = _systemConnections[_systemIndex];
					curView.ShowView("ImageWithGraphics");
				}
			}
			finally
			{
				vwImage.EndUpdate();
			}
		}

		/// <summary>
		/// Uses the spec at _systemIndex, so it must be called while that cursor points at the
		/// result's system. It returns true when the path is a prefix of the hardware tests
		/// folder's parent path, or of any variant's image or limit tests folder path. For example,
		/// path "A/B" matches folder "A/B/Image". Errors give false.
		/// </summary>
		private bool IsSummaryFolder(string path)
		{
			try
			{
				TelvarenValidationInfo valInfo = _valInfo[_systemIndex];
				if (valInfo != null)
				{
					TelvarenValidationActionFolder folder = valInfo.GetValidationHardwareTestsFolder();
					if((folder != null) && (folder.ParentFolder != null) && (folder.ParentFolder.Path.StartsWith(path)))
					{
						return true;
					}
					foreach (string variantName in valInfo.VariantNames)
					{
						folder = valInfo.GetValidationImageTestsFolder(variantName);
						if ((folder != null) && (folder.Path.StartsWith(path)))
						{
							return true;
						}
						folder = valInfo.GetValidationLimitTestsFolder(variantName);
						if ((folder != null) && (folder.Path.StartsWith(path)))
						{
							return true;
						}
				
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Runs the same checks in the same order as CanRun and returns the text for the first one
		/// that fails. It adds one more: no results found. Null means the system's results can be
		/// shown. A system without the Offline flag gets the Online text.
		/// </summary>
		private string GetSkipReason(int sysIndex)
		{
			ITelvarenSystem system = _systemConnections[sysIndex].ConnectedSystem;

			if (system == null)
			{
				return Strings.NotConnected;
			}
			else
			{
				ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

				if (service == null)
				{
					return Strings.TestRunNotSupported;
				}
				else if ((service.CurrentPrivileges & TelvarenValidationGrants.Execute) == TelvarenValidationGrants.None)
				{
					return Strings.CurrentUserIsNotAuthorizedToExecuteTestRun;
				}
				else if (_valInfo[sysIndex] == null)
				{
					return Strings.NoTestRunConfiguration;
				}
				else if ((system.SystemState & TelvarenSystemState.Offline) == TelvarenSystemState.None)
				{
					return Strings.Online;
				}
				else if ((system.SystemState & TelvarenSystemState.Frozen) != TelvarenSystemState.None)
				{
					return Strings.Frozen;
				}
				else if ((_valInfo[sysIndex].Results == null) || (_valInfo[sysIndex].Results.Count == 0))
				{
					return Strings.NoTestRunResultsFound;
				}
			}
			return null;
		}

		/// <summary>
		/// A system can run only when it is connected, has the validation service with Execute
		/// rights and a spec, has the Offline flag set and is not Frozen.
		/// </summary>
		private bool CanRun(int sysIndex)
		{
			ITelvarenSystem system = _systemConnections[sysIndex].ConnectedSystem;

			if (system == null)
			{
				return false;
			}
			else
			{
				ITelvarenVisionValidationService service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

				if (service == null)
				{
					return false;
				}
				else if ((service.CurrentPrivileges & TelvarenValidationGrants.Execute) == TelvarenValidationGrants.None)
				{
					return false;
				}
				else if (_valInfo[sysIndex] == null)
				{
					return false;
				}
				else if ((system.SystemState & TelvarenSystemState.Offline) == TelvarenSystemState.None)
				{
					return false;
				}
				else if ((system.SystemState & TelvarenSystemState.Frozen) != TelvarenSystemState.None)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// On Yes, saves the active job of each repaired system that has saving enabled, behind a
		/// please-wait box; errors for one system are ignored and the next is tried. The completion
		/// box's close handler finishes the close. On No, the close finishes at once.
		/// </summary>
		private void SaveRepairedTests(TelvarenDialogResult result)
		{
			if (result == TelvarenDialogResult.Yes)
			{
				TelvarenMessageBox messageBox = new TelvarenMessageBox
					(
					Strings.SavingJobsWithRepairedTestRunTests,
					Strings.PleaseWait
					);
				messageBox.Show(this, null, MessageBoxButtons.None);

				for (_systemIndex = 0; _systemIndex < _valInfo.Count; _systemIndex++)
				{
					try
					{
						if (!_testRepaired[_systemIndex])
						{
							continue;
						}

						ITelvarenSystem system = _systemConnections[_systemIndex].ConnectedSystem;
						if (system == null)
						{
							continue;
						}
						ITelvarenChangeJobService changeJobService = system.GetService(typeof(ITelvarenChangeJobService)) as ITelvarenChangeJobService;
						ITelvarenSaveJobService saveJobService = system.GetService(typeof(ITelvarenSaveJobService)) as ITelvarenSaveJobService;
						if ((changeJobService == null) || (saveJobService == null) || (!saveJobService.SaveJobEnabled))
						{
							continue;
						}
						string jobName = changeJobService.ActiveJobName;
						if (string.IsNullOrEmpty(jobName))
						{
							continue;
						}

						saveJobService.SaveJob(jobName);
					}
					catch
					{
					}
				}

				messageBox.Close(TelvarenDialogResult.None);

				messageBox = new TelvarenMessageBox
					(
					Strings.SaveOfRepairedTestRunTestsComplete,
					string.Empty
					);
				messageBox.Show(this, new TelvarenScreenClosedHandler(SaveComplete), MessageBoxButtons.OK);
			}
			else
			{
				CloseComplete();
			}
		}



		private void SaveComplete(TelvarenDialogResult result)
		{
			CloseComplete();
		}

		private void CloseComplete()
		{
			// This is the deferred base close that OnClosed withholds while the save prompt is
			// open.
			base.OnClosed();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenTestRunPlugInScreen));
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			this.vwImage = new Cognex.Telvaren.Controls.TelvarenViewControl();
			this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnValidate = new Cognex.Telvaren.Controls.TelvarenButton();
			this.ledStatus = new Cognex.Telvaren.Controls.TelvarenLEDIndicator();
			this.lstDetails = new Cognex.Telvaren.Controls.TelvarenListBox();
			this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpImage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.pbr_Validate = new Cognex.Telvaren.Controls.TelvarenProgressBar();
			this.grpAlign = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.btnRepair = new Cognex.Telvaren.Controls.TelvarenButton();
			this.lblDemoWarning = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.selDetails = new Cognex.Telvaren.Controls.TelvarenSelector();
			this.grpImage.SuspendLayout();
			this.grpAlign.SuspendLayout();
			this.SuspendLayout();
			// 
			// vwImage
			// 
			resources.ApplyResources(this.vwImage, "vwImage");
			this.vwImage.BackColor = System.Drawing.Color.DimGray;
			this.vwImage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.vwImage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.vwImage.Name = "vwImage";
			this.vwImage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.lblTitle.BackgroundImage = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
			this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
			this.lblTitle.Border.Size = 0;
			this.lblTitle.TelvarenImage = null;
			this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTitle.Image = null;
			this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			// 
			// btnValidate
			// 
			resources.ApplyResources(this.btnValidate, "btnValidate");
			this.btnValidate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnValidate.TelvarenDisabledImage = null;
			this.btnValidate.DisabledImage = null;
			this.btnValidate.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnValidate.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.TestRunStart;
			this.btnValidate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnValidate.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnValidate.Latched = false;
			this.btnValidate.Name = "btnValidate";
			this.btnValidate.Pushed = false;
			this.btnValidate.PushedBackgroundImage = null;
			this.btnValidate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnValidate.TextDecoration.DropShadow = true;
			this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
			// 
			// ledStatus
			// 
			resources.ApplyResources(this.ledStatus, "ledStatus");
			this.ledStatus.BackColor = System.Drawing.Color.Transparent;
			this.ledStatus.BevelSize = 4;
			this.ledStatus.Border.IndentSize = 0;
			this.ledStatus.Border.Margin = 0;
			this.ledStatus.Border.Size = 0;
			this.ledStatus.ForeColor = System.Drawing.Color.Black;
			this.ledStatus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.ledStatus.LEDColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(96)))), ((int)(((byte)(255)))));
			this.ledStatus.Name = "ledStatus";
			this.ledStatus.State = true;
			this.ledStatus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			// 
			// lstDetails
			// 
			this.lstDetails.AllowSelection = true;
			resources.ApplyResources(this.lstDetails, "lstDetails");
			this.lstDetails.BackColor = System.Drawing.Color.DimGray;
			this.lstDetails.Border.IndentSize = 6;
			this.lstDetails.Border.Inset = true;
			this.lstDetails.Border.Size = 2;
			this.lstDetails.ForeColor = System.Drawing.Color.White;
			this.lstDetails.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.lstDetails.MultipleSelection = false;
			this.lstDetails.Name = "lstDetails";
			this.lstDetails.RowHeight = 24F;
			this.lstDetails.ScrollBarWidth = 50;
			this.lstDetails.ShowGrid = false;
			this.lstDetails.SingleSelection = true;
			this.lstDetails.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			// 
			// btnDone
			// 
			resources.ApplyResources(this.btnDone, "btnDone");
			this.btnDone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnDone.TelvarenDisabledImage = null;
			this.btnDone.DisabledImage = null;
			this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDone.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.CheckMark;
			this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnDone.Latched = false;
			this.btnDone.Name = "btnDone";
			this.btnDone.Pushed = false;
			this.btnDone.PushedBackgroundImage = null;
			this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnDone.TextDecoration.DropShadow = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// grpImage
			// 
			this.grpImage.BackColor = System.Drawing.Color.Transparent;
			this.grpImage.Border.Margin = 0;
			this.grpImage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.grpImage.Border.Size = 0;
			this.grpImage.Controls.Add(this.vwImage);
			resources.ApplyResources(this.grpImage, "grpImage");
			this.grpImage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.grpImage.Name = "grpImage";
			this.grpImage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			// 
			// pbr_Validate
			// 
			this.pbr_Validate.BackColor = System.Drawing.Color.Black;
			this.pbr_Validate.Border.Inset = true;
			this.pbr_Validate.Border.Margin = 2;
			this.pbr_Validate.Border.Size = 1;
			resources.ApplyResources(this.pbr_Validate, "pbr_Validate");
			this.pbr_Validate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(24)))), ((int)(((byte)(128)))));
			this.pbr_Validate.GradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(96)))), ((int)(((byte)(255)))));
			this.pbr_Validate.GradientMode = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomRight;
			this.pbr_Validate.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.pbr_Validate.Maximum = 100;
			this.pbr_Validate.Minimum = 0;
			this.pbr_Validate.Name = "pbr_Validate";
			this.pbr_Validate.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.pbr_Validate.Value = 33;
			// 
			// grpAlign
			// 
			resources.ApplyResources(this.grpAlign, "grpAlign");
			this.grpAlign.BackColor = System.Drawing.Color.Transparent;
			this.grpAlign.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.grpAlign.Border.IndentSize = 0;
			this.grpAlign.Border.Margin = 0;
			this.grpAlign.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.grpAlign.Border.Size = 0;
			this.grpAlign.Controls.Add(this.pbr_Validate);
			this.grpAlign.Controls.Add(this.grpImage);
			this.grpAlign.Controls.Add(this.lstDetails);
			this.grpAlign.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.grpAlign.Name = "grpAlign";
			this.grpAlign.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
			this.grpAlign.Resize += new System.EventHandler(this.grpAlign_Resize);
			// 
			// btnRepair
			// 
			resources.ApplyResources(this.btnRepair, "btnRepair");
			this.btnRepair.BackColor = System.Drawing.Color.Maroon;
			this.btnRepair.TelvarenDisabledImage = null;
			this.btnRepair.DisabledImage = null;
			this.btnRepair.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnRepair.Image = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.RepairIcon;
			this.btnRepair.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.btnRepair.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnRepair.Latched = false;
			this.btnRepair.Name = "btnRepair";
			this.btnRepair.Pushed = false;
			this.btnRepair.PushedBackgroundImage = null;
			this.btnRepair.Secured = true;
			this.btnRepair.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.btnRepair.TextDecoration.DropShadow = true;
			this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
			// 
			// lblDemoWarning
			// 
			resources.ApplyResources(this.lblDemoWarning, "lblDemoWarning");
			this.lblDemoWarning.BackColor = System.Drawing.Color.Transparent;
			this.lblDemoWarning.BackgroundImage = global::Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.DiamondPlateDark;
			this.lblDemoWarning.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.RoundedRectangle;
			this.lblDemoWarning.Border.Size = 0;
			this.lblDemoWarning.TelvarenImage = null;
			this.lblDemoWarning.ForeColor = System.Drawing.Color.Red;
			this.lblDemoWarning.Image = null;
			this.lblDemoWarning.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.lblDemoWarning.Name = "lblDemoWarning";
			this.lblDemoWarning.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			// 
			// selDetails
			// 
			resources.ApplyResources(this.selDetails, "selDetails");
			this.selDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.selDetails.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			telvarenSelectionOption1.Image = null;
			resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
			telvarenSelectionOption1.Value = 0;
			telvarenSelectionOption2.Image = null;
			resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
			telvarenSelectionOption2.Value = 1;
			telvarenSelectionOption3.Image = null;
			resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
			telvarenSelectionOption3.Value = 2;
			telvarenSelectionOption4.Image = null;
			resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
			telvarenSelectionOption4.Value = 3;
			this.selDetails.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption1,
            telvarenSelectionOption2,
            telvarenSelectionOption3,
            telvarenSelectionOption4};
			this.selDetails.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selDetails.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.selDetails.MaxSelections = 4;
			this.selDetails.Name = "selDetails";
			this.selDetails.RenderVertical = true;
			this.selDetails.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.selDetails.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selDetails.SelectedIndex = 0;
			this.selDetails.SelectedValue = 0;
			this.selDetails.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.selDetails.SelectedIndexChanged += new System.EventHandler(this.selDetails_SelectedIndexChanged);
			// 
			// TelvarenTestRunPlugInScreen
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.Border.IndentSize = 0;
			this.Border.Margin = 1;
			this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
			this.Border.Size = 0;
			this.Controls.Add(this.selDetails);
			this.Controls.Add(this.lblDemoWarning);
			this.Controls.Add(this.ledStatus);
			this.Controls.Add(this.btnRepair);
			this.Controls.Add(this.grpAlign);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnValidate);
			this.Controls.Add(this.lblTitle);
			this.DisabledForeColor = System.Drawing.Color.Gray;
			this.ForeColor = System.Drawing.Color.DarkGreen;
			this.Name = "TelvarenTestRunPlugInScreen";
			resources.ApplyResources(this, "$this");
			this.TextDecoration.DropShadow = true;
			this.TextDecoration.GlowColor = System.Drawing.Color.Black;
			this.TextDecoration.GlowSize = 12;
			this.grpImage.ResumeLayout(false);
			this.grpAlign.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private Cognex.Telvaren.Controls.TelvarenViewControl vwImage;
		private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
		private Cognex.Telvaren.Controls.TelvarenButton btnValidate;
		private Cognex.Telvaren.Controls.TelvarenLEDIndicator ledStatus;
		/// <summary>
		/// Items can hold null placeholders for rows outside the visible window, as well as
		/// unselectable detail lines inserted under the selection.
		/// </summary>
		private Cognex.Telvaren.Controls.TelvarenListBox lstDetails;
		private Cognex.Telvaren.Controls.TelvarenButton btnDone;
		private Cognex.Telvaren.Controls.TelvarenGroupBox grpImage;
		private Cognex.Telvaren.Controls.TelvarenGroupBox grpAlign;
		private Cognex.Telvaren.Controls.TelvarenProgressBar pbr_Validate;
		private Cognex.Telvaren.Controls.TelvarenButton btnRepair;
		private Cognex.Telvaren.Controls.TelvarenLabel lblDemoWarning;
		private Cognex.Telvaren.Controls.TelvarenSelector selDetails;

		#endregion

		#region etc
		/// <summary>
		/// Values are in the same order as the selector's indexes 0 to 3 used in
		/// selDetails_SelectedIndexChanged.
		/// </summary>
		enum DetailLevel
		{
			None = 0,
			Summary,
			AllFail,
			All,
		}
		#endregion
	}
}
