using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.LinescanDistortionCorrection;
using Cognex.VisionPro.LinescanDistortionCorrection.Implementation.Resources;

namespace Cognex.VisionPro.LinescanDistortionCorrection
{
	/// <summary>
	/// Edit control for CogLinescanDistortionCorrectionTool Tool.
	/// </summary>
	/// <remarks>
	/// This control can be used to operate and configure the tool.
	/// Place the control on a Windows Form, and use the Subject property to attach it to the tool.
	/// </remarks>
	/// <example>
	/// <p/>
	/// The sample code below shows how to configure and run a LinescanDistortionCorrection tool at design time.
	/// This edit control will be configured to work with the parameters you adjust:
	/// <code>
	/// <![CDATA[
	/// public class MyForm : System.Windows.Forms.Form
	/// {
	///		// An edit control.
	///		private Cognex.VisionPro.LinescanDistortionCorrection.CogLinescanDistortionCorrectionEditV2 myLinescanDistortionCorrectionEditControl;
	///
	///		// A tool.
	///		private Cognex.VisionPro.LinescanDistortionCorrection.CogLinescanDistortionCorrectionTool myLinescanDistortionCorrectionTool;
	///
	///		// Code to configure and run LinescanDistortionCorrectionTool at design-time
	///		public void CogLinescanDistortionCorrectionDesignTimeSample()
	///		{
	///			// Create a new LinescanDistortionCorrection tool
	///			myLinescanDistortionCorrectionTool = new CogLinescanDistortionCorrectionTool();
	///
	///			// Set the edit control's subject to the new tool.
	///			myLinescanDistortionCorrectionEditControl.Subject = myLinescanDistortionCorrectionTool;
	///		}
	/// }
	/// ]]>
	/// </code>
	/// <p/>
	/// The sample code below shows how to configure and run a LinescanDistortionCorrection tool at run time.
	/// This edit control is configured to work with the parameters that you adjust:
	/// <code>
	/// <![CDATA[
	/// public class MyForm : System.Windows.Forms.Form
	/// {
	///		// An edit control.
	///		private Cognex.VisionPro.LinescanDistortionCorrection.CogLinescanDistortionCorrectionEditV2 myLinescanDistortionCorrectionEditControl;
	///
	///		// A tool.
	///		private Cognex.VisionPro.LinescanDistortionCorrection.CogLinescanDistortionCorrectionTool myLinescanDistortionCorrectionTool;
	///
	///		// Code to configure and run LinescanDistortionCorrectionTool tool at run-time
	///		public void CogLinescanDistortionCorrectionRunTimeSample()
	///		{
	///			// Create a new LinescanDistortionCorrection tool
	///			myLinescanDistortionCorrectionTool = new CogLinescanDistortionCorrectionTool();
	///
	///			// Set the edit control's subject to the new tool.
	///			myLinescanDistortionCorrectionEditControl.Subject = myLinescanDistortionCorrectionTool;
	///		}
	/// }
	/// ]]>
	/// </code>
	/// </example>
	[ToolboxBitmap(typeof(CogLinescanDistortionCorrectionEditV2))]
	[ToolboxItem(true)]
	public class CogLinescanDistortionCorrectionEditV2 : CogToolEditControlBaseV2
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogLinescanDistortionCorrectionEditV2() : base(false)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			mOperator = null;

			mTrainPositionsSelectionFlag = new CogInUseFlag();

			RegisterComponent(ctrlRegion, true);
			RegisterComponent(ctrlTrainRegion);
			RegisterComponent(ctrlTrainPositions);

			//
			// Customize the trainPositions list control.
			//

			CogGridViewTextBoxColumn trainPositionsIndexColumn = new CogGridViewTextBoxColumn();
			CogGridViewCogNumericUpDownColumn trainPositionsValueColumn = new CogGridViewCogNumericUpDownColumn();

			trainPositionsIndexColumn.ReadOnly = true;
			trainPositionsIndexColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			trainPositionsIndexColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			trainPositionsIndexColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			trainPositionsIndexColumn.Width = 80;
			trainPositionsIndexColumn.HeaderText = "~Index";
			trainPositionsIndexColumn.ToolTipText = "Train position index.";
			trainPositionsIndexColumn.Electric = false;
			trainPositionsIndexColumn.SubjectInUseMode = default(CogSubjectInUseModeConstants);

			trainPositionsValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			trainPositionsValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			trainPositionsValueColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			trainPositionsValueColumn.HeaderText = "~Position";
			trainPositionsValueColumn.ToolTipText = "Train position value.";
			trainPositionsValueColumn.Electric = false;
			trainPositionsValueColumn.SubjectInUseMode = default(CogSubjectInUseModeConstants);
			trainPositionsValueColumn.Path = "Value";

			DataGridView trainPositionsGrid = ctrlTrainPositions.DataGridView;
			trainPositionsGrid.RowHeadersVisible = false;
			trainPositionsGrid.RowTemplate.Height = 20;
			trainPositionsGrid.RowTemplate.Resizable = DataGridViewTriState.False;
			trainPositionsGrid.AutoGenerateColumns = false;
			trainPositionsGrid.MultiSelect = false;
			trainPositionsGrid.ShowCellToolTips = false;
			trainPositionsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			trainPositionsGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			trainPositionsGrid.Columns.Insert(0, trainPositionsIndexColumn);
			trainPositionsGrid.Columns.Insert(1, trainPositionsValueColumn);

			ctrlTrainPositions.DataGridView.SelectionChanged += new EventHandler(trainPositionsSelectionChanged);
			ctrlTrainPositions.DataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(trainPositionsRowAdded);
			ctrlTrainPositions.DataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(trainPositionsRowRemoved);
			this.ctrlTrainPositions.ToolStripItemAddClicked += new EventHandler<CancelEventArgs>(trainPositionsAddClicked);

			//
			// Tie the edit control events to handlers.
			//

			ShapeClick += new CogShapeEventHandler(recordsDisplayShapeClick);

			//
			// Localize the edit control strings.
			//
			LocalizeStrings();
		}


		#endregion

		#region RecordsDisplay Event Handlers

#if DEVELOPER_BUILD
		#pragma warning disable 1591
#endif
		private void recordsDisplayShapeClick(Object sender, CogShapeEventArgs e)
		{
			CogCompositeShape compShape = e.Shape as CogCompositeShape;
			if( compShape == null )
			{
				return;
			}

			if( true != compShape.Selected )
			{
				return;
			}

			if( compShape.Shapes.Count != 1 )
			{
				return;
			}

			if( compShape.Shapes[0].GetType() != typeof(CogPointMarker) )
			{
				return;
			}

			int index = compShape.ID;
			this.SelectedIndex = index;

			return;
		}
#if DEVELOPER_BUILD
		#pragma warning restore 1591
#endif

		#endregion

		#region Private Members

		private CogLinescanDistortionCorrection mOperator;
		private CogInUseFlag mTrainPositionsSelectionFlag;

		private string GetLocalText(string key)
		{
			return CogLocalizer.GetString(typeof(CogLinescanDistortionCorrectionControlsResourceKeys), key);
		}

		private void LocalizeStrings()
		{
			//
			// Localize the tabs.
			//
			tpgSettings.Text = GetLocalText("RkTrainParams");
			mToolTips.SetToolTip(tpgSettings, GetLocalText("RkTrainParamsTip"));

			grpTrainMode.Text = GetLocalText("RkTrainMode");
			mToolTips.SetToolTip(grpTrainMode, GetLocalText("RkTrainModeTip"));

			radImage.Text = GetLocalText("RkTrainModeImage");
			mToolTips.SetToolTip(radImage, GetLocalText("RkTrainModeImageTip"));

			radPositions.Text = GetLocalText("RkTrainModePositions");
			mToolTips.SetToolTip(radPositions, GetLocalText("RkTrainModePositionsTip"));

			grpTrainRegion.Text = GetLocalText("RkTrainRegion");
			mToolTips.SetToolTip(grpTrainRegion, GetLocalText("RkTrainRegionTip"));
			mToolTips.SetToolTip(ctrlTrainRegion, GetLocalText("RkTrainRegionTip"));

			grpTrainXSpan.Text = GetLocalText("RkTrainXSpan");
			mToolTips.SetToolTip(grpTrainXSpan, GetLocalText("RkTrainXSpanTip"));

			lblTrainXSpanOrigin.Text = GetLocalText("RkTrainXSpanOrigin");
			mToolTips.SetToolTip(lblTrainXSpanOrigin, GetLocalText("RkTrainXSpanOriginTip"));
			mToolTips.SetToolTip(numTrainXSpanOrigin, GetLocalText("RkTrainXSpanOriginTip"));

			lblTrainXSpanSize.Text = GetLocalText("RkTrainXSpanSize");
			mToolTips.SetToolTip(lblTrainXSpanSize, GetLocalText("RkTrainXSpanSizeTip"));
			mToolTips.SetToolTip(numTrainXSpanSize, GetLocalText("RkTrainXSpanSizeTip"));

			grpTrainPositions.Text = GetLocalText("RkTrainPositions");
			mToolTips.SetToolTip(grpTrainPositions, GetLocalText("RkTrainPositionsTip"));
			mToolTips.SetToolTip(ctrlTrainPositions, GetLocalText("RkTrainPositionsTip"));

			ctrlTrainPositions.DataGridView.Columns[0].HeaderText = GetLocalText("RkTrainPositionsIndex");
			ctrlTrainPositions.DataGridView.Columns[0].ToolTipText = GetLocalText("RkTrainPositionsIndexTip");
			ctrlTrainPositions.DataGridView.Columns[1].HeaderText = GetLocalText("RkTrainPositionsValue");
			ctrlTrainPositions.DataGridView.Columns[1].ToolTipText = GetLocalText("RkTrainPositionsValueTip");

			btnGrabTrainImage.Text = GetLocalText("RkGrabTrainImage");
			mToolTips.SetToolTip(btnGrabTrainImage, GetLocalText("RkGrabTrainImageTip"));

			btnTrain.Text = GetLocalText("RkTrain");
			mToolTips.SetToolTip(btnTrain, GetLocalText("RkTrainTip"));

			tpgRunParams.Text = GetLocalText("RkRunParams");
			mToolTips.SetToolTip(tpgRunParams, GetLocalText("RkRunParamsTip"));

			grpRegion.Text = GetLocalText("RkRegion");
			mToolTips.SetToolTip(grpRegion, GetLocalText("RkRegionTip"));
			mToolTips.SetToolTip(ctrlRegion, GetLocalText("RkRegionTip"));

			tpgGraphics.Text = GetLocalText("RkGraphics");
			mToolTips.SetToolTip(tpgGraphics, GetLocalText("RkGraphicsTip"));

			grpInputs.Text = GetLocalText("RkInputs");
			mToolTips.SetToolTip(grpInputs, GetLocalText("RkInputsTip"));

			ckCurrentRecordTrainImage.Text = GetLocalText("RkShowTrainImage");
			mToolTips.SetToolTip(ckCurrentRecordTrainImage, GetLocalText("RkShowTrainImageTip"));

			ckCurrentRecordTrainRegion.Text = GetLocalText("RkShowTrainRegion");
			mToolTips.SetToolTip(ckCurrentRecordTrainRegion, GetLocalText("RkShowTrainRegionTip"));

			ckCurrentRecordTrainXSpan.Text = GetLocalText("RkShowTrainXSpan");
			mToolTips.SetToolTip(ckCurrentRecordTrainXSpan, GetLocalText("RkShowTrainXSpanTip"));

			ckCurrentRecordTrainPositions.Text = GetLocalText("RkShowTrainPositions");
			mToolTips.SetToolTip(ckCurrentRecordTrainPositions, GetLocalText("RkShowTrainPositionsTip"));

			ckCurrentRecordInputImage.Text = GetLocalText("RkShowInputImage");
			mToolTips.SetToolTip(ckCurrentRecordInputImage, GetLocalText("RkShowInputImageTip"));

			ckCurrentRecordRegion.Text = GetLocalText("RkShowRegion");
			mToolTips.SetToolTip(ckCurrentRecordRegion, GetLocalText("RkShowRegionTip"));

			grpResults.Text = GetLocalText("RkResults");
			mToolTips.SetToolTip(grpResults, GetLocalText("RkResultsTip"));

			ckLastRunRecordOutputImage.Text = GetLocalText("RkShowOutputImage");
			mToolTips.SetToolTip(ckLastRunRecordOutputImage, GetLocalText("RkShowOutputImageTip"));

			grpDiagnostics.Text = GetLocalText("RkDiagnostics");
			mToolTips.SetToolTip(grpDiagnostics, GetLocalText("RkDiagnosticsTip"));

			lblLastRunRecordDiagInputImage.Text = GetLocalText("RkDiagShowInputImage");
			mToolTips.SetToolTip(lblLastRunRecordDiagInputImage, GetLocalText("RkDiagShowInputImageTip"));

			radLastRunRecordDiagInputImageWithoutCopy.Text = GetLocalText("RkDiagWithoutCopy");
			mToolTips.SetToolTip(radLastRunRecordDiagInputImageWithoutCopy, GetLocalText("RkDiagWithoutCopyTip"));

			radLastRunRecordDiagInputImageWithCopy.Text = GetLocalText("RkDiagWithCopy");
			mToolTips.SetToolTip(radLastRunRecordDiagInputImageWithCopy, GetLocalText("RkDiagWithCopyTip"));

			radLastRunRecordDiagInputImageNone.Text = GetLocalText("RkDiagNone");
			mToolTips.SetToolTip(radLastRunRecordDiagInputImageNone, GetLocalText("RkDiagNoneTip"));

			ckLastRunRecordDiagRegion.Text = GetLocalText("RkShowRegion");
			mToolTips.SetToolTip(ckLastRunRecordDiagRegion, GetLocalText("RkDiagShowRegionTip"));

			ckLastRunRecordDiagTrainImage.Text = GetLocalText("RkShowTrainImage");
			mToolTips.SetToolTip(ckLastRunRecordDiagTrainImage, GetLocalText("RkDiagShowTrainImageTip"));

			ckLastRunRecordDiagTrainRegion.Text = GetLocalText("RkShowTrainRegion");
			mToolTips.SetToolTip(ckLastRunRecordDiagTrainRegion, GetLocalText("RkDiagShowTrainRegionTip"));

			ckLastRunRecordDiagTrainXSpan.Text = GetLocalText("RkShowTrainXSpan");
			mToolTips.SetToolTip(ckLastRunRecordDiagTrainXSpan, GetLocalText("RkDiagShowTrainXSpanTip"));

			ckLastRunRecordDiagTrainPositions.Text = GetLocalText("RkShowTrainPositions");
			mToolTips.SetToolTip(ckLastRunRecordDiagTrainPositions, GetLocalText("RkDiagShowTrainPositionsTip"));
		}


		/// <summary>
		/// Subject Property.
		/// </summary>
		/// <value>The CogLinescanDistortionCorrectionTool tool being configured.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogLinescanDistortionCorrectionTool Subject
		{
			set
			{
				this.SetSubject(value);
			}
			get
			{
				return this.GetSubject() as CogLinescanDistortionCorrectionTool;
			}
		}

		/// <summary>
		/// Called when the edit control notices it has a new subject.
		/// This is where the edit control extracts what it needs from the subject and
		/// initializes its display.
		/// </summary>
		/// <remarks>
		/// Base class version calls AssertSafe().
		/// </remarks>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			UpdateOperator();

			SetupTrainParamsTab();

			SetupRunParamsTab();

			SetupGraphicsTab();
		}

		/// <summary>
		/// Called when a property on the subject object has changed.
		/// Checks to see if the property is relevant for the controls
		/// on this edit control, and if so, updates them.
		/// </summary>
		/// <param name="sender">What sent this event.</param>
		/// <param name="e">Event arguments.</param>
		/// <remarks>
		/// Base class version calls AssertSafe().
		/// </remarks>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			if ((e.StateFlags & 256L) != 0)
			{
				UpdateOperator();
				SetupTrainParamsTab();
			}

			if ((e.StateFlags & 1536L) != 0)
			{
				SetupRunParamsTab();
			}

			if ((e.StateFlags & 224L) != 0)
			{
				SetupGraphicsTab();
			}
		}

		/// <summary>
		/// Called when the subject is in use (running or being run) or no longer in use.
		/// </summary>
		/// <remarks>
		/// Base class version calls AssertSafe().
		/// </remarks>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();

			SetEnabledTrainControls();
			SetEnabledRunControls();
		}

		/// <summary>
		/// Called when the user clicks the help button.
		/// Displays topic in browsigator.
		/// </summary>
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("CogLinescanDistortionCorrectionEditV2", this.GetLocalText("RkBrowsigatorCogLinescanDistortionCorrectionEditV2"), "ControlReference.chm", "CognexLinescanDistortionCorrectionTool.Reference.html");
		}
		#endregion // End overridden properties and methods
		#region Train Params Tab Event Handlers

#if DEVELOPER_BUILD
		#pragma warning disable 1591
#endif
		private void btnTrainClick(Object sender, EventArgs e)
		{
			AssertSafe();

			if (Subject == null)
			{
				return;
			}

			if (Subject.Operator == null)
			{
				return;
			}

			try
			{
				Subject.Operator.Train();

				// NOTE:
				// This is not necessary, because it will be updated when the subject's
				// operatorChanged event is triggered after a successfull Train. Leaving it in
				// here so that this behaviour will/should not be forgotten.
				SetupTrainParamsTab();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, GetLocalText("RkTrainFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnGrabTrainImageClick(Object sender, EventArgs e)
		{
			AssertSafe();

			if (Subject == null)
			{
				return;
			}

			if (Subject.Operator == null)
			{
				return;
			}

			if (Subject.InputImage == null)
			{
				Subject.Operator.TrainImage = null;
				return;
			}

			Subject.Operator.TrainImage = (ICogImage)Subject.InputImage.CopyBase(default(CogImageCopyModeConstants));
		}
#if DEVELOPER_BUILD
		#pragma warning restore 1591
#endif


		#endregion
		#region Train Params Tab State
		private void UpdateOperator()
		{
			AssertSafe();

			if (mOperator != null)
			{
				mOperator.Changed -= new CogChangedEventHandler(operatorChanged);
			}

			if(Subject != null)
				mOperator = Subject.Operator;
			else
				mOperator = null;

			if (mOperator != null)
			{
				mOperator.Changed += new CogChangedEventHandler(operatorChanged);
			}
			
			if (Operator == null)
			{
				if (ctrlTrainPositions.Subject != null)
				{
					((IDisposable)ctrlTrainPositions.Subject).Dispose();
					ctrlTrainPositions.Subject = null;
				}
			}
			else
			{
				IDisposable oldTrainPositions = ctrlTrainPositions.Subject as IDisposable;
				CogLDCPositionCollection newTrainPositions = new CogLDCPositionCollection(Operator);
				using (mTrainPositionsSelectionFlag.StartUsing())
				{
					ctrlTrainPositions.SetSubjectAndInitialize(newTrainPositions);
				}
				if (oldTrainPositions != null)
				{
					oldTrainPositions.Dispose();
				}
				trainPositionsSelectionChanged(ctrlTrainPositions.DataGridView, new EventArgs());
			}
		}

		private void operatorChanged(object sender, CogChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogChangedEventHandler(operatorChanged), new object[] { sender, e });
				return;
			}

			using(mSafeFlag.StartUsing())
			{
				SetupTrainParamsTab();
			}
		}

		private void PopulateControlStateLabel()
		{
			AssertSafe();

			if(Subject != null)
			{
				if(Subject.Operator == null) 
				{
					lblControlState.Text = GetLocalText("RkNoOperatorAttached");
				}
				else if (Subject.Operator.Trained == true) 
				{
					lblControlState.Text = GetLocalText("RkTrained");
				}
				else
				{
					lblControlState.Text = GetLocalText("RkUntrained");
				}
			}
		}

		private void SetEnabledTrainControls()
		{
			bool bSubjectInUse = !SubjectInUse;
			bool bTrainModeImage = radImage.Checked;
			bool bTrainModePositions = !bTrainModeImage;

			grpTrainMode.Enabled = bSubjectInUse;
			grpTrainRegion.Enabled = bSubjectInUse && bTrainModeImage;
			grpTrainXSpan.Enabled = bSubjectInUse && bTrainModePositions;
			
			ctrlTrainPositions.ForceDisableAdd = bTrainModeImage;
			ctrlTrainPositions.ForceDisableRemove = bTrainModeImage;
			ctrlTrainPositions.DataGridView.EditMode = bTrainModeImage ? DataGridViewEditMode.EditProgrammatically : DataGridViewEditMode.EditOnEnter;

			bool bGrabTrainImageEnabled = false;
			bool bTrainEnabled = false;

			if(bSubjectInUse)
			{
				// NOTE: Hard to say what our design should be regarding Train/Grab Train Image
				// button enabling. The obvious choice of users would be to have the
				// Train Region entirely allowable based on image bit depth in the general
				// subject/vpro case, but that isn't safe to do as user may change bit depth
				// while modifying region. Which is a real problem since region behaviour could
				// vary significantly based on bit depth. Like for example a blob tool with hole fill,
				// so until there is some knowledge into what region editors can do as far as bit depth
				// constraints, this will do.

				// Grab train image button.
				if (Subject != null)
				{
					if(Subject.Operator != null && Subject.InputImage != null && Subject.InputImage.GetType() == typeof(Cognex.VisionPro.CogImage8Grey))
					{
						if(bTrainModeImage)
						{
							bGrabTrainImageEnabled = true;
						}
					}
				}
				
				// Train button.
				if (Subject != null)
				{
					if(Subject.Operator != null)
					{
						if(bTrainModeImage)
						{
							if(Subject.Operator.TrainImage != null && Subject.Operator.TrainImage.GetType() == typeof(Cognex.VisionPro.CogImage8Grey))
							{
								bTrainEnabled = true;
							}
						}
						else
						{
							bTrainEnabled = true;
						}
					}
				}
			}

			btnGrabTrainImage.Enabled = bGrabTrainImageEnabled;
			btnTrain.Enabled = bTrainEnabled;
		}

		private void SetupTrainParamsTab()
		{
			AssertSafe();

			ctrlTrainRegion.Subject = Subject;
			ctrlTrainRegion.Image = Operator == null ? null : Operator.TrainImage;
			SetEnabledTrainControls();

			PopulateControlStateLabel();
		}
		#endregion
		#region Run Params Tab State
		private void SetEnabledRunControls()
		{
			bool bSubjectInUse = !SubjectInUse;

			grpRegion.Enabled = bSubjectInUse;
		}

		private void SetupRunParamsTab()
		{
			AssertSafe();
			
			ctrlRegion.Subject = Subject;
			ctrlRegion.Image = Subject == null ? null : Subject.InputImage;
			SetEnabledRunControls();
		}
		#endregion
		#region Graphics Tab State

		private void SetupGraphicsTab()
		{
			AssertSafe();

			// Nothing to do here ...
		}
		#endregion
		#region Train X Position List Controls

#if DEVELOPER_BUILD
		#pragma warning disable 1591
#endif
		private void trainPositionsAddClicked(Object sender, CancelEventArgs ex)
		{
			AssertSafe();

			CogLinescanDistortionCorrection srcOperator = Operator;
			if (srcOperator == null)
			{
				return;
			}

			int count = srcOperator.NumTrainPositions;
			double newPosition = (count < 1 ? 0.0 : srcOperator.GetTrainPosition(count - 1)) + 10.0;
			srcOperator.AddTrainPosition(newPosition);
		}

		private void trainPositionsSelectionChanged(Object sender, EventArgs ex)
		{
			if(mTrainPositionsSelectionFlag.InUse == true)
			{
				// Internal update.
				return;
			}

			int index = SelectedIndex;

			// Train positions graphics selection behaviour.
			if (LastRunRecord != null)
			{
				if (LastRunRecord.SubRecords != null)
				{
					ICogRecord _input = fetchRecord("InputImage", LastRunRecord.SubRecords);
					if (_input != null)
					{
						if (_input.SubRecords != null)
						{
							ICogRecord _trainPositions = fetchRecord("TrainPositions", _input.SubRecords);
							setGraphicSelection(_trainPositions, index);
						}
					}
				}
			}
			if (CurrentRecord != null)
			{
				if (CurrentRecord.SubRecords != null)
				{
					ICogRecord _train = fetchRecord("TrainImage", CurrentRecord.SubRecords);
					if (_train != null)
					{
						if (_train.SubRecords != null)
						{
							ICogRecord _trainPositions = fetchRecord("TrainPositions", _train.SubRecords);
							setGraphicSelection(_trainPositions, index);
						}
					}
				}
			}
		}

		private void trainPositionsRowNumbersPopulate()
		{
			DataGridView trainPositionsGrid = ctrlTrainPositions.DataGridView;
			int nextRowCount = trainPositionsGrid.RowCount;

			for(int rowIndex = 0; rowIndex < nextRowCount; rowIndex++)
			{
				trainPositionsGrid.Rows[rowIndex].Cells[0].Value = rowIndex.ToString();
			}
		}

		private void trainPositionsRowAdded(Object sender, DataGridViewRowsAddedEventArgs ex)
		{
			AssertSafe();

			if (Subject == null)
			{
				return;
			}

			if (Subject.Operator == null)
			{
				return;
			}

			trainPositionsRowNumbersPopulate();

			CogLinescanDistortionCorrection srcOperator = Subject.Operator;
			int rowIndex = ex.RowIndex;
			if(rowIndex < 0 || rowIndex >= srcOperator.NumTrainPositions)
			{
				return;
			}

			DataGridView trainPositionsGrid = ctrlTrainPositions.DataGridView;
			double value = srcOperator.GetTrainPosition(rowIndex);
			trainPositionsGrid.Rows[rowIndex].Cells[0].Value = rowIndex;
			trainPositionsGrid.Rows[rowIndex].Cells[1].Value = value;
			trainPositionsGrid.Rows[rowIndex].Height = 20;
			trainPositionsGrid.Rows[rowIndex].Resizable = DataGridViewTriState.False;
			trainPositionsGrid.CurrentCell = trainPositionsGrid.Rows[rowIndex].Cells[1];
		}

		private void trainPositionsRowRemoved(Object sender, DataGridViewRowsRemovedEventArgs ex)
		{
			AssertSafe();

			if (Subject == null)
			{
				return;
			}

			if (Subject.Operator == null)
			{
				return;
			}

			trainPositionsRowNumbersPopulate();

			CogLinescanDistortionCorrection srcOperator = Subject.Operator;
			int rowIndex = ex.RowIndex;
			if(rowIndex < 0 || rowIndex >= srcOperator.NumTrainPositions)
			{
				return;
			}

			DataGridView trainPositionsGrid = ctrlTrainPositions.DataGridView;
			if(trainPositionsGrid.RowCount <= 0)
			{
				return;
			}

			int tempRowIndex = rowIndex;
			if(ex.RowIndex == trainPositionsGrid.RowCount) 
			{
				tempRowIndex -= 1;
			}

			if(!trainPositionsGrid.Rows[tempRowIndex].Selected)
			{
				trainPositionsGrid.Rows[tempRowIndex].Selected = true;
				trainPositionsGrid.CurrentCell = trainPositionsGrid.Rows[tempRowIndex].Cells[1];
			}
		}
#if DEVELOPER_BUILD
		#pragma warning restore 1591
#endif

		#region Helper functions

		private CogLinescanDistortionCorrection Operator
		{
			get
			{
				AssertSafe();

				return Subject == null ? null : Subject.Operator;
			}
		}

		/// <summary>
		/// Convenience property.
		/// </summary>
		private ICogImage InputImage
		{
			get
			{
				AssertSafe();

				return Subject == null ? null : Subject.InputImage;
			}
		}

		private int SelectedIndex
		{
			get
			{
				DataGridView trainPositionsGrid = ctrlTrainPositions.DataGridView;
				if (trainPositionsGrid.SelectedRows.Count <= 0)
				{
					return(-1);
				}

				return trainPositionsGrid.SelectedRows[0].Index;
			}
			set
			{
				DataGridView trainPositionsGrid = ctrlTrainPositions.DataGridView;

				if (trainPositionsGrid.Rows.Count < 1)
				{
					return;
				}

				int sourse = (trainPositionsGrid.SelectedRows.Count > 0) ? trainPositionsGrid.SelectedRows[0].Index : -1;
				if (value >= trainPositionsGrid.Rows.Count)
				{
					value = trainPositionsGrid.Rows.Count - 1;
				}
				if (value < 0)
				{
					value = 0;
				}

				if (value == sourse)
				{
					return;
				}

				if (sourse >= 0)
				{
					trainPositionsGrid.Rows[sourse].Selected = false;
				}
				trainPositionsGrid.Rows[value].Selected = true;
				trainPositionsGrid.CurrentCell = trainPositionsGrid.Rows[value].Cells[1];
			}
		}

		private ICogRecord fetchRecord(string sKey, ICogRecords aRecords)
		{
			ICogRecord aRecord = null;
			try
			{
				aRecord = aRecords[sKey];
			}
			catch (Exception)
			{
				aRecord = null;
			}
			return aRecord;
		}

		private void setGraphicSelection(ICogRecord graphicRecord, int iD)
		{
			if (graphicRecord == null)
			{
				return;
			}

			CogGraphicCollection graphicCollection = graphicRecord.Content as CogGraphicCollection;
			if (graphicCollection == null)
			{
				return;
			}
			int nextCheckCount = graphicCollection.Count;

			for (int graphicIndex = 0; graphicIndex < nextCheckCount; ++graphicIndex)
			{
				CogCompositeShape compShape = graphicCollection[graphicIndex] as CogCompositeShape;
				if (compShape != null)
				{
					compShape.Selected = (compShape.ID == iD);
				}
			}
		}

		#endregion

		#endregion
		#region CogLDCPosition class

		private class CogLDCPosition : CogChangedEventBase
		{
			private double dValue;

			private const long Sf0 = 1 << 0;
			public const long SfValue = Sf0;
			protected new const long SfNextSf = Sf0 << 1;

			public CogLDCPosition(double dPosition)
			{
				dValue = dPosition;
			}

			public double Value
			{
				get
				{
					return dValue;
				}
				set
				{
					if (value == dValue)
					{
						return;
					}

					dValue = value;
					CogChangedEventArgs eventArg = new CogChangedEventArgs(CogLDCPosition.SfValue);
					OnChanged(eventArg);
				}
			}
		}

		#endregion
		#region CogLDCPositionCollection class

		private class CogLDCPositionCollection : CogCollectionBase, IDisposable
		{
			private CogInUseFlag mAccess;
			private CogLinescanDistortionCorrection mLDC;

			public CogLDCPositionCollection(CogLinescanDistortionCorrection aLDC)
			{
				mAccess = new CogInUseFlag();
				mLDC = aLDC;
				if (mLDC.NumTrainPositions > 0)
				{
					int nCount = mLDC.NumTrainPositions;
					IList aList = InnerList;

					for (int nIndex = 0; nIndex < nCount; nIndex++)
					{
						CogLDCPosition aPosition = new CogLDCPosition(mLDC.GetTrainPosition(nIndex));
						aPosition.Changed += new CogChangedEventHandler(ldcPositionChanged);
						aList.Add(aPosition);
					}
				}
				mLDC.Changed += new CogChangedEventHandler(ldcChanged);
			}

			public CogLDCPositionCollection(CogLDCPositionCollection Other)
			: base(Other)
			{
				mAccess = new CogInUseFlag();
				mLDC = new CogLinescanDistortionCorrection(Other.mLDC);
				if (mLDC.NumTrainPositions > 0)
				{
					int nCount = mLDC.NumTrainPositions;
					IList aList = InnerList;

					for (int nIndex = 0; nIndex < nCount; nIndex++)
					{
						CogLDCPosition aPosition = new CogLDCPosition(mLDC.GetTrainPosition(nIndex));
						aPosition.Changed += new CogChangedEventHandler(ldcPositionChanged);
						aList.Add(aPosition);
					}
				}
				mLDC.Changed += new CogChangedEventHandler(ldcChanged);
			}

			protected override object Clone()
			{
				return new CogLDCPositionCollection(this);
			}

			public int IndexOf(object value)
			{
				return (List.IndexOf(value));
			}

			private void ldcPositionChanged(object sender, CogChangedEventArgs e)
			{
				if (mAccess.InUse)
				{
					return;
				}

				using (mAccess.StartUsing())
				{
					CogLDCPosition aPosition = (CogLDCPosition)sender;
					int nPositionIndex = List.IndexOf(aPosition);
					mLDC.SetTrainPosition(nPositionIndex, aPosition.Value);
				}
			}

			private void ldcChanged(object sender, CogChangedEventArgs e)
			{
				bool bTrainPositionsChanged = ((e.StateFlags & 8L) != 0);
				bool bTrainPositionsChanging = ((e.StateFlags & 128L) != 0);

				if (!(bTrainPositionsChanged || bTrainPositionsChanging))
				{
					return;
				}

				if (mAccess.InUse)
				{
					return;
				}

				using (mAccess.StartUsing())
				{
					int count = mLDC.NumTrainPositions;

					if (bTrainPositionsChanged)
					{
						// Rebuild collection.
						this.Clear();

						for (int index = 0; index < count; index++)
						{
							CogLDCPosition pnewTrainPosition = new CogLDCPosition(mLDC.GetTrainPosition(index));
							List.Add(pnewTrainPosition);
						}
					}
					else
					{
						// Update them.
						for (int index = 0; index < count; index++)
						{
							List[index] = new CogLDCPosition(mLDC.GetTrainPosition(index));
						}
					}
				}
			}

			protected override void OnClearing()
			{
				base.OnClearing();

				// Remove Handlers.
				IList aItemList = InnerList;
				int nItemCount = aItemList.Count;
				for (int nItem = 0; nItem < nItemCount; nItem++)
				{
					CogLDCPosition aPosition = (CogLDCPosition)aItemList[nItem];
					aPosition.Changed -= new CogChangedEventHandler(ldcPositionChanged);
				}

				if (mAccess.InUse)
				{
					return;
				}

				using (mAccess.StartUsing())
				{
					mLDC.ClearTrainPositions();
				}
			}

			protected override void OnInsertingItem(int index, Object value)
			{
				base.OnInsertingItem(index, value);

				CogLDCPosition pInsertedPosition = (CogLDCPosition)value;
				pInsertedPosition.Changed += new CogChangedEventHandler(ldcPositionChanged);

				if (mAccess.InUse)
				{
					return;
				}

				using (mAccess.StartUsing())
				{
					double newValue = pInsertedPosition.Value;
					mLDC.AddTrainPosition(index, newValue);
				}
			}

			protected override void OnRemovingItem(int index, Object value)
			{
				base.OnRemovingItem(index, value);

				CogLDCPosition rRemovedPosition = (CogLDCPosition)value;
				rRemovedPosition.Changed -= new CogChangedEventHandler(ldcPositionChanged);

				if (mAccess.InUse)
				{
					return;
				}

				using (mAccess.StartUsing())
				{
					mLDC.DeleteTrainPosition(index);
				}
			}

			protected override void OnReplacingItem(int index, Object oldValue, Object newValue)
			{
				base.OnReplacingItem(index, oldValue, newValue);

				CogLDCPosition pRemovedPosition = (CogLDCPosition)oldValue;
				pRemovedPosition.Changed -= new CogChangedEventHandler(ldcPositionChanged);

				CogLDCPosition pInsertedPosition = (CogLDCPosition)newValue;
				pInsertedPosition.Changed += new CogChangedEventHandler(ldcPositionChanged);

				if (mAccess.InUse)
				{
					return;
				}

				using (mAccess.StartUsing())
				{
					double newValue2 = pInsertedPosition.Value;
					mLDC.SetTrainPosition(index, newValue2);
				}
			}

			/// <summary>Releases resources before the collection is reclaimed by the garbage collector. For internal use only.</summary>
			void IDisposable.Dispose()
			{
				mLDC.Changed -= new CogChangedEventHandler(ldcChanged);
			}
		}

		#endregion

		#region IDisposable

		/// <summary>
		/// Release the resources used by this control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Vidi generated code

		private System.ComponentModel.IContainer components;

		///<exclude/>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogLinescanDistortionCorrectionEditV2));
			this.tpgRunParams = new System.Windows.Forms.TabPage();
			this.grpRegion = new System.Windows.Forms.GroupBox();
			this.ctrlRegion = new Cognex.VisionPro.CogToolRegionEditV2();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.ckLastRunRecordDiagTrainPositions = new System.Windows.Forms.CheckBox();
			this.ckLastRunRecordDiagTrainXSpan = new System.Windows.Forms.CheckBox();
			this.ckLastRunRecordDiagTrainRegion = new System.Windows.Forms.CheckBox();
			this.ckLastRunRecordDiagTrainImage = new System.Windows.Forms.CheckBox();
			this.ckLastRunRecordDiagRegion = new System.Windows.Forms.CheckBox();
			this.radLastRunRecordDiagInputImageNone = new System.Windows.Forms.RadioButton();
			this.radLastRunRecordDiagInputImageWithCopy = new System.Windows.Forms.RadioButton();
			this.radLastRunRecordDiagInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
			this.lblLastRunRecordDiagInputImage = new System.Windows.Forms.Label();
			this.grpResults = new System.Windows.Forms.GroupBox();
			this.ckLastRunRecordOutputImage = new System.Windows.Forms.CheckBox();
			this.grpInputs = new System.Windows.Forms.GroupBox();
			this.ckCurrentRecordRegion = new System.Windows.Forms.CheckBox();
			this.ckCurrentRecordInputImage = new System.Windows.Forms.CheckBox();
			this.ckCurrentRecordTrainRegion = new System.Windows.Forms.CheckBox();
			this.ckCurrentRecordTrainImage = new System.Windows.Forms.CheckBox();
			this.grpTrainMode = new System.Windows.Forms.GroupBox();
			this.radPositions = new System.Windows.Forms.RadioButton();
			this.radImage = new System.Windows.Forms.RadioButton();
			this.grpTrainRegion = new System.Windows.Forms.GroupBox();
			this.ctrlTrainRegion = new Cognex.VisionPro.CogToolRegionEditV2();
			this.grpTrainXSpan = new System.Windows.Forms.GroupBox();
			this.numTrainXSpanSize = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numTrainXSpanOrigin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblTrainXSpanSize = new System.Windows.Forms.Label();
			this.lblTrainXSpanOrigin = new System.Windows.Forms.Label();
			this.grpTrainPositions = new System.Windows.Forms.GroupBox();
			this.ctrlTrainPositions = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.btnTrain = new System.Windows.Forms.Button();
			this.btnGrabTrainImage = new System.Windows.Forms.Button();
			this.ckCurrentRecordTrainXSpan = new System.Windows.Forms.CheckBox();
			this.ckCurrentRecordTrainPositions = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.tpgRunParams.SuspendLayout();
			this.grpRegion.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.grpResults.SuspendLayout();
			this.grpInputs.SuspendLayout();
			this.grpTrainMode.SuspendLayout();
			this.grpTrainRegion.SuspendLayout();
			this.grpTrainXSpan.SuspendLayout();
			this.grpTrainPositions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 439);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.Enabled = true;
			// 
			// sbpProcessingTime
			// 
			this.sbpProcessingTime.Text = "";
			// 
			// sbpTotalTime
			// 
			this.sbpTotalTime.Text = "";
			// 
			// mCogRecordsDisplay
			// 
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 411);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgRunParams);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Size = new System.Drawing.Size(489, 411);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgRunParams, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.btnGrabTrainImage);
			this.tpgSettings.Controls.Add(this.btnTrain);
			this.tpgSettings.Controls.Add(this.grpTrainPositions);
			this.tpgSettings.Controls.Add(this.grpTrainXSpan);
			this.tpgSettings.Controls.Add(this.grpTrainRegion);
			this.tpgSettings.Controls.Add(this.grpTrainMode);
			this.tpgSettings.Size = new System.Drawing.Size(481, 385);
			this.tpgSettings.Text = "Train Params";
			this.tpgSettings.UseVisualStyleBackColor = true;
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 487);
			// 
			// tpgRunParams
			// 
			this.tpgRunParams.Controls.Add(this.grpRegion);
			this.tpgRunParams.Location = new System.Drawing.Point(4, 22);
			this.tpgRunParams.Name = "tpgRunParams";
			this.tpgRunParams.Size = new System.Drawing.Size(481, 458);
			this.tpgRunParams.TabIndex = 2;
			this.tpgRunParams.Text = "Run Params";
			this.tpgRunParams.UseVisualStyleBackColor = true;
			// 
			// grpRegion
			// 
			this.grpRegion.Controls.Add(this.ctrlRegion);
			this.grpRegion.Location = new System.Drawing.Point(7, 17);
			this.grpRegion.Name = "grpRegion";
			this.grpRegion.Size = new System.Drawing.Size(235, 289);
			this.grpRegion.TabIndex = 0;
			this.grpRegion.TabStop = false;
			this.grpRegion.Text = "~Region";
			// 
			// ctrlRegion
			// 
			this.ctrlRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
			this.ctrlRegion.Location = new System.Drawing.Point(5, 15);
			this.ctrlRegion.Name = "ctrlRegion";
			this.ctrlRegion.Path = "Region";
			this.ctrlRegion.Size = new System.Drawing.Size(224, 268);
			this.ctrlRegion.TabIndex = 2;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Controls.Add(this.grpResults);
			this.tpgGraphics.Controls.Add(this.grpInputs);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 385);
			this.tpgGraphics.TabIndex = 3;
			this.tpgGraphics.Text = "Graphics";
			this.tpgGraphics.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.Add(this.ckLastRunRecordDiagTrainPositions);
			this.grpDiagnostics.Controls.Add(this.ckLastRunRecordDiagTrainXSpan);
			this.grpDiagnostics.Controls.Add(this.ckLastRunRecordDiagTrainRegion);
			this.grpDiagnostics.Controls.Add(this.ckLastRunRecordDiagTrainImage);
			this.grpDiagnostics.Controls.Add(this.ckLastRunRecordDiagRegion);
			this.grpDiagnostics.Controls.Add(this.radLastRunRecordDiagInputImageNone);
			this.grpDiagnostics.Controls.Add(this.radLastRunRecordDiagInputImageWithCopy);
			this.grpDiagnostics.Controls.Add(this.radLastRunRecordDiagInputImageWithoutCopy);
			this.grpDiagnostics.Controls.Add(this.lblLastRunRecordDiagInputImage);
			this.grpDiagnostics.Location = new System.Drawing.Point(18, 206);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(436, 132);
			this.grpDiagnostics.TabIndex = 2;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the result)";
			// 
			// ckLastRunRecordDiagTrainPositions
			// 
			this.ckLastRunRecordDiagTrainPositions.AutoSize = true;
			this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagTrainPositions, true);
			this.ckLastRunRecordDiagTrainPositions.Location = new System.Drawing.Point(225, 77);
			this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagTrainPositions, 64);
			this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagTrainPositions, true);
			this.ckLastRunRecordDiagTrainPositions.Name = "ckLastRunRecordDiagTrainPositions";
			this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagTrainPositions, "LastRunRecordDiagEnable");
			this.ckLastRunRecordDiagTrainPositions.Size = new System.Drawing.Size(132, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagTrainPositions, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckLastRunRecordDiagTrainPositions.TabIndex = 8;
			this.ckLastRunRecordDiagTrainPositions.Text = "~Show Train Positions";
			this.ckLastRunRecordDiagTrainPositions.UseVisualStyleBackColor = true;
			// 
			// ckLastRunRecordDiagTrainXSpan
			// 
			this.ckLastRunRecordDiagTrainXSpan.AutoSize = true;
			this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagTrainXSpan, true);
			this.ckLastRunRecordDiagTrainXSpan.Location = new System.Drawing.Point(225, 54);
			this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagTrainXSpan, 32);
			this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagTrainXSpan, true);
			this.ckLastRunRecordDiagTrainXSpan.Name = "ckLastRunRecordDiagTrainXSpan";
			this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagTrainXSpan, "LastRunRecordDiagEnable");
			this.ckLastRunRecordDiagTrainXSpan.Size = new System.Drawing.Size(125, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagTrainXSpan, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckLastRunRecordDiagTrainXSpan.TabIndex = 7;
			this.ckLastRunRecordDiagTrainXSpan.Text = "~Show Train X Span";
			this.ckLastRunRecordDiagTrainXSpan.UseVisualStyleBackColor = true;
			// 
			// ckLastRunRecordDiagTrainRegion
			// 
			this.ckLastRunRecordDiagTrainRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagTrainRegion, true);
			this.ckLastRunRecordDiagTrainRegion.Location = new System.Drawing.Point(23, 100);
			this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagTrainRegion, 16);
			this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagTrainRegion, true);
			this.ckLastRunRecordDiagTrainRegion.Name = "ckLastRunRecordDiagTrainRegion";
			this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagTrainRegion, "LastRunRecordDiagEnable");
			this.ckLastRunRecordDiagTrainRegion.Size = new System.Drawing.Size(124, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagTrainRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckLastRunRecordDiagTrainRegion.TabIndex = 6;
			this.ckLastRunRecordDiagTrainRegion.Text = "~Show Train Region";
			this.ckLastRunRecordDiagTrainRegion.UseVisualStyleBackColor = true;
			// 
			// ckLastRunRecordDiagTrainImage
			// 
			this.ckLastRunRecordDiagTrainImage.AutoSize = true;
			this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagTrainImage, true);
			this.ckLastRunRecordDiagTrainImage.Location = new System.Drawing.Point(23, 77);
			this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagTrainImage, 8);
			this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagTrainImage, true);
			this.ckLastRunRecordDiagTrainImage.Name = "ckLastRunRecordDiagTrainImage";
			this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagTrainImage, "LastRunRecordDiagEnable");
			this.ckLastRunRecordDiagTrainImage.Size = new System.Drawing.Size(119, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagTrainImage, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckLastRunRecordDiagTrainImage.TabIndex = 5;
			this.ckLastRunRecordDiagTrainImage.Text = "~Show Train Image";
			this.ckLastRunRecordDiagTrainImage.UseVisualStyleBackColor = true;
			// 
			// ckLastRunRecordDiagRegion
			// 
			this.ckLastRunRecordDiagRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.ckLastRunRecordDiagRegion, true);
			this.ckLastRunRecordDiagRegion.Location = new System.Drawing.Point(23, 54);
			this.mPropertyProvider.SetMask(this.ckLastRunRecordDiagRegion, 4);
			this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordDiagRegion, true);
			this.ckLastRunRecordDiagRegion.Name = "ckLastRunRecordDiagRegion";
			this.mPropertyProvider.SetPath(this.ckLastRunRecordDiagRegion, "LastRunRecordDiagEnable");
			this.ckLastRunRecordDiagRegion.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordDiagRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckLastRunRecordDiagRegion.TabIndex = 4;
			this.ckLastRunRecordDiagRegion.Text = "~Show Region";
			this.ckLastRunRecordDiagRegion.UseVisualStyleBackColor = true;
			// 
			// radLastRunRecordDiagInputImageNone
			// 
			this.radLastRunRecordDiagInputImageNone.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radLastRunRecordDiagInputImageNone, 3);
			this.mElectricProvider.SetElectric(this.radLastRunRecordDiagInputImageNone, true);
			this.radLastRunRecordDiagInputImageNone.Location = new System.Drawing.Point(345, 29);
			this.radLastRunRecordDiagInputImageNone.Name = "radLastRunRecordDiagInputImageNone";
			this.mPropertyProvider.SetPath(this.radLastRunRecordDiagInputImageNone, "LastRunRecordDiagEnable");
			this.radLastRunRecordDiagInputImageNone.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radLastRunRecordDiagInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.radLastRunRecordDiagInputImageNone.TabIndex = 3;
			this.radLastRunRecordDiagInputImageNone.TabStop = true;
			this.radLastRunRecordDiagInputImageNone.Text = "~None";
			this.radLastRunRecordDiagInputImageNone.UseVisualStyleBackColor = true;
			// 
			// radLastRunRecordDiagInputImageWithCopy
			// 
			this.radLastRunRecordDiagInputImageWithCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radLastRunRecordDiagInputImageWithCopy, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radLastRunRecordDiagInputImageWithCopy, 2);
			this.mElectricProvider.SetElectric(this.radLastRunRecordDiagInputImageWithCopy, true);
			this.radLastRunRecordDiagInputImageWithCopy.Location = new System.Drawing.Point(251, 29);
			this.radLastRunRecordDiagInputImageWithCopy.Name = "radLastRunRecordDiagInputImageWithCopy";
			this.mPropertyProvider.SetPath(this.radLastRunRecordDiagInputImageWithCopy, "LastRunRecordDiagEnable");
			this.radLastRunRecordDiagInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radLastRunRecordDiagInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.radLastRunRecordDiagInputImageWithCopy.TabIndex = 2;
			this.radLastRunRecordDiagInputImageWithCopy.TabStop = true;
			this.radLastRunRecordDiagInputImageWithCopy.Text = "~With Copy";
			this.radLastRunRecordDiagInputImageWithCopy.UseVisualStyleBackColor = true;
			// 
			// radLastRunRecordDiagInputImageWithoutCopy
			// 
			this.radLastRunRecordDiagInputImageWithoutCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radLastRunRecordDiagInputImageWithoutCopy, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.radLastRunRecordDiagInputImageWithoutCopy, 1);
			this.mElectricProvider.SetElectric(this.radLastRunRecordDiagInputImageWithoutCopy, true);
			this.radLastRunRecordDiagInputImageWithoutCopy.Location = new System.Drawing.Point(142, 29);
			this.radLastRunRecordDiagInputImageWithoutCopy.Name = "radLastRunRecordDiagInputImageWithoutCopy";
			this.mPropertyProvider.SetPath(this.radLastRunRecordDiagInputImageWithoutCopy, "LastRunRecordDiagEnable");
			this.radLastRunRecordDiagInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radLastRunRecordDiagInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.radLastRunRecordDiagInputImageWithoutCopy.TabIndex = 1;
			this.radLastRunRecordDiagInputImageWithoutCopy.TabStop = true;
			this.radLastRunRecordDiagInputImageWithoutCopy.Text = "~Without Copy";
			this.radLastRunRecordDiagInputImageWithoutCopy.UseVisualStyleBackColor = true;
			// 
			// lblLastRunRecordDiagInputImage
			// 
			this.lblLastRunRecordDiagInputImage.AutoSize = true;
			this.lblLastRunRecordDiagInputImage.Location = new System.Drawing.Point(20, 31);
			this.lblLastRunRecordDiagInputImage.Name = "lblLastRunRecordDiagInputImage";
			this.lblLastRunRecordDiagInputImage.Size = new System.Drawing.Size(103, 13);
			this.lblLastRunRecordDiagInputImage.TabIndex = 0;
			this.lblLastRunRecordDiagInputImage.Text = "~Show Input Image:";
			// 
			// grpResults
			// 
			this.grpResults.Controls.Add(this.ckLastRunRecordOutputImage);
			this.grpResults.Location = new System.Drawing.Point(18, 143);
			this.grpResults.Name = "grpResults";
			this.grpResults.Size = new System.Drawing.Size(436, 53);
			this.grpResults.TabIndex = 1;
			this.grpResults.TabStop = false;
			this.grpResults.Text = "~Results";
			// 
			// ckLastRunRecordOutputImage
			// 
			this.ckLastRunRecordOutputImage.AutoSize = true;
			this.mElectricProvider.SetElectric(this.ckLastRunRecordOutputImage, true);
			this.ckLastRunRecordOutputImage.Location = new System.Drawing.Point(20, 21);
			this.mPropertyProvider.SetMask(this.ckLastRunRecordOutputImage, 1);
			this.mPropertyProvider.SetMaskEnabled(this.ckLastRunRecordOutputImage, true);
			this.ckLastRunRecordOutputImage.Name = "ckLastRunRecordOutputImage";
			this.mPropertyProvider.SetPath(this.ckLastRunRecordOutputImage, "LastRunRecordEnable");
			this.ckLastRunRecordOutputImage.Size = new System.Drawing.Size(127, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckLastRunRecordOutputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckLastRunRecordOutputImage.TabIndex = 1;
			this.ckLastRunRecordOutputImage.Text = "~Show Output Image";
			this.ckLastRunRecordOutputImage.UseVisualStyleBackColor = true;
			// 
			// grpInputs
			// 
			this.grpInputs.Controls.Add(this.ckCurrentRecordTrainPositions);
			this.grpInputs.Controls.Add(this.ckCurrentRecordTrainXSpan);
			this.grpInputs.Controls.Add(this.ckCurrentRecordRegion);
			this.grpInputs.Controls.Add(this.ckCurrentRecordInputImage);
			this.grpInputs.Controls.Add(this.ckCurrentRecordTrainRegion);
			this.grpInputs.Controls.Add(this.ckCurrentRecordTrainImage);
			this.grpInputs.Location = new System.Drawing.Point(18, 18);
			this.grpInputs.Name = "grpInputs";
			this.grpInputs.Size = new System.Drawing.Size(436, 115);
			this.grpInputs.TabIndex = 0;
			this.grpInputs.TabStop = false;
			this.grpInputs.Text = "~Inputs";
			// 
			// ckCurrentRecordRegion
			// 
			this.ckCurrentRecordRegion.AutoSize = true;
			this.ckCurrentRecordRegion.Location = new System.Drawing.Point(225, 43);
			this.mPropertyProvider.SetMask(this.ckCurrentRecordRegion, 8);
			this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordRegion, true);
			this.ckCurrentRecordRegion.Name = "ckCurrentRecordRegion";
			this.mPropertyProvider.SetPath(this.ckCurrentRecordRegion, "CurrentRecordEnable");
			this.ckCurrentRecordRegion.Size = new System.Drawing.Size(97, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckCurrentRecordRegion.TabIndex = 3;
			this.ckCurrentRecordRegion.Text = "~Show Region";
			this.ckCurrentRecordRegion.UseVisualStyleBackColor = true;
			// 
			// ckCurrentRecordInputImage
			// 
			this.ckCurrentRecordInputImage.AutoSize = true;
			this.ckCurrentRecordInputImage.Location = new System.Drawing.Point(225, 21);
			this.mPropertyProvider.SetMask(this.ckCurrentRecordInputImage, 4);
			this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordInputImage, true);
			this.ckCurrentRecordInputImage.Name = "ckCurrentRecordInputImage";
			this.mPropertyProvider.SetPath(this.ckCurrentRecordInputImage, "CurrentRecordEnable");
			this.ckCurrentRecordInputImage.Size = new System.Drawing.Size(119, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckCurrentRecordInputImage.TabIndex = 2;
			this.ckCurrentRecordInputImage.Text = "~Show Input Image";
			this.ckCurrentRecordInputImage.UseVisualStyleBackColor = true;
			// 
			// ckCurrentRecordTrainRegion
			// 
			this.ckCurrentRecordTrainRegion.AutoSize = true;
			this.ckCurrentRecordTrainRegion.Location = new System.Drawing.Point(20, 43);
			this.mPropertyProvider.SetMask(this.ckCurrentRecordTrainRegion, 2);
			this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordTrainRegion, true);
			this.ckCurrentRecordTrainRegion.Name = "ckCurrentRecordTrainRegion";
			this.mPropertyProvider.SetPath(this.ckCurrentRecordTrainRegion, "CurrentRecordEnable");
			this.ckCurrentRecordTrainRegion.Size = new System.Drawing.Size(124, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordTrainRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckCurrentRecordTrainRegion.TabIndex = 1;
			this.ckCurrentRecordTrainRegion.Text = "~Show Train Region";
			this.ckCurrentRecordTrainRegion.UseVisualStyleBackColor = true;
			// 
			// ckCurrentRecordTrainImage
			// 
			this.ckCurrentRecordTrainImage.AutoSize = true;
			this.ckCurrentRecordTrainImage.Location = new System.Drawing.Point(20, 21);
			this.mPropertyProvider.SetMask(this.ckCurrentRecordTrainImage, 1);
			this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordTrainImage, true);
			this.ckCurrentRecordTrainImage.Name = "ckCurrentRecordTrainImage";
			this.mPropertyProvider.SetPath(this.ckCurrentRecordTrainImage, "CurrentRecordEnable");
			this.ckCurrentRecordTrainImage.Size = new System.Drawing.Size(119, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordTrainImage, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckCurrentRecordTrainImage.TabIndex = 0;
			this.ckCurrentRecordTrainImage.Text = "~Show Train Image";
			this.ckCurrentRecordTrainImage.UseVisualStyleBackColor = true;
			// 
			// grpTrainMode
			// 
			this.grpTrainMode.Controls.Add(this.radPositions);
			this.grpTrainMode.Controls.Add(this.radImage);
			this.grpTrainMode.Location = new System.Drawing.Point(7, 7);
			this.grpTrainMode.Name = "grpTrainMode";
			this.grpTrainMode.Size = new System.Drawing.Size(467, 31);
			this.grpTrainMode.TabIndex = 0;
			this.grpTrainMode.TabStop = false;
			this.grpTrainMode.Text = "~Train Mode";
			// 
			// radPositions
			// 
			this.radPositions.AutoSize = true;
			this.mPropertyProvider.SetBitsToSetMask(this.radPositions, 1);
			this.radPositions.Location = new System.Drawing.Point(315, 8);
			this.radPositions.Name = "radPositions";
			this.mPropertyProvider.SetPath(this.radPositions, "Operator.TrainMode");
			this.radPositions.Size = new System.Drawing.Size(74, 17);
			this.radPositions.TabIndex = 1;
			this.radPositions.TabStop = true;
			this.radPositions.Text = "~Positions";
			this.radPositions.UseVisualStyleBackColor = true;
			// 
			// radImage
			// 
			this.radImage.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radImage, 1);
			this.radImage.Location = new System.Drawing.Point(90, 8);
			this.radImage.Name = "radImage";
			this.mPropertyProvider.SetPath(this.radImage, "Operator.TrainMode");
			this.radImage.Size = new System.Drawing.Size(61, 17);
			this.radImage.TabIndex = 0;
			this.radImage.TabStop = true;
			this.radImage.Text = "~Image";
			this.radImage.UseVisualStyleBackColor = true;
			// 
			// grpTrainRegion
			// 
			this.grpTrainRegion.Controls.Add(this.ctrlTrainRegion);
			this.grpTrainRegion.Location = new System.Drawing.Point(7, 43);
			this.grpTrainRegion.Name = "grpTrainRegion";
			this.grpTrainRegion.Size = new System.Drawing.Size(235, 300);
			this.grpTrainRegion.TabIndex = 1;
			this.grpTrainRegion.TabStop = false;
			this.grpTrainRegion.Text = "~Train Region";
			// 
			// ctrlTrainRegion
			// 
			this.ctrlTrainRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
			this.ctrlTrainRegion.Location = new System.Drawing.Point(5, 15);
			this.ctrlTrainRegion.Name = "ctrlTrainRegion";
			this.ctrlTrainRegion.Path = "Operator.TrainRegion";
			this.ctrlTrainRegion.Size = new System.Drawing.Size(224, 268);
			this.ctrlTrainRegion.TabIndex = 1;
			// 
			// grpTrainXSpan
			// 
			this.grpTrainXSpan.Controls.Add(this.numTrainXSpanSize);
			this.grpTrainXSpan.Controls.Add(this.numTrainXSpanOrigin);
			this.grpTrainXSpan.Controls.Add(this.lblTrainXSpanSize);
			this.grpTrainXSpan.Controls.Add(this.lblTrainXSpanOrigin);
			this.grpTrainXSpan.Location = new System.Drawing.Point(254, 43);
			this.grpTrainXSpan.Name = "grpTrainXSpan";
			this.grpTrainXSpan.Size = new System.Drawing.Size(219, 75);
			this.grpTrainXSpan.TabIndex = 2;
			this.grpTrainXSpan.TabStop = false;
			this.grpTrainXSpan.Text = "~Train X Span";
			// 
			// numTrainXSpanSize
			// 
			this.numTrainXSpanSize.Location = new System.Drawing.Point(124, 43);
			this.numTrainXSpanSize.Minimum = 0;
			this.numTrainXSpanSize.MinimumInclusive = false;
			this.numTrainXSpanSize.Name = "numTrainXSpanSize";
			this.mPropertyProvider.SetPath(this.numTrainXSpanSize, "Operator.TrainXSpanSize");
			this.numTrainXSpanSize.Size = new System.Drawing.Size(77, 20);
			this.numTrainXSpanSize.TabIndex = 5;
			this.numTrainXSpanSize.Value = 1E-16;
			// 
			// numTrainXSpanOrigin
			// 
			this.numTrainXSpanOrigin.Location = new System.Drawing.Point(124, 17);
			this.numTrainXSpanOrigin.Name = "numTrainXSpanOrigin";
			this.mPropertyProvider.SetPath(this.numTrainXSpanOrigin, "Operator.TrainXSpanOrigin");
			this.numTrainXSpanOrigin.Size = new System.Drawing.Size(77, 20);
			this.numTrainXSpanOrigin.TabIndex = 4;
			// 
			// lblTrainXSpanSize
			// 
			this.lblTrainXSpanSize.AutoSize = true;
			this.lblTrainXSpanSize.Location = new System.Drawing.Point(17, 45);
			this.lblTrainXSpanSize.Name = "lblTrainXSpanSize";
			this.lblTrainXSpanSize.Size = new System.Drawing.Size(37, 13);
			this.lblTrainXSpanSize.TabIndex = 3;
			this.lblTrainXSpanSize.Text = "~Size:";
			// 
			// lblTrainXSpanOrigin
			// 
			this.lblTrainXSpanOrigin.AutoSize = true;
			this.lblTrainXSpanOrigin.Location = new System.Drawing.Point(17, 19);
			this.lblTrainXSpanOrigin.Name = "lblTrainXSpanOrigin";
			this.lblTrainXSpanOrigin.Size = new System.Drawing.Size(44, 13);
			this.lblTrainXSpanOrigin.TabIndex = 2;
			this.lblTrainXSpanOrigin.Text = "~Origin:";
			// 
			// grpTrainPositions
			// 
			this.grpTrainPositions.Controls.Add(this.ctrlTrainPositions);
			this.grpTrainPositions.Location = new System.Drawing.Point(254, 123);
			this.grpTrainPositions.Name = "grpTrainPositions";
			this.grpTrainPositions.Size = new System.Drawing.Size(219, 185);
			this.grpTrainPositions.TabIndex = 3;
			this.grpTrainPositions.TabStop = false;
			this.grpTrainPositions.Text = "~Train Positions";
			// 
			// ctrlTrainPositions
			// 
			this.ctrlTrainPositions.AdditionMenu = null;
			this.ctrlTrainPositions.AutoScroll = true;
			this.ctrlTrainPositions.ForceDisableAdd = false;
			this.ctrlTrainPositions.ForceDisableDown = false;
			this.ctrlTrainPositions.ForceDisableRemove = false;
			this.ctrlTrainPositions.ForceDisableToolStrip = false;
			this.ctrlTrainPositions.ForceDisableUp = false;
			this.ctrlTrainPositions.ItemWrapper = null;
			this.ctrlTrainPositions.Location = new System.Drawing.Point(5, 19);
			this.ctrlTrainPositions.MoveDownButtonVisible = false;
			this.ctrlTrainPositions.MoveUpButtonVisible = false;
			this.ctrlTrainPositions.Name = "ctrlTrainPositions";
			this.ctrlTrainPositions.SingleThreadedMode = false;
			this.ctrlTrainPositions.Size = new System.Drawing.Size(207, 159);
			this.ctrlTrainPositions.TabIndex = 1;
			this.ctrlTrainPositions.ToolStripVisible = true;
			// 
			// btnTrain
			// 
			this.btnTrain.Location = new System.Drawing.Point(393, 318);
			this.btnTrain.Name = "btnTrain";
			this.btnTrain.Size = new System.Drawing.Size(80, 25);
			this.btnTrain.TabIndex = 4;
			this.btnTrain.Text = "~Train";
			this.btnTrain.UseVisualStyleBackColor = true;
			this.btnTrain.Click += new System.EventHandler(this.btnTrainClick);
			// 
			// btnGrabTrainImage
			// 
			this.btnGrabTrainImage.Location = new System.Drawing.Point(254, 318);
			this.btnGrabTrainImage.Name = "btnGrabTrainImage";
			this.btnGrabTrainImage.Size = new System.Drawing.Size(127, 25);
			this.btnGrabTrainImage.TabIndex = 5;
			this.btnGrabTrainImage.Text = "~Grab Train Image";
			this.btnGrabTrainImage.UseVisualStyleBackColor = true;
			this.btnGrabTrainImage.Click += new System.EventHandler(this.btnGrabTrainImageClick);
			// 
			// ckCurrentRecordTrainXSpan
			// 
			this.ckCurrentRecordTrainXSpan.AutoSize = true;
			this.ckCurrentRecordTrainXSpan.Location = new System.Drawing.Point(20, 65);
			this.mPropertyProvider.SetMask(this.ckCurrentRecordTrainXSpan, 16);
			this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordTrainXSpan, true);
			this.ckCurrentRecordTrainXSpan.Name = "ckCurrentRecordTrainXSpan";
			this.mPropertyProvider.SetPath(this.ckCurrentRecordTrainXSpan, "CurrentRecordEnable");
			this.ckCurrentRecordTrainXSpan.Size = new System.Drawing.Size(125, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordTrainXSpan, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckCurrentRecordTrainXSpan.TabIndex = 4;
			this.ckCurrentRecordTrainXSpan.Text = "~Show Train X Span";
			this.ckCurrentRecordTrainXSpan.UseVisualStyleBackColor = true;
			// 
			// ckCurrentRecordTrainPositions
			// 
			this.ckCurrentRecordTrainPositions.AutoSize = true;
			this.ckCurrentRecordTrainPositions.Location = new System.Drawing.Point(20, 87);
			this.mPropertyProvider.SetMask(this.ckCurrentRecordTrainPositions, 32);
			this.mPropertyProvider.SetMaskEnabled(this.ckCurrentRecordTrainPositions, true);
			this.ckCurrentRecordTrainPositions.Name = "ckCurrentRecordTrainPositions";
			this.mPropertyProvider.SetPath(this.ckCurrentRecordTrainPositions, "CurrentRecordEnable");
			this.ckCurrentRecordTrainPositions.Size = new System.Drawing.Size(132, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.ckCurrentRecordTrainPositions, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.ckCurrentRecordTrainPositions.TabIndex = 5;
			this.ckCurrentRecordTrainPositions.Text = "~Show Train Positions";
			this.ckCurrentRecordTrainPositions.UseVisualStyleBackColor = true;
			// 
			// CogLinescanDistortionCorrectionEditV2
			// 
			this.Name = "CogLinescanDistortionCorrectionEditV2";
			this.Size = new System.Drawing.Size(748, 456);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgRunParams.ResumeLayout(false);
			this.grpRegion.ResumeLayout(false);
			this.tpgGraphics.ResumeLayout(false);
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.grpResults.ResumeLayout(false);
			this.grpResults.PerformLayout();
			this.grpInputs.ResumeLayout(false);
			this.grpInputs.PerformLayout();
			this.grpTrainMode.ResumeLayout(false);
			this.grpTrainMode.PerformLayout();
			this.grpTrainRegion.ResumeLayout(false);
			this.grpTrainXSpan.ResumeLayout(false);
			this.grpTrainXSpan.PerformLayout();
			this.grpTrainPositions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.TabPage tpgRunParams;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.GroupBox grpDiagnostics;
		private System.Windows.Forms.GroupBox grpResults;
		private System.Windows.Forms.GroupBox grpInputs;
		private System.Windows.Forms.CheckBox ckCurrentRecordTrainImage;
		private System.Windows.Forms.CheckBox ckCurrentRecordInputImage;
		private System.Windows.Forms.CheckBox ckCurrentRecordTrainRegion;
		private System.Windows.Forms.CheckBox ckCurrentRecordRegion;
		private System.Windows.Forms.CheckBox ckLastRunRecordOutputImage;
		private System.Windows.Forms.RadioButton radLastRunRecordDiagInputImageWithoutCopy;
		private System.Windows.Forms.Label lblLastRunRecordDiagInputImage;
		private System.Windows.Forms.RadioButton radLastRunRecordDiagInputImageWithCopy;
		private System.Windows.Forms.CheckBox ckLastRunRecordDiagTrainImage;
		private System.Windows.Forms.CheckBox ckLastRunRecordDiagTrainRegion;
		private System.Windows.Forms.CheckBox ckLastRunRecordDiagRegion;
		private System.Windows.Forms.RadioButton radLastRunRecordDiagInputImageNone;
		private System.Windows.Forms.GroupBox grpTrainMode;
		private System.Windows.Forms.GroupBox grpTrainRegion;
		private System.Windows.Forms.RadioButton radPositions;
		private System.Windows.Forms.RadioButton radImage;
		private Cognex.VisionPro.CogToolRegionEditV2 ctrlTrainRegion;
		private System.Windows.Forms.GroupBox grpTrainXSpan;
		private System.Windows.Forms.Label lblTrainXSpanOrigin;
		private System.Windows.Forms.GroupBox grpTrainPositions;
		private System.Windows.Forms.Label lblTrainXSpanSize;
		private Cognex.VisionPro.Implementation.CogEditGrid ctrlTrainPositions;
		private System.Windows.Forms.Button btnTrain;
		private System.Windows.Forms.GroupBox grpRegion;
		private Cognex.VisionPro.CogToolRegionEditV2 ctrlRegion;
		private System.Windows.Forms.CheckBox ckLastRunRecordDiagTrainPositions;
		private System.Windows.Forms.CheckBox ckLastRunRecordDiagTrainXSpan;
		private System.Windows.Forms.Button btnGrabTrainImage;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numTrainXSpanSize;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numTrainXSpanOrigin;
		private System.Windows.Forms.CheckBox ckCurrentRecordTrainXSpan;
		private System.Windows.Forms.CheckBox ckCurrentRecordTrainPositions;
		#endregion
	}
}
