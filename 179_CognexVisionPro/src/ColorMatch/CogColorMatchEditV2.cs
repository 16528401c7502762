/*
 * Provides an edit control for a color-match tool, with tabs for the color list, the tool region,
 * run parameters, diagnostics graphics and results. Most controls are bound to the tool by
 * property paths set in InitializeComponent. The color list shows the run parameters' color
 * collection, which is cached in mRunParams and watched through its Changed event;
 * SubjectValuesChanged and runParams_Changed refresh the tabs when particular flag bits are set.
 * Adding a color from a point or a region is a two-step mode. A request handler stores an
 * interactive graphic in the tool's UserData, adds it to the current record and swaps the panels,
 * and an Accept or Cancel handler removes it again. The two mAdding flags carry that mode across
 * record refreshes, subject changes and in-use changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ColorMatch
{
	[ToolboxItem(true), ToolboxBitmap(typeof(CogColorMatchEditV2), "CogColorMatchEdit.bmp")]
	public class CogColorMatchEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// True from a pick-point request until its Accept or Cancel; while set, SetupColorsTab
		/// keeps the color list disabled and ToolRecordsUpdated puts the point marker back into
		/// each refreshed record.
		/// </summary>
		private bool mAddingColorFromPoint;
		/// <summary>
		/// Region counterpart of mAddingColorFromPoint; ToolRecordsUpdated checks the point flag
		/// first, so if both were set only the marker would be re-added.
		/// </summary>
		private bool mAddingColorFromRegion;
		/// <summary>
		/// Signature of the deferred callback that ctrlSimpleColorListEdit_SelectedChanged puts on
		/// the loop-safe queue; its argument is the new list index.
		/// </summary>
		private delegate void SelectionChangeDelegate(int newindex);
		/// <summary>
		/// Held for the whole of each selection-change handler through the disposable returned by
		/// StartUsing.
		/// </summary>
		private CogInUseFlag mSelectionFlag = new CogInUseFlag();
		/// <summary>
		/// Run parameters of the current subject, kept so that UpdateRunParams can detach
		/// runParams_Changed from the old object before attaching it to the new one.
		/// </summary>
		private CogColorMatch mRunParams;

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public new CogColorMatchTool Subject
		{
			// The cast throws InvalidCastException if the base holds a subject that is not a
			// CogColorMatchTool.
			get { return (CogColorMatchTool)base.GetSubject(); }
			set { base.SetSubject(value); }
		}


		public CogColorMatchEditV2() : base(true)
		{
			InitializeComponent();
			// Both picking panels start hidden and are shown only by the add-color request
			// handlers.
			gbColorFromPoint.Visible = false;
			gbColorFromRegion.Visible = false;

			// need a boolean converter to convert the radio button option into bool
			mPropertyProvider.SetControlValueConverter(radSortIndex, new CogInvertBoolConverter());

			// register the multithreaded components with the base class
			base.RegisterComponent(ctrlSimpleColorListEdit);
			// The list raises SelectedChanged to drive the single-color editor; the add-color
			// events are wired in InitializeComponent.
			base.RegisterComponent(ctrlSimpleColorEdit);
			ctrlSimpleColorListEdit.SelectedChanged += new SimpleColorListCtrlV2.SelectedChangedDelegate(this.ctrlSimpleColorListEdit_SelectedChanged);

			base.RegisterComponent(ctrlSimpleColorFromPointEdit);
			base.RegisterComponent(ctrlSimpleColorFromRegionEdit);
			base.RegisterComponent(ctrlRegionForColor);
			base.RegisterComponent(ctrlToolRegion);

			// Replaces the designer's placeholder texts with localized resource strings.
			LocalizeGUI();
		}

		/// <summary>
		/// Runs before the subject is replaced; any picking graphic still in the current record is
		/// taken out and the picking panels are hidden. The flags themselves are reset later, in
		/// InitializeFromSubject.
		/// </summary>
		void Subject_Changing(object sender, EventArgs e)
		{
			if (Subject != null)
			{
				// Nothing needs undoing unless a pick was in progress.
				if (mAddingColorFromPoint || mAddingColorFromRegion)
				{
					// remove AddingColor regions from the display
					this.RemovePointMarkerFromCurrentRecord();
					this.RemoveRegionFromCurrentRecord();
					base.PushRecordsToDisplays();
					gbColorFromPoint.Visible = false;
					gbColorFromRegion.Visible = false;

				}
			}
		}

		/// <summary>
		/// Implements the Subject property setter.  Initialize the edit pages
		/// from the range of the new subject.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			// Any pick in progress is dropped; UpdateRunParams must run before the list is bound,
			// because the binding reads mRunParams.
			base.InitializeFromSubject();
			mAddingColorFromPoint = false;
			mAddingColorFromRegion = false;

			UpdateRunParams();
			if (Subject == null)
			{
				ctrlSimpleColorListEdit.Subject = null;
			}
			else
			{
				ctrlSimpleColorListEdit.Subject = (mRunParams!=null)?mRunParams.ColorCollection:null;
			}

			this.SetupColorsTab();
			this.SetupRegionTab();
			this.SetupResultTab();

			// by default, select the first color in the list, if list is not empty
			ctrlSimpleColorListEdit.SelectedIndex = 0;
		}

		/// <summary>
		/// This routine synchronizes the view with changes made to the subject.   Usually, a delegate is
		/// used to call this routine.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
		{
			// Each StateFlags test is independent, so one event can refresh several tabs.
			base.SubjectValuesChanged(sender, e);

			// Rebinds the list to the color collection of the current run parameters,
			// re-subscribing first so that later collection changes arrive through
			// runParams_Changed.
			if ((e.StateFlags & 256L) != 0)
			{
				CogSimpleColorCollection scc = null;
				UpdateRunParams();
				if(this.mRunParams != null)
				{
					scc = this.mRunParams.ColorCollection;
				}
				ctrlSimpleColorListEdit.Subject = scc;
			}
			// 768 is 256 | 512, so a change to either bit tested here or below also re-evaluates
			// the Colors tab, e.g. a new input image enables or disables the list.
			if ((e.StateFlags & 768L) != 0)
			{
				this.SetupColorsTab();
			}
			if ((e.StateFlags & 512L) != 0)
			{
				this.SetupRegionTab();
			}
			if ((e.StateFlags & 2048L) != 0)
			{
				this.SetupResultTab();
			}
		}

		/// <summary>
		/// Puts the marker kept in UserData under "PointMarkerForCreatingColor" into the current
		/// record as a sub-record of "InputImage", so the display draws it over the input image.
		/// Each missing piece (subject, UserData, marker, record, InputImage sub-record) makes it
		/// return silently, and it adds without checking for an existing entry.
		/// </summary>
		private void AddPointMarkerToCurrentRecord()
		{
			CogPointMarker pm = null;
			if (Subject == null) return;
			if (Subject.UserData == null) return;
			if (Subject.UserData.Contains("PointMarkerForCreatingColor"))
			{
				pm = (CogPointMarker)Subject.UserData["PointMarkerForCreatingColor"];
			}
			if (pm == null) return;
			if (this.CurrentRecord == null) return;
			if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage")) return;
			this.CurrentRecord.SubRecords["InputImage"].SubRecords.Add(
				new CogRecord("PointMarkerForCreatingColor", typeof(CogPointMarker), CogRecordUsageConstants.Result,  true, pm, ""));

		}

		/// <summary>
		/// Region counterpart of AddPointMarkerToCurrentRecord; the record is typed with the
		/// region's runtime type because the stored region may be any ICogRegion, not only the
		/// default rectangle. The region paths call RemoveRegionFromCurrentRecord first, so only
		/// one copy is kept.
		/// </summary>
		private void AddRegionToCurrentRecord()
		{
			ICogRegion reg = null;
			if (Subject == null) return;
			if (Subject.UserData == null) return;
			if (Subject.UserData.Contains("RegionForCreatingColor"))
			{
				reg = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
			}
			if (reg == null) return;
			if (this.CurrentRecord == null) return;
			if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage")) return;
            this.CurrentRecord.SubRecords["InputImage"].SubRecords.Add(
                new CogRecord("RegionForCreatingColor", reg.GetType(), CogRecordUsageConstants.Result, true, reg, ""));
		}

		/// <summary>
		/// Undoes AddPointMarkerToCurrentRecord; with no record, no "InputImage" sub-record or no
		/// marker entry, it does nothing. Callers must call PushRecordsToDisplays afterward to
		/// update the display.
		/// </summary>
		private void RemovePointMarkerFromCurrentRecord()
		{
			if (this.CurrentRecord == null) return;
			if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage")) return;
			ICogRecord rec = this.CurrentRecord.SubRecords["InputImage"];
			if (rec.SubRecords.ContainsKey("PointMarkerForCreatingColor")) rec.SubRecords.Remove("PointMarkerForCreatingColor");
		}

		/// <summary>
		/// Undoes AddRegionToCurrentRecord with the same silent no-op cases.
		/// </summary>
		private void RemoveRegionFromCurrentRecord()
		{
			if (this.CurrentRecord == null) return;
			if (!this.CurrentRecord.SubRecords.ContainsKey("InputImage")) return;
			ICogRecord rec = this.CurrentRecord.SubRecords["InputImage"];
			if (rec.SubRecords.ContainsKey("RegionForCreatingColor")) rec.SubRecords.Remove("RegionForCreatingColor");
		}

		/// <summary>
		/// Once the base has refreshed the tool records, the picking graphic of the active mode is
		/// added to the current record again so it stays visible during a pick.
		/// </summary>
		protected override void ToolRecordsUpdated(bool currentRecordUpdated, bool lastRunRecordUpdated)
		{
            base.ToolRecordsUpdated(currentRecordUpdated, lastRunRecordUpdated);

            if (this.mAddingColorFromPoint)
            {
                AddPointMarkerToCurrentRecord();
            }
            else if (this.mAddingColorFromRegion)
            {
                AddRegionToCurrentRecord();
            }
		}

		protected override Control CreateFloatingResultsControl()
		{
			// Gives the base the control that shows results in the floating window;
			// InitializeFloatingResults then sets its subject.
			return new ColorMatchResultCtrlV2();
		}

		protected override void InitializeFloatingResults()
		{
			base.InitializeFloatingResults();
			// With no subject, the floating results are cleared with null.
			this.SetFloatingResultsSubject(Subject != null ? Subject.Result : null);
		}

		protected override void OnHelpClick()
		{
			base.ShowBrowsigatorHelp(
                "CogColorMatchEditV2",
                CogLocalizer.GetString(
                typeof(Cognex.VisionPro.ColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), "RkBrowsigatorCogColorMatchEditV2"),
                "ControlReference.chm",
                "CognexColorMatch.ColorMatch.html");
		}

		protected override void ShowToolTipsChanged()
		{
			base.ShowToolTipsChanged();
			// The results grid keeps its own tooltip setting, so it is copied from this control on
			// each change.
			this.ctrlMatchedResults.ShowToolTips = this.ShowToolTips;
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			// A picking panel is disabled only while the subject is in use and its own mode is
			// active; e.g. in use and picking from a point disables gbColorFromPoint but leaves
			// gbColorFromRegion enabled.
			gbColorFromPoint.Enabled = (!SubjectInUse) || (!mAddingColorFromPoint);
			gbColorFromRegion.Enabled = (!SubjectInUse) || (!mAddingColorFromRegion);
			SetupColorsTab();
		}

		/// <summary>
		/// Enables the list only when there is a subject with an input image, a color collection
		/// and no pick in progress; the single-color editor follows the list's enabled state. The
		/// current input image, or null, is passed to the three picking controls.
		/// </summary>
		private void SetupColorsTab()
		{
            ctrlSimpleColorListEdit.Enabled =
                (Subject != null) &&
                (Subject.InputImage != null) &&
                (mRunParams != null) &&
                (mRunParams.ColorCollection != null) &&
                (!mAddingColorFromPoint && !mAddingColorFromRegion);

			if (ctrlSimpleColorEdit.Enabled != ctrlSimpleColorListEdit.Enabled)
				ctrlSimpleColorEdit.Enabled = ctrlSimpleColorListEdit.Enabled;

			CogImage24PlanarColor img = Subject != null ? Subject.InputImage : null;
			ctrlSimpleColorFromPointEdit.Image = img;
			ctrlSimpleColorFromRegionEdit.Image = img;
			ctrlRegionForColor.Image = img;

			// Restores the normal layout only outside a pick; during a pick the request handlers
			// decide which panels are visible.
			if (! mAddingColorFromPoint && ! mAddingColorFromRegion)
			{
				gbColorFromPoint.Visible = false;
				gbColorFromRegion.Visible = false;
				ctrlSimpleColorListEdit.Visible = true;
				gbSelectedColor.Visible = true;
			}
		}

		private void SetupRegionTab()
		{
			// The tool region editor is bound to the whole tool and shows the input image so the
			// region can be drawn on it.
			ctrlToolRegion.Subject = Subject;
			ctrlToolRegion.Image = Subject != null ? Subject.InputImage : null;
		}

		private void SetupResultTab()
		{
			// The Result tab and the floating results both show the tool's result, or nothing when
			// there is no subject.
			this.ctrlMatchedResults.Subject = Subject != null ? Subject.Result : null;
            SetFloatingResultsSubject(Subject != null ? Subject.Result : null);
		}

		private void runParams_Changed(object sender, CogChangedEventArgs e)
		{
			// Changed events may arrive from other threads; marshal them to the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(
                    new CogChangedEventHandler(this.runParams_Changed),
                    new object[] { sender, e });
				return;
			}
			// Only this flag bit rebinds the list, reading the collection again from mRunParams;
			// every change still re-evaluates the Colors tab.
			if ((e.StateFlags & 64L) != 0)
			{
                CogSimpleColorCollection scc = (mRunParams != null) ? mRunParams.ColorCollection : null;
				ctrlSimpleColorListEdit.Subject = scc;
			}
			SetupColorsTab();
		}

		/// <summary>
		/// handle the result of the user changing the region for the color from region selection.
		/// </summary>
		private void ctrlRegionForColor_SubjectChanged(object sender, EventArgs e)
		{
			// Runs when the user switches the shape in the region editor. The new region replaces
			// the old one in UserData, so a later region pick starts from it; a null region only
			// removes the entry.
			ICogRegion r = this.ctrlRegionForColor.Subject;
			if(Subject.UserData.Contains("RegionForCreatingColor"))
			{
				Subject.UserData.Remove("RegionForCreatingColor");
			}
			if(r != null)
			{
				Subject.UserData.Add("RegionForCreatingColor", r);
			}
			// update the SimpleColor
			this.ctrlSimpleColorFromRegionEdit.ImageRegion = r;

			// replace the region for creating color in the current record.
			this.RemoveRegionFromCurrentRecord();
			// Removing before adding keeps at most one region sub-record, and the one shown is
			// always the region just chosen.
			this.AddRegionToCurrentRecord();

			base.PushRecordsToDisplays();
		}

		/// <summary>
		/// the user has hit the button take color from point
		/// </summary>
		private void SimpleColorListEdit_AddPickColorRequested()
		{
			// A pick needs an allocated input image, because the default marker position and the
			// color space both come from it.
			if (Subject == null) return;
			if (Subject.InputImage == null) return;
			if (!Subject.InputImage.Allocated) return;

			CogPointMarker PM;
			// The marker is reused from UserData, so a second pick starts where the last one
			// ended.
			if (Subject.UserData.Contains("PointMarkerForCreatingColor"))
			{
				PM = (CogPointMarker)Subject.UserData["PointMarkerForCreatingColor"];
			}
			else
			{
				PM = new CogPointMarker();
				PM.Interactive = true;
				PM.GraphicDOFEnable = CogPointMarkerDOFConstants.All;
				PM.GraphicType = CogPointMarkerGraphicTypeConstants.Position;
				PM.SelectedSpaceName = "#";
				// A new marker starts at the image center, e.g. (320, 240) for a 640 x 480 image.
				PM.X = .5 * Subject.InputImage.Width;
				PM.Y = .5 * Subject.InputImage.Height;
				Subject.UserData.Add("PointMarkerForCreatingColor", PM);
			}
			// The candidate color uses the input image's color space and gets a name not yet in
			// the collection, e.g. "Pnt_00" on an empty list.
			CogSimpleColor sc = new CogSimpleColor(this.Subject.InputImage.ColorSpace);
			sc.Name = this.NewColorName("Pnt_");
			this.ctrlSimpleColorFromPointEdit.PointMarker = PM;
			this.ctrlSimpleColorFromPointEdit.Subject = sc;
			this.ctrlSimpleColorFromPointEdit.InputViaPointMarker();

			this.gbSelectedColor.Visible = false;
			this.gbColorFromPoint.Visible = true;
			// The flag is set before the marker is added so that a record refresh from here on
			// adds the marker again.
			this.mAddingColorFromPoint = true;
			this.AddPointMarkerToCurrentRecord();
			base.PushRecordsToDisplays();
			// Selecting the marker after the display is updated lets the user drag it right away.
			PM.Selected = true;
			SetupColorsTab();
		}

		/// <summary>
		/// The flag is cleared and the marker removed before the color is added, so SetupColorsTab
		/// restores the normal list panel.
		/// </summary>
		private void btnColorFromPointAccept_Click(object sender, EventArgs e)
		{
			this.mAddingColorFromPoint = false;
			this.RemovePointMarkerFromCurrentRecord();
			base.PushRecordsToDisplays();
			CogSimpleColor sc = this.ctrlSimpleColorFromPointEdit.Subject;
			// The collection receives a new item built from the picked color's color space, three
			// plane values and name, not the picking control's own object.
			CogSimpleColorItem item = new CogSimpleColorItem(sc.ColorSpace, sc.Plane0, sc.Plane1, sc.Plane2);
			item.Name = sc.Name;
			this.Subject.RunParams.ColorCollection.Add(item);
			this.SetupColorsTab();
			// Runs the tool if the Accept button is marked electric, so results reflect the new
			// color.
			base.RunIfElectric(sender);
		}

		/// <summary>
		/// Drops the pick without touching the collection; the marker stays in UserData for the
		/// next pick.
		/// </summary>
		private void btnColorFromPointCancel_Click(object sender, EventArgs e)
		{
			this.mAddingColorFromPoint = false;
			this.RemovePointMarkerFromCurrentRecord();
			base.PushRecordsToDisplays();
			SetupColorsTab();
		}


		/// <summary>
		/// Region counterpart of the pick-point request. It reuses the region from UserData or
		/// creates an interactive rectangle, computes a candidate color named "Rgn_NN" from that
		/// region, and shows the wider region panel in place of the list.
		/// </summary>
		private void SimpleColorListEdit_AddRegionColorRequested()
		{
			if (Subject == null) return;
			if (Subject.InputImage == null) return;
			if (!Subject.InputImage.Allocated) return;

			ICogRegion r;
			if (Subject.UserData.Contains("RegionForCreatingColor"))
			{
				r = (ICogRegion)Subject.UserData["RegionForCreatingColor"];
			}
			else
			{
				CogRectangle rect = new CogRectangle();
				rect.Interactive = true;
				rect.GraphicDOFEnable = CogRectangleDOFConstants.All;
				rect.SelectedSpaceName = "#";
				double w = Subject.InputImage.Width;
				double h = Subject.InputImage.Height;
				// The default rectangle is centered and covers 30% of each side, e.g. center (320,
				// 240) and size 192 x 144 for a 640 x 480 image.
				rect.SetCenterWidthHeight(.5 * w,  .5 * h,  .3 * w,  .3 * h);
				r = rect;
				Subject.UserData.Add("RegionForCreatingColor", r);
			}
			CogSimpleColor sc = new CogSimpleColor(this.Subject.InputImage.ColorSpace);
			sc.Name = this.NewColorName("Rgn_");
			this.ctrlSimpleColorFromRegionEdit.ImageRegion = r;
			this.ctrlSimpleColorFromRegionEdit.Subject = sc;
			this.ctrlSimpleColorFromRegionEdit.Image = this.Subject.InputImage;
			// Uses the no-throw variant, so a region that cannot give a color does not stop the
			// panel from opening.
			this.ctrlSimpleColorFromRegionEdit.InputViaRegionNoThrow();

			// Setting the region editor's subject can raise ctrlRegionForColor_SubjectChanged,
			// which stores the region and updates the current record again.
			this.ctrlRegionForColor.Subject = r;
			
			this.gbColorFromRegion.Visible = true;
			this.ctrlSimpleColorListEdit.Visible = false;
			this.gbSelectedColor.Visible = false;
			this.mAddingColorFromRegion = true;

			// Removing first keeps a single region sub-record even if one is already present.
			this.RemoveRegionFromCurrentRecord();
			this.AddRegionToCurrentRecord();
			base.PushRecordsToDisplays();
			
			((ICogGraphicInteractive)r).Selected = true;
		}

		/// <summary>
		/// Adds a new item copied from the region-derived color, then leaves region mode. Unlike
		/// the point Accept, the flag is cleared only after the record is updated, just before
		/// SetupColorsTab restores the list.
		/// </summary>
		private void btnColorFromRegionAccept_Click(object sender, EventArgs e)
		{
			CogSimpleColor sc = this.ctrlSimpleColorFromRegionEdit.Subject;
			CogSimpleColorItem item = new CogSimpleColorItem(sc.ColorSpace, sc.Plane0, sc.Plane1, sc.Plane2);
			item.Name = sc.Name;
			this.Subject.RunParams.ColorCollection.Add(item);

			this.RemoveRegionFromCurrentRecord();
			base.PushRecordsToDisplays();
			this.mAddingColorFromRegion = false;
			SetupColorsTab();
			base.RunIfElectric(sender);
		}

		/// <summary>
		/// Drops the region pick without changing the collection; the region stays in UserData for
		/// the next pick.
		/// </summary>
		private void btnColorFromRegionCancel_Click(object sender, EventArgs e)
		{
			this.mAddingColorFromRegion = false;
			this.RemoveRegionFromCurrentRecord();
			base.PushRecordsToDisplays();
			SetupColorsTab();
		}

		/// <summary>
		/// called when the selection in the color list changes.  If the subject is not in use,
		/// the selected color is shown in the color editor straight away.
		///
		/// If the subject is in use we cannot change the GUI while we are
		/// in a mouse callback, so the change is queued and applied once the
		/// current mouse action has finished.
		/// </summary>
		void ctrlSimpleColorListEdit_SelectedChanged(object sender, int sel)
		{
			// The usage flag is held while the selection is handled.
			using(mSelectionFlag.StartUsing())
			{
				if(!SubjectInUse)
				{	
					// subject not in use so it is OK to set this straight away
					this.ctrlSimpleColorEdit.Subject = (sel < 0) ? null : this.mRunParams.ColorCollection[sel];
				}
				else
				{
					// While in use, the editor is made read-only at once, and the queued delegate
					// later binds the new color and clears ReadOnly.
					this.ctrlSimpleColorEdit.ReadOnly = true;
					// subject in use so we must delay setting this until the user has finished dragging the mouse
					mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
						new DelegateQueueItem(new SelectionChangeDelegate(this.EnableListGridSelectionAndSimpleColorEditWithNewIndex ), sel));
				}
			}
		}

		// this routine delays setting the new value in the simple color editor.
		void EnableListGridSelectionAndSimpleColorEditWithNewIndex(int index)
		{
			// Reverses the ReadOnly set when the change was queued; a negative index leaves the
			// editor without a subject.
			this.ctrlSimpleColorEdit.ReadOnly = false;
			this.ctrlSimpleColorEdit.Subject = (index < 0) ? null : this.mRunParams.ColorCollection[index];
		}
		
		/// <summary>
		/// used when picking colors from point and from region.
		/// generates a unique identifier for a color.
		/// </summary>
		private string NewColorName(string namePrefix)
		{
			// Tries prefix plus a two-digit counter from 00 upward and keeps the first name that
			// matches no collection entry exactly (case-sensitive); e.g. with "Pnt_00" and
			// "Pnt_01" present, "Pnt_02" is returned. Past 99 the counter shows three digits, as
			// in "Pnt_100".
			if(Subject == null) return null;
			string newName;
			int index = 0;
			int count = Subject.RunParams.ColorCollection.Count;
			bool nameIsUnique;
			do
			{
				nameIsUnique = false;
				newName = namePrefix+index.ToString("00");
				index++;
				for(int i=0; i<count; ++i)
				{
					if(string.Compare(newName, Subject.RunParams.ColorCollection[i].Name) == 0)
					{
						nameIsUnique = true;
						break;
					}
				}
			}
			while(nameIsUnique);

			return newName;
		}

		private void cboMetrics_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Index 0 labels the three weights by RGB planes and index 1 by hue, saturation and
            // intensity; any other index leaves the labels as they are.
            if (cbMetrics.SelectedIndex == 0)    // Weighted Euclidean
            {
                lblPlane0.Text = GetLocalText("RkDistanceWeightsRed");
                lblPlane1.Text = GetLocalText("RkDistanceWeightsGreen");
                lblPlane2.Text = GetLocalText("RkDistanceWeightsBlue");
            }
            else if (cbMetrics.SelectedIndex == 1)   // HSI model
            {
                lblPlane0.Text = GetLocalText("RkDistanceWeightsHue");
                lblPlane1.Text = GetLocalText("RkDistanceWeightsSat");
                lblPlane2.Text = GetLocalText("RkDistanceWeightsInt");
            }
		}

		/// <summary>
		/// Let's extract all the strings out to a resource for translation
		/// </summary>
		private void LocalizeGUI()
		{
			// Each caption and tooltip is looked up by resource key through GetLocalText. The
			// plane labels start with the RGB keys, and cboMetrics_SelectedIndexChanged can switch
			// them later.
			tpgSettings.Text = GetLocalText("RkPageSettings");
			tpRegion.Text = GetLocalText("RkRegion");
            gbRegionMode.Text = GetLocalText("RkRegionMode");
			radBoundingBox.Text = GetLocalText("RkBoundingBox");
            mToolTips.SetToolTip(radBoundingBox, GetLocalText("RkBoundingBoxToolTip"));
			radMasked.Text = GetLocalText("RkMasked");
            mToolTips.SetToolTip(radMasked, GetLocalText("RkMaskedToolTip"));
			tpResult.Text = GetLocalText("RkResult");
			tpRunParams.Text = GetLocalText("RkRunParams");
			gbSort.Text = GetLocalText("RkSort");
			radSortIndex.Text = GetLocalText("RkSortIndex");
            mToolTips.SetToolTip(radSortIndex, GetLocalText("RkSortIndexToolTip"));
            radSortScore.Text = GetLocalText("RkSortScore");
            mToolTips.SetToolTip(radSortScore, GetLocalText("RkSortScoreToolTip"));

            gbWeight.Text = GetLocalText("RkWeight");
			lblPlane0.Text = GetLocalText("RkDistanceWeightsRed");
            mToolTips.SetToolTip(lblPlane0, GetLocalText("RkPlane0ToolTip"));
            mToolTips.SetToolTip(numWeight0, GetLocalText("RkWeight0ToolTip"));
            lblPlane1.Text = GetLocalText("RkDistanceWeightsGreen");
            mToolTips.SetToolTip(lblPlane1, GetLocalText("RkPlane1ToolTip"));
            mToolTips.SetToolTip(numWeight1, GetLocalText("RkWeight1ToolTip"));
			lblPlane2.Text = GetLocalText("RkDistanceWeightsBlue");
            mToolTips.SetToolTip(numWeight2, GetLocalText("RkWeight2ToolTip"));
            mToolTips.SetToolTip(lblPlane2, GetLocalText("RkPlane2ToolTip"));

			lblMetrics.Text = GetLocalText("RklblMetrics");
			mToolTips.SetToolTip(lblMetrics, GetLocalText("RklblMetricsToolTip"));
			mToolTips.SetToolTip(cbMetrics, GetLocalText("RkMetricsToolTip"));

			gbColorFromPoint.Text = GetLocalText("RkColorFromPoint");
			mToolTips.SetToolTip(gbColorFromPoint, GetLocalText("RkColorFromPointToolTip"));
			btnColorFromPointAccept.Text = GetLocalText("RkColorFromPointAccept");
			mToolTips.SetToolTip(btnColorFromPointAccept, GetLocalText("RkColorFromPointAcceptToolTip"));
			btnColorFromPointCancel.Text = GetLocalText("RkColorFromPointCancel");
			mToolTips.SetToolTip(btnColorFromPointCancel, GetLocalText("RkColorFromPointCancelToolTip"));
			
			this.gbColorFromRegion.Text = this.GetLocalText("RkColorFromRegion");
			this.mToolTips.SetToolTip(this.gbColorFromRegion, this.GetLocalText("RkColorFromRegionToolTip"));
			this.btnColorFromRegionAccept.Text = this.GetLocalText("RkColorFromRegionAccept");
			this.mToolTips.SetToolTip(this.btnColorFromRegionAccept, this.GetLocalText("RkColorFromRegionAcceptToolTip"));
			this.btnColorFromRegionCancel.Text = this.GetLocalText("RkColorFromRegionCancel");
			this.mToolTips.SetToolTip(this.btnColorFromRegionCancel, this.GetLocalText("RkColorFromRegionCancelToolTip"));

			chkRegion.Text = GetLocalText("RkShowRegion");
            mToolTips.SetToolTip(chkRegion, GetLocalText("RkShowRegionToolTip"));
			tpGraphics.Text = GetLocalText("RkGraphics");
			gbDiag.Text = GetLocalText("RkDiag");
            mToolTips.SetToolTip(gbDiag, GetLocalText("RkDiagToolTip"));
			radNoImg.Text = GetLocalText("RkNoImg");
            mToolTips.SetToolTip(radNoImg, GetLocalText("RkNoImgToolTip"));
			radCopyImg.Text = GetLocalText("RkCopyImg");
            mToolTips.SetToolTip(radCopyImg, GetLocalText("RkCopyImgToolTip"));
			radNoCopy.Text = GetLocalText("RkNoCopy");
            mToolTips.SetToolTip(radNoCopy, GetLocalText("RkNoCopyToolTip"));
			lblShowInputImage.Text = GetLocalText("RkShowInputImage");
            mToolTips.SetToolTip(lblShowInputImage, GetLocalText("RkShowInputImageToolTip"));

			this.gbSelectedColor.Text = GetLocalText("RkSelectedColor");
			this.mToolTips.SetToolTip(this.gbSelectedColor, GetLocalText("RkSelectedColorToolTip"));

		}

		/// <summary>
		/// Every lookup goes to the color-match controls resource table, the same one OnHelpClick
		/// uses for its help title.
		/// </summary>
		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), sKeyString);
		}

		private void UpdateRunParams()
		{
			// Detaching from the previous run parameters first keeps a single runParams_Changed
			// handler on at most one object.
			if (mRunParams != null)
			{
				mRunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
			}
			// Null when there is no subject or it has no run parameters; callers check mRunParams
			// before binding the list.
			this.mRunParams = (this.Subject == null || this.Subject.RunParams == null) ? null : this.Subject.RunParams;
			if (mRunParams != null)
			{
				mRunParams.Changed += new CogChangedEventHandler(this.runParams_Changed);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The handler is detached from the subject's current run parameters before the base
			// disposes the control.
			if (disposing && Subject != null && Subject.RunParams != null)
			{
				Subject.RunParams.Changed -= new CogChangedEventHandler(this.runParams_Changed);
			}
			base.Dispose(disposing);
		}

		#region Private Member Variables

		/// <summary>
		/// Designer component container, disposed in Dispose.
		/// </summary>
		private IContainer components = null;
		private System.Windows.Forms.TabPage tpRegion;
		private System.Windows.Forms.TabPage tpRunParams;
		private System.Windows.Forms.TabPage tpGraphics;
		private System.Windows.Forms.TabPage tpResult;
		private System.Windows.Forms.ComboBox cbMetrics;
		private System.Windows.Forms.GroupBox gbWeight;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWeight2;
		private System.Windows.Forms.Label lblPlane2;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWeight1;
		private System.Windows.Forms.Label lblPlane1;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWeight0;
		private System.Windows.Forms.Label lblPlane0;
		private System.Windows.Forms.GroupBox gbSort;
		private System.Windows.Forms.RadioButton radSortIndex;
		private System.Windows.Forms.RadioButton radSortScore;
		private System.Windows.Forms.GroupBox gbDiag;
		private System.Windows.Forms.CheckBox chkRegion;
		private System.Windows.Forms.Label lblShowInputImage;
		private System.Windows.Forms.GroupBox gbRegionMode;
		private System.Windows.Forms.RadioButton radBoundingBox;
		private System.Windows.Forms.RadioButton radMasked;
		private Cognex.VisionPro.Implementation.Internal.ColorMatchResultCtrlV2 ctrlMatchedResults;
		private System.Windows.Forms.Label lblMetrics;
		private System.Windows.Forms.GroupBox gbSelectedColor;
		private System.Windows.Forms.GroupBox gbColorFromPoint;
		private System.Windows.Forms.Button btnColorFromPointCancel;
		private System.Windows.Forms.Button btnColorFromPointAccept;
		private Cognex.VisionPro.CogSimpleColorFromPointEditV2 ctrlSimpleColorFromPointEdit;
		private SimpleColorListCtrlV2 ctrlSimpleColorListEdit;
		private System.Windows.Forms.GroupBox gbColorFromRegion;
		private System.Windows.Forms.Button btnColorFromRegionCancel;
		private System.Windows.Forms.Button btnColorFromRegionAccept;
		private Cognex.VisionPro.CogSimpleColorFromRegionEditV2 ctrlSimpleColorFromRegionEdit;
		private Cognex.VisionPro.CogRegionEditV2 ctrlRegionForColor;
		private System.Windows.Forms.RadioButton radNoImg;
		private System.Windows.Forms.RadioButton radCopyImg;
		private System.Windows.Forms.RadioButton radNoCopy;
		private Cognex.VisionPro.CogToolRegionEditV2 ctrlToolRegion;
		private Cognex.VisionPro.CogSimpleColorEditV2 ctrlSimpleColorEdit;

		/// <summary>
		/// Builds the tab pages and panels. Most inputs are bound to the tool by property paths
		/// such as "RunParams.Weight0" and marked electric, which lets them run the tool when
		/// changed. The diagnostics radio buttons set and clear bits of LastRunRecordDiagEnable
		/// through masks. The two picking panels occupy the same area as the selected-color panel
		/// on the Colors tab and are switched by visibility.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogColorMatchEditV2));
            this.tpRegion = new System.Windows.Forms.TabPage();
            this.ctrlToolRegion = new Cognex.VisionPro.CogToolRegionEditV2();
            this.gbRegionMode = new System.Windows.Forms.GroupBox();
            this.radBoundingBox = new System.Windows.Forms.RadioButton();
            this.radMasked = new System.Windows.Forms.RadioButton();
            this.tpRunParams = new System.Windows.Forms.TabPage();
            this.lblMetrics = new System.Windows.Forms.Label();
            this.gbSort = new System.Windows.Forms.GroupBox();
            this.radSortIndex = new System.Windows.Forms.RadioButton();
            this.radSortScore = new System.Windows.Forms.RadioButton();
            this.gbWeight = new System.Windows.Forms.GroupBox();
            this.numWeight2 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblPlane2 = new System.Windows.Forms.Label();
            this.numWeight1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblPlane1 = new System.Windows.Forms.Label();
            this.numWeight0 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblPlane0 = new System.Windows.Forms.Label();
            this.cbMetrics = new System.Windows.Forms.ComboBox();
            this.tpGraphics = new System.Windows.Forms.TabPage();
            this.gbDiag = new System.Windows.Forms.GroupBox();
            this.radNoImg = new System.Windows.Forms.RadioButton();
            this.radCopyImg = new System.Windows.Forms.RadioButton();
            this.radNoCopy = new System.Windows.Forms.RadioButton();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.chkRegion = new System.Windows.Forms.CheckBox();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.ctrlMatchedResults = new Cognex.VisionPro.Implementation.Internal.ColorMatchResultCtrlV2();
            this.gbSelectedColor = new System.Windows.Forms.GroupBox();
            this.ctrlSimpleColorEdit = new Cognex.VisionPro.CogSimpleColorEditV2();
            this.gbColorFromPoint = new System.Windows.Forms.GroupBox();
            this.ctrlSimpleColorFromPointEdit = new Cognex.VisionPro.CogSimpleColorFromPointEditV2();
            this.btnColorFromPointCancel = new System.Windows.Forms.Button();
            this.btnColorFromPointAccept = new System.Windows.Forms.Button();
            this.ctrlSimpleColorListEdit = new Cognex.VisionPro.ColorMatch.SimpleColorListCtrlV2();
            this.gbColorFromRegion = new System.Windows.Forms.GroupBox();
            this.ctrlSimpleColorFromRegionEdit = new Cognex.VisionPro.CogSimpleColorFromRegionEditV2();
            this.btnColorFromRegionCancel = new System.Windows.Forms.Button();
            this.btnColorFromRegionAccept = new System.Windows.Forms.Button();
            this.ctrlRegionForColor = new Cognex.VisionPro.CogRegionEditV2();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.tpRegion.SuspendLayout();
            this.gbRegionMode.SuspendLayout();
            this.tpRunParams.SuspendLayout();
            this.gbSort.SuspendLayout();
            this.gbWeight.SuspendLayout();
            this.tpGraphics.SuspendLayout();
            this.gbDiag.SuspendLayout();
            this.tpResult.SuspendLayout();
            this.gbSelectedColor.SuspendLayout();
            this.gbColorFromPoint.SuspendLayout();
            this.gbColorFromRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 348);
            this.sbrStatus.Size = new System.Drawing.Size(796, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(796, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 549;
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
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(307, 320);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpRegion);
            this.tabControl.Controls.Add(this.tpRunParams);
            this.tabControl.Controls.Add(this.tpGraphics);
            this.tabControl.Controls.Add(this.tpResult);
            this.tabControl.Size = new System.Drawing.Size(489, 320);
            this.tabControl.Controls.SetChildIndex(this.tpResult, 0);
            this.tabControl.Controls.SetChildIndex(this.tpGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpRunParams, 0);
            this.tabControl.Controls.SetChildIndex(this.tpRegion, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.BackColor = System.Drawing.Color.Transparent;
            this.tpgSettings.Controls.Add(this.ctrlSimpleColorListEdit);
            this.tpgSettings.Controls.Add(this.gbSelectedColor);
            this.tpgSettings.Controls.Add(this.gbColorFromPoint);
            this.tpgSettings.Controls.Add(this.gbColorFromRegion);
            this.tpgSettings.Size = new System.Drawing.Size(481, 294);
            this.tpgSettings.Text = "~Colors";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 293);
            // 
            // tpRegion
            // 
            this.tpRegion.Controls.Add(this.ctrlToolRegion);
            this.tpRegion.Controls.Add(this.gbRegionMode);
            this.tpRegion.Location = new System.Drawing.Point(4, 22);
            this.tpRegion.Name = "tpRegion";
            this.tpRegion.Size = new System.Drawing.Size(481, 283);
            this.tpRegion.TabIndex = 1;
            this.tpRegion.Text = "~Region";
            // 
            // ctrlToolRegion
            // 
            this.ctrlToolRegion.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlToolRegion.Location = new System.Drawing.Point(14, 16);
            this.ctrlToolRegion.Name = "ctrlToolRegion";
            this.ctrlToolRegion.Path = "Region";
            this.ctrlToolRegion.Size = new System.Drawing.Size(224, 268);
            this.ctrlToolRegion.TabIndex = 2;
            // 
            // gbRegionMode
            // 
            this.gbRegionMode.Controls.Add(this.radBoundingBox);
            this.gbRegionMode.Controls.Add(this.radMasked);
            this.gbRegionMode.Location = new System.Drawing.Point(264, 18);
            this.gbRegionMode.Name = "gbRegionMode";
            this.gbRegionMode.Size = new System.Drawing.Size(201, 70);
            this.gbRegionMode.TabIndex = 1;
            this.gbRegionMode.TabStop = false;
            this.gbRegionMode.Text = "~RegionMode";
            // 
            // radBoundingBox
            // 
            this.radBoundingBox.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radBoundingBox, true);
            this.radBoundingBox.Location = new System.Drawing.Point(15, 42);
            this.radBoundingBox.Name = "radBoundingBox";
            this.mPropertyProvider.SetPath(this.radBoundingBox, "RunParams.RegionMode");
            this.radBoundingBox.Size = new System.Drawing.Size(98, 17);
            this.radBoundingBox.TabIndex = 1;
            this.radBoundingBox.TabStop = true;
            this.radBoundingBox.Text = "~Bounding Box";
            this.radBoundingBox.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radBoundingBox, Cognex.VisionPro.ColorMatch.CogColorMatchRegionModeConstants.BoundingBox);
            // 
            // radMasked
            // 
            this.radMasked.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radMasked, true);
            this.radMasked.Location = new System.Drawing.Point(15, 19);
            this.radMasked.Name = "radMasked";
            this.mPropertyProvider.SetPath(this.radMasked, "RunParams.RegionMode");
            this.radMasked.Size = new System.Drawing.Size(107, 17);
            this.radMasked.TabIndex = 0;
            this.radMasked.TabStop = true;
            this.radMasked.Text = "~Masked Region";
            this.radMasked.UseVisualStyleBackColor = true;
            // 
            // tpRunParams
            // 
            this.tpRunParams.Controls.Add(this.lblMetrics);
            this.tpRunParams.Controls.Add(this.gbSort);
            this.tpRunParams.Controls.Add(this.gbWeight);
            this.tpRunParams.Controls.Add(this.cbMetrics);
            this.tpRunParams.Location = new System.Drawing.Point(4, 22);
            this.tpRunParams.Name = "tpRunParams";
            this.tpRunParams.Size = new System.Drawing.Size(481, 283);
            this.tpRunParams.TabIndex = 2;
            this.tpRunParams.Text = "~RunParams";
            // 
            // lblMetrics
            // 
            this.lblMetrics.AutoSize = true;
            this.lblMetrics.Location = new System.Drawing.Point(10, 17);
            this.lblMetrics.Name = "lblMetrics";
            this.lblMetrics.Size = new System.Drawing.Size(91, 13);
            this.lblMetrics.TabIndex = 0;
            this.lblMetrics.Text = "~Distance Metric:";
            // 
            // gbSort
            // 
            this.gbSort.Controls.Add(this.radSortIndex);
            this.gbSort.Controls.Add(this.radSortScore);
            this.gbSort.Location = new System.Drawing.Point(198, 85);
            this.gbSort.Name = "gbSort";
            this.gbSort.Size = new System.Drawing.Size(130, 67);
            this.gbSort.TabIndex = 3;
            this.gbSort.TabStop = false;
            this.gbSort.Text = "~Sort Results";
            // 
            // radSortIndex
            // 
            this.radSortIndex.AutoSize = true;
            this.mPropertyProvider.SetBoolMode(this.radSortIndex, true);
            this.mElectricProvider.SetElectric(this.radSortIndex, true);
            this.radSortIndex.Location = new System.Drawing.Point(21, 39);
            this.radSortIndex.Name = "radSortIndex";
            this.mPropertyProvider.SetPath(this.radSortIndex, "RunParams.SortResultSetByScores");
            this.radSortIndex.Size = new System.Drawing.Size(73, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radSortIndex, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.radSortIndex.TabIndex = 1;
            this.radSortIndex.TabStop = true;
            this.radSortIndex.Text = "~By Index";
            this.radSortIndex.UseVisualStyleBackColor = true;
            // 
            // radSortScore
            // 
            this.radSortScore.AutoSize = true;
            this.mPropertyProvider.SetBoolMode(this.radSortScore, true);
            this.mElectricProvider.SetElectric(this.radSortScore, true);
            this.radSortScore.Location = new System.Drawing.Point(21, 19);
            this.radSortScore.Name = "radSortScore";
            this.mPropertyProvider.SetPath(this.radSortScore, "RunParams.SortResultSetByScores");
            this.radSortScore.Size = new System.Drawing.Size(75, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radSortScore, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.radSortScore.TabIndex = 0;
            this.radSortScore.TabStop = true;
            this.radSortScore.Text = "~By Score";
            this.radSortScore.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radSortScore, true);
            // 
            // gbWeight
            // 
            this.gbWeight.Controls.Add(this.numWeight2);
            this.gbWeight.Controls.Add(this.lblPlane2);
            this.gbWeight.Controls.Add(this.numWeight1);
            this.gbWeight.Controls.Add(this.lblPlane1);
            this.gbWeight.Controls.Add(this.numWeight0);
            this.gbWeight.Controls.Add(this.lblPlane0);
            this.gbWeight.Location = new System.Drawing.Point(13, 60);
            this.gbWeight.Name = "gbWeight";
            this.gbWeight.Size = new System.Drawing.Size(157, 92);
            this.gbWeight.TabIndex = 2;
            this.gbWeight.TabStop = false;
            this.gbWeight.Text = "~Distance Weights";
            // 
            // numWeight2
            // 
            this.mElectricProvider.SetElectric(this.numWeight2, true);
            this.numWeight2.Increment = 0.1;
            this.numWeight2.Location = new System.Drawing.Point(101, 63);
            this.numWeight2.Maximum = 1.0;
            this.numWeight2.Minimum = 0.0;
            this.numWeight2.Name = "numWeight2";
            this.mPropertyProvider.SetPath(this.numWeight2, "RunParams.Weight2");
            this.numWeight2.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWeight2, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.numWeight2.TabIndex = 5;
            // 
            // lblPlane2
            // 
            this.lblPlane2.AutoSize = true;
            this.lblPlane2.Location = new System.Drawing.Point(15, 65);
            this.lblPlane2.Name = "lblPlane2";
            this.lblPlane2.Size = new System.Drawing.Size(38, 13);
            this.lblPlane2.TabIndex = 4;
            this.lblPlane2.Text = "~Blue:";
            // 
            // numWeight1
            // 
            this.mElectricProvider.SetElectric(this.numWeight1, true);
            this.numWeight1.Increment = 0.1;
            this.numWeight1.Location = new System.Drawing.Point(101, 40);
            this.numWeight1.Maximum = 1.0;
            this.numWeight1.Minimum = 0.0;
            this.numWeight1.Name = "numWeight1";
            this.mPropertyProvider.SetPath(this.numWeight1, "RunParams.Weight1");
            this.numWeight1.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWeight1, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.numWeight1.TabIndex = 3;
            // 
            // lblPlane1
            // 
            this.lblPlane1.AutoSize = true;
            this.lblPlane1.Location = new System.Drawing.Point(15, 42);
            this.lblPlane1.Name = "lblPlane1";
            this.lblPlane1.Size = new System.Drawing.Size(46, 13);
            this.lblPlane1.TabIndex = 2;
            this.lblPlane1.Text = "~Green:";
            // 
            // numWeight0
            // 
            this.mElectricProvider.SetElectric(this.numWeight0, true);
            this.numWeight0.Increment = 0.1;
            this.numWeight0.Location = new System.Drawing.Point(101, 17);
            this.numWeight0.Maximum = 1.0;
            this.numWeight0.Minimum = 0.0;
            this.numWeight0.Name = "numWeight0";
            this.mPropertyProvider.SetPath(this.numWeight0, "RunParams.Weight0");
            this.numWeight0.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numWeight0, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.numWeight0.TabIndex = 1;
            // 
            // lblPlane0
            // 
            this.lblPlane0.AutoSize = true;
            this.lblPlane0.Location = new System.Drawing.Point(15, 19);
            this.lblPlane0.Name = "lblPlane0";
            this.lblPlane0.Size = new System.Drawing.Size(37, 13);
            this.lblPlane0.TabIndex = 0;
            this.lblPlane0.Text = "~Red:";
            // 
            // cbMetrics
            // 
            this.cbMetrics.FormattingEnabled = true;
            this.cbMetrics.Items.AddRange(new object[] { "Weighted Euclidean" });
            this.mElectricProvider.SetElectric(this.cbMetrics, true);
            this.cbMetrics.Location = new System.Drawing.Point(13, 33);
            this.cbMetrics.MaxDropDownItems = 2;
            this.cbMetrics.Name = "cbMetrics";
            this.mPropertyProvider.SetPath(this.cbMetrics, "RunParams.MatchScoreMetricType");
            this.cbMetrics.Size = new System.Drawing.Size(315, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cbMetrics, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.cbMetrics.TabIndex = 1;
            this.cbMetrics.SelectedIndexChanged += new System.EventHandler(this.cboMetrics_SelectedIndexChanged);
            // 
            // tpGraphics
            // 
            this.tpGraphics.Controls.Add(this.gbDiag);
            this.tpGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpGraphics.Name = "tpGraphics";
            this.tpGraphics.Size = new System.Drawing.Size(481, 283);
            this.tpGraphics.TabIndex = 3;
            this.tpGraphics.Text = "~Graphics";
            // 
            // gbDiag
            // 
            this.gbDiag.Controls.Add(this.radNoImg);
            this.gbDiag.Controls.Add(this.radCopyImg);
            this.gbDiag.Controls.Add(this.radNoCopy);
            this.gbDiag.Controls.Add(this.lblShowInputImage);
            this.gbDiag.Controls.Add(this.chkRegion);
            this.gbDiag.Location = new System.Drawing.Point(13, 13);
            this.gbDiag.Name = "gbDiag";
            this.gbDiag.Size = new System.Drawing.Size(454, 88);
            this.gbDiag.TabIndex = 6;
            this.gbDiag.TabStop = false;
            this.gbDiag.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // radNoImg
            // 
            this.radNoImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoImg, Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.InputImageByCopy | Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.InputImageByReference);
            this.mElectricProvider.SetElectric(this.radNoImg, true);
            this.radNoImg.Location = new System.Drawing.Point(371, 24);
            this.radNoImg.Name = "radNoImg";
            this.mPropertyProvider.SetPath(this.radNoImg, "LastRunRecordDiagEnable");
            this.radNoImg.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoImg, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.radNoImg.TabIndex = 3;
            this.radNoImg.TabStop = true;
            this.radNoImg.Text = "~None";
            this.radNoImg.UseVisualStyleBackColor = true;
            // 
            // radCopyImg
            // 
            this.radCopyImg.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radCopyImg, Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.InputImageByReference);
            this.mPropertyProvider.SetBitsToSetMask(this.radCopyImg, Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.InputImageByCopy);
            this.mElectricProvider.SetElectric(this.radCopyImg, true);
            this.radCopyImg.Location = new System.Drawing.Point(272, 24);
            this.radCopyImg.Name = "radCopyImg";
            this.mPropertyProvider.SetPath(this.radCopyImg, "LastRunRecordDiagEnable");
            this.radCopyImg.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radCopyImg, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.radCopyImg.TabIndex = 2;
            this.radCopyImg.TabStop = true;
            this.radCopyImg.Text = "~With Copy";
            this.radCopyImg.UseVisualStyleBackColor = true;
            // 
            // radNoCopy
            // 
            this.radNoCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radNoCopy, Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.InputImageByCopy);
            this.mPropertyProvider.SetBitsToSetMask(this.radNoCopy, Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.InputImageByReference);
            this.mElectricProvider.SetElectric(this.radNoCopy, true);
            this.radNoCopy.Location = new System.Drawing.Point(166, 24);
            this.radNoCopy.Name = "radNoCopy";
            this.mPropertyProvider.SetPath(this.radNoCopy, "LastRunRecordDiagEnable");
            this.radNoCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radNoCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.radNoCopy.TabIndex = 1;
            this.radNoCopy.TabStop = true;
            this.radNoCopy.Text = "~Without Copy";
            this.radNoCopy.UseVisualStyleBackColor = true;
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(57, 26);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(100, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "~Show Input Image";
            // 
            // chkRegion
            // 
            this.chkRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRegion, true);
            this.chkRegion.Location = new System.Drawing.Point(31, 50);
            this.mPropertyProvider.SetMask(this.chkRegion, ((long)(Cognex.VisionPro.ColorMatch.CogColorMatchLastRunRecordDiagConstants.Region)));
            this.mPropertyProvider.SetMaskEnabled(this.chkRegion, true);
            this.chkRegion.Name = "chkRegion";
            this.mPropertyProvider.SetPath(this.chkRegion, "LastRunRecordDiagEnable");
            this.chkRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.PropagateInUseToOwner);
            this.chkRegion.TabIndex = 4;
            this.chkRegion.Text = "~Show Region";
            this.chkRegion.UseVisualStyleBackColor = true;
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.ctrlMatchedResults);
            this.tpResult.Location = new System.Drawing.Point(4, 22);
            this.tpResult.Name = "tpResult";
            this.tpResult.Size = new System.Drawing.Size(481, 283);
            this.tpResult.TabIndex = 4;
            this.tpResult.Text = "~Result";
            // 
            // ctrlMatchedResults
            // 
            this.ctrlMatchedResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlMatchedResults.Location = new System.Drawing.Point(0, 0);
            this.ctrlMatchedResults.Name = "ctrlMatchedResults";
            this.ctrlMatchedResults.ShowToolTips = false;
            this.ctrlMatchedResults.Size = new System.Drawing.Size(481, 283);
            this.ctrlMatchedResults.Subject = null;
            this.ctrlMatchedResults.TabIndex = 0;
            // 
            // gbSelectedColor
            // 
            this.gbSelectedColor.Controls.Add(this.ctrlSimpleColorEdit);
            this.gbSelectedColor.Location = new System.Drawing.Point(280, 0);
            this.gbSelectedColor.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.Name = "gbSelectedColor";
            this.gbSelectedColor.Size = new System.Drawing.Size(196, 288);
            this.gbSelectedColor.TabIndex = 1;
            this.gbSelectedColor.TabStop = false;
            this.gbSelectedColor.Text = "~Currently Selected Color";
            // 
            // ctrlSimpleColorEdit
            // 
            this.ctrlSimpleColorEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorEdit.Location = new System.Drawing.Point(13, 44);
            this.ctrlSimpleColorEdit.Name = "ctrlSimpleColorEdit";
            this.ctrlSimpleColorEdit.ReadOnly = false;
            this.ctrlSimpleColorEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorEdit.TabIndex = 0;
            // 
            // gbColorFromPoint
            // 
            this.gbColorFromPoint.Controls.Add(this.ctrlSimpleColorFromPointEdit);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointCancel);
            this.gbColorFromPoint.Controls.Add(this.btnColorFromPointAccept);
            this.gbColorFromPoint.Location = new System.Drawing.Point(280, 0);
            this.gbColorFromPoint.MinimumSize = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.Name = "gbColorFromPoint";
            this.gbColorFromPoint.Size = new System.Drawing.Size(196, 288);
            this.gbColorFromPoint.TabIndex = 1;
            this.gbColorFromPoint.TabStop = false;
            this.gbColorFromPoint.Text = "~Color From Point";
            // 
            // ctrlSimpleColorFromPointEdit
            // 
            this.ctrlSimpleColorFromPointEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorFromPointEdit.Image = null;
            this.ctrlSimpleColorFromPointEdit.Location = new System.Drawing.Point(13, 44);
            this.ctrlSimpleColorFromPointEdit.Name = "ctrlSimpleColorFromPointEdit";
            this.ctrlSimpleColorFromPointEdit.PointMarker = null;
            this.ctrlSimpleColorFromPointEdit.ReadOnly = false;
            this.ctrlSimpleColorFromPointEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorFromPointEdit.TabIndex = 2;
            // 
            // btnColorFromPointCancel
            // 
            this.btnColorFromPointCancel.Location = new System.Drawing.Point(110, 230);
            this.btnColorFromPointCancel.Name = "btnColorFromPointCancel";
            this.btnColorFromPointCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointCancel.TabIndex = 1;
            this.btnColorFromPointCancel.Text = "~Cancel";
            this.btnColorFromPointCancel.UseVisualStyleBackColor = true;
            this.btnColorFromPointCancel.Click += new System.EventHandler(this.btnColorFromPointCancel_Click);
            // 
            // btnColorFromPointAccept
            // 
            this.mElectricProvider.SetElectric(this.btnColorFromPointAccept, true);
            this.btnColorFromPointAccept.Location = new System.Drawing.Point(22, 230);
            this.btnColorFromPointAccept.Name = "btnColorFromPointAccept";
            this.btnColorFromPointAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromPointAccept.TabIndex = 0;
            this.btnColorFromPointAccept.Text = "~Accept";
            this.btnColorFromPointAccept.UseVisualStyleBackColor = true;
            this.btnColorFromPointAccept.Click += new System.EventHandler(this.btnColorFromPointAccept_Click);
            // 
            // ctrlSimpleColorListEdit
            // 
            this.ctrlSimpleColorListEdit.Location = new System.Drawing.Point(3, 0);
            this.ctrlSimpleColorListEdit.Name = "ctrlSimpleColorListEdit";
            this.ctrlSimpleColorListEdit.ReadOnly = false;
            this.ctrlSimpleColorListEdit.SelectedIndex = -1;
            this.ctrlSimpleColorListEdit.Size = new System.Drawing.Size(273, 289);
            this.ctrlSimpleColorListEdit.Subject = null;
            this.ctrlSimpleColorListEdit.TabIndex = 0;
            this.ctrlSimpleColorListEdit.AddRegionColorRequested += new Cognex.VisionPro.ColorMatch.SimpleColorListCtrlV2.AddRegionColorDelegate(this.SimpleColorListEdit_AddRegionColorRequested);
            this.ctrlSimpleColorListEdit.AddPickColorRequested += new Cognex.VisionPro.ColorMatch.SimpleColorListCtrlV2.AddPickColorDelegate(this.SimpleColorListEdit_AddPickColorRequested);
            // 
            // gbColorFromRegion
            // 
            this.gbColorFromRegion.Controls.Add(this.ctrlSimpleColorFromRegionEdit);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionCancel);
            this.gbColorFromRegion.Controls.Add(this.btnColorFromRegionAccept);
            this.gbColorFromRegion.Controls.Add(this.ctrlRegionForColor);
            this.gbColorFromRegion.Location = new System.Drawing.Point(7, 3);
            this.gbColorFromRegion.MinimumSize = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.Name = "gbColorFromRegion";
            this.gbColorFromRegion.Size = new System.Drawing.Size(472, 288);
            this.gbColorFromRegion.TabIndex = 5;
            this.gbColorFromRegion.TabStop = false;
            this.gbColorFromRegion.Text = "~Color From Region";
            // 
            // ctrlSimpleColorFromRegionEdit
            // 
            this.ctrlSimpleColorFromRegionEdit.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorFromRegionEdit.Image = null;
            this.ctrlSimpleColorFromRegionEdit.ImageRegion = null;
            this.ctrlSimpleColorFromRegionEdit.Location = new System.Drawing.Point(278, 44);
            this.ctrlSimpleColorFromRegionEdit.Name = "ctrlSimpleColorFromRegionEdit";
            this.ctrlSimpleColorFromRegionEdit.ReadOnly = false;
            this.ctrlSimpleColorFromRegionEdit.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorFromRegionEdit.TabIndex = 1;
            // 
            // btnColorFromRegionCancel
            // 
            this.btnColorFromRegionCancel.Location = new System.Drawing.Point(375, 230);
            this.btnColorFromRegionCancel.Name = "btnColorFromRegionCancel";
            this.btnColorFromRegionCancel.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionCancel.TabIndex = 2;
            this.btnColorFromRegionCancel.Text = "~Cancel";
            this.btnColorFromRegionCancel.UseVisualStyleBackColor = true;
            this.btnColorFromRegionCancel.Click += new System.EventHandler(this.btnColorFromRegionCancel_Click);
            // 
            // btnColorFromRegionAccept
            // 
            this.mElectricProvider.SetElectric(this.btnColorFromRegionAccept, true);
            this.btnColorFromRegionAccept.Location = new System.Drawing.Point(290, 230);
            this.btnColorFromRegionAccept.Name = "btnColorFromRegionAccept";
            this.btnColorFromRegionAccept.Size = new System.Drawing.Size(64, 25);
            this.btnColorFromRegionAccept.TabIndex = 1;
            this.btnColorFromRegionAccept.Text = "~Accept";
            this.btnColorFromRegionAccept.UseVisualStyleBackColor = true;
            this.btnColorFromRegionAccept.Click += new System.EventHandler(this.btnColorFromRegionAccept_Click);
            // 
            // ctrlRegionForColor
            // 
            this.ctrlRegionForColor.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlRegionForColor.Location = new System.Drawing.Point(14, 15);
            this.ctrlRegionForColor.MaximumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.MinimumSize = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.Name = "ctrlRegionForColor";
            this.ctrlRegionForColor.Size = new System.Drawing.Size(224, 268);
            this.ctrlRegionForColor.TabIndex = 0;
            this.ctrlRegionForColor.SubjectChanged += new System.EventHandler(this.ctrlRegionForColor_SubjectChanged);
            // 
            // CogColorMatchEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MinimumSize = new System.Drawing.Size(490, 356);
            this.Name = "CogColorMatchEditV2";
            this.Size = new System.Drawing.Size(796, 365);
            this.SubjectChanging += new System.EventHandler(this.Subject_Changing);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpRegion.ResumeLayout(false);
            this.gbRegionMode.ResumeLayout(false);
            this.gbRegionMode.PerformLayout();
            this.tpRunParams.ResumeLayout(false);
            this.tpRunParams.PerformLayout();
            this.gbSort.ResumeLayout(false);
            this.gbSort.PerformLayout();
            this.gbWeight.ResumeLayout(false);
            this.gbWeight.PerformLayout();
            this.tpGraphics.ResumeLayout(false);
            this.gbDiag.ResumeLayout(false);
            this.gbDiag.PerformLayout();
            this.tpResult.ResumeLayout(false);
            this.gbSelectedColor.ResumeLayout(false);
            this.gbColorFromPoint.ResumeLayout(false);
            this.gbColorFromRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region Helper Class
		/// <summary>
		/// Inverts a bool in both directions for radSortIndex, which is bound to
		/// SortResultSetByScores; e.g. true for the property shows By Index unchecked, and checking
		/// By Index writes false.
		/// </summary>
		class CogInvertBoolConverter : ICogControlValueConverter
		{
			/// <summary>
			/// Property value to control value; the raw value must be a bool or the cast throws.
			/// </summary>
			public object Convert(object rawValue)
			{
				return !((bool)rawValue);
			}

			/// <summary>
			/// Control value to property value; inverting again undoes Convert.
			/// </summary>
			public object ConvertBack(object cookedValue)
			{
				return !((bool)cookedValue);
			}
		}
		#endregion
	}
	#endregion
}
