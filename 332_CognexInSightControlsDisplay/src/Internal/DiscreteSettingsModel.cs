/*
 * Backs the discrete I/O settings UI. A DiscreteSettingsController calls the view interfaces to
 * push enablement, item lists and values into a DiscreteSettingsDataTable. Line items call the
 * service interfaces to hand user edits back to that controller. Assigning Settings recomputes the
 * LED icon line indices and the per-module label formats inside a table initialization scope, then
 * passes the settings on to the controller. The table's Initialized event calls the owning view's
 * Initialize. Snippet Changed events set the dirty flag, except between BeginInit and EndInit.
 */
using Cognex.Common;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Properties;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal {
	internal class DiscreteSettingsModel : IDiscreteSettingsView, IDiscreteInputView, IDiscreteOutputView,
		IDiscreteSettingsService, IDiscreteInputService, IDiscreteOutputService {
		/// <summary>
		/// Shared by all instances and created lazily; EnsureImageCreated recreates an image once
		/// TestIsDisposed reports it disposed.
		/// </summary>
		private static Image sPassFailImage;
		private static Image sErrorImage;

		private static Image PassFailImage {
			get {
				EnsureImageCreated(ref sPassFailImage, () => Properties.Resources.IS7000G2_UIBoard_PassFail);
				return sPassFailImage;
			}
		}

		private static Image ErrorImage {
			get {
				EnsureImageCreated(ref sErrorImage, () => Properties.Resources.IS7000G2_UIBoard_Error);
				return sErrorImage;
			}
		}

		private static void EnsureImageCreated(ref Image image, Func<Image> createNew) {
			if (image == null || image.TestIsDisposed()) { image = createNew(); }
		}

		private readonly IDiscreteSettingsModelView mView;
		private readonly bool mIsSpreadsheet;
		/// <summary>
		/// Maps each I/O module to one composite-format string per line index; SetOutputLineName
		/// formats these with the line index to build output labels in non-spreadsheet mode.
		/// </summary>
		private readonly Dictionary<SolmetorIOModule, string[]> mIdTable = new Dictionary<SolmetorIOModule, string[]>();
		private DiscreteSettingsController mController;
		private DiscreteSettingsDataTable mTable;
		/// <summary>
		/// The value -1 means the module has no such LED line, so no index matches in GetIcon.
		/// </summary>
		private int mPassFailLEDLineIndex = -1;
		private int mErrorLEDLineIndex = -1;
		private bool mDirty;
		private bool mBeginInit;

		public DiscreteSettingsModel(IDiscreteSettingsModelView view, bool isSpreadsheet = true) {
			mView = view;
			mIsSpreadsheet = isSpreadsheet;
			mController = new DiscreteSettingsController(this, isSpreadsheet);
			mTable = new DiscreteSettingsDataTable();
			mTable.Initialized += new System.EventHandler(mTable_Initialized);
		}

		public bool IsSpreadsheet => mIsSpreadsheet;
		public bool IsDirty => mDirty;
		public DiscreteSettingsDataTable Table => mTable;

		public SolmetorSettings Settings {
			get { return mController.Settings; }
			set {
				// Icon indices and label formats are computed before the controller receives the
				// settings; GetIcon and SetOutputLineName read them.
				using (mTable.BeginInitialize()) {
					UpdateLEDIconIndices(value);
					BuildIdTable(value);
					mController.Settings = value;
				}
			}
		}

		public SolmetorInSight InSight {
			get { return mController.InSight; }
			set { mController.InSight = value; }
		}

		public EasyBuilderSystem EZSystem {
			get { return mController.EZSystem; }
			set { mController.EZSystem = value; }
		}

		void IDiscreteSettingsView.SetLineDirectionEnable(int lineIndex, bool enable) {
			mTable[lineIndex].Direction.Enabled = enable;
		}

		void IDiscreteSettingsView.SetLineProperties(int lineIndex, bool isInput, bool isOutput) {
			DiscreteSettingsDataRow row = mTable[lineIndex]; row.IsInput = isInput; row.IsOutput = isOutput;
		}

		void IDiscreteSettingsView.SetValidLineDirectionItems(int lineIndex, IEnumerable<SolmetorDioLineDirectionDisplayItem> items) {
			mTable[lineIndex].Direction.Items = items.ToArray();
		}

		void IDiscreteSettingsView.SetLineDirection(int lineIndex, SolmetorDioLineDirection direction) {
			mTable[lineIndex].Direction.Value = direction;
		}

		void IDiscreteSettingsView.ClearLineDirectionItems(int lineIndex) {
			mTable[lineIndex].Direction.Items = Arrays<SolmetorDioLineDirectionDisplayItem>.Empty;
		}

		void IDiscreteInputView.SetSignalComboBoxEnable(int inputLineIndex, bool enable) {
			mTable[inputLineIndex].InputSignal.Enabled = enable;
		}

		void IDiscreteInputView.SetForcedComboBoxEnable(int inputLineIndex, bool enable) {
			mTable[inputLineIndex].InputForce.Enabled = enable;
		}

		void IDiscreteInputView.SetNameTextboxEnable(int inputLineIndex, bool enable) {
			mTable[inputLineIndex].InputName.Enabled = enable;
		}

		void IDiscreteInputView.SetTypeComboBoxEnable(int inputLineIndex, bool enable) {
			mTable[inputLineIndex].InputType.Enabled = enable;
		}

		void IDiscreteInputView.SetLineNumberLabelEnable(int inputLineIndex, bool enable) {
			mTable[inputLineIndex].InputLabel.Enabled = enable;
		}

		void IDiscreteInputView.SetValidInputTypeItems(int inputLineIndex, IEnumerable<DiscreteInputTypeDisplayItem> items) {
			mTable[inputLineIndex].InputType.Items = items.ToArray();
		}

		void IDiscreteInputView.ClearComboBoxInputTypeLists(int inputLineIndex) {
			mTable[inputLineIndex].InputType.Items = Arrays<DiscreteInputTypeDisplayItem>.Empty;
		}

		void IDiscreteInputView.SetValidInputSignalItems(int inputLineIndex, IEnumerable<SolmetorInputSignalDisplayItem> items) {
			mTable[inputLineIndex].InputSignal.Items = items.ToArray();
		}

		void IDiscreteInputView.ClearComboBoxSignalTypeLists(int inputLineIndex) {
			mTable[inputLineIndex].InputSignal.Items = Arrays<SolmetorInputSignalDisplayItem>.Empty;
		}

		void IDiscreteInputView.SetValidForceItems(int inputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items) {
			mTable[inputLineIndex].InputForce.Items = items.ToArray();
		}

		void IDiscreteInputView.ClearForcedComboBoxLists(int inputLineIndex) {
			mTable[inputLineIndex].InputForce.Items = Arrays<DiscreteIOForceDisplayItem>.Empty;
		}

		void IDiscreteInputView.SetInputLineName(int inputLineIndex, string name) {
			mTable[inputLineIndex].InputName.Value = name;
		}

		void IDiscreteInputView.ClearInputLineName(int inputLineIndex) {
			mTable[inputLineIndex].InputName.Value = string.Empty;
		}

		/// <summary>
		/// Only the type is stored; the ignoreChangeAtInit argument does not affect the table.
		/// </summary>
		void IDiscreteInputView.SetInputLineType(int inputLineIndex, DiscreteInputType type, bool ignoreChangeAtInit) {
			mTable[inputLineIndex].InputType.Value = type;
		}

		void IDiscreteInputView.SetInputSignalType(int inputLineIndex, SolmetorInputSignal signal) {
			mTable[inputLineIndex].InputSignal.Value = signal;
		}

		void IDiscreteInputView.SetInputLineForceValue(int inputLineIndex, DiscreteIOForce value) {
			mTable[inputLineIndex].InputForce.Value = value;
		}

		void IDiscreteOutputView.SetDetailsButtonEnable(int outputLineIndex, bool enable) {
			mTable[outputLineIndex].OutputDetailsEnabled = enable;
		}

		void IDiscreteOutputView.SetNameTextboxEnable(int outputLineIndex, bool enable) {
			mTable[outputLineIndex].OutputName.Enabled = enable;
		}

		void IDiscreteOutputView.SetTypeComboBoxEnable(int outputLineIndex, bool enable) {
			mTable[outputLineIndex].OutputType.Enabled = enable;
		}

		void IDiscreteOutputView.SetProgrammedComboBoxEnable(int outputLineIndex, bool enable) {
			mTable[outputLineIndex].OutputJobResult.Enabled = enable;
		}

		void IDiscreteOutputView.SetForcedComboBoxEnable(int outputLineIndex, bool enable) {
			mTable[outputLineIndex].OutputForce.Enabled = enable;
		}

		void IDiscreteOutputView.SetLineNumberLabelEnable(int outputLineIndex, bool enable) {
			mTable[outputLineIndex].OutputLabel.Enabled = enable;
		}

		void IDiscreteOutputView.SetValidOutputTypeItems(int outputLineIndex, IEnumerable<SolmetorOutputTypeDisplayItem> items) {
			mTable[outputLineIndex].OutputType.Items = items.ToArray();
		}

		void IDiscreteOutputView.SetValidProgrammedItems(int outputLineIndex, IEnumerable<FormatElement> elements) {
			mTable[outputLineIndex].OutputJobResult.Items = elements.ToArray();
		}

		void IDiscreteOutputView.SetValidForceItems(int outputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items) {
			mTable[outputLineIndex].OutputForce.Items = items.ToArray();
		}

		void IDiscreteOutputView.ClearComboBoxOutputTypeLists(int outputLineIndex) {
			mTable[outputLineIndex].OutputType.Items = Arrays<SolmetorOutputTypeDisplayItem>.Empty;
		}

		void IDiscreteOutputView.ClearProgrammedComboBoxLists(int outputLineIndex) {
			mTable[outputLineIndex].OutputJobResult.Items = Arrays<FormatElement>.Empty;
		}

		void IDiscreteOutputView.ClearForcedComboBoxLists(int outputLineIndex) {
			mTable[outputLineIndex].OutputForce.Items = Arrays<DiscreteIOForceDisplayItem>.Empty;
		}

		void IDiscreteOutputView.SetOutputLineName(int outputLineIndex, string name) {
			if (mIsSpreadsheet) {
				mTable[outputLineIndex].OutputName.Value = name;
			} else {
				string format = mIdTable[this.Settings.ActiveIOModule][outputLineIndex];
				mTable[outputLineIndex].OutputLabel.Value = string.Format(format, outputLineIndex);
				mTable[outputLineIndex].OutputName.Value = name;
			}
		}

		void IDiscreteOutputView.ClearOutputLineName(int outputLineIndex) {
			mTable[outputLineIndex].OutputName.Value = string.Empty;
		}

		void IDiscreteOutputView.SetOutputLineType(int outputLineIndex, SolmetorOutputType type) {
			mTable[outputLineIndex].OutputType.Value = type;
		}

		void IDiscreteOutputView.SetOutputLineForceValue(int outputLineIndex, DiscreteIOForce value) {
			mTable[outputLineIndex].OutputForce.Value = value;
		}

		void IDiscreteOutputView.SetOutputLineSignalItem(int outputLineIndex, string signalName) {
			mTable[outputLineIndex].OutputJobResult.Value = signalName;
		}

		/// <summary>
		/// Passed straight through to the owning view.
		/// </summary>
		bool IDiscreteOutputView.DeEnergizeOutputsWhileOffline {
			get { return mView.DeEnergizeOutputsWhileOffline; }
			set { mView.DeEnergizeOutputsWhileOffline = value; }
		}

		bool IDiscreteOutputView.DeEnergizeOutputsWhileOfflineEnabled {
			set { mView.DeEnergizeOutputsWhileOfflineEnabled = value; }
		}

		/// <summary>
		/// Between these calls UpdateDirtyFlag leaves the dirty flag unchanged.
		/// </summary>
		void IDiscreteOutputView.BeginInit() {
			mBeginInit = true;
		}

		void IDiscreteOutputView.EndInit() {
			mBeginInit = false;
		}

		void IDiscreteSettingsService.SetDirection(int index, SolmetorDioLineDirection direction) {
			mController.OnLineDirectionChanged(index, direction);
		}

		/// <summary>
		/// Returns null when there is no InSight, when the sensor lacks line-icon support or when
		/// the index is not an LED line. An exception thrown during the lookup is swallowed and
		/// also yields null.
		/// </summary>
		Image IDiscreteSettingsService.GetIcon(int index) {
			Image result = null;
			try {
				SolmetorInSight insight = this.InSight;
				if (insight != null && insight.Sensor.DiscreteIOLineIconsSupported) {
					if (index == mPassFailLEDLineIndex) {
						result = PassFailImage;
					} else if (index == mErrorLEDLineIndex) {
						result = ErrorImage;
					}
				}
			}catch { }
			return result;
		}

		private void UpdateLEDIconIndices(SolmetorSettings settings) {
			// The value -1 stands for null settings and falls through to the default case, which
			// disables both LED indices.
			SolmetorIOModule useModule = (SolmetorIOModule)(-1);
			if (settings != null) { useModule = settings.ActiveIOModule; }
			switch (useModule) {
				case SolmetorIOModule.BiDirectional:
					mPassFailLEDLineIndex = 4; mErrorLEDLineIndex = 5;
					break;
				case SolmetorIOModule.CIO_Standard:
					mPassFailLEDLineIndex = 8; mErrorLEDLineIndex = 9;
					break;
				case SolmetorIOModule.Discrete16Outputs:
					mPassFailLEDLineIndex = 12; mErrorLEDLineIndex = 13;
					break;
				default:
					mPassFailLEDLineIndex = -1; mErrorLEDLineIndex = -1;
					break;
			}
		}

		private void BuildIdTable(SolmetorSettings settings) {
			// notLocal is set when bit value 4 of the local I/O output mask is set; an output mask
			// of 6 gives true, 3 gives false.
			bool notLocal = settings != null && (((SolmetorDiscreteIOLines)settings.LocalIOSettings).OutputMask & 4) != 0;
			bool led4 = settings != null && settings.LedCount == 4;
			mIdTable.Clear();
			// Every module starts from the generic layout; the entries for CIO_Standard,
			// CIO_None and BiDirectional are then overwritten.
			foreach (SolmetorIOModule useModule in Enums<SolmetorIOModule>.Values) {
				string[] array = new string[DiscreteSettingsController.MaxLineCount];
				array[0] = "{0}"; array[1] = "{0}"; array[2] = "{0}"; array[3] = "{0}";
				array[4] = "{0}"; array[5] = "{0}"; array[6] = "{0}"; array[7] = "{0}";
				array[8] = "Direct {0}"; array[9] = "Direct {0}";
				array[10] = notLocal ? "Direct {0}" : "LED {0}";
				array[11] = notLocal ? "Direct {0}" : "LED {0}";
				array[12] = notLocal ? "LED {0}" : "{0}";
				array[13] = notLocal ? "LED {0}" : "{0}";
				mIdTable[useModule] = array;
			}

			string[] local = mIdTable[SolmetorIOModule.CIO_Standard];
			local[0] = "Direct {0}"; local[1] = "Direct {0}";
			local[2] = notLocal ? "Direct {0}" : "{0}"; local[3] = notLocal ? "Direct {0}" : "{0}";
			local[4] = "{0}"; local[5] = "{0}"; local[6] = "{0}"; local[7] = "{0}";
			local[8] = "LED {0}"; local[9] = "LED {0}";
			local[10] = "{0}"; local[11] = "{0}"; local[12] = "{0}"; local[13] = "{0}";

			// For no module (CIO_None) every line shows just its number.
			mIdTable[SolmetorIOModule.CIO_None].Fill("{0}");

			string[] none = mIdTable[SolmetorIOModule.BiDirectional];
			none[0] = "Direct {0}"; none[1] = "Direct {0}";
			none[2] = notLocal ? "Direct {0}" : "{0}"; none[3] = notLocal ? "Direct {0}" : "{0}";
			none[4] = "LED {0}"; none[5] = "LED {0}";
			none[6] = notLocal && led4 ? "LED {0}" : "{0}"; none[7] = notLocal && led4 ? "LED {0}" : "{0}";
			none[8] = "{0}"; none[9] = "{0}";
			none[10] = "{0}"; none[11] = "{0}"; none[12] = "{0}"; none[13] = "{0}";

			// On 2000-series subtypes the BiDirectional entries from index 7 onward become plain
			// numbers one lower than the index. For example, index 7 gives "6" and index 13 gives
			// "12", which SetOutputLineName then shows unchanged.
			if (settings != null && settings.SystemSubtype.IsBasedOn2000Series()) {
				none[4] = "LED 4 (Green)"; none[5] = "LED 4 (Red)"; none[6] = "LED 5";
				for (int index = 7; index < none.Length; index++) {
					none[index] = string.Format("{0}", index - 1);
				}
				local[2] = "{0}"; local[3] = "{0}"; local[10] = "LED {0}";
			}
		}

		/// <summary>
		/// The signals must be assigned before InitializeProgrammedData runs.
		/// </summary>
		internal void InitializeProgrammedData(EasyBuilderSignals signals) {
			mController.Outputs.BooleanSignals = signals;
			mController.Outputs.InitializeProgrammedData();
		}

		/// <summary>
		/// This can also clear the flag; while an output init is open the call is ignored in both
		/// directions.
		/// </summary>
		internal void UpdateDirtyFlag(bool dirty) {
			if (!mBeginInit) { mDirty = dirty; }
		}

		/// <summary>
		/// Detaches from the previous snippet first, so a replaced snippet no longer marks the
		/// model dirty; a null snippet leaves nothing attached.
		/// </summary>
		internal void SetInputSnippet(DiscreteInputsSnippet snippet) {
			if (mController.Inputs.DiscreteInputs != null) {
				mController.Inputs.DiscreteInputs.Changed -= new System.EventHandler(mDiscreteIOSnippet_Changed);
			}
			mController.Inputs.DiscreteInputs = snippet;
			if (mController.Inputs.DiscreteInputs != null) {
				mController.Inputs.DiscreteInputs.Changed += new System.EventHandler(mDiscreteIOSnippet_Changed);
			}
		}

		internal void SetOutputSnippet(DiscreteOutputsSnippet snippet) {
			if (mController.Outputs.DiscreteOutputs != null) {
				mController.Outputs.DiscreteOutputs.Changed -= new System.EventHandler(mDiscreteIOSnippet_Changed);
			}
			mController.Outputs.DiscreteOutputs = snippet;
			if (mController.Outputs.DiscreteOutputs != null) {
				mController.Outputs.DiscreteOutputs.Changed += new System.EventHandler(mDiscreteIOSnippet_Changed);
			}
		}

		public void OnOK() {
			mController.OnOK();
		}

		/// <summary>
		/// Each service method forwards a line edit, by line index, to the matching controller
		/// handler.
		/// </summary>
		void IDiscreteInputService.SetName(int index, string name) {
			mController.Inputs.OnLineNameTextChanged(index, name);
		}

		void IDiscreteInputService.SetSignalType(int index, DiscreteInputType type) {
			// The item's SignalType carries a DiscreteInputType and goes to the input-type handler
			// with false as its third argument; EdgeType below carries the input signal.
			mController.Inputs.OnLineInputTypeChanged(index, type, false);
		}

		void IDiscreteInputService.SetEdgeType(int index, SolmetorInputSignal type) {
			mController.Inputs.OnLineSignalTypeChanged(index, type);
		}

		void IDiscreteInputService.SetForce(int index, DiscreteIOForce force) {
			mController.Inputs.OnForceInputChanged(index, force);
		}

		void IDiscreteOutputService.SetName(int index, string name) {
			mController.Outputs.OnLineNameTextChanged(index, name);
		}

		void IDiscreteOutputService.SetSignalType(int index, SolmetorOutputType type) {
			mController.Outputs.OnLineOutputTypeChanged(index, type);
		}

		void IDiscreteOutputService.SetJobResult(int index, string result) {
			mController.Outputs.OnUserDefinedSignalChanged(index, result);
		}

		void IDiscreteOutputService.SetForce(int index, DiscreteIOForce force) {
			// Output force goes directly into the outputs snippet rather than through a change
			// handler.
			mController.Outputs.SetForceOutputInSnippet(index, force);
		}

		void IDiscreteOutputService.EditDetails(int index) {
			mController.Outputs.OnDetailsButtonClick(index);
		}

		/// <summary>
		/// The owning view is initialized only when the table raises Initialized.
		/// </summary>
		private void mTable_Initialized(object sender, System.EventArgs e) {
			mView.Initialize();
		}

		private void mDiscreteIOSnippet_Changed(object sender, System.EventArgs e) {
			UpdateDirtyFlag(true);
		}
	}
}
