/*
 * Backs the editing control for an OCV tool. When a tool is attached, its pattern and run
 * parameters are coerced into one paragraph holding one line, and default record flags are set.
 * The control then subscribes to change events on six objects: the pattern, its first paragraph's
 * font render parameters, the run parameters, and the image, start-pose and key search parameters
 * under them. Every change event is first re-posted to the UI thread, then rebinds whichever
 * cached object was replaced and refills only the affected tabs. Helpers convert between pixel
 * counts and pose-relative stroke widths and character spacings, and keep exactly one text graphic
 * on the input-image display.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Cognex.VisionPro.OCVMax.Controls.Resources;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.OCVMax
{
    public partial class CogOCVMaxEdit : CogToolEditControlBase
	{
		/// <summary>
		/// Setter moves the CheckedChanged subscription from the old radio button to the new one,
		/// so only the currently assigned control drives xyOverlapSetIndividually_CheckedChanged.
		/// </summary>
		internal virtual RadioButton xyOverlapSetIndividuallyRadioButton
		{
			get
			{
				return _xyOverlapSetIndividuallyRadioButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// A delegate built from the same method compares equal to the one added earlier,
				// so the -= below really detaches the previous subscription.
				EventHandler handler = xyOverlapSetIndividually_CheckedChanged;

				if (_xyOverlapSetIndividuallyRadioButton != null)
				{
					_xyOverlapSetIndividuallyRadioButton.CheckedChanged -= handler;
				}

				_xyOverlapSetIndividuallyRadioButton = value;

				if (_xyOverlapSetIndividuallyRadioButton != null)
				{
					_xyOverlapSetIndividuallyRadioButton.CheckedChanged += handler;
				}
			}
		}

		internal virtual Panel contrastThresholdPanel
		{
			get
			{
				return _contrastThresholdPanel;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_contrastThresholdPanel = value;
			}
		}

		/// <summary>
		/// Looks up a localized string by key in the control's resource key table; used for message
		/// box and help menu text.
		/// </summary>
		private string GetLocalText(string keyString)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.OCVMax.Controls.Resources.CogResourceKeys), keyString);
		}

		/// <summary>
		/// Example: pi radians gives 180 degrees.
		/// </summary>
		private double RadToDeg(double dRad)
		{
			double functionReturnValue;
			functionReturnValue = dRad * 180 / Math.PI;
			return functionReturnValue;
		}

		private double DegToRad(double dDeg)
		{
			double functionReturnValue;
			functionReturnValue = dDeg * Math.PI / 180;
			return functionReturnValue;
		}

		/// <summary>
		/// MapArea(1) is the area one unit square covers after the pose, so its square root is a
		/// mean linear scale; the sign is dropped first so mirrored poses still work. Example: area
		/// 4 gives scale 2, and a stroke width of 3 gives ceil(0.5*2*3) = 3 pixels.
		/// </summary>
		private int PixelsFromStrokeWidth(double dStrokeWidth, CogTransform2DLinear aPose)
		{
			int functionReturnValue;
			double Area;

			Area = Math.Sqrt(Math.Abs(aPose.MapArea(1)));
			functionReturnValue = Convert.ToInt32(Math.Ceiling(0.5 * Area * dStrokeWidth));
			return functionReturnValue;
		}

		/// <summary>
		/// Inverse of PixelsFromStrokeWidth without the rounding: with scale 2, 3 pixels give
		/// 3/(0.5*2) = 3.0. A round trip is not exact, because 2.5 becomes 3 pixels and then 3.0.
		/// </summary>
		private double StrokeWidthFromPixels(int iPixels, CogTransform2DLinear aPose)
		{
			double functionReturnValue;

			double Area;

			Area = Math.Sqrt(Math.Abs(aPose.MapArea(1)));
			functionReturnValue = iPixels / (0.5 * Area);
			return functionReturnValue;
		}

		/// <summary>
		/// Uses only the X scaling of the pose and rounds up. Example: spacing 1.3 at ScalingX 2
		/// gives ceil(2.6) = 3 pixels; CharacterSpacingFromPixels turns that back into 1.5.
		/// </summary>
		private int PixelsFromCharacterSpacing(double dCharSpacing, CogTransform2DLinear aPose)
		{
			int functionReturnValue;
			functionReturnValue = Convert.ToInt32(Math.Ceiling(dCharSpacing * aPose.ScalingX));
			return functionReturnValue;
		}

		private double CharacterSpacingFromPixels(int iPixels, CogTransform2DLinear aPose)
		{
			double functionReturnValue;
			functionReturnValue = iPixels / aPose.ScalingX;
			return functionReturnValue;
		}

		/// <summary>
		/// True only for line feed (10) or carriage return (13), so either Enter encoding is
		/// treated as a newline.
		/// </summary>
		private bool KeyPressIsNewline(KeyPressEventArgs e)
		{
			bool functionReturnValue;
			char LineFeed;
			char CarriageReturn;

			LineFeed = Convert.ToChar(10);
			CarriageReturn = Convert.ToChar(13);

			functionReturnValue = LineFeed == e.KeyChar || CarriageReturn == e.KeyChar;
			return functionReturnValue;
		}

		/// <summary>
		/// Letters, digits, punctuation and symbols count as renderable; whitespace and control
		/// characters such as a space or a tab return false.
		/// </summary>
		private bool IsRenderableUnicode(char aC)
		{
			bool functionReturnValue;
			if (char.IsLetterOrDigit(aC))
			{
				functionReturnValue = true;
			}
			else if (char.IsPunctuation(aC))
			{
				functionReturnValue = true;
			}
			else if (char.IsSymbol(aC))
			{
				functionReturnValue = true;
			}
			else
			{
				functionReturnValue = false;
			}
			return functionReturnValue;
		}

		// This function sets the pattern and correct parameters so that the
		// set pattern string can be rendered.  Note that not all of the text
		// in the pattern string might be renderable.  Has the side effect of
		// changing the pattern/parameters passed in via ByRef
		private bool PreparePatternStructure(ref CogOCVMaxPattern ThePattern)
		{
			bool functionReturnValue;
			if (ThePattern == null)
			{
				functionReturnValue = false;
			}
			else if (ThePattern.GetParagraphCount() > 1)
			{
				// Only one of paragraphs supported
				functionReturnValue = false;
			}
			else
			{
				if (ThePattern.GetParagraphCount() < 1)
				{
					ThePattern.AddText("");
				}

				if (ThePattern.GetLineCount(0) > 1)
				{
					// Only one line of text allowed
					functionReturnValue = false;
				}
				else
				{
					if (ThePattern.GetLineCount(0) < 1)
					{
						ThePattern.AddText("", ThePattern.CreateLineIterator(0, 0));
					}

					// Setting this will allow us to get the render char/paragraph/line/pattern counts correct
					ThePattern.DOFEnable =
						CogOCVMaxDOFConstants.Scaling
						| CogOCVMaxDOFConstants.Skew
						| CogOCVMaxDOFConstants.RotationPivot
						| CogOCVMaxDOFConstants.RotationAngle
						| CogOCVMaxDOFConstants.Translation;

					functionReturnValue = true;
				}
			}
			return functionReturnValue;
		}

		// Does all the parameters required to do a reasonable default
		// search.  Note that this must be called after the pattern string is
		// already set.  Has the side effect of changing the pattern/parameters
		// passed in via pass-by-reference...
		private bool PrepareRunParamsStructure(ref CogOCVMaxRunParams TheRunParams, ref CogOCVMaxPattern ThePattern)
		{
			bool functionReturnValue;
			bool Go;

			// Refuses unless the pattern already has exactly one paragraph with exactly one line,
			// which is why PreparePatternStructure must run first.
			if (TheRunParams == null)
			{
				functionReturnValue = false;
			}
			else if (ThePattern == null)
			{
				functionReturnValue = false;
			}
			else if (!(ThePattern.GetParagraphCount() == 1))
			{
				functionReturnValue = false;
			}
			else if (!(ThePattern.GetLineCount(0) == 1))
			{
				functionReturnValue = false;
			}
			else
			{
				// Go becomes true only when the run parameters have no paragraph, or no line in
				// paragraph 0; an existing single-line arrangement is left untouched and still
				// counts as success.
				Go = false;

				if (TheRunParams.GetParagraphCount() > 1)
				{
					functionReturnValue = false;
				}
				else
				{
					if (TheRunParams.GetParagraphCount() < 1)
					{
						Go = true;
					}
					else if (TheRunParams.GetLineCount(0) > 1)
					{
						functionReturnValue = false;
						return functionReturnValue;
					}
					else if (TheRunParams.GetLineCount(0) < 1)
					{
						Go = true;
					}

					// The CharSpacing bit is added to whatever pose computations are already
					// enabled, but the result is written back only on the Go path.
					CogOCVMaxComputePosesConstants ComputeConstants =
						TheRunParams.ComputePoses;

					ComputeConstants =
						ComputeConstants
						// Note that font was already set when we
						// set the pattern string
						| CogOCVMaxComputePosesConstants.CharSpacing;

					if (Go)
					{
						try
						{
							TheRunParams.ComputePoses =
								ComputeConstants;

							// Builds the run parameter arrangement to match the pattern; a failure
							// here shows an error box and returns false instead of throwing.
							TheRunParams.SetArrangementFromPattern(ThePattern);
						}
						catch (Exception pEx)
						{
							ProjectData.SetProjectError(pEx);
							MessageBox.Show(GetLocalText("RkErrorSettingRunParamsArg"), GetLocalText("RkSetupFailure"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							functionReturnValue = false;
							ProjectData.ClearProjectError();
							return functionReturnValue;
						}
					}

					functionReturnValue = true;
				}
			}
			return functionReturnValue;
		}

		private bool PrepareToolStructure(ref CogOCVMaxTool TheTool)
		{
			bool functionReturnValue;
			bool Success;

			if (TheTool == null)
			{
				functionReturnValue = false;
			}
			else
			{
				// A missing pattern is replaced with a new empty one, which
				// PreparePatternStructure then pads to one paragraph and one line.
				if (TheTool.Pattern == null)
				{
					TheTool.Pattern = new CogOCVMaxPattern();
				}

				// Properties cannot be passed by ref, so each value is copied to a local,
				// prepared, and assigned back to the tool.
				CogOCVMaxPattern patternValue = TheTool.Pattern;
				Success = PreparePatternStructure(ref patternValue);
				TheTool.Pattern = patternValue;

				if (Success == false)
				{
					functionReturnValue = false;
				}
				else
				{
					CogOCVMaxRunParams runParamsValue = TheTool.RunParams;
					CogOCVMaxPattern runPatternValue = TheTool.Pattern;
					Success = PrepareRunParamsStructure(ref runParamsValue, ref runPatternValue);
					TheTool.Pattern = runPatternValue;
					TheTool.RunParams = runParamsValue;

					if (Success == false)
					{
						functionReturnValue = false;
					}
					else
					{
						// Reached only after both structures are prepared; replaces any record
						// flags the tool already had with these defaults.
						TheTool.LastRunRecordEnable = CogOCVMaxLastRunRecordConstants.BlobImage | CogOCVMaxLastRunRecordConstants.BlobImageThresholded | CogOCVMaxLastRunRecordConstants.ConfusionMatrix;
						TheTool.LastRunRecordDiagEnable = CogOCVMaxLastRunRecordDiagConstants.DPM | CogOCVMaxLastRunRecordDiagConstants.OCVMaxShape;

						functionReturnValue = true;
					}
				}
			}
			return functionReturnValue;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogOCVMaxTool Subject
		{
			get
			{
                // Hides the base Subject with a typed view of the same object, which is kept out
                // of designer serialization.
                return (CogOCVMaxTool)base.GetSubject();
			}
			set
			{
				base.SetSubject(value);
			}
		}

		// called when the Reset button on the control has been clicked
		protected override void OnResetClick()
		{
			// cause the next PatternTabFill() to grab a new text graphic.
			mTextGraphic = null;

			base.OnResetClick();
		}

		protected override void OnHelpClick()
		{
			// Opens the help menu anchored at the bottom-left corner of the help toolbar button.
			CogBrowsigator.ShowMenuHelper(this, ref mBrowsigator, new System.Drawing.Point(tbbHelp.Rectangle.Left, tbbHelp.Rectangle.Bottom), "CogOCVMaxEdit", GetLocalText("RkBrowsigatorCogOCVMaxEdit"), "ControlReference.chm", "CognexOCVMax.OCVmax.html");
		}

		protected override void OnSubjectChanged(EventArgs e)
		{
			// On another thread the call is re-posted to the UI thread, and this thread polls in
			// 300 ms waits until it finishes. EndInvoke then passes any exception from the
			// marshalled call back to the caller.
			if (InvokeRequired)
			{
				var argsArray = new object[] { e };
				IAsyncResult AsyncResult = BeginInvoke(new OnSubjectChangedDelegate(OnSubjectChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			if (Subject != null)
			{
				CogOCVMaxTool tool = Subject;
				// Preparation may add a pattern, lines and record flags to the tool before any of
				// its objects are bound below.
				bool Success = PrepareToolStructure(ref tool);
				Subject = tool;

				// On failure the subject is cleared and this pass stops, so none of the tabs are
				// refilled or enabled here.
				if (Success == false)
				{
					// The user should have been notified to any errors in the tool preparation
					SetSubject(null);
					return;
				}
			}

			// Detaches from the previous tool's objects before the base class switches subjects,
			// so old objects cannot call back into this control.
			if (this.mCurrentFontRenderParams != null)
			{
				this.mCurrentFontRenderParams.Changed -= OnFontRenderParamsChanged;
				this.mCurrentFontRenderParams = null;
			}

			if (this.mCurrentPattern != null)
			{
				this.mCurrentPattern.Changed -= OnPatternChanged;
				this.mCurrentPattern = null;
			}

			if (this.mCurrentStartPoseSearchParams != null)
			{
				this.mCurrentStartPoseSearchParams.Changed -= OnStartPoseSearchParamsChanged;
				this.mCurrentStartPoseSearchParams = null;
			}

			if (this.mCurrentImageSearchParams != null)
			{
				this.mCurrentImageSearchParams.Changed -= OnImageSearchParamsChanged;
				this.mCurrentImageSearchParams = null;
			}

			if (this.mCurrentKeySearchParams != null)
			{
				this.mCurrentKeySearchParams.Changed -= OnKeySearchParamsChanged;
				this.mCurrentKeySearchParams = null;
			}

			if (this.mCurrentRunParams != null)
			{
				this.mCurrentRunParams.Changed -= OnRunParamsChanged;
				this.mCurrentRunParams = null;
			}

			// The tabs are filled before the new subscriptions below are added, so any change
			// raised during filling is not handled by this control.
			base.OnSubjectChanged(e);

			FontTabFill();

			TextGraphicsFill();
			TextTabFill();

			WildcardsTabFill();

			ImageParamsTabFill();
			CharacterParamsTabFill();
			AdvancedParamsTabFill();
			AdvancedParamsTabInitialSelection();

			ResultsTabFill();

			if (Subject == null)
			{
				tabPageSettings.Enabled = false;

				textTabPage.Enabled = false;
				wildcardsTabPage.Enabled = false;
				imageParamsTabPage.Enabled = false;

				using (ControlUpdate())
				{
					confusionDataGrid.Refresh();
				}

				characterParamsTabPage.Enabled = false;
				advancedParamsTabPage.Enabled = false;
				resultsTabPage.Enabled = false;
			}
			else
			{
				tabPageSettings.Enabled = true;

				textTabPage.Enabled = true;
				wildcardsTabPage.Enabled = true;
				imageParamsTabPage.Enabled = true;
				characterParamsTabPage.Enabled = true;
				advancedParamsTabPage.Enabled = true;
				resultsTabPage.Enabled = true;

				// Only paragraph 0's font render parameters are watched, matching the
				// one-paragraph structure enforced above.
				this.mCurrentPattern = Subject.Pattern;
				this.mCurrentPattern.Changed += OnPatternChanged;
				this.mCurrentFontRenderParams = Subject.Pattern.CreateParagraphIterator(0).FontRenderParams;
				this.mCurrentFontRenderParams.Changed += OnFontRenderParamsChanged;

				this.mCurrentRunParams = Subject.RunParams;
				this.mCurrentRunParams.Changed += OnRunParamsChanged;

				this.mCurrentImageSearchParams = Subject.RunParams.ImageSearchParams;
				this.mCurrentImageSearchParams.Changed += OnImageSearchParamsChanged;

				this.mCurrentStartPoseSearchParams = Subject.RunParams.StartPoseSearchParams;
				this.mCurrentStartPoseSearchParams.Changed += OnStartPoseSearchParamsChanged;

				this.mCurrentKeySearchParams = Subject.RunParams.KeySearchParams;
				this.mCurrentKeySearchParams.Changed += OnKeySearchParamsChanged;
			}
		}

		// Removes all displayed text graphic
		private void RemoveDisplayedTextGraphics()
		{
			int GraphicIndex;
			bool KeepLooking;

			// remove all currently displayed text graphics from the interactive graphic collection
			KeepLooking = true;

			// Each pass removes the front-most item tagged "TextGraphic" until FindItem returns a
			// negative index, so duplicates are removed as well.
			while (KeepLooking)
			{
				GraphicIndex = cogToolDisplay1.Display.InteractiveGraphics.FindItem("TextGraphic", CogDisplayZOrderConstants.Front);
				if (GraphicIndex < 0)
				{
					KeepLooking = false;
				}
				else
				{
					cogToolDisplay1.Display.InteractiveGraphics.Remove(GraphicIndex);
				}
			}
		}

		private void OnToolDisplayRecordChange(object sender, EventArgs e)
		{
			if (mTextGraphic != null && Subject != null && Subject.InputImage != null)
			{
				// Only the InputImage record shows the text graphics.
				if (string.Compare(cogToolDisplay1.SelectedRecordKey, "Current.InputImage") == 0)
				{
					using (ControlUpdate())
					{
						// Remove all other text graphics...
						RemoveDisplayedTextGraphics();

						// Add our current text graphics
						cogToolDisplay1.Display.InteractiveGraphics.Add(mTextGraphic, "TextGraphic", true);
					}
				}
			}
		}

		private void OnTabControlSelectedIndexChanged(object sender, EventArgs e)
		{
			// The confusion table is filled only when the character parameters tab becomes
			// selected.
			if (tabControl1.SelectedTab == characterParamsTabPage)
			{
				ConfusionTableFill();
			}
		}

		private void OnDisplayChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnDisplayChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			// Same re-add as for a record change, but only when that state bit is set in the
			// display's change event.
			if (mTextGraphic != null && Subject != null && Subject.InputImage != null &&
				(e.StateFlags & 256L) != 0 &&
				string.Compare(cogToolDisplay1.SelectedRecordKey, "Current.InputImage") == 0)
			{
				using (ControlUpdate())
				{
					// Remove all other text graphics...
					RemoveDisplayedTextGraphics();

					// Add our current text graphics
					cogToolDisplay1.Display.InteractiveGraphics.Add(mTextGraphic, "TextGraphic", true);
				}
			}
		}

		protected override void OnLocalDisplayClick(bool pressed)
		{
			// The base class runs first; the text graphic is added only when the button ends up
			// pressed.
			base.OnLocalDisplayClick(pressed);

			if (mTextGraphic != null && Subject != null && Subject.InputImage != null)
			{
				// Add our current text graphics
				if (pressed)
				{
					using (ControlUpdate())
					{
						// Remove all other text graphics...
						RemoveDisplayedTextGraphics();

						cogToolDisplay1.Display.InteractiveGraphics.Add(mTextGraphic, "TextGraphic", true);
					}
				}
			}
		}

		private void OnPatternChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnPatternChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			if ((e.StateFlags & -1L) != 0 && Subject.Pattern.GetCharacterCount(0, 0) <= mWildcardsCharacterIndex)
			{
				mWildcardsCharacterIndex = 0;
			}

			if ((e.StateFlags & -1L) != 0)
			{
				CogOCVMaxFontRenderParams PatternParams = Subject.Pattern.CreateParagraphIterator(0).FontRenderParams;
				// Compared by reference: the subscription moves only when the pattern now returns
				// a different font render parameters object.
				if (PatternParams != mCurrentFontRenderParams)
				{
					if (mCurrentFontRenderParams != null)
					{
						mCurrentFontRenderParams.Changed -= OnFontRenderParamsChanged;
					}

					mCurrentFontRenderParams = PatternParams;

					if (mCurrentFontRenderParams != null)
					{
						mCurrentFontRenderParams.Changed += OnFontRenderParamsChanged;
					}
				}
			}

			FontTabFill();

			TextGraphicsFill();
			TextTabFill();

			WildcardsTabFill();

			CharacterParamsTabFill();
		}

		private void OnFontRenderParamsChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnFontRenderParamsChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			// A font change affects only the rendered text graphic and the text tab, so the other
			// tabs are not refilled.
			TextGraphicsFill();
			TextTabFill();
		}

		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			bool LearnedSize;

			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnRunParamsChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			// Each of the three tested bits replaces one nested parameter object and moves its
			// Changed subscription; the bits are independent, so one event can rebind several.
			if ((e.StateFlags & 16L) != 0)
			{
				if (mCurrentImageSearchParams != null)
				{
					this.mCurrentImageSearchParams.Changed -= OnImageSearchParamsChanged;
				}

				mCurrentImageSearchParams = Subject.RunParams.ImageSearchParams;

				if (mCurrentImageSearchParams != null)
				{
					this.mCurrentImageSearchParams.Changed += OnImageSearchParamsChanged;
				}
			}

			if ((e.StateFlags & 64L) != 0)
			{
				if (mCurrentStartPoseSearchParams != null)
				{
					this.mCurrentStartPoseSearchParams.Changed -= OnStartPoseSearchParamsChanged;
				}

				mCurrentStartPoseSearchParams = Subject.RunParams.StartPoseSearchParams;

				if (mCurrentStartPoseSearchParams != null)
				{
					this.mCurrentStartPoseSearchParams.Changed += OnStartPoseSearchParamsChanged;
				}
			}

			if ((e.StateFlags & 32L) != 0)
			{
				if (mCurrentKeySearchParams != null)
				{
					this.mCurrentKeySearchParams.Changed -= OnKeySearchParamsChanged;
				}

				mCurrentKeySearchParams = Subject.RunParams.KeySearchParams;

				if (mCurrentKeySearchParams != null)
				{
					this.mCurrentKeySearchParams.Changed += OnKeySearchParamsChanged;
				}
			}

			// Any set 8192 bit passes true to CharacterParamsTabFill.
			LearnedSize = (e.StateFlags & 8192L) > 0;
			ImageParamsTabFill();
			CharacterParamsTabFill(LearnedSize);
			AdvancedParamsTabFill();
		}

		private void OnImageSearchParamsChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnImageSearchParamsChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			ImageParamsTabFill();
			AdvancedParamsTabFill();
		}

		private void OnStartPoseSearchParamsChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnStartPoseSearchParamsChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			ImageParamsTabFill();
			AdvancedParamsTabFill();
		}

		private void OnKeySearchParamsChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(OnKeySearchParamsChanged), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			// Unlike a run parameter change, a key search change always passes false for the
			// learned-size argument.
			CharacterParamsTabFill(false);
			AdvancedParamsTabFill();
		}

		private void ToolInputImageHasChanged()
		{
			TextGraphicsFill();
		}

		private void ToolPatternHasChanged()
		{
			// A missing pattern is created here, and a pattern that cannot be prepared raises
			// InvalidOperationException instead of clearing the subject.
			if (Subject.Pattern == null)
			{
				Subject.Pattern = new CogOCVMaxPattern();
			}

			CogOCVMaxTool tool = Subject;
			CogOCVMaxPattern patternValue = tool.Pattern;
			bool Success = PreparePatternStructure(ref patternValue);
			tool.Pattern = patternValue;

			if (Success == false)
			{
				throw (new InvalidOperationException(GetLocalText("RkNotPreparePatternStructure")));
			}

			// Both subscriptions are dropped before the references are replaced, so the old
			// pattern and its font parameters stop calling back.
			if (mCurrentPattern != null)
			{
				this.mCurrentFontRenderParams.Changed -= OnFontRenderParamsChanged;
				mCurrentPattern.Changed -= OnPatternChanged;
			}

			mCurrentPattern = Subject.Pattern;
			mCurrentFontRenderParams = (CogOCVMaxFontRenderParams)(mCurrentPattern != null ? Subject.Pattern.CreateParagraphIterator(0).FontRenderParams : null);

			if (mCurrentPattern != null)
			{
				mCurrentPattern.Changed += OnPatternChanged;
			}

			if (mCurrentFontRenderParams != null)
			{
				mCurrentFontRenderParams.Changed += OnFontRenderParamsChanged;
			}

			// reload the controls with the new tool parameters
			FontTabFill();

			TextGraphicsFill();
			TextTabFill();

			WildcardsTabFill();

			CharacterParamsTabFill();
		}

		private void ToolRegionHasChanged()
		{
			TextGraphicsFill();
			ImageParamsTabFill();
		}

		private void ToolRunParamsHaveChanged()
		{
			// All four run parameter objects are re-read from the tool and resubscribed, since a
			// new run parameter object brings new nested search parameters.
			if (mCurrentRunParams != null)
			{
				mCurrentRunParams.Changed -= OnRunParamsChanged;
			}

			mCurrentRunParams = Subject.RunParams;

			if (mCurrentRunParams != null)
			{
				mCurrentRunParams.Changed += OnRunParamsChanged;
			}

			if (mCurrentImageSearchParams != null)
			{
				this.mCurrentImageSearchParams.Changed -= OnImageSearchParamsChanged;
			}

			mCurrentImageSearchParams = Subject.RunParams.ImageSearchParams;

			if (mCurrentImageSearchParams != null)
			{
				this.mCurrentImageSearchParams.Changed += OnImageSearchParamsChanged;
			}

			if (mCurrentStartPoseSearchParams != null)
			{
				this.mCurrentStartPoseSearchParams.Changed -= OnStartPoseSearchParamsChanged;
			}

			mCurrentStartPoseSearchParams = Subject.RunParams.StartPoseSearchParams;

			if (mCurrentStartPoseSearchParams != null)
			{
				this.mCurrentStartPoseSearchParams.Changed += OnStartPoseSearchParamsChanged;
			}

			if (mCurrentKeySearchParams != null)
			{
				this.mCurrentKeySearchParams.Changed -= OnKeySearchParamsChanged;
			}

			mCurrentKeySearchParams = Subject.RunParams.KeySearchParams;

			if (mCurrentKeySearchParams != null)
			{
				this.mCurrentKeySearchParams.Changed += OnKeySearchParamsChanged;
			}

			ImageParamsTabFill();
			CharacterParamsTabFill();
			AdvancedParamsTabFill();
		}

		private void ToolResultHasChanged()
		{
			ResultsTabFill();
		}

		protected override void Tool_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				var argsArray = new object[] { sender, e };
				IAsyncResult AsyncResult = BeginInvoke(new CogChangedEventHandler(Tool_Changed), argsArray);

				do
				{
				} while (!(AsyncResult.IsCompleted | AsyncResult.AsyncWaitHandle.WaitOne(300, false)));

				this.EndInvoke(AsyncResult);
				return;
			}

			// The base handler runs first. Each flag bit is then tested separately, so one event
			// can run several updates, always in the order input image, pattern, region, run
			// parameters, result.
			base.Tool_Changed(RuntimeHelpers.GetObjectValue(sender), e);

			if ((e.StateFlags & 1024L) != 0)
			{
				ToolInputImageHasChanged();
			}

			if ((e.StateFlags & 256L) != 0)
			{
				ToolPatternHasChanged();
			}

			if ((e.StateFlags & 2048L) != 0)
			{
				ToolRegionHasChanged();
			}

			if ((e.StateFlags & 512L) != 0)
			{
				ToolRunParamsHaveChanged();
			}

			if ((e.StateFlags & 4096L) != 0)
			{
				ToolResultHasChanged();
			}
		}

		// Call returns null on failure
		private CogCompositeShape TextGraphicsGenerate()
		{
			CogCompositeShape Generated;

			Generated = null;

			// Any exception from pose preparation is swallowed and turned into a null result, so
			// callers must check for null.
			try
			{
				Generated = mPoseHelper.FinalPosePrepare();
			}
			catch (Exception pEx)
			{
				ProjectData.SetProjectError(pEx);
				Generated = null;
				ProjectData.ClearProjectError();
			}

			return Generated;
		}
	}
}
