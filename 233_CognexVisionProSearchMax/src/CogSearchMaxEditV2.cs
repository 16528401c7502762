/*
 * Builds the display graphics for the SearchMax edit control and links the control to the tool it
 * edits. The mask, region and origin helpers each produce a graphic and move it to the
 * "_TrainImage#" space when the relevant space name is "#". Read-only properties reach the tool's
 * run parameters, pattern, images and results through Subject, and return null or zero when there
 * is no tool or pattern. UpdateCachedRunParams keeps one Changed subscription on the current run
 * parameters. The image mask editor window is created once and then reused, and Dispose releases
 * the subscription, gates, bindings and editor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.SearchMax
{
	/// <summary>
	/// 	<para>Interactive Windows Forms control that displays <see cref="CogSearchMaxTool"/> input and output values.</para>
	/// </summary>
	/// <seealso cref="CogSearchMaxTool"/>
	public partial class CogSearchMaxEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Turns the 8-bit mask into a colored overlay by giving each of the 256 pixel values a
		/// color and transparency, in four bands of 64. For example, a mask pixel of 100 falls in
		/// the 64–127 band and shows as half-transparent yellow. A pixel of 200 falls in the last
		/// band and is fully transparent.
		/// </summary>
		private CogMaskGraphic CreateMaskGraphic(CogImage8Grey mask)
		{
			AssertSafe();

			CogMaskGraphic graphic = new CogMaskGraphic();
			for (short index = 0; index < 256; index++)
			{
				CogColorConstants color;
				CogMaskGraphicTransparencyConstants transparency;
				if (index < 64)
				{
					color = CogColorConstants.DarkRed;
					transparency = CogMaskGraphicTransparencyConstants.Half;
				}
				else if (index < 128)
				{
					color = CogColorConstants.Yellow;
					transparency = CogMaskGraphicTransparencyConstants.Half;
				}
				else if (index < 192)
				{
					color = CogColorConstants.Red;
					transparency = CogMaskGraphicTransparencyConstants.None;
				}
				else
				{
					color = CogColorConstants.Yellow;
					transparency = CogMaskGraphicTransparencyConstants.Full;
				}
				graphic.SetColorMap((byte)index, color);
				graphic.SetTransparencyMap((byte)index, transparency);
			}
			graphic.Image = mask;
			graphic.Color = CogColorConstants.None;

			if (Pattern.TrainImage.SelectedSpaceName == "#")
			{
				// This supports Image Mask Editor scene where re-training is prohibited
				// so graphic should be blend with ROI image.
				SetToPoundSpaceEquivalent(graphic);
			}
			return graphic;
		}

		private ICogGraphicInteractive CreateRegionGraphic(ICogRegion region, ICogImage image)
		{
			AssertSafe();

			// Works on a clone of the region rather than on the region object itself, and the
			// clone is shown without interaction.
			ICogGraphicInteractive graphic = (ICogGraphicInteractive)((ICloneable)region).Clone();
			graphic.Interactive = false;

			// NOTE1:	This converts the associated graphic in # space, if needed.
			CogCoordinateSpaceTree tree = image.CoordinateSpaceTree;
			// The graphic's space name may be partial, so it is resolved against the image's
			// selected space in the image's coordinate tree before it is compared with "#".
			string resolvedName = tree.ResolvePartialName(image.SelectedSpaceName, graphic.SelectedSpaceName);
			if (resolvedName == "#")
			{
				SetToPoundSpaceEquivalent(graphic);
			}
			return graphic;
		}

		private CogCoordinateAxes CreateOriginGraphic(CogTransform2DLinear origin, ICogImage image)
		{
			AssertSafe();

			CogCoordinateAxes graphic = new CogCoordinateAxes();
			graphic.Transform = origin;
			// The axes get a fixed X axis length of 24 and an aspect of 1, and are placed by the
			// origin transform.
			graphic.DisplayedXAxisLength = 24.0;
			graphic.DisplayedAspect = 1.0;
			graphic.Interactive = false;

			// NOTE1:	This converts the associated graphic in # space, if needed.
			if (image.SelectedSpaceName == "#")
			{
				SetToPoundSpaceEquivalent(graphic);
			}
			return graphic;
		}

		/// <summary>
		/// Joins the strings with Environment.NewLine between them, so ["a","b","c"] becomes three
		/// lines. An empty collection yields an empty string, and a single item is returned
		/// unchanged.
		/// </summary>
		internal static string ConsolidateStringCollection(CogStringCollection cogStringCollection)
		{
			if (cogStringCollection.Count > 0)
			{
				string result = cogStringCollection[0];
				for (int index = 1; index < cogStringCollection.Count; index++)
				{
					result = string.Format("{0}{1}{2}", result, Environment.NewLine, cogStringCollection[index]);
				}

				return result;
			}
			else
			{
				return "";
			}
		}

		private void UpdateCachedRunParams()
		{
			AssertSafe();

			// RunParams reads the current run parameters from Subject, so a match with the cached
			// object means the subscription is already in place.
			if (RunParams == mRunParams)
			{
				// Already cached the current RunParams; therefore, exit.
				return;
			}

			// Unsubscribe from the cached RunParams, if previously cached
			if (mRunParams != null)
			{
				// Detaching first stops the old run parameters from driving this control after it
				// has moved to new ones.
				mRunParams.Changed -= mRunParams_Changed;
			}

			// Cache the current RunParams.
			mRunParams = (Subject != null) ? Subject.RunParams : null;

			// Force the subscribers to update their local cache and subscribe to the modified RunParams event
			runParamsChangedImpl(this, new CogChangedEventArgs(-1));

			// Subscribe to the current RunParams
			if (mRunParams != null)
			{
				mRunParams.Changed += mRunParams_Changed;
			}
		}

		private void SetToPoundSpaceEquivalent(ICogGraphic model)
		{
			// Each "#"-space graphic built by the mask, region and origin helpers is redirected to
			// this one space name.
			model.SelectedSpaceName = "_TrainImage#";
		}

		private void AssertSubjectNotInUseBecauseInConstructor()
		{
		}

		/// <summary>
		/// At most one mask editor window exists at a time. An open one is brought to the front.
		/// Otherwise a new one is wired to the Apply and Closed handlers, bound to the current
		/// tool, given the tooltip setting and shown.
		/// </summary>
		private void ShowImageMaskEditor()
		{
			if (mImageMaskEditor != null)
			{
				mImageMaskEditor.Activate();
			}
			else
			{
				mImageMaskEditor = new CogSearchMaxIMEForm();
				mImageMaskEditor.Apply += mImageMaskEditor_Apply;
				mImageMaskEditor.Closed += mImageMaskEditor_Closed;
				mImageMaskEditor.SetSubjectAndInitialize(Subject);
				mImageMaskEditor.ShowToolTips = ShowToolTips;
				mImageMaskEditor.Show();
			}
		}

		/// <summary>
		/// Stores the mask on the pattern first, then writes each offset only if it differs from
		/// the current one. If any assignment throws, the later ones are skipped and the message is
		/// shown in an error box with a localized caption. Nothing happens when there is no
		/// pattern.
		/// </summary>
		private void ApplyIMEData(CogImage8Grey mask, int offsetX, int offsetY)
		{
			AssertSafe();

			if (Pattern != null)
			{
				try
				{
					Pattern.TrainImageMask = mask;
					if (offsetX != TrainImageMaskOffsetX)
					{
						Pattern.TrainImageMaskOffsetX = offsetX;
					}
					if (offsetY != TrainImageMaskOffsetY)
					{
						Pattern.TrainImageMaskOffsetY = offsetY;
					}
				}
				catch (System.Exception exception)
				{
					string caption = LocalizeString("RkTrainingError");
					string text = exception.Message;
					MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Null when no tool is attached. The other tool-backed properties follow the same pattern.
		/// </summary>
		private CogSearchMaxRunParams RunParams
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				else
				{
					return Subject.RunParams;
				}
			}
		}

		private CogSearchMaxPattern Pattern
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				else
				{
					return Subject.Pattern;
				}
			}
		}

		private ICogImage InputImage
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				else
				{
					return Subject.InputImage;
				}
			}
		}

		private ICogImage TrainImage
		{
			get
			{
				// Relies on Pattern for the AssertSafe check and for the case with no tool.
				if (Pattern == null)
				{
					return null;
				}
				else
				{
					return Pattern.TrainImage;
				}
			}
		}

		private CogImage8Grey TrainImageMask
		{
			get
			{
				if (Pattern == null)
				{
					return null;
				}
				else
				{
					return Pattern.TrainImageMask;
				}
			}
		}

		private int TrainImageMaskOffsetX
		{
			get
			{
				// Returns 0 instead of failing when there is no tool or pattern.
				if (Pattern == null)
				{
					return 0;
				}
				else
				{
					return Pattern.TrainImageMaskOffsetX;
				}
			}
		}

		private int TrainImageMaskOffsetY
		{
			get
			{
				if (Pattern == null)
				{
					return 0;
				}
				else
				{
					return Pattern.TrainImageMaskOffsetY;
				}
			}
		}

		private CogSearchMaxResults Results
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				else
				{
					return Subject.Results;
				}
			}
		}

		private CogRectangle OriginBoundary
		{
			get
			{
				AssertSafe();
				// Null when there is no tool, because RunParams is then null.
				if (RunParams == null)
				{
					return null;
				}
				else
				{
					return RunParams.OriginBoundary;
				}
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing is true, while base.Dispose runs in both
			// cases.
			if (disposing)
			{
				if (mRunParams != null)
				{
					mRunParams.Changed -= mRunParams_Changed;
				}
				mRunParams = null;

				// mGates is iterated without a null check, so it must be set before Dispose runs.
				foreach (var gate in mGates)
				{
					gate.Dispose();
				}

				if (mFloatingResultSelectorBinding != null)
				{
					// The two result selector bindings are disposed with different flag arguments,
					// then set to null so that a later Dispose skips them.
					mFloatingResultSelectorBinding.Dispose(false, false);
					mFloatingResultSelectorBinding = null;
				}

				if (mLocalResultSelectorBinding != null)
				{
					mLocalResultSelectorBinding.Dispose(true, false);
					mLocalResultSelectorBinding = null;
				}

				if (mImageMaskEditor != null)
				{
					// Closes an open mask editor window together with the control.
					mImageMaskEditor.Close();
				}

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
