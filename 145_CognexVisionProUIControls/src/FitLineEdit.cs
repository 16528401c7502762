using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using MivaNix.Geometry;
using MivaNix.Geometry.Implementation;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Provides a user interface for the <see cref="FitLineTool"/> in VisionPro.
	/// </summary>
	/// <remarks>	<para><img src="FitLineEditAppearance.gif"/></para><para>	<b>Topics</b></para><para>			<a href="#concepts">Concepts</a></para><para>			<a href="#operation">Design Time Operation</a></para><para>			<a href="#usage">Run Time Usage</a></para><para>			<a href="#example0">FitLineEdit Example</a></para><para>	</para><para>	<b>Concepts</b></para><para>			<a name="concepts">The tool fits a line</a> to a set of points you supply.</para><para></para><para></para><para>	<hr/></para><para>	<b>Design Time Operation</b></para><para>			<a name="operation">An edit control is a GUI framework for interactively setting tool parameters in the VisionPro QuickBuild application.  It can be used on its own, but it is generally used as part of a higher level edit control such as the CogToolBlockEditV2.</a></para><para>			The Run Params vertical property grid has the "Points" property. Click on the down arrow button at the right to open up the property page dialog. The dialog allows the user to add new points to the existing list of points. It also allows the user to plot the points, using their defined coordinates, as well as clear the plot. </para><para></para><para>	<hr/></para><para>	<b>Run Time Usage</b></para><para>			<a name="usage">An edit control is a GUI framework for interactively setting tool parameters in the VisionPro QuickBuild application.  It can be used on its own, but it is generally used as part of a higher level edit control such as the CogToolBlockEditV2.</a></para><para>	An edit control is not required to use a tool at run time.</para><para>	In a programming language (e.g., VB.NET) some statements required to set up an edit control and connect it to the FitLine tool are:</para><para>	<CODE></para><para>		Dim fitLineTool As New CogFitLineTool</para><para>	    </para><para>		fitLineTool.RunParams.Points.Add(10,10)</para><para>		fitLineTool.RunParams.Points.Add(10,4)</para><para>		fitLineTool.RunParams.Points.Add(11,-2)</para><para>		fitLineTool.RunParams.Points.Add(7,-9)</para><para>		fitLineTool.RunParams.Points.Add(3,-13)</para><para>		fitLineTool.RunParams.Points.Add(-4,-20)</para><para>		fitLineTool.RunParams.Points.Add(-8,-25)</para><para>		fitLineTool.RunParams.Points.Add(-14,-30)</para><para>		fitLineTool.RunParams.Points.Add(-19,-31)</para><para>		fitLineTool.RunParams.Points.Add(-23,-36)</para><para>		fitLineTool.RunParams.Points.Add(-28,-37)</para><para></para><para>		fitLineTool.Run()</para><para></para><para>		Dim myLine As CogLine</para><para>		myLine = fitLineTool.Result.GetLine</para><para>	</CODE></para><para>	<hr/></para><para>	<b>FitLineEdit Example</b></para><para>	See the <a name="example0" href="ms-xhelp:///?method=kwlink&amp;kwname=COGTOOLSAMPLELINKA&amp;id=FitLineExample">FitLine Example</a> in the VisionPro Help.</para></remarks>
	[ToolboxBitmap(typeof(FitLineEdit))]
	[ToolboxItem(true)]
	[ToolToToolEditorMap(typeof(FitLineTool), typeof(FitLineEdit), typeof(Resources), "FitLineEdit", "Geometry - Finding & Fitting")]
	public class FitLineEdit
		: FitShapeEditBase
	{
		internal class FitLineEditSettings
			: FitShapeEditBase.FitShapeEditSettings
		{
			public override int MinPoints
			{
				get
				{
					return 2;
				}
			}

			public override string ShapeDisplayName
			{
				get
				{
					return Resources.RkSELine;
				}
			}
		}

		private class FitLineRunParamsPointsAdapter
			: FitShapeRunParamsPointsAdapter
		{
			public FitLineRunParamsPointsAdapter(FitLine runParams)
			{
				if (runParams == null)
				{
					throw new ArgumentNullException("runParams");
				}

				_mRunParams = runParams;

				_mRunParams.Changed += new EventHandler<ChangedEventArgs>(mRunParams_Changed);
				// Raise the change once at construction with every flag set (-1), so listeners see
				// the initial point count, coordinates and location without waiting for the first
				// edit.
				mRunParams_Changed(runParams, new ChangedEventArgs(-1));
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					_mRunParams.Changed -= new EventHandler<ChangedEventArgs>(mRunParams_Changed);
				}
				base.Dispose(disposing);
			}

			public override int NumPoints
			{
				get
				{
					return _mRunParams.NumPoints;
				}
				set
				{
					_mRunParams.NumPoints = value;
				}
			}

			public override void AddPoint(double x, double y)
			{
				_mRunParams.AddPoint(x, y);
			}

			public override void DeletePoint(int index)
			{
				_mRunParams.DeletePoint(index);
			}

			public override double GetX(int index)
			{
				return _mRunParams.GetX(index);
			}

			public override double GetY(int index)
			{
				return _mRunParams.GetY(index);
			}

			public override void SetPoint(int index, double x, double y)
			{
				_mRunParams.SetPoint(index, x, y);
			}

			public override void SetX(int index, double x)
			{
				_mRunParams.SetX(index, x);
			}

			public override void SetY(int index, double y)
			{
				_mRunParams.SetY(index, y);
			}

			/// <summary>
			/// Translates the run params' change flags into this adapter's own flags. The suspender
			/// batches the raised changes so listeners are notified together rather than once per
			/// flag.
			/// </summary>
			private void mRunParams_Changed(object sender, ChangedEventArgs e)
			{
				using (new ChangedEventSuspender(this))
				{
					if ((e.StateFlags & StateNumPoints) != 0)
					{
						OnChanged(StateNumPoints);
					}
					if ((e.StateFlags & StateXY) != 0)
					{
						OnChanged(StateXY);
					}
					if ((e.StateFlags & StateLocation) != 0)
					{
						OnChanged(StateLocation);
					}
				}
			}

			/// <summary>
			/// These values are this adapter's own flags, and they are tested against the flags
			/// raised by the FitLine run params. The two sets must stay numerically aligned.
			/// </summary>
			private const long StateNumPoints = 1L;
			private const long StateXY = 2L;
			private const long StateLocation = 4L;

			private readonly FitLine _mRunParams;
		}

		private class FitLineRunParamsWrapper
			: FitShapeRunParams
		{
			public FitLineRunParamsWrapper(FitLine subject)
			{
				if (subject == null)
				{
					throw new ArgumentNullException("subject");
				}

				_mSubject = subject;
				_mPoints = new FitShapePointCollection(new FitLineRunParamsPointsAdapter(_mSubject));

				_mSubject.Changed += new EventHandler<ChangedEventArgs>(mSubject_Changed);
			}

			/// <summary>
			/// Disposing the point collection also releases the adapter's subscription to the same
			/// FitLine.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					_mSubject.Changed -= new EventHandler<ChangedEventArgs>(mSubject_Changed);
					_mPoints.Dispose();
				}
			}

			public override int NumToIgnore
			{
				get
				{
					return _mSubject.NumToIgnore;
				}
				set
				{
					_mSubject.NumToIgnore = value;
				}
			}

			public override FitShapePointCollection Points
			{
				get
				{
					return _mPoints;
				}
			}

			/// <summary>
			/// Only the NumToIgnore bit (8) is forwarded, and it is re-raised as bit 1 of this
			/// wrapper's flags. Point changes arrive through the point collection adapter instead.
			/// </summary>
			private void mSubject_Changed(object sender, ChangedEventArgs e)
			{
				using (new ChangedEventSuspender(this))
				{
					// only propagate NumToIgnoreChanged events.
					if ((e.StateFlags & StateNumToIgnore) != 0)
					{
						OnChanged(StateNumToIgnoreChanged);
					}
				}
			}

			private const long StateNumToIgnore = 8L;
			private const long StateNumToIgnoreChanged = 1L;

			private readonly FitShapePointCollection _mPoints;

			private readonly FitLine _mSubject;
		}

		private class FitLineResultPoint
			: FitShapeResultPoint
		{
			/// <summary>
			/// The base constructor takes plain values, so each argument is fetched through a
			/// static helper that validates first. The result is a snapshot of the point taken when
			/// the wrapper is built.
			/// </summary>
			public FitLineResultPoint(FitLineResult result, int index)
				: base(GetIsUsed(result, index),
				GetDistance(result, index),
				GetX(result, index),
				GetY(result, index))
			{
			}

			private static double GetDistance(FitLineResult result, int index)
			{
				ValidatePoint(result, index);
				return result.GetDistance(index);
			}

			private static bool GetIsUsed(FitLineResult result, int index)
			{
				ValidatePoint(result, index);
				return result.GetUsed(index);
			}

			private static double GetX(FitLineResult result, int index)
			{
				ValidatePoint(result, index);
				return result.GetX(index);
			}

			private static double GetY(FitLineResult result, int index)
			{
				ValidatePoint(result, index);
				return result.GetY(index);
			}

			/// <summary>
			/// Throws for a null result or an index outside 0..NumPoints-1. For example, with 11
			/// points the valid indices are 0 to 10.
			/// </summary>
			private static void ValidatePoint(FitLineResult result, int index)
			{
				if (result == null)
				{
					throw new ArgumentNullException("result");
				}

				if (index < 0 || index >= result.NumPoints)
				{	
					throw new IndexOutOfRangeException();
				}
			}
		}

		internal class FitLineResultWrapper
			: FitShapeResult
		{
			/// <summary>
			/// Builds one result point per fitted point up front, so Points is a fixed snapshot of
			/// this result object. A new wrapper is created whenever the tool reports a new result.
			/// </summary>
			public FitLineResultWrapper(FitLineResult subject)
			{
				if (subject == null)
				{
					throw new ArgumentNullException("subject");
				}

				_mSubject = subject;

				_mPoints.Clear();
				for (int index = 0; index < _mSubject.NumPoints; index++)
				{
					_mPoints.Add(new FitLineResultPoint(subject, index));
				}
			}

			public Line Line
			{
				get
				{
					return _mSubject.GetLine();
				}
			}

			public override IList<FitShapeResultPoint> Points
			{
				get
				{
					return _mPoints;
				}
			}

			public override double RmsError
			{
				get
				{
					return _mSubject.RMSError;
				}
			}

			private readonly FitLineResult _mSubject;

			private readonly IList<FitShapeResultPoint> _mPoints = new List<FitShapeResultPoint>();
		}

		private class FitLineToolWrapper
			: FitShapeTool
		{
			public FitLineToolWrapper(FitLineTool subject)
				: base(subject)
			{
				if (subject == null)
				{
					throw new ArgumentNullException("subject");
				}

				Subject = subject;
			}

			/// <summary>
			/// The change subscription and the run params wrapper exist only after Initialize, so
			/// they are released only in that case.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (_mInitialized)
				{
					Subject.Changed -= new EventHandler<ChangedEventArgs>(mSubject_Changed);
					if (_mRunParamsWrapper != null)
					{
						_mRunParamsWrapper.Dispose();
						_mRunParamsWrapper = null;
					}
				}

				base.Dispose(disposing);
			}

			public override FitShapeCurrentRecordConstants CurrentRecordEnable
			{
				get
				{
					return (FitShapeCurrentRecordConstants)Subject.CurrentRecordEnable;
				}
				set
				{
					Subject.CurrentRecordEnable = (MivaNix.Geometry.FitLineCurrentRecordConstants)value;
				}
			}

			/// <summary>
			/// Provides access to the diagnostic records enables for this tool.
			/// </summary>
			public override FitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable
			{
				get
				{
					return (FitShapeLastRunRecordDiagConstants)Subject.LastRunRecordDiagEnable;
				}
				set
				{
					Subject.LastRunRecordDiagEnable = (MivaNix.Geometry.FitLineLastRunRecordDiagConstants)value;
				}
			}

			/// <summary>
			/// Provides access to the last run record enables for this tool.
			/// </summary>
			public override FitShapeLastRunRecordConstants LastRunRecordEnable
			{
				get
				{
					return (FitShapeLastRunRecordConstants)Subject.LastRunRecordEnable;
				}
				set
				{
					Subject.LastRunRecordEnable = (MivaNix.Geometry.FitLineLastRunRecordConstants)value;
				}
			}

			public override FitShapeResult Result
			{
				get
				{
					return _mResultWrapper;
				}
			}

			public override FitShapeRunParams RunParams
			{
				get
				{
					return _mRunParamsWrapper;
				}
			}

			public FitLineTool Subject { get; }

			/// <summary>
			/// This method is idempotent. The wrappers are built before subscribing, and the
			/// combined RunParams|Result change is raised last so that listeners read wrappers that
			/// already exist.
			/// </summary>
			public void Initialize()
			{
				if (!_mInitialized)
				{
					_mRunParamsWrapper = (Subject.RunParams != null) ? new FitLineRunParamsWrapper(Subject.RunParams) : null;
					_mResultWrapper = (Subject.Result != null) ? new FitLineResultWrapper(Subject.Result) : null;
					_mInitialized = true;

					Subject.Changed += new EventHandler<ChangedEventArgs>(mSubject_Changed);

					OnChanged(StateRunParams | StateResult);
				}
			}

			/// <summary>
			/// On a RunParams change, the old wrapper is disposed first so it stops listening to
			/// the replaced FitLine. Its replacement then listens only to the current one. Either
			/// wrapper becomes null when the tool has no run params or result.
			/// </summary>
			private void mSubject_Changed(object sender, ChangedEventArgs e)
			{
				if ((e.StateFlags & StateRunParams) != 0)
				{
					// release our hold on the last runparams object before updating events
					if (_mRunParamsWrapper != null)
					{
						_mRunParamsWrapper.Dispose();
					}
					_mRunParamsWrapper = (Subject.RunParams != null) ? new FitLineRunParamsWrapper(Subject.RunParams) : null;
				}

				if ((e.StateFlags & StateResult) != 0)
				{
					_mResultWrapper = (Subject.Result != null) ? new FitLineResultWrapper(Subject.Result) : null;
				}

				// The original flags are forwarded unchanged after the wrappers are rebuilt, so
				// handlers always see the current wrappers.
				OnChanged(e.StateFlags);
			}

			/// <summary>
			/// These must match the flag values raised by FitLineTool.Changed for run params and
			/// result replacement.
			/// </summary>
			private const long StateRunParams = 4096L;
			private const long StateResult = 256L;

			private bool _mInitialized;
			private FitLineResultWrapper _mResultWrapper;
			private FitLineRunParamsWrapper _mRunParamsWrapper;
		}

		#region Private Data Members

		private FitLineToolWrapper _internalSubject = null;
		private SelectorBinding _mUsedPointsSelectorBinding;
		private SelectorBinding _mIgnoredPointsSelectorBinding;
		private SelectorBinding _mFloatingResultSelectorBinding;
		private System.ComponentModel.IContainer components = null;
		private FitLineResultEdit ctrlFitLineResultEdit;
		#endregion Private Data Members

		#region Components
		public FitLineEdit()
			: base(new FitLineEditSettings())
		{
			InitializeComponent();
			InitializeCtrlFitLineResultEdit();
		}

		/// <summary>
		/// The subject of this control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FitLineTool Subject
		{
			get
			{
				return (FitLineTool)GetSubject();
			}
			// The wrapper is rebuilt before SetSubject, so InitializeFromSubject, reached through
			// the base, finds a wrapper for the new tool rather than the old one. The same tool
			// again keeps its wrapper.
			set
			{
				if (!ReferenceEquals(value, GetSubject()))
					_internalSubject = WrapSubject(value);
				SetSubject(value);
			}
		}

		/// <summary>
		/// The wrapper is initialized before base initialization, so its RunParams and Result are
		/// populated when the base reads them.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			if (InternalSubject != null)
			{
				InternalSubject.Initialize();
			}
			base.InitializeFromSubject();
		}

		protected override Control CreateFloatingResultsControl()
		{
			FitLineResultEdit ctrl = new FitLineResultEdit(this.SubjectInUse, EnableDelegateQueuing);
			RegisterComponent(ctrl);
			return ctrl;
		}

		protected override FitBase GetRunParams()
		{
			return Subject.RunParams;
		}

		/// <summary>
		/// Keeps the detached results grid's point selection synchronized with the embedded results
		/// control. This binding is disposed when the floating view closes.
		/// </summary>
		protected override void OnFloatingResultsOpened(Control resultsControl)
		{
			RegisterSubcontrolPath((EditControlBase)resultsControl, "Result");

			// bind resultsControl results grid to results of internal control.
			_mFloatingResultSelectorBinding = new SelectorBinding(ctrlFitLineResultEdit.ResultPointsSelector,
				((FitLineResultEdit)resultsControl).ResultPointsSelector);
			base.OnFloatingResultsOpened(resultsControl);
		}

		protected override void OnFloatingResultsClosed(Control resultsControl)
		{
			UnregisterComponent((IMultiThreadedComponent)resultsControl);
			UnregisterSubcontrolPath((EditControlBase)resultsControl);
			// The binding is released and cleared so that a later reopen creates a fresh one.
			_mFloatingResultSelectorBinding.Dispose(false, false);
			_mFloatingResultSelectorBinding = null;

			base.OnFloatingResultsClosed(resultsControl);
		}

		/// <summary>
		/// A reset or load replaces the subject, so the wrapper is rebuilt to follow the new tool.
		/// </summary>
		protected override object OnResetSubject(Type subjectType)
		{
			FitLineTool subject = (FitLineTool)base.OnResetSubject(subjectType);
			// A cancelled reset keeps the tool and its wrapper.
			if (subject != null)
				_internalSubject = WrapSubject(subject);
			return subject;
		}

		protected override object OnLoadSubject(string filename)
		{
			FitLineTool subject = (FitLineTool)base.OnLoadSubject(filename);
			if (subject != null)
				_internalSubject = WrapSubject(subject);
			return subject;
		}

		protected override void OnSaveSubject(object subject, string path, SerializerOptionsConstants serializationOptions)
		{
			base.OnSaveSubject(subject, path, serializationOptions);
		}

		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("FitLineEdit", Resources.RkBrowsigatorCogFitLineEdit);
		}

		protected override void OnToolTipsClick(bool pressed)
		{
			base.OnToolTipsClick(pressed);
			ctrlFitLineResultEdit.ShowToolTips = pressed;
		}

		/// <summary>
		/// Requests for the "RunParams.Points" and "Result" subcontrol paths are answered with the
		/// internal wrapper rather than the raw tool. Any other path returns null.
		/// </summary>
		protected override object GetCustomSubControlSubject(string path)
		{
			// I am breaking the "normal" pattern for this control since internally its a cogfitlinetool
			// whereas the family of controls all use a cogfitshapeRunParams which encompasses ellipse, line, perpendicular line
			// and point - since the main user interface for this control is one where the user can define additional points
			// and the default subject for the results control is aimed at a raw CogFitShapeResult object.
			// That means that to 
			// a) have the default operate the way we expect here (because of the 1:1 mapping with the internal cogfitlinetool physical object and the other three families)
			// and b) provide access to subcontrols on results type controls (for now just point properties as cogfitline additionally has misc stats
			// that the other shapetool families do not)
			// ... we need to "pass thru" differently than the rest of the implementation sequence for this specific control, note that we have to 
			// implement this on both the main tool and the external results control :-/ 
			if ((path == "RunParams.Points") || (path == "Result"))
			{
				return InternalSubject;
			}

			return null;
		}

		/// <summary>
		/// Both the used and the ignored point graphics on the last-run image are bound to the same
		/// result points selector. Selecting a point in either place therefore selects it in the
		/// grid, and the reverse.
		/// </summary>
		private void InitializeCtrlFitLineResultEdit()
		{
			RegisterComponent(ctrlFitLineResultEdit);
			RegisterSubcontrolPath(ctrlFitLineResultEdit, "Result");

			_mUsedPointsSelectorBinding = new SelectorBinding(new GraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.UsedPoints"),
				ctrlFitLineResultEdit.ResultPointsSelector);
			_mIgnoredPointsSelectorBinding = new SelectorBinding(new GraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.IgnoredPoints"),
				ctrlFitLineResultEdit.ResultPointsSelector);
		}

		private FitLineToolWrapper WrapSubject(FitLineTool externalSubject)
		{
			_internalSubject?.Dispose();
			return externalSubject != null ? new FitLineToolWrapper(externalSubject) : null;
		}

		/// <summary>
		/// Lazily wraps the current subject when no wrapper has been built yet, for example when
		/// the subject was set through the base.
		/// </summary>
		private FitLineToolWrapper InternalSubject
		{
			get
			{
				return _internalSubject ?? (_internalSubject = WrapSubject((FitLineTool)GetSubject()));
			}
		}

		/// <summary>
		/// AssertSafe runs before the wrapper is touched. The result is null when there is no
		/// subject or no result.
		/// </summary>
		private FitLineResultWrapper InternalResult
		{
			get
			{
				AssertSafe();
				return (FitLineResultWrapper)InternalSubject?.Result;
			}
		}

		/// <summary>
		/// Bindings are disposed before the wrapper, so neither side references a disposed wrapper
		/// during teardown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_mUsedPointsSelectorBinding != null)
				{
					_mUsedPointsSelectorBinding.Dispose();
				}
				if (_mIgnoredPointsSelectorBinding != null)
				{
					_mIgnoredPointsSelectorBinding.Dispose();
				}
				if (InternalSubject != null)
				{
					InternalSubject.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FitLineEdit));
			this.ctrlFitLineResultEdit = new FitLineResultEdit();
			this.tpgResults.SuspendLayout();
			this.pnlSettingsStackPanel.SuspendLayout();
			this.TabControl.SuspendLayout();
			this.TpgSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlConstraint
			// 
			this.pnlConstraint.Location = new System.Drawing.Point(0, 5);
			// 
			// tpgResults
			// 
			this.tpgResults.Controls.Add(this.ctrlFitLineResultEdit);
			this.tpgResults.Size = new System.Drawing.Size(481, 331);
			// 
			// pnlSettingsStackPanel
			// 
			this.pnlSettingsStackPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			// 
			// pnlNumPointsToIgnore
			// 
			this.pnlNumPointsToIgnore.Location = new System.Drawing.Point(0, 5);
			// 
			// TabControl
			// 
			this.TabControl.Size = new System.Drawing.Size(489, 359);
			// 
			// TpgSettings
			// 
			this.TpgSettings.Size = new System.Drawing.Size(481, 333);
			// 
			// ctrlFitLineResultEdit
			// 
			this.ctrlFitLineResultEdit.Location = new System.Drawing.Point(6, 6);
			this.ctrlFitLineResultEdit.Name = "ctrlFitLineResultEdit";
			this.ctrlFitLineResultEdit.Padding = new System.Windows.Forms.Padding(5);
			this.ctrlFitLineResultEdit.Size = new System.Drawing.Size(468, 301);
			this.ctrlFitLineResultEdit.Subject = null;
			this.ctrlFitLineResultEdit.TabIndex = 0;
			// 
			// FitLineEdit
			// 
			this.Name = "FitLineEdit";
			this.tpgResults.ResumeLayout(false);
			this.pnlSettingsStackPanel.ResumeLayout(false);
			this.pnlSettingsStackPanel.PerformLayout();
			this.TabControl.ResumeLayout(false);
			this.TpgSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		#endregion
	}
}
