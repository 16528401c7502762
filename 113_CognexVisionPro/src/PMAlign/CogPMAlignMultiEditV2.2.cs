/*
 * Wires the PMAlign multi-tool edit control's widgets to its subject. Each Initialize method
 * either creates gates on property paths or adds handlers to the base class's initialize,
 * subject-changed, in-use and queuing delegates, and most run their handler once during setup so
 * the widget starts in step with the subject. Combo box Tags receive hashtables that map enum
 * values to localized labels. Zone buttons toggle a zone configuration between Nominal and LowHigh
 * and force-disable the matching numeric fields. The patterns section moves change events onto the
 * UI thread, keeps an Item_Changed subscription on the selected pattern only, and rebuilds the
 * lists of available and queued patterns from the operator.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.PMAlign
{
	/// <summary>
	/// Subject of this control should be an <see cref="CogPMAlignMultiTool"/>.
	/// </summary>
	public partial class CogPMAlignMultiEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Builds one handler that points both the embedded and the floating results views at
		/// Results when the change flags include bit 2048. It runs once with flags of -1, which has
		/// every bit set, so both views start populated, and it is then reused for the
		/// initialize-from-subject and subject-values-changed delegates.
		/// </summary>
		private void InitializeCogResults()
		{
			CogChangedEventHandler ResultsChanged = delegate(object sender, CogChangedEventArgs e)
			{
				if ((e.StateFlags & 2048L) != 0)
				{
					AssertSafe();
					cogResults.SetSubjectAndInitialize(Results);
					SetFloatingResultsSubject(Results);
				}
			};

			RegisterComponent(cogResults);
			AssertSubjectNotInUseBecauseInConstructor();
			ResultsChanged(this, new CogChangedEventArgs(-1));
			mInitializeFromSubjectDelegate += ResultsChanged;
			mSubjectValuesChangedDelegate += ResultsChanged;

			// Keeps the selection in the last run's composite result graphics and the embedded
			// results grid's selector in step.
			mLocalResultSelectorBinding = new CogSelectorBinding(
			  new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.CompositeResultGraphics"),
			  cogResults.ResultSelector);
			// Columns are added in this order, so index 0 is the pattern name and index 1 the
			// number found, which the tooltip lines below depend on.
			gridViewResultCollection.Columns.Add("ModelName", LocalizeString("RkMMPatternName"));
			gridViewResultCollection.Columns.Add("NumFound", LocalizeString("RkMMNumberFound"));
			gridViewResultCollection.Columns[0].ToolTipText = LocalizeString("RkMMPatternNameTip");
			gridViewResultCollection.Columns[1].ToolTipText = LocalizeString("RkMMNumberFoundTip");
			gridViewResultCollection.AllowUserToAddRows = false;
		}

		protected override Control CreateFloatingResultsControl()
		{
			// The floating grid takes the current in-use and queuing state when it is created and
			// is registered as a component; OnFloatingResultsClosed unregisters it.
			CogPMAlignMultiResultsGrid grid = new CogPMAlignMultiResultsGrid(SubjectInUse, EnableDelegateQueuing);
			RegisterComponent(grid);
			return grid;
		}

		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			// Registers the grid under the "Results" path and binds its selector to the embedded
			// grid's selector, so a selection in one is followed by the other.
			RegisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl, "Results");
			mFloatingResultSelectorBinding = new CogSelectorBinding(
			  cogResults.ResultSelector,
			  ((CogPMAlignMultiResultsGrid)resultsControl).ResultSelector);
			base.OnFloatingResultsOpened(resultsControl);
		}

		protected override void OnFloatingResultsClosed(Control resultsControl)
		{
			UnregisterComponent((ICogMultithreadedComponent)(object)resultsControl);
			UnregisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl);
			// Relies on OnFloatingResultsOpened having created this binding; it is then disposed
			// and set to null so the next open creates a new one.
			mFloatingResultSelectorBinding.Dispose(false, false);
			mFloatingResultSelectorBinding = null;
			base.OnFloatingResultsClosed(resultsControl);
		}

		private void InitializeCboTrainAlg()
		{
			// Maps each of the four train algorithm values to a localized label and stores the
			// table in the combo box's Tag.
			Hashtable dict = new Hashtable();
			dict[CogPMAlignTrainAlgorithmConstants.PatQuick] = LocalizeString("Rk1166");
			dict[CogPMAlignTrainAlgorithmConstants.PatMax] = LocalizeString("Rk1167");
			dict[CogPMAlignTrainAlgorithmConstants.PatMaxAndPatQuick] = LocalizeString("Rk1163");
			dict[CogPMAlignTrainAlgorithmConstants.PatMaxHighSensitivity] = LocalizeString("Rk1238");
			cboTrainAlgorithm.Tag = dict;
		}

		private void InitializeCboSearchRegionMode()
		{
			// Only two region modes are offered for the search region.
			Hashtable dict = new Hashtable();
			dict[CogRegionModeConstants.PixelAlignedBoundingBox] = LocalizeString("Rk1161");
			dict[CogRegionModeConstants.None] = LocalizeString("Rk1162");
			cboSearchRegionMode.Tag = dict;
		}

		private void InitializeRunAutoEdgeThreshold()
		{
			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate gate = CreateGate("RunParams.PMAlignRunParams.AutoEdgeThresholdEnabled");
			gate.Changed += delegate
			{
				AssertSafe();
				// The edge threshold field is force-disabled while automatic edge thresholding is
				// on; with a null subject, null run params or null PMAlign params it stays
				// enabled.
				bool disabled = (Subject != null &&
								 Subject.RunParams != null &&
								 Subject.RunParams.PMAlignRunParams != null &&
								 Subject.RunParams.PMAlignRunParams.AutoEdgeThresholdEnabled);
				mPropertyProvider.SetForceDisabled(numRunEdgeThreshold, disabled);
			};
		}

		private void InitializeCboRunAlg()
		{
			// Three run algorithms are offered, and their labels share resource keys with the
			// matching train algorithms.
			Hashtable dict = new Hashtable();
			dict[CogPMAlignRunAlgorithmConstants.PatQuick] = LocalizeString("Rk1166");
			dict[CogPMAlignRunAlgorithmConstants.PatMax] = LocalizeString("Rk1167");
			dict[CogPMAlignRunAlgorithmConstants.PatFlex] = LocalizeString("Rk1165");
			cboRunAlg.Tag = dict;
		}

		private void InitializeCboRunMode()
		{
			Hashtable dict = new Hashtable();
			// SearchImage is the only run mode offered.
			dict[CogPMAlignRunModeConstants.SearchImage] = LocalizeString("RkSearchImage");
			cboRunMode.Tag = dict;
		}

		private void InitializeCoarseAcceptThreshold()
		{
			ICogGate gate = CreateGate("RunParams.PMAlignRunParams.CoarseAcceptThresholdEnabled");
			gate.Changed += delegate
			{
				AssertSafe();
				// This has the opposite sense to the auto edge gate: the coarse accept field is
				// disabled when its enable flag is off, and it still stays enabled when any link
				// in the chain is null.
				bool disabled = (Subject != null &&
								 Subject.RunParams != null &&
								 Subject.RunParams.PMAlignRunParams != null &&
								 !Subject.RunParams.PMAlignRunParams.CoarseAcceptThresholdEnabled);
				mPropertyProvider.SetForceDisabled(numCoarseAcceptThreshold, disabled);
			};
		}

		private void InitializeRunParamsGrainLimitsControls()
		{
			AssertSubjectNotInUseBecauseInConstructor();

			ICogGate gate = CreateGate("RunParams.PMAlignRunParams.GrainLimitsUsePattern");
			gate.Changed += delegate
			{
				AssertSafe();

				// When GrainLimitsUsePattern is true, the coarse and fine run-time fields and
				// their labels are disabled. The labels are toggled directly, while the numeric
				// fields go through the property provider.
				bool disabled = (Subject != null &&
								 Subject.RunParams != null &&
								 Subject.RunParams.PMAlignRunParams != null &&
								 Subject.RunParams.PMAlignRunParams.GrainLimitsUsePattern);

				lblLeftRunTimeCoarse.Enabled = !disabled;
				mPropertyProvider.SetForceDisabled(numRunTimeCoarse, disabled);

				lblLeftRunTimeFine.Enabled = !disabled;
				mPropertyProvider.SetForceDisabled(numRunTimeFine, disabled);

			};
		}

		private void InitializeCtrlToolRegionSearch()
		{
			RegisterComponent(ctrlToolRegionSearch);
			// The region control is re-pointed at the subject on each initialize from subject, and
			// its image follows the InputImage gate.
			mInitializeFromSubjectDelegate += delegate
			{
				AssertSafe();
				ctrlToolRegionSearch.SetSubjectAndInitialize(Subject);
			};

			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate gate = CreateGate("InputImage");
			gate.Changed += delegate
			{
				AssertSafe();
				ctrlToolRegionSearch.Image = InputImage;
			};
		}

		/// <summary>
		/// Runs the enable handler once at once, then again whenever in-use, queuing or subject
		/// initialization changes. The gate overload replaces the initialize hook with the gate's
		/// Changed event.
		/// </summary>
		private void InitializeControl(CogChangedEventHandler OnEnable)
		{
			AssertSubjectNotInUseBecauseInConstructor();
			OnEnable(this, new CogChangedEventArgs(-1));
			mSubjectInUseChangedDelegate += OnEnable;
			mEnableDelegateQueuingChangedDelegate += OnEnable;
			mInitializeFromSubjectDelegate += OnEnable;
		}

		private void InitializeControl(ICogGate enabler, CogChangedEventHandler OnEnable)
		{
			AssertSubjectNotInUseBecauseInConstructor();
			OnEnable(this, new CogChangedEventArgs(-1));
			enabler.Changed += OnEnable;
			mSubjectInUseChangedDelegate += OnEnable;
			mEnableDelegateQueuingChangedDelegate += OnEnable;
		}

		private void InitializeButton(Button button, CogChangedEventHandler OnEnable, EventHandler OnClick)
		{
			InitializeControl(OnEnable);
			button.Click += OnClick;
		}

		private void InitializeButton(Button button, ICogGate enabler, CogChangedEventHandler OnEnable, EventHandler OnClick)
		{
			InitializeControl(enabler, OnEnable);
			button.Click += OnClick;
		}

		/// <summary>
		/// Uses two gates: one on the parent of the zone path, which enables the button only when
		/// that object is connected and not null, and one on the configuration path itself for
		/// reading and writing. It returns the configuration gate so callers can add their own
		/// handlers.
		/// </summary>
		private ICogGate InitializeZoneConfigurationButton(Button control, string path)
		{
			// For example, "RunParams.PMAlignRunParams.ZoneAngle.Configuration" becomes
			// "RunParams.PMAlignRunParams.ZoneAngle".
			string configPath = path.Substring(0, path.LastIndexOf('.'));

			AssertSubjectNotInUseBecauseInConstructor();
			ICogGate enabler = CreateGate(configPath);
			CogChangedEventHandler OnEnable = delegate
			{
				AssertSafe();
				// The button is usable while the subject is idle, or while it is busy if changes
				// can be queued.
				control.Enabled = ((!SubjectInUse || EnableDelegateQueuing) &&
								  enabler.ValueProxy.IsConnected && enabler.ValueProxy.Value != null);
			};

			ICogGate watcher = CreateGate(path);
			MethodInvoker OnClick = delegate
			{
				AssertSafe();
				// Works as a toggle: image 11 is shown while the value is Nominal, so a click then
				// writes LowHigh, and any other image writes Nominal. When the electric provider
				// is active, the change is applied at once.
				watcher.ValueProxy.Value = (control.ImageIndex == 11) ?
					CogPMAlignZoneConstants.LowHigh : CogPMAlignZoneConstants.Nominal;
				if (mElectricProvider.Active)
				{
					mPropertyProvider.ExecuteElectricDelegate();
				}
			};
			EventHandler OnClick2 = delegate
			{
				// While the subject is in use, the click is queued on the property provider's
				// delegate queue instead of writing the value directly.
				if (SubjectInUse)
				{
					mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(OnClick, null));
				}
				else
				{
					OnClick();
				}
			};
			InitializeButton(control, enabler, OnEnable, OnClick2);

			CogChangedEventHandler ZoneTypeChanged = delegate
			{
				AssertSafe();
				// Any configuration other than Nominal shows image 12, and nothing changes while
				// the gate is disconnected.
				if (watcher.ValueProxy.IsConnected)
				{
					if ((CogPMAlignZoneConstants)watcher.ValueProxy.Value == CogPMAlignZoneConstants.Nominal)
					{
						control.ImageIndex = 11;
					}
					else
					{
						control.ImageIndex = 12;
					}
				}
			};
			// Runs once at setup so the button image matches the current configuration.
			ZoneTypeChanged(this, new CogChangedEventArgs(-1));
			watcher.Changed += ZoneTypeChanged;

			return watcher;
		}

		private void InitializeZoneControls(string path, Button mode, CogNumericUpDown nominal, CogNumericUpDown low, CogNumericUpDown high, CogNumericUpDown overlap)
		{
			ICogGate watcher = InitializeZoneConfigurationButton(mode, path);
			// In Nominal mode only the nominal field can be used. In any other mode the nominal
			// field is disabled and the low, high and overlap fields are enabled.
			watcher.Changed += delegate
			{
				if (watcher.ValueProxy.IsConnected)
				{
					bool enable = (CogPMAlignZoneConstants)watcher.ValueProxy.Value == CogPMAlignZoneConstants.Nominal;
					mPropertyProvider.SetForceDisabled(nominal, !enable);
					mPropertyProvider.SetForceDisabled(low, enable);
					mPropertyProvider.SetForceDisabled(high, enable);
					mPropertyProvider.SetForceDisabled(overlap, enable);
				}
			};
		}

		private void InitializeZoneAngleControls()
		{
			InitializeZoneControls("RunParams.PMAlignRunParams.ZoneAngle.Configuration", btnAngle, numAngleNominal, numAngleLow, numAngleHigh, numAngleOverlap);

			// Radian-Degree controls stuff
			mDegRadMap[btnAngleNominal] = numAngleNominal;
			mDegRadMap[btnAngleLow] = numAngleLow;
			mDegRadMap[btnAngleHigh] = numAngleHigh;
			mDegRadMap[btnAngleOverlap] = numAngleOverlap;

			// Each angle unit button is paired with its numeric field both in mDegRadMap and
			// through NumericControl.
			btnAngleNominal.NumericControl = numAngleNominal;
			btnAngleLow.NumericControl = numAngleLow;
			btnAngleHigh.NumericControl = numAngleHigh;
			btnAngleOverlap.NumericControl = numAngleOverlap;
		}

		private void InitializeZoneScaleControls()
		{
			// The scale zones use the same zone wiring but have no degree and radian pairing.
			InitializeZoneControls("RunParams.PMAlignRunParams.ZoneScale.Configuration", btnScale, numScaleNominal, numScaleLow, numScaleHigh, numScaleOverlap);
		}

		private void InitializeZoneScaleXControls()
		{
			InitializeZoneControls("RunParams.PMAlignRunParams.ZoneScaleX.Configuration", btnScaleX, numScaleXNominal, numScaleXLow, numScaleXHigh, numScaleXOverlap);
		}

		private void InitializeZoneScaleYControls()
		{
			InitializeZoneControls("RunParams.PMAlignRunParams.ZoneScaleY.Configuration", btnScaleY, numScaleYNominal, numScaleYLow, numScaleYHigh, numScaleYOverlap);
		}

		#region Patterns section
		/// <summary>
		/// Re-invokes itself through Invoke so it always runs on the UI thread. It moves the single
		/// Item_Changed subscription from the previously selected pattern to the new one, so at
		/// most one item is watched; an mSelectedIndex of -1 means no item is watched.
		/// </summary>
		private void SelectedIndex_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(SelectedIndex_Changed), new object[] { sender, e });
				return;
			}
			if ((Subject != null) && (Operator != null) && (mSelectedIndex != Subject.Operator.SelectedIndex))
			{
				if (mSelectedIndex > -1)
				{
					Subject.Operator[mSelectedIndex].Changed -= new CogChangedEventHandler(Item_Changed);
				}
				mSelectedIndex = Subject.Operator.SelectedIndex;
				if (mSelectedIndex > -1)
				{
					Subject.Operator[mSelectedIndex].Changed += new CogChangedEventHandler(Item_Changed);
					// A grid row is selected only when a row exists for that index.
					if (mSelectedIndex < gridPatterns.DataGridView.Rows.Count)
					{
						gridPatterns.DataGridView.Rows[mSelectedIndex].Selected = true;
					}
				}
			}
		}

		private void Item_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(Item_Changed), new object[] { sender, e });
				return;
			}
			// Only changes to the enabled, name, in-queue or unique ID flags rebuild the lists;
			// other item changes are ignored.
			if ((e.StateFlags & (long)CogPMAlignMultiStateFlagConstants.Enabled) != 0 ||
				(e.StateFlags & (long)CogPMAlignMultiStateFlagConstants.Name) != 0 ||
				(e.StateFlags & (long)CogPMAlignMultiStateFlagConstants.InQueue) != 0 ||
				(e.StateFlags & (long)CogPMAlignMultiStateFlagConstants.UniqueID) != 0)
			{
				FillNamesAndUniqueIDsLists();
				gridPatterns.DataGridView.Invalidate();
			}
		}

		private void GrainLimits_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(GrainLimits_Changed), new object[] { sender, e });
				return;
			}
			// Grain limit and train algorithm changes only repaint the pattern grid.
			gridPatterns.DataGridView.Invalidate();
		}

		private void TrainAlgorithm_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(TrainAlgorithm_Changed), new object[] { sender, e });
				return;
			}
			gridPatterns.DataGridView.Invalidate();
		}

		private void Trained_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(Trained_Changed), new object[] { sender, e });
				return;
			}
			// A training change affects both the queue controls' enablement and which patterns are
			// runnable, so both are refreshed.
			updateMultiParamsTabEnablement();
			FillNamesAndUniqueIDsLists();
		}

		private void FillNamesAndUniqueIDsLists()
		{
			// Setting DataSource to null first makes the later assignments rebind the list boxes.
			// With no subject or operator, both lists stay empty and mQueueSelectedIndex is left
			// as it is.
			lstQueue.DataSource = null;
			lstPatterns.DataSource = null;

			mEnabledPatternsNames.Clear();
			mEnabledPatternsUniqueIDs.Clear();
			mInQueuePatternsNames.Clear();
			mInQueuePatternsUniqueIDs.Clear();

			if ((Subject != null) && (Operator != null))
			{
				CogPMAlignMulti ope = Subject.Operator;

				//Build list of patterns that can be added to the queue
				for (int i = 0; i < ope.Count; i++)
				{
					// Available patterns are the runnable ones not yet in the queue. Their names
					// and IDs are added in pairs, so the same index refers to the same pattern in
					// both lists.
					if (!ope[i].InQueue && ope[i].Runnable)
					{
						mEnabledPatternsUniqueIDs.Add(ope[i].UniqueID);
						mEnabledPatternsNames.Add(ope[i].Name);
					}
				}

				lstPatterns.DataSource = mEnabledPatternsNames;

				// These lines replace the queue lists with the lists returned by the operator, so
				// the lists cleared above are dropped.
				mInQueuePatternsNames = ope.GetNamesOfPatternsInQueue();
				mInQueuePatternsUniqueIDs = ope.GetUniqueIDsOfPatternsInQueue();

				lstQueue.DataSource = mInQueuePatternsNames;

				if (lstPatterns.Items.Count > 0)
				{
					lstPatterns.SelectedIndex = 0;
				}

				// A pending queue selection is restored only if it is still in range, and it is
				// reset to -1 in either case.
				if (mQueueSelectedIndex != -1)
				{
					if (mQueueSelectedIndex < mInQueuePatternsNames.Count)
					{
						lstQueue.SelectedIndex = mQueueSelectedIndex;
						mQueueSelectedIndex = -1;
					}
				}

				mQueueSelectedIndex = -1;
			}
		}

		private void updateLists()
		{
			FillNamesAndUniqueIDsLists();
		}

		private void updateMultiParamsTabEnablement()
		{
			// All seven queue controls are disabled first, then enabled together only if the
			// operator exists and is trained.
			lstQueue.Enabled = false;
			btnMoveUp.Enabled = false;
			btnMoveDown.Enabled = false;
			btnAdd.Enabled = false;
			btnRemove.Enabled = false;
			btnAddAll.Enabled = false;
			btnRemoveAll.Enabled = false;
			if (Subject != null && Subject.Operator != null && Subject.Operator.Trained)
			{
				lstQueue.Enabled = true;
				btnMoveUp.Enabled = true;
				btnMoveDown.Enabled = true;
				btnAdd.Enabled = true;
				btnRemove.Enabled = true;
				btnAddAll.Enabled = true;
				btnRemoveAll.Enabled = true;
			}
		}

		private void InitializeLblControlState()
		{
			// The gate watches both the Operator and Operator.Trained paths, so replacing the
			// operator or training it refreshes the status label.
			ICogGate controlStateChanged = CreateGate("Operator", "Operator.Trained");
			controlStateChanged.Changed += new CogChangedEventHandler(controlStateChanged_Changed);
		}

		private void controlStateChanged_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();

			// With no subject the status label keeps its text. Otherwise it shows one of three
			// localized texts: for a missing operator, a trained operator or an untrained one.
			if (Subject == null)
			{
				return;
			}

			if (Operator == null)
			{
				this.lblControlState.Text = LocalizeString("Rk1225");
			}
			else if (Operator.Trained)
			{
				lblControlState.Text = LocalizeString("Rk1160");
			}
			else
			{
				lblControlState.Text = LocalizeString("Rk1002");
			}
		}
		#endregion
	}
}
