/*
 * Provides a WinForms editor that shows a 256-bin histogram of one color plane and lets the user
 * edit a CogPlaneRange's nominal, low and high tolerance and softness, both through numeric boxes
 * and by dragging handles on the chart. The subject is wrapped in CogPlaneRangePrivate, which
 * relays the range's Changed events, exposes the four values by property name for the numeric
 * boxes, and routes each set through UpdateWithClipping. The control keeps its own copy of the
 * four values; InitializeFromSubject and SubjectValuesChanged refresh it from the subject, the
 * mouse handlers change it while dragging, and pbHist_Paint draws everything from it. The paint
 * handler must run before the Draw helpers, because it sets the horizontal and vertical scales
 * they read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;

namespace Cognex.VisionPro.ColorSegmenter.Implementation.Internal
{
	public class ColorHistoEditV2 : CogEditControlBaseV2
	{
		/// <summary>
		/// Wraps a CogPlaneRange so that the edit control's subject raises its own Changed flags
		/// and offers HighTolerance, LowTolerance, Nominal and Softness by the same names the
		/// numeric boxes are bound to. The constructor hooks the range's Changed event;
		/// UnhookChangedEvent must be called before the wrapper is dropped, otherwise the range
		/// keeps a reference to it and keeps calling its handler.
		/// </summary>
		private class CogPlaneRangePrivate : CogChangedEventBase
		{
			private CogPlaneRange mPlaneRange;

			private const long Sf0 = 1L;

			public const long SfHighTolerance = 1L;

			public const long SfLowTolerance = 2L;

			public const long SfNominal = 4L;

			public const long SfSoftness = 8L;

			public CogPlaneRangePrivate(CogPlaneRange planeRange)
			{
				mPlaneRange = planeRange;
				mPlaneRange.Changed += mPlaneRange_Changed;
			}

			/// <summary>
			/// Translates the range's state flags into this wrapper's flags 1, 2, 4 and 8, and
			/// raises Changed only if at least one of the four edited values changed, so changes to
			/// other range properties such as the plane are not relayed.
			/// </summary>
			private void mPlaneRange_Changed(object sender, CogChangedEventArgs e)
			{
				long num = 0L;
				if ((e.StateFlags & CogPlaneRange.SfHighTolerance) != 0L)
				{
					num |= 1L;
				}
				if ((e.StateFlags & CogPlaneRange.SfLowTolerance) != 0L)
				{
					num |= 2L;
				}
				if ((e.StateFlags & CogPlaneRange.SfNominal) != 0L)
				{
					num |= 4L;
				}
				if ((e.StateFlags & CogPlaneRange.SfSoftness) != 0L)
				{
					num |= 8L;
				}
				if (num != 0)
				{
					OnChanged(num);
				}
			}

			public void UnhookChangedEvent()
			{
				mPlaneRange.Changed -= mPlaneRange_Changed;
			}

			public CogPlaneRange PlaneRange
			{
				get
				{
					return mPlaneRange;
				}
			}

			/// <summary>
			/// Reads all four current values, replaces the one chosen by stateFlag, and writes all
			/// four back together through UpdateWithClipping, so the range can clip them as a
			/// consistent set. It writes nothing when the value is unchanged or the flag is not one
			/// of 1, 2, 4 or 8; the softness case leaves the switch by break and is handled after
			/// it.
			/// </summary>
			private void SetHelper(long stateFlag, double dValue)
			{
				double highTolerance = mPlaneRange.HighTolerance;
				double lowTolerance = mPlaneRange.LowTolerance;
				double nominal = mPlaneRange.Nominal;
				double softness = mPlaneRange.Softness;
				switch (stateFlag)
				{
					default:
						return;
					case 1L:
						if (highTolerance != dValue)
						{
							highTolerance = dValue;
							mPlaneRange.UpdateWithClipping(nominal, lowTolerance, highTolerance, softness);
						}
						return;
					case 2L:
						if (lowTolerance != dValue)
						{
							lowTolerance = dValue;
							mPlaneRange.UpdateWithClipping(nominal, lowTolerance, highTolerance, softness);
						}
						return;
					case 4L:
						if (nominal != dValue)
						{
							nominal = dValue;
							mPlaneRange.UpdateWithClipping(nominal, lowTolerance, highTolerance, softness);
						}
						return;
					case 8L:
						break;
				}
				if (softness != dValue)
				{
					softness = dValue;
					mPlaneRange.UpdateWithClipping(nominal, lowTolerance, highTolerance, softness);
				}
			}

			public double HighTolerance
			{
				get
				{
					return mPlaneRange.HighTolerance;
				}
				set
				{
					SetHelper(1L, value);
				}
			}

			public double LowTolerance
			{
				get
				{
					return mPlaneRange.LowTolerance;
				}
				set
				{
					SetHelper(2L, value);
				}
			}

			public double Nominal
			{
				get
				{
					return mPlaneRange.Nominal;
				}
				set
				{
					SetHelper(4L, value);
				}
			}

			public double Softness
			{
				get
				{
					return mPlaneRange.Softness;
				}
				set
				{
					SetHelper(8L, value);
				}
			}
		}

		/// <summary>
		/// Formats the nominal for the read-only text box; a value of 127.6, for example, is shown
		/// as "128".
		/// </summary>
		private class CogMeanValueconverter : ICogControlValueConverter
		{
			public object Convert(object rawValue)
			{
				// Shows the nominal rounded to a whole number. The value must be numeric.
				// ConvertBack is not used because the box is read-only.
				double num = System.Convert.ToDouble(rawValue);
				num = Math.Round(num);
				int num2 = (int)num;
				return num2.ToString();
			}

			public object ConvertBack(object cookedValue)
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// Which value a mouse drag currently changes; None means no drag is in progress, and only
		/// then does hovering update the cursor.
		/// </summary>
		private enum HistoEditMode
		{
			None,
			DragMin,
			DragMax,
			DragSlopeMin,
			DragSlopeMax
		}

		/// <summary>
		/// Handle found under the pointer by SelectHandle; the mouse handlers test it against None
		/// by comparing it with zero.
		/// </summary>
		private enum HandleDefs
		{
			None,
			MinSlope,
			MinRange,
			MaxRange,
			MaxSlope
		}

		/// <summary>
		/// Matches UpdateSubjectValues so that a drag step can be queued on the property provider's
		/// delegate queue instead of being applied to the subject at once.
		/// </summary>
		private delegate void UpdateSubjectValuesDelegate(double nom, double lowTol, double highTol, double soft);

		private CogImagePlaneConstants mPlane;

		/// <summary>
		/// Horizontal pixels per histogram bin, set in pbHist_Paint and read by every Draw helper.
		/// </summary>
		private double mHScale;

		/// <summary>
		/// Vertical pixels per count, chosen in pbHist_Paint so that the tallest bin reaches the
		/// top margin.
		/// </summary>
		private double mVScale;

		/// <summary>
		/// Pointer position, in bins, at the last mouse-down or drag step; each drag step applies
		/// only the difference from it.
		/// </summary>
		private double mLastX;

		/// <summary>
		/// The four fields below buffer the subject's values; painting, hit-testing and dragging
		/// read them, not the subject.
		/// </summary>
		private double mHighTolerance;

		private double mLowTolerance;

		private double mNominal;

		private double mSoftness;

		private bool mLogarithmic;

		private int[] mHistogram;

		/// <summary>
		/// Log-scaled copy of the histogram, 256 entries, drawn in place of mHistogram when
		/// mLogarithmic is set.
		/// </summary>
		private int[] mLogHist;

		private HistoEditMode mMode;

		private const int HIST_BOTTOM = 13;

		private IContainer components;

		private GroupBox gbControl;

		private TextBox txtMean;

		private Label lblNominal;

		private CogNumericUpDown numSlope;

		private Label lblSlope;

		private CogNumericUpDown numMax;

		private Label lblMax;

		private CogNumericUpDown numMin;

		private Label lblMin;

		private PictureBox pbHist;

		public ColorHistoEditV2()
			: this(false, false)
		{
		}

		/// <summary>
		/// The base receives false for subject-in-use, and the requested value is applied only
		/// after the child controls exist and the mean converter is registered.
		/// </summary>
		public ColorHistoEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			LocalizeGUI();
			mPropertyProvider.SetControlValueConverter(txtMean, new CogMeanValueconverter());
			mLogHist = new int[256];
			base.SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Replaces the designer texts and tooltips with localized strings looked up by resource
		/// key.
		/// </summary>
		private void LocalizeGUI()
		{
			gbControl.Text = GetLocalText("RkHistogram");
			mToolTips.SetToolTip(gbControl, GetLocalText("RkHistogramToolTip"));
			mToolTips.SetToolTip(txtMean, GetLocalText("RkMeanToolTip"));
			lblNominal.Text = GetLocalText("RkNominal");
			mToolTips.SetToolTip(lblNominal, GetLocalText("Rklabel1ToolTip"));
			mToolTips.SetToolTip(numSlope, GetLocalText("RkSlopeToolTip"));
			lblSlope.Text = GetLocalText("RklblSlope");
			mToolTips.SetToolTip(lblSlope, GetLocalText("RklblSlopeToolTip"));
			mToolTips.SetToolTip(numMax, GetLocalText("RkMaxToolTip"));
			lblMax.Text = GetLocalText("RklblMax");
			mToolTips.SetToolTip(lblMax, GetLocalText("RklblMaxToolTip"));
			mToolTips.SetToolTip(numMin, GetLocalText("RkMinToolTip"));
			lblMin.Text = GetLocalText("RklblMin");
			mToolTips.SetToolTip(lblMin, GetLocalText("RklblMinToolTip"));
			mToolTips.SetToolTip(pbHist, GetLocalText("RkHistToolTip"));
		}

		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
		}

		/// <summary>
		/// The setter compares by reference, so changing the contents of the array already assigned
		/// does not trigger a redraw; a new array recomputes the log copy when needed and repaints.
		/// </summary>
		public int[] Histogram
		{
			get
			{
				return mHistogram;
			}
			set
			{
				if (value != mHistogram)
				{
					mHistogram = value;
					if (mLogarithmic)
					{
						SetupLogarithmic();
					}
					SetupHistogram();
				}
			}
		}

		/// <summary>
		/// Switching to logarithmic rebuilds the log copy before the repaint, so the chart never
		/// draws stale log values.
		/// </summary>
		public bool Logarithmic
		{
			get
			{
				return mLogarithmic;
			}
			set
			{
				if (value != mLogarithmic)
				{
					mLogarithmic = value;
					if (mLogarithmic)
					{
						SetupLogarithmic();
					}
					SetupHistogram();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CogPlaneRange Subject
		{
			// Returns the CogPlaneRange inside the wrapper, or null when there is no subject.
			get
			{
				CogPlaneRangePrivate cogPlaneRangePrivate = (CogPlaneRangePrivate)GetSubject();
				if (cogPlaneRangePrivate == null)
				{
					return null;
				}
				return cogPlaneRangePrivate.PlaneRange;
			}
			// Null clears the subject. A different range gets a new wrapper, while the range
			// already shown is left alone so its Changed event is not hooked a second time.
			set
			{
				if (value == null)
				{
					base.SetSubject(null);
					return;
				}
				CogPlaneRangePrivate cogPlaneRangePrivate = (CogPlaneRangePrivate)GetSubject();
				if (cogPlaneRangePrivate == null)
				{
					base.SetSubject(new CogPlaneRangePrivate(value));
				}
				else if (cogPlaneRangePrivate.PlaneRange != value)
				{
					base.SetSubject(new CogPlaneRangePrivate(value));
				}
			}
		}

		/// <summary>
		/// Copies the subject's plane and four values into the buffer fields, then rebuilds the log
		/// histogram, the group title and the chart. With no subject the buffer keeps its earlier
		/// values, but the title falls back to the plain histogram text.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			if (Subject != null)
			{
				mPlane = Subject.Plane;
				mHighTolerance = Subject.HighTolerance;
				mLowTolerance = Subject.LowTolerance;
				mNominal = Subject.Nominal;
				mSoftness = Subject.Softness;
			}
			SetupLogarithmic();
			SetupPlaneRange();
			SetupHistogram();
		}

		/// <summary>
		/// Reloads the buffer after any relayed change, including changes made by
		/// UpdateWithClipping, so the chart shows the clipped values and not the ones requested
		/// during a drag. This handler reads Subject without checking it for null.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if (mPlane != Subject.Plane)
			{
				mPlane = Subject.Plane;
			}
			mHighTolerance = Subject.HighTolerance;
			mLowTolerance = Subject.LowTolerance;
			mNominal = Subject.Nominal;
			mSoftness = Subject.Softness;
			SetupPlaneRange();
			SetupHistogram();
		}

		/// <summary>
		/// Applies the same wrapping and same-instance rule as the Subject setter.
		/// </summary>
		public override void SetSubjectAndInitialize(object value)
		{
			if (value == null)
			{
				base.SetSubjectAndInitialize(value);
				return;
			}
			CogPlaneRangePrivate cogPlaneRangePrivate = (CogPlaneRangePrivate)GetSubject();
			if (cogPlaneRangePrivate == null)
			{
				base.SetSubjectAndInitialize(new CogPlaneRangePrivate((CogPlaneRange)value));
			}
			else if (cogPlaneRangePrivate.PlaneRange != value)
			{
				base.SetSubjectAndInitialize(new CogPlaneRangePrivate((CogPlaneRange)value));
			}
		}

		/// <summary>
		/// Unhooks the old wrapper from its range before the base replaces the subject, so the old
		/// range stops notifying a control that no longer shows it.
		/// </summary>
		protected override void OnSubjectChanging(EventArgs e)
		{
			base.OnSubjectChanging(e);
			CogPlaneRangePrivate cogPlaneRangePrivate = (CogPlaneRangePrivate)GetSubject();
			if (cogPlaneRangePrivate != null)
			{
				cogPlaneRangePrivate.UnhookChangedEvent();
			}
		}

		/// <summary>
		/// Titles the group box after the plane; a plane not listed leaves the current title as it
		/// is.
		/// </summary>
		private void SetupPlaneRange()
		{
			if (Subject == null)
			{
				gbControl.Text = GetLocalText("RkHistogram");
				return;
			}
			switch (mPlane)
			{
				case CogImagePlaneConstants.Red:
					gbControl.Text = GetLocalText("RkRPlane");
					break;
				case CogImagePlaneConstants.Green:
					gbControl.Text = GetLocalText("RkGPlane");
					break;
				case CogImagePlaneConstants.Blue:
					gbControl.Text = GetLocalText("RkBPlane");
					break;
				case CogImagePlaneConstants.Hue:
					gbControl.Text = GetLocalText("RkHPlane");
					break;
				case CogImagePlaneConstants.Saturation:
					gbControl.Text = GetLocalText("RkSPlane");
					break;
				case CogImagePlaneConstants.Intensity:
					gbControl.Text = GetLocalText("RkIPlane");
					break;
			}
		}

		private void SetupHistogram()
		{
			pbHist.Invalidate();
		}

		/// <summary>
		/// Maps each count c to 50·log10(c+1), rounded, so 0 stays 0, 99 becomes 100 and 999
		/// becomes 150. It reads exactly 256 entries, so the histogram must have at least that
		/// many, and nothing is computed while there is no subject.
		/// </summary>
		private void SetupLogarithmic()
		{
			if (Subject != null)
			{
				int[] histogram = Histogram;
				if (histogram != null)
				{
					for (int i = 0; i < 256; i++)
					{
						mLogHist[i] = (int)(50.0 * Math.Log10(histogram[i] + 1) + 0.5);
					}
				}
			}
		}

		/// <summary>
		/// Draws the histogram as a polyline over bins start to end, joining bin i−1 to bin i for
		/// every integer i with start &lt; i ≤ end. For start 10.5 and end 20.3 it draws 10→11
		/// through 19→20. Because each range ends on the bin where the next one starts, adjacent
		/// colored pieces meet without a gap. End is capped at 255 so h[i] stays in range, and an
		/// empty or reversed range draws nothing.
		/// </summary>
		private void DrawChart(Graphics g, int[] h, double start, double end, Pen p)
		{
			if (!(end <= start))
			{
				if (end > 255.0)
				{
					end = 255.0;
				}
				int num = 5;
				Point pt = new Point(0, 0);
				Point pt2 = new Point(0, 0);
				for (int i = (int)start + 1; i <= (int)end; i++)
				{
					pt.X = (int)((double)num + mHScale * (double)(i - 1));
					pt.Y = (int)((double)(pbHist.Height - 13) - mVScale * (double)h[i - 1]);
					pt2.X = (int)((double)num + mHScale * (double)i);
					pt2.Y = (int)((double)(pbHist.Height - 13) - mVScale * (double)h[i]);
					g.DrawLine(p, pt, pt2);
				}
			}
		}

		/// <summary>
		/// Draws four short 4-pixel marks: the two slope handles just above the baseline and the
		/// two range handles at the top margin, each centered on its bin.
		/// </summary>
		private void DrawHandles(Graphics g, double minSlope, double minRange, double maxRange, double maxSlope, Pen p)
		{
			Point point = new Point(0, 0);
			Point point2 = new Point(0, 0);
			int num = 5;
			point.X = (int)((double)(num - 2) + mHScale * minSlope);
			point.Y = pbHist.Height - 13 - 3;
			point2.X = point.X + 4;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 2) + mHScale * minRange);
			point.Y = 5;
			point2.X = point.X + 4;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 2) + mHScale * maxSlope);
			point.Y = pbHist.Height - 13 - 3;
			point2.X = point.X + 4;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 2) + mHScale * maxRange);
			point.Y = 5;
			point2.X = point.X + 4;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
		}

		/// <summary>
		/// Draws the acceptance profile: a rising line from the low slope start at the baseline to
		/// the low range at the top, a flat top between the range limits, and a falling line to the
		/// high slope end.
		/// </summary>
		private void DrawLimits(Graphics g, double minSlope, double minRange, double maxRange, double maxSlope, Pen p)
		{
			int num = 5;
			Point pt = new Point(0, 0);
			Point pt2 = new Point(0, 0);
			// When the slope start lies right of the range start, the slope wraps past 255. The
			// line is split at the right edge and continues from the left edge at the height it
			// had reached there. For minSlope 250 and minRange 5 the span is 10 bins, so the line
			// has climbed half its height at the edge. The span is held at 1 or more to avoid
			// dividing by zero.
			if (minSlope <= minRange)
			{
				pt.X = (int)((double)num + mHScale * minSlope);
				pt.Y = pbHist.Height - 13 - 3;
				pt2.X = (int)((double)num + mHScale * minRange);
				pt2.Y = 5;
				g.DrawLine(p, pt, pt2);
			}
			else
			{
				double num2 = 255.0 - minSlope + minRange;
				if (num2 < 1.0)
				{
					num2 = 1.0;
				}
				double num3 = ((double)(pbHist.Height - 13 - 3) - 5.0) / num2;
				pt.X = (int)((double)num + mHScale * minSlope);
				pt.Y = pbHist.Height - 13 - 3;
				pt2.X = num + (int)(mHScale * 255.0);
				pt2.Y = pt.Y - (int)(num3 * (255.0 - minSlope));
				g.DrawLine(p, pt, pt2);
				pt.X = num;
				pt.Y = pt2.Y;
				pt2.X = (int)((double)num + mHScale * minRange);
				pt2.Y = 5;
				g.DrawLine(p, pt, pt2);
			}
			// A reversed range means the top wraps around, so it is drawn as two pieces: from the
			// left edge to maxRange and from minRange to bin 255.
			if (minRange <= maxRange)
			{
				pt.X = (int)((double)num + mHScale * minRange);
				pt.Y = 5;
				pt2.X = (int)((double)num + mHScale * maxRange);
				pt2.Y = 5;
				g.DrawLine(p, pt, pt2);
			}
			else
			{
				pt.X = num;
				pt.Y = 5;
				pt2.X = (int)((double)num + mHScale * maxRange);
				pt2.Y = pt.Y;
				g.DrawLine(p, pt, pt2);
				pt.X = (int)((double)num + mHScale * minRange);
				pt.Y = 5;
				pt2.X = (int)((double)num + mHScale * 255.0);
				pt2.Y = 5;
				g.DrawLine(p, pt, pt2);
			}
			if (maxRange <= maxSlope)
			{
				pt.X = (int)((double)num + mHScale * maxRange);
				pt.Y = 5;
				pt2.X = (int)((double)num + mHScale * maxSlope);
				pt2.Y = pbHist.Height - 13 - 3;
				g.DrawLine(p, pt, pt2);
				return;
			}
			// The high slope wraps the same way as the low slope, but it falls from the top margin
			// toward the baseline.
			double num4 = 255.0 - maxRange + maxSlope;
			if (num4 < 1.0)
			{
				num4 = 1.0;
			}
			double num5 = ((double)(pbHist.Height - 13 - 3) - 5.0) / num4;
			pt.X = (int)((double)num + mHScale * maxRange);
			pt.Y = 5;
			pt2.X = num + (int)(mHScale * 255.0);
			pt2.Y = pt.Y + (int)(num5 * (255.0 - maxRange));
			g.DrawLine(p, pt, pt2);
			pt.X = num;
			pt.Y = pt2.Y;
			pt2.X = (int)((double)num + mHScale * maxSlope);
			pt2.Y = pbHist.Height - 13 - 3;
			g.DrawLine(p, pt, pt2);
		}

		private void DrawReference(Graphics g, int pos, Pen p)
		{
			Point point = new Point(0, 0);
			Point point2 = new Point(0, 0);
			int num = 5;
			point.X = (int)((double)(num - 3) + mHScale * (double)pos);
			point.Y = pbHist.Height - 13 - 2;
			point2.X = point.X + 6;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 2) + mHScale * (double)pos);
			point.Y = pbHist.Height - 13 - 3;
			point2.X = point.X + 4;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 1) + mHScale * (double)pos);
			point.Y = pbHist.Height - 13 - 4;
			point2.X = point.X + 2;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 3) + mHScale * (double)pos);
			point.Y = 1;
			point2.X = point.X + 6;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 2) + mHScale * (double)pos);
			point.Y = 2;
			point2.X = point.X + 4;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
			point.X = (int)((double)(num - 1) + mHScale * (double)pos);
			point.Y = 3;
			point2.X = point.X + 2;
			point2.Y = point.Y;
			g.DrawLine(p, point, point2);
		}

		/// <summary>
		/// Draws the vertical axis from the baseline up to y 7, with a small stepped arrowhead near
		/// its top.
		/// </summary>
		private void DrawVScale(Graphics g, Pen p)
		{
			Point pt = new Point(5, pbHist.Height - 13);
			Point pt2 = new Point(5, 7);
			g.DrawLine(p, pt, pt2);
			pt2.Y += 2;
			pt2.X--;
			pt.Y = pt2.Y;
			pt.X = pt2.X + 2;
			g.DrawLine(p, pt, pt2);
			pt.Y++;
			pt2.Y++;
			g.DrawLine(p, pt, pt2);
			pt.Y++;
			pt2.Y++;
			g.DrawLine(p, pt, pt2);
			pt2.Y++;
			pt2.X--;
			pt.Y = pt2.Y;
			pt.X = pt2.X + 4;
			g.DrawLine(p, pt, pt2);
			pt.Y++;
			pt2.Y++;
			g.DrawLine(p, pt, pt2);
		}

		/// <summary>
		/// Draws the baseline and 12 ticks labeled 20 to 240. The tick spacing is the usable width
		/// divided by 12.75, since 12.75 × 20 = 255; at a width of 347 that gives 334 / 12.75 ≈
		/// 26.2 pixels per 20 bins.
		/// </summary>
		private void DrawHScale(Graphics g, Pen p)
		{
			SolidBrush solidBrush = new SolidBrush(p.Color);
			Font font = new Font("Arial", 8f);
			Point pt = new Point(5, pbHist.Height - 13);
			Point pt2 = new Point(pbHist.Width - 3, pt.Y);
			g.DrawLine(p, pt, pt2);
			double num = (double)(pbHist.Width - 13) / 12.75;
			for (int i = 1; i <= 12; i++)
			{
				pt.X = 5 + (int)((double)i * num + 0.5);
				pt.Y = pbHist.Height - 13;
				pt2.X = pt.X;
				pt2.Y = pt.Y + 2;
				g.DrawLine(p, pt, pt2);
				string s = (i * 20).ToString();
				g.DrawString(s, font, solidBrush, new PointF((float)(((double)i - 0.2) * num), (float)((double)pt2.Y - 1.5)));
			}
			font.Dispose();
			solidBrush.Dispose();
		}

		private void DrawSclae(Graphics g, Pen p)
		{
			DrawVScale(g, p);
			DrawHScale(g, p);
		}

		/// <summary>
		/// Hit-tests in bin units. The band from 30% to 70% of the height never selects a handle;
		/// the lower part looks for slope handles and the upper part for range handles, each within
		/// 10 bins. The nearer handle wins and a tie goes to the max handle. The four positions are
		/// wrapped into 0–255 in the same way as in pbHist_Paint, so they match what is drawn.
		/// </summary>
		private HandleDefs SelectHandle(int x, int y)
		{
			if ((y < 7 * pbHist.Height / 10) && (y > 3 * pbHist.Height / 10))
			{
				return HandleDefs.None;
			}
			double num = mNominal + mLowTolerance - mSoftness;
			while (num < 0.0)
			{
				num += Convert.ToDouble(255);
			}
			while (num > 255.0)
			{
				num -= Convert.ToDouble(255);
			}
			double num2 = mNominal + mLowTolerance;
			while (num2 < 0.0)
			{
				num2 += Convert.ToDouble(255);
			}
			while (num2 > 255.0)
			{
				num2 -= Convert.ToDouble(255);
			}
			double num3 = mNominal + mHighTolerance;
			while (num3 < 0.0)
			{
				num3 += Convert.ToDouble(255);
			}
			while (num3 > 255.0)
			{
				num3 -= Convert.ToDouble(255);
			}
			double num4 = mNominal + mHighTolerance + mSoftness;
			while (num4 < 0.0)
			{
				num4 += Convert.ToDouble(255);
			}
			while (num4 > 255.0)
			{
				num4 -= Convert.ToDouble(255);
			}
			bool flag = false;
			if (y > 7 * pbHist.Height / 10)
			{
				flag = true;
			}
			if (!flag)
			{
				int num5 = Math.Abs(x - (int)num2);
				int num6 = Math.Abs(x - (int)num3);
				if ((num5 <= 10) || (num6 <= 10))
				{
					if (num5 < num6)
					{
						return HandleDefs.MinRange;
					}
					return HandleDefs.MaxRange;
				}
				return HandleDefs.None;
			}
			int num7 = Math.Abs(x - (int)num);
			int num8 = Math.Abs(x - (int)num4);
			if ((num7 <= 10) || (num8 <= 10))
			{
				if (num7 < num8)
				{
					return HandleDefs.MinSlope;
				}
				return HandleDefs.MaxSlope;
			}
			return HandleDefs.None;
		}

		/// <summary>
		/// Paints the color strip, the axes, the histogram colored by zone, the nominal marker, the
		/// profile and the handles, in that order. It also sets mHScale and mVScale, which all the
		/// Draw helpers read. Without a subject only the axes are drawn.
		/// </summary>
		private void pbHist_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Pen p = new Pen(Color.Gray, 1f);
			if (Subject == null)
			{
				DrawSclae(g, p);
				p.Dispose();
				return;
			}
			Color color = Color.FromArgb(250, 0, 0, 0);
			Color color2 = color;
			Rectangle rect = new Rectangle(5, pbHist.Height - 13 + 1, pbHist.Width - 10, 12);
			// Red, green and blue get a black-to-color gradient strip below the baseline. Hue gets
			// six gradient pieces running through red, yellow, green, cyan, blue, magenta and back
			// to red. Other planes leave the strip empty.
			switch (mPlane)
			{
				case CogImagePlaneConstants.Red:
					color2 = Color.FromArgb(250, 255, 0, 0);
					break;
				case CogImagePlaneConstants.Green:
					color2 = Color.FromArgb(250, 0, 255, 0);
					break;
				case CogImagePlaneConstants.Blue:
					color2 = Color.FromArgb(250, 0, 0, 255);
					break;
			}
			if (color2 != color)
			{
				LinearGradientBrush brush = new LinearGradientBrush(rect, color, color2, LinearGradientMode.Horizontal);
				g.FillRectangle(brush, rect);
				brush.Dispose();
			}
			else if (mPlane == CogImagePlaneConstants.Hue)
			{
				Color[] array = new Color[7];
				array[0] = Color.FromArgb(250, 255, 0, 0);
				array[1] = Color.FromArgb(250, 255, 255, 0);
				array[2] = Color.FromArgb(250, 0, 255, 0);
				array[3] = Color.FromArgb(250, 0, 255, 255);
				array[4] = Color.FromArgb(250, 0, 0, 255);
				array[5] = Color.FromArgb(250, 255, 0, 255);
				array[6] = Color.FromArgb(250, 255, 0, 0);
				// The piece width is the strip width divided by six and rounded, and the pieces
				// are centered; a 337-pixel strip gives pieces of 56 pixels and no offset.
				int num = (int)((double)rect.Width / 6.0 + 0.5);
				int num2 = rect.Left + (rect.Width - 6 * num) / 2;
				for (int i = 0; i < 6; i++)
				{
					Rectangle rect2 = new Rectangle(num2 + i * num, rect.Top, num, rect.Height);
					LinearGradientBrush brush2 = new LinearGradientBrush(rect2, array[i], array[i + 1], LinearGradientMode.Horizontal);
					g.FillRectangle(brush2, rect2);
					brush2.Dispose();
				}
			}
			DrawSclae(g, p);
			mVScale = 1.0;
			mHScale = 1.0;
			Pen pen = new Pen(Color.Gray, 1f);
			Pen pen2 = new Pen(Color.Yellow, 1f);
			Pen pen3 = new Pen(Color.LightYellow, 1f);
			Pen p2 = new Pen(Color.IndianRed, 4f);
			Pen p3 = new Pen(Color.Red, 3f);
			Pen p4 = new Pen(Color.LightSlateGray, 1f);
			// This default scale is kept when there is no histogram; otherwise it is recomputed
			// from the histogram length.
			mHScale = ((double)pbHist.Width - 10.0) / 256.0;
			// The four zone borders are wrapped into 0–255: num4 is the low slope start, num3 the
			// low range, num5 the high range and num6 the high slope end. For nominal 250, low −5,
			// high 10 and softness 3 they are 242, 245, 5 and 8, since 260 and 263 each lose 255.
			double num3 = mNominal + mLowTolerance;
			while (num3 < 0.0)
			{
				num3 += Convert.ToDouble(255);
			}
			while (num3 > 255.0)
			{
				num3 -= Convert.ToDouble(255);
			}
			double num4 = mNominal + mLowTolerance - mSoftness;
			while (num4 < 0.0)
			{
				num4 += Convert.ToDouble(255);
			}
			while (num4 > 255.0)
			{
				num4 -= Convert.ToDouble(255);
			}
			double num5 = mNominal + mHighTolerance;
			while (num5 < 0.0)
			{
				num5 += Convert.ToDouble(255);
			}
			while (num5 > 255.0)
			{
				num5 -= Convert.ToDouble(255);
			}
			double num6 = mNominal + mHighTolerance + mSoftness;
			while (num6 < 0.0)
			{
				num6 += Convert.ToDouble(255);
			}
			while (num6 > 255.0)
			{
				num6 -= Convert.ToDouble(255);
			}
			int[] array2 = Histogram;
			if (array2 != null)
			{
				if (mLogarithmic)
				{
					array2 = mLogHist;
				}
				int num7 = 0;
				if (array2 != null)
				{
					for (int i = 0; i < array2.Length; i++)
					{
						if (array2[i] > num7)
						{
							num7 = array2[i];
						}
					}
					if (num7 != 0)
					{
						// Leaves a 13-pixel bottom margin and a 5-pixel top margin; an all-zero
						// histogram keeps a scale of 1.
						mVScale = ((double)pbHist.Height - 13.0 - 5.0) / (double)num7;
					}
					if (array2.Length != 0)
					{
						mHScale = ((double)pbHist.Width - 10.0) / (double)array2.Length;
					}
					// Picks the zone order by where the wrap falls: no wrap, range wrapping, low
					// slope wrapping, high slope wrapping, or all borders equal. Gray is outside,
					// light yellow is the softness slopes and yellow is inside the range. The
					// example above takes the second branch: yellow 0–5, light yellow 5–8, gray
					// 8–242, light yellow 242–245 and yellow from 245 on.
					if (num4 < num6)
					{
						DrawChart(g, array2, 0.0, num4, pen);
						DrawChart(g, array2, num4, num3, pen3);
						DrawChart(g, array2, num3, num5, pen2);
						DrawChart(g, array2, num5, num6, pen3);
						DrawChart(g, array2, num6, 256.0, pen);
					}
					else if (num3 > num5)
					{
						DrawChart(g, array2, 0.0, num5, pen2);
						DrawChart(g, array2, num5, num6, pen3);
						DrawChart(g, array2, num6, num4, pen);
						DrawChart(g, array2, num4, num3, pen3);
						DrawChart(g, array2, num3, 256.0, pen2);
					}
					else if (num4 > num3)
					{
						DrawChart(g, array2, 0.0, num3, pen3);
						DrawChart(g, array2, num3, num5, pen2);
						DrawChart(g, array2, num5, num6, pen3);
						DrawChart(g, array2, num6, num4, pen);
						DrawChart(g, array2, num4, 256.0, pen3);
					}
					else if (num6 < num5)
					{
						DrawChart(g, array2, 0.0, num6, pen3);
						DrawChart(g, array2, num6, num4, pen);
						DrawChart(g, array2, num4, num3, pen3);
						DrawChart(g, array2, num3, num5, pen2);
						DrawChart(g, array2, num5, 256.0, pen3);
					}
					else if (num4 == num6)
					{
						DrawChart(g, array2, 0.0, 255.0, pen);
					}
				}
			}
			DrawReference(g, (int)((double)mNominal + 0.5), p3);
			DrawLimits(g, num4, num3, num5, num6, p4);
			DrawHandles(g, num4, num3, num5, num6, p2);
			p.Dispose();
			pen.Dispose();
			pen2.Dispose();
			pen3.Dispose();
			p2.Dispose();
			p3.Dispose();
			p4.Dispose();
		}

		/// <summary>
		/// Applies buffered values to the subject; it runs when a queued drag step is taken from
		/// the delegate queue.
		/// </summary>
		private void UpdateSubjectValues(double nom, double lowTol, double highTol, double soft)
		{
			Subject.UpdateWithClipping(nom, lowTol, highTol, soft);
		}

		/// <summary>
		/// Converts the pointer X to bins with 256·(X−5)/(width−10), rounded, and ignores points
		/// outside 0–255 or outside the box. While idle it only changes the cursor. While dragging
		/// it applies the change since mLastX to one value, clamps it with UpdateBufferValues, then
		/// queues the subject update and repaints from the buffer when the subject is in use, or
		/// writes to the subject at once otherwise.
		/// </summary>
		private void pbHist_MouseMove(object sender, MouseEventArgs e)
		{
			if (Subject == null)
			{
				return;
			}
			float num = 256f * (e.X - 5) / (pbHist.Width - 10);
			int num2 = (int)((double)num + 0.5);
			int y = e.Y;
			if (num2 > 255)
			{
				return;
			}
			if (num2 < 0)
			{
				return;
			}
			if ((y < 0) || (y > pbHist.Height))
			{
				return;
			}
			HandleDefs handleDefs = SelectHandle(num2, y);
			if (mMode == HistoEditMode.None)
			{
				if (handleDefs != 0)
				{
					pbHist.Cursor = Cursors.Hand;
				}
				else
				{
					pbHist.Cursor = Cursors.Default;
				}
				return;
			}
			// No movement since the last step means no update, and mLastX stays as it is.
			if (num == mLastX)
			{
				return;
			}
			if (mMode == HistoEditMode.DragMin)
			{
				UpdateBufferValues(mNominal, mLowTolerance + (double)num - mLastX, mHighTolerance, mSoftness);
				if (base.SubjectInUse)
				{
					mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new UpdateSubjectValuesDelegate(UpdateSubjectValues), new object[4]
					{
						mNominal,
						mLowTolerance,
						mHighTolerance,
						mSoftness
					}));
					pbHist.Invalidate();
				}
				else
				{
					Subject.UpdateWithClipping(mNominal, mLowTolerance, mHighTolerance, mSoftness);
				}
			}
			else if (mMode == HistoEditMode.DragMax)
			{
				UpdateBufferValues(mNominal, mLowTolerance, mHighTolerance + (double)num - mLastX, mSoftness);
				if (base.SubjectInUse)
				{
					mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new UpdateSubjectValuesDelegate(UpdateSubjectValues), new object[4]
					{
						mNominal,
						mLowTolerance,
						mHighTolerance,
						mSoftness
					}));
					pbHist.Invalidate();
				}
				else
				{
					Subject.UpdateWithClipping(mNominal, mLowTolerance, mHighTolerance, mSoftness);
				}
			}
			else if (mMode == HistoEditMode.DragSlopeMin)
			{
				// Dragging the low slope handle left makes softness larger, so the delta is
				// reversed here.
				UpdateBufferValues(mNominal, mLowTolerance, mHighTolerance, mSoftness + (mLastX - (double)num));
				if (base.SubjectInUse)
				{
					mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new UpdateSubjectValuesDelegate(UpdateSubjectValues), new object[4]
					{
						mNominal,
						mLowTolerance,
						mHighTolerance,
						mSoftness
					}));
					pbHist.Invalidate();
				}
				else
				{
					Subject.UpdateWithClipping(mNominal, mLowTolerance, mHighTolerance, mSoftness);
				}
			}
			else if (mMode == HistoEditMode.DragSlopeMax)
			{
				UpdateBufferValues(mNominal, mLowTolerance, mHighTolerance, mSoftness + ((double)num - mLastX));
				if (base.SubjectInUse)
				{
					mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new UpdateSubjectValuesDelegate(UpdateSubjectValues), new object[4]
					{
						mNominal,
						mLowTolerance,
						mHighTolerance,
						mSoftness
					}));
					pbHist.Invalidate();
				}
				else
				{
					Subject.UpdateWithClipping(mNominal, mLowTolerance, mHighTolerance, mSoftness);
				}
			}
			// Updated only after a step is applied, so the next step adds just the new movement.
			mLastX = num;
		}

		/// <summary>
		/// Clamps a proposed set of values before storing it. Nominal is kept in 0–255 and softness
		/// is kept at zero or above. Low is not allowed above high, and nominal ± tolerance must
		/// stay in 0–255. Softness is then cut so the slopes stay in range too. The tolerances are
		/// clamped first because the softness limit depends on them. For nominal 200, high 70 and
		/// softness 5, high becomes 55 and softness becomes 0.
		/// </summary>
		private void UpdateBufferValues(double nominal, double lowTolerance, double highTolerance, double softness)
		{
			if (nominal < 0.0)
			{
				nominal = 0.0;
			}
			if (nominal > 255.0)
			{
				nominal = 255.0;
			}
			if (softness < 0.0)
			{
				softness = 0.0;
			}
			if (highTolerance < lowTolerance)
			{
				lowTolerance = highTolerance;
			}
			if (nominal + lowTolerance < 0.0)
			{
				lowTolerance = 0.0 - nominal;
				if (nominal + highTolerance < 0.0)
				{
					highTolerance = lowTolerance;
				}
			}
			if (nominal + highTolerance > 255.0)
			{
				highTolerance = 255.0 - nominal;
				if (nominal + lowTolerance > 255.0)
				{
					lowTolerance = highTolerance;
				}
			}
			if (nominal + lowTolerance - softness < 0.0)
			{
				softness = nominal + lowTolerance;
			}
			if (nominal + highTolerance + softness > 255.0)
			{
				softness = 255.0 - nominal - highTolerance;
			}
			mNominal = nominal;
			mLowTolerance = lowTolerance;
			mHighTolerance = highTolerance;
			mSoftness = softness;
		}

		/// <summary>
		/// Starts a drag when a handle is hit. Here the bin is truncated, not rounded as in
		/// pbHist_MouseMove, and mLastX is recorded even when the click selects nothing.
		/// </summary>
		private void pbHist_MouseDown(object sender, MouseEventArgs e)
		{
			if (Subject == null)
			{
				return;
			}
			float num = 256f * (e.X - 5) / (pbHist.Width - 10);
			int num2 = (int)num;
			mLastX = num;
			int y = e.Y;
			if (y < 0)
			{
				return;
			}
			if (y > pbHist.Height)
			{
				return;
			}
			if (mMode == HistoEditMode.None)
			{
				HandleDefs handleDefs = SelectHandle(num2, y);
				if (handleDefs != 0)
				{
					if (handleDefs == HandleDefs.MinRange)
					{
						mMode = HistoEditMode.DragMin;
					}
					else if (handleDefs == HandleDefs.MaxRange)
					{
						mMode = HistoEditMode.DragMax;
					}
					else if (handleDefs == HandleDefs.MinSlope)
					{
						mMode = HistoEditMode.DragSlopeMin;
					}
					else if (handleDefs == HandleDefs.MaxSlope)
					{
						mMode = HistoEditMode.DragSlopeMax;
					}
				}
			}
		}

		/// <summary>
		/// Ends any drag; the values already applied stay as they are.
		/// </summary>
		private void pbHist_MouseUp(object sender, MouseEventArgs e)
		{
			if (mMode != 0)
			{
				mMode = HistoEditMode.None;
			}
		}

		/// <summary>
		/// Unhooks the wrapper's Changed handler before the designer components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CogPlaneRangePrivate cogPlaneRangePrivate = (CogPlaneRangePrivate)GetSubject();
				if (cogPlaneRangePrivate != null)
				{
					cogPlaneRangePrivate.UnhookChangedEvent();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the chart box on the left and, on the right, the bound fields for
		/// Nominal (read-only), LowTolerance, HighTolerance and Softness. The path names must match
		/// the wrapper's property names. The tolerance boxes allow −256 to 256 and softness allows
		/// 0 to 255. The chart's paint and mouse handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbControl = new System.Windows.Forms.GroupBox();
			this.lblSlope = new System.Windows.Forms.Label();
			this.numSlope = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.txtMean = new System.Windows.Forms.TextBox();
			this.lblMax = new System.Windows.Forms.Label();
			this.numMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblNominal = new System.Windows.Forms.Label();
			this.pbHist = new System.Windows.Forms.PictureBox();
			this.lblMin = new System.Windows.Forms.Label();
			this.numMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.gbControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbHist)).BeginInit();
			this.SuspendLayout();
			// 
			// gbControl
			// 
			this.gbControl.Controls.Add(this.numSlope);
			this.gbControl.Controls.Add(this.txtMean);
			this.gbControl.Controls.Add(this.numMax);
			this.gbControl.Controls.Add(this.pbHist);
			this.gbControl.Controls.Add(this.numMin);
			this.gbControl.Controls.Add(this.lblNominal);
			this.gbControl.Controls.Add(this.lblMin);
			this.gbControl.Controls.Add(this.lblMax);
			this.gbControl.Controls.Add(this.lblSlope);
			this.gbControl.Location = new System.Drawing.Point(0, 0);
			this.gbControl.Name = "gbControl";
			this.gbControl.Size = new System.Drawing.Size(469, 128);
			this.gbControl.TabIndex = 1;
			this.gbControl.TabStop = false;
			this.gbControl.Text = "~Histogram";
			// 
			// lblSlope
			// 
			this.lblSlope.Location = new System.Drawing.Point(352, 100);
			this.lblSlope.Name = "lblSlope";
			this.lblSlope.Size = new System.Drawing.Size(57, 20);
			this.lblSlope.TabIndex = 7;
			this.lblSlope.Text = "Softness:";
			// 
			// numSlope
			// 
			this.mElectricProvider.SetElectric(this.numSlope, true);
			this.numSlope.Location = new System.Drawing.Point(408, 98);
			this.numSlope.Maximum = 255D;
			this.numSlope.Minimum = 0D;
			this.numSlope.Name = "numSlope";
			this.mPropertyProvider.SetPath(this.numSlope, "Softness");
			this.numSlope.Size = new System.Drawing.Size(56, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSlope, Cognex.VisionPro.CogSubjectInUseModeConstants.Automatic);
			this.numSlope.TabIndex = 8;
			// 
			// txtMean
			// 
			this.mPropertyProvider.SetForceReadOnly(this.txtMean, true);
			this.txtMean.Location = new System.Drawing.Point(408, 23);
			this.txtMean.Name = "txtMean";
			this.mPropertyProvider.SetPath(this.txtMean, "Nominal");
			this.txtMean.Size = new System.Drawing.Size(55, 20);
			this.txtMean.TabIndex = 10;
			this.txtMean.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblMax
			// 
			this.lblMax.Location = new System.Drawing.Point(352, 75);
			this.lblMax.Name = "lblMax";
			this.lblMax.Size = new System.Drawing.Size(48, 16);
			this.lblMax.TabIndex = 5;
			this.lblMax.Text = "HighTol:";
			// 
			// numMax
			// 
			this.mElectricProvider.SetElectric(this.numMax, true);
			this.numMax.Location = new System.Drawing.Point(408, 73);
			this.numMax.Maximum = 256D;
			this.numMax.Minimum = -256D;
			this.numMax.Name = "numMax";
			this.mPropertyProvider.SetPath(this.numMax, "HighTolerance");
			this.numMax.Size = new System.Drawing.Size(56, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Automatic);
			this.numMax.TabIndex = 6;
			// 
			// lblNominal
			// 
			this.lblNominal.Location = new System.Drawing.Point(352, 25);
			this.lblNominal.Name = "lblNominal";
			this.lblNominal.Size = new System.Drawing.Size(57, 16);
			this.lblNominal.TabIndex = 9;
			this.lblNominal.Text = "Nominal:";
			// 
			// pbHist
			// 
			this.pbHist.BackColor = System.Drawing.SystemColors.ControlText;
			this.pbHist.Location = new System.Drawing.Point(2, 16);
			this.pbHist.Margin = new System.Windows.Forms.Padding(0);
			this.pbHist.Name = "pbHist";
			this.pbHist.Size = new System.Drawing.Size(347, 109);
			this.pbHist.TabIndex = 0;
			this.pbHist.TabStop = false;
			this.pbHist.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbHist_MouseMove);
			this.pbHist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbHist_MouseDown);
			this.pbHist.Paint += new System.Windows.Forms.PaintEventHandler(this.pbHist_Paint);
			this.pbHist.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbHist_MouseUp);
			// 
			// lblMin
			// 
			this.lblMin.Location = new System.Drawing.Point(352, 50);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(45, 16);
			this.lblMin.TabIndex = 2;
			this.lblMin.Text = "LowTol:";
			// 
			// numMin
			// 
			this.mElectricProvider.SetElectric(this.numMin, true);
			this.numMin.Location = new System.Drawing.Point(408, 48);
			this.numMin.Maximum = 256D;
			this.numMin.Minimum = -256D;
			this.numMin.Name = "numMin";
			this.mPropertyProvider.SetPath(this.numMin, "LowTolerance");
			this.numMin.Size = new System.Drawing.Size(55, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Automatic);
			this.numMin.TabIndex = 4;
			// 
			// ColorHistoEditV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.gbControl);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ColorHistoEditV2";
			this.Size = new System.Drawing.Size(471, 128);
			this.gbControl.ResumeLayout(false);
			this.gbControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbHist)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
