/*
 * Tracks the text, selection and cell location of an expression being edited, and re-parses it
 * with SolmetorParse.Parse when those inputs change. It exposes the parse result, the list of
 * valid functions, the cell reference ranges and two RTF renderings of the text. The text,
 * selection and argument entry points store new state and call UpdateResults, which parses,
 * rebuilds the reference ranges and RTF, and raises ResultsChanged. Each reference range is hooked
 * to RangeChanged, so editing a reference splices its new text into the expression and triggers
 * another parse. Nothing is parsed until InSight holds an undisposed object.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	public class ExpressionParser : IDisposable
	{
		/// <summary>
		/// Changed only by the four-argument OnTextAndSelectionChanged; passed to Parse as the
		/// expression's own location.
		/// </summary>
		private SolmetorCellLocation mLocation = SolmetorCellLocation.Invalid;
		private SolmetorInSight mInSight = null;
		private SolmetorFunction mFunction = null;
		private int mArgIndex = -1;
		private string mText = string.Empty;
		private int mSelectionStart = 0;
		private int mSelectionLength = 0;
		/// <summary>
		/// Expression last color-coded by UpdateRtf; null makes the next UpdateRtf reformat even if
		/// the text is unchanged.
		/// </summary>
		private string mLastColorCodeText = null;
		private SolmetorParse mResults = null;
		/// <summary>
		/// Starts empty rather than null, so FunctionList can be enumerated before the first parse;
		/// Dispose sets it to null.
		/// </summary>
		private SolmetorFunction[] mFunctionList = new SolmetorFunction[0];
		/// <summary>
		/// The parse's cell references, plus a placeholder with an invalid location when cell
		/// references are allowed; each element is hooked to RangeChanged.
		/// </summary>
		private CellRefRange[] mCellRefRanges = null;
		private SolmetorReferenceRange[] mReferenceRanges = null;
		/// <summary>
		/// Index into mCellRefRanges of the reference being edited through the controller, or -1;
		/// while set, ReferenceRanges holds only that range.
		/// </summary>
		private int mEditCellReferenceIndex = -1;
		/// <summary>
		/// Never shown; used only to produce the Rtf and UnformattedRtf strings.
		/// </summary>
		private readonly RichTextBox txtFormatter = new RichTextBox();
		private string mUnformattedRtf = null;
		private string mRtf = null;
		private bool mInsertingReferenceExpression = false;
		private SolmetorSymbolicTagCollection mSymbolicTags = null;
		private SolmetorSheetContext mSheetContext = SolmetorSheetContext.SingleSheetContext;

		public event EventHandler ResultsChanged;
		public event EventHandler ReferenceRangesChanged;

		public ExpressionParser()
		{
			// Creates the control's handle up front, before any Text, Select or Rtf use.
			txtFormatter.CreateControl();
		}

		internal SolmetorSheetContext SheetContext
		{
			get { return mSheetContext; }
			set { mSheetContext = value; }
		}

		public SolmetorInSight InSight
		{
			set
			{
				mInSight = value;
				// Forced, because UpdateResults does nothing while InSight is null or disposed, so
				// earlier text changes were never parsed.
				UpdateResults(true);
			}
            get { return mInSight; }
		}

		public SolmetorCellLocation CellLocation
		{
			get { return mLocation; }
		}

		/// <summary>
		/// When in this mode, we do not parse text on each keystroke. Also, we display the text as
		/// entered with no syntax highlighting. This mode is designed to handle expressions that, during 
		/// editing, can temporarily have invalid syntax.
		/// </summary>
		public bool InsertingReferenceExpression
		{
			set
			{
				if (mInsertingReferenceExpression != value)
				{
					mInsertingReferenceExpression = value;
					// Turning the mode off re-parses the current text; turning it on makes
					// UpdateRtf emit plain output without parsing.
					UpdateResults(true);
				}
			}
			get { return mInsertingReferenceExpression; }
		}

		public SolmetorSymbolicTagCollection SymbolicTags
		{
			get { return mSymbolicTags; }
			set { mSymbolicTags = value; }
		}

		// When editing an Expression used by a cell or SmartGraphic, these will be null
		public SolmetorFunction Function
		{
			get { return mFunction; }
		}

		// When editing an Expression used by a cell or SmartGraphic, this will be -1
		public int ArgIndex
		{
			get { return mArgIndex; }
		}

		public void SetArgument(SolmetorFunction function, int argIndex)
		{
			mFunction = function;
			mArgIndex = argIndex;
			// Forced, because the function and argument index feed Parse but are not part of
			// UpdateResults' change test.
			UpdateResults(true);
		}

		public void InsertCellReference(SolmetorCellRange range, bool absoluteRow, bool absoluteColumn)
		{
			InsertText(range.ToString(absoluteRow, absoluteColumn, absoluteRow, absoluteColumn));
		}

		public void InsertCellReference(SolmetorReferenceRange refRange)
		{
			InsertText(refRange.ToString());
		}

		/// <summary>
		/// Finds the first range whose location is invalid (the placeholder from
		/// UpdateCellRefRanges) and points it at the controller's current cell with the requested
		/// absolute flags. It remembers its index so ReferenceRanges narrows to it, then hands it
		/// to the controller for editing. InsertReferenceCompleted clears the index afterwards. If
		/// no range is invalid, only the reference ranges are refreshed.
		/// </summary>
		internal void InsertReference(SolmetorInSightDisplayController controller, bool absolute)
		{
			for (int i = 0; i < mCellRefRanges.Length; ++i)
			{
				SolmetorReferenceRange range = mCellRefRanges[i];
				if (!range.Range.Location.IsValid)
				{
					mEditCellReferenceIndex = i;
					range.AbsoluteRow = absolute;
					range.AbsoluteLastRow = absolute;
					range.AbsoluteColumn = absolute;
					range.AbsoluteLastColumn = absolute;
					range.Range = new SolmetorCellRange(controller.CurrentCell);
					range = mCellRefRanges[i];
					controller.EditCellReferences(new SolmetorReferenceRange[] {range}, null, InsertReferenceCompleted, range.Range);
					break;
				}
			}
			UpdateReferenceRanges();
		}

		/// <summary>
		/// Ends the single-reference edit, so ReferenceRanges shows all ranges again.
		/// </summary>
		private void InsertReferenceCompleted(object sender, SolmetorEditEventArgs e)
		{
			mEditCellReferenceIndex = -1;
			UpdateReferenceRanges();
		}

		/// <summary>
		/// Replaces the selection with insertText and puts the caret right after it. When the parse
		/// has a CompareString, the start moves back by its length so that typed prefix is replaced
		/// too. For example, text "=Su" with the caret at 3 and CompareString "Su" gives start 1;
		/// inserting "Sum(" yields "=Sum(" with the caret at 5.
		/// </summary>
		public void InsertText(string insertText)
		{
			int start = SelectionStart;
			int length = SelectionLength;
			int end = start + length;
			if (Results.CompareString != null)
			{
				start -= Results.CompareString.Length;
			}

			string text = Text;
			string leftText = text.Substring(0, start);
			string rightText = text.Substring(end);
			string replacementText = leftText + insertText + rightText;

			// Goes through the non-forced path; the text differs, so UpdateResults still
			// re-parses.
			OnTextAndSelectionChanged(replacementText, leftText.Length + insertText.Length, 0);
		}

		public void OnTextAndSelectionChanged(string text, int selectionStart, int selectionLength)
		{
			mText = text;
			mSelectionStart = selectionStart;
			mSelectionLength = selectionLength;
			UpdateResults(false);
		}

		/// <summary>
		/// Moving to another location clears mLastColorCodeText and forces a parse, so the RTF is
		/// rebuilt even if the new text equals the old.
		/// </summary>
		public void OnTextAndSelectionChanged(string text, int selectionStart, int selectionLength, SolmetorCellLocation location)
		{
			mText = text;
			mSelectionStart = selectionStart;
			mSelectionLength = selectionLength;
			mLocation = location;
			mLastColorCodeText = null;
			UpdateResults(true);
		}

		public void OnSelectionChanged(int selectionStart, int selectionLength)
		{
			mSelectionStart = selectionStart;
			mSelectionLength = selectionLength;
			UpdateResults(false);
		}

		private void UpdateResults(bool force)
		{
			if (mInSight != null && mInSight.State != SolmetorInSightState.Disposed)
			{
				// Without force, work happens only when there is no result yet or when the
				// expression, caret or selection length differs from what the last parse saw.
				if (force ||
					(mResults == null) ||
					!mResults.Expression.Equals(mText) ||
					mResults.CursorPos != mSelectionStart ||
					mResults.CursorLength != mSelectionLength)
				{
					// In insert-reference mode the parse is skipped, so Results, FunctionList and
					// the ranges keep their previous values while the RTF follows mText and
					// ResultsChanged still fires.
					if (!mInsertingReferenceExpression)
					{
						SolmetorIspClient isp = mInSight.GetInternalIsp();
						mResults = SolmetorParse.Parse(isp.FunctionTable, mInSight.Sensor.ProcessorConstants, mText, mSelectionStart, mSelectionLength, mLocation, mFunction, mArgIndex, mSymbolicTags, mSheetContext);
						mFunctionList = isp.FunctionTable.GetValidFunctions(mResults);
						// Must follow the assignment of mResults, which it reads.
						UpdateCellRefRanges();
					}
					// Runs after the parse so the color coding uses the new Expression.
					UpdateRtf();
					if (ResultsChanged != null)
					{
						ResultsChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		private void UpdateCellRefRanges()
		{
			// Handlers are removed from the old ranges first, so stale ranges can no longer splice
			// text through RangeChanged.
			if (mCellRefRanges != null)
			{
				for (int i = 0; i < mCellRefRanges.Length; ++i)
				{
					mCellRefRanges[i].RangeChanged -= RangeChanged;
					mCellRefRanges[i].AbsoluteChanged -= RangeChanged;
				}
				mCellRefRanges = null;
			}
			if (mResults != null)
			{
				if (mResults.AllowCellRef)
				{
					ArrayList cellRefRangeList = new ArrayList();
					cellRefRangeList.AddRange(mResults.CellReferences);
					// Add a placeholder cell reference at valid cursor pos
					CellRefRange newRange = new CellRefRange(new SolmetorCellRange(SolmetorCellLocation.Invalid), 0, mResults.AllowCellRange, mResults.CursorPos, mResults.CursorPos, false, false, false, false, SolmetorSheetContext.SingleSheetContext);
					bool cellRefRangeAdded = false;
					// Inserts the placeholder before the first reference whose TextStart is not
					// smaller, keeping the list ordered by TextStart. With references at TextStart
					// 2 and 8 and the placeholder at 5, it lands at index 1; past all of them, it
					// is appended.
					for (int j = 0; j < cellRefRangeList.Count; ++j)
					{
						CellRefRange cellRefRange = (CellRefRange)cellRefRangeList[j];
						if (newRange.TextStart <= cellRefRange.TextStart)
						{
							cellRefRangeList.Insert(j, newRange);
							cellRefRangeAdded = true;
							break;
						}
					}
					if (!cellRefRangeAdded)
					{
						cellRefRangeList.Add(newRange);
					}
					mCellRefRanges = (CellRefRange[])cellRefRangeList.ToArray(typeof(CellRefRange));
				}
				else
				{
					mCellRefRanges = mResults.CellReferences;
				}
			}
			if (mCellRefRanges != null)
			{
				for (int i = 0; i < mCellRefRanges.Length; ++i)
				{
					mCellRefRanges[i].RangeChanged += RangeChanged;
					mCellRefRanges[i].AbsoluteChanged += RangeChanged;
				}
			}
			// An edit index outside the new array is dropped.
			if (mCellRefRanges == null || mEditCellReferenceIndex >= mCellRefRanges.Length)
			{
				mEditCellReferenceIndex = -1;
			}
			UpdateReferenceRanges();
		}

		/// <summary>
		/// Exposes either the one range being edited or all ranges. ReferenceRangesChanged fires
		/// only when the array reference differs from the last one, not when its contents do. In
		/// edit mode a new one-element array is built on each call, so the event fires every time.
		/// </summary>
		private void UpdateReferenceRanges()
		{
			SolmetorReferenceRange[] refRanges;
			if (mEditCellReferenceIndex != -1)
			{
				refRanges = new SolmetorReferenceRange[] {mCellRefRanges[mEditCellReferenceIndex]};
			}
			else
			{
				refRanges = mCellRefRanges;
			}
			if (refRanges != mReferenceRanges)
			{
				mReferenceRanges = refRanges;
				if (ReferenceRangesChanged != null)
				{
					ReferenceRangesChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Writes a reference's new text into the expression when the user changes that reference.
		/// Ranges with an invalid location are ignored. TextStart and TextEnd both 0 means the
		/// reference has no text yet: it replaces the current selection, and its positions are set
		/// there. Otherwise its old span is replaced, with the end clamped to the text length. For
		/// example, "=A1+B2" with the reference at 4..6 becoming "C10" gives "=A1+C10", TextEnd 7,
		/// and the caret at 7.
		/// </summary>
		private void RangeChanged(object sender, EventArgs e)
		{
			CellRefRange refRange = sender as CellRefRange;
			if (refRange != null)
			{
				if (refRange.Range.Location.IsValid)
				{
					string refText = refRange.ToString(SheetContext);
					string oldText = mResults.Expression;
					string newText;
					if (refRange.TextStart == 0 && refRange.TextEnd == 0)
					{
						newText = oldText.Substring(0, mSelectionStart) + refText + oldText.Substring(mSelectionStart + mSelectionLength);
						refRange.TextStart = mSelectionStart;
						refRange.TextEnd = mSelectionStart + refText.Length;
					}
					else
					{
						int refEnd = Math.Min(oldText.Length, refRange.TextEnd);
						newText = oldText.Substring(0, refRange.TextStart) + refText + oldText.Substring(refEnd);
						refRange.TextEnd = refRange.TextStart + refText.Length;
					}
					mText = newText;
					mSelectionStart = refRange.TextEnd;
					mSelectionLength = 0;
					// The text has changed, so this re-parses; the new parse supplies fresh
					// ranges.
					UpdateResults(false);
				}
			}
		}

		/// <summary>
		/// Produces two strings: UnformattedRtf is black text with symbol fonts only, and Rtf adds
		/// each reference's color and marks text after the last valid position in red.
		/// </summary>
		private void UpdateRtf()
		{
			// Format the displayed text with color coding.
			if (mInsertingReferenceExpression)
			{
				// Built from mText without a parse: UnformattedRtf is all black and Rtf all red.
				txtFormatter.Text = mText;
				txtFormatter.Select(0, mText.Length);
				txtFormatter.SelectionColor = Color.Black;
				mUnformattedRtf = txtFormatter.Rtf;
				txtFormatter.SelectionColor = Color.Red;
				mRtf = txtFormatter.Rtf;
				return;
			}

			if (mResults != null)
			{
				string text = mResults.Expression;
				// Only a changed expression is reformatted; a change in the selection alone leaves
				// both RTF strings as they are.
				if (!text.Equals(mLastColorCodeText))
				{
					mLastColorCodeText = text;
					int length = text.Length;
					txtFormatter.Text = text;
					txtFormatter.Select(0, length);
					txtFormatter.SelectionColor = Color.Black;
					int start = 0;
					int end = 0;
					// Each run from a found start to FindLastSymbol's end gets the symbol font;
					// the search resumes at that end until FindNextSymbol returns a negative
					// value.
					while ((start = SolmetorSymbols.FindNextSymbol(text, start)) >= 0)
					{
						end = SolmetorSymbols.FindLastSymbol(text, start);
						txtFormatter.Select(start, end - start);
						txtFormatter.SelectionFont = SolmetorSymbols.GetSymbolFont(txtFormatter.Font.Size, txtFormatter.Font.Style);
						start = end;
					}
					// Captured before the reference colors and error marking are applied.
					mUnformattedRtf = txtFormatter.Rtf;
					if (mResults.CellReferences != null)
					{
						foreach (CellRefRange cellRefRange in mResults.CellReferences)
						{
							txtFormatter.Select(cellRefRange.TextStart, cellRefRange.TextEnd - cellRefRange.TextStart);
							txtFormatter.SelectionColor = cellRefRange.Color;
						}
					}
					// For example, "=Sum(A1" has length 7; with LastValidPosition 5, characters
					// from 5 onward are colored red. The full length is passed as the selection
					// length, reaching past the end of the text.
					if (mResults.LastValidPosition != length)
					{
						txtFormatter.Select(mResults.LastValidPosition, length);
						txtFormatter.SelectionColor = Color.Red;
					}
					else
					{
						// Otherwise leaves an empty black selection at the end of the text.
						txtFormatter.Select(length, 0);
						txtFormatter.SelectionColor = Color.Black;
					}
					mRtf = txtFormatter.Rtf;
				}
			}
		}

		public SolmetorParse Results
		{
			get { return mResults; }
		}

		public int SelectionStart
		{
			get { return mSelectionStart; }
		}

		public int SelectionLength
		{
			get { return mSelectionLength; }
		}

		public SolmetorFunction[] FunctionList
		{
			get { return mFunctionList; }
		}

		public SolmetorReferenceRange[] ReferenceRanges
		{
			get { return mReferenceRanges; }
		}

		/// <summary>
		/// Returns the last parsed expression, or "" before any parse, so it can lag behind mText
		/// while parsing is skipped.
		/// </summary>
		public string Text
		{
			get 
			{
				if (mResults == null)
				{
					return "";
				}
				return mResults.Expression;
			}
			set
			{
				// Compares the raw value, before newlines are removed.
				if (mText != value)
				{
					int arrow;
					string text = value;
					// Removes every "\n" but leaves "\r"; "ab\ncd" becomes "abcd".
					do
					{
						arrow = text.IndexOf("\n");
						if (arrow != -1)
						{
							text = text.Remove(arrow, 1);
						}
					}while (arrow != -1);
					mText = text;
					// The selection is clamped to the shorter text: a start of 6 in "abcd" becomes
					// 4, and the length shrinks so start plus length does not exceed 4.
					if (mSelectionStart > mText.Length)
					{
						mSelectionStart = mText.Length;
					}
					if (mSelectionStart + mSelectionLength > mText.Length)
					{
						mSelectionLength = mText.Length - mSelectionStart;
					}
					UpdateResults(false);
				}
			}
		}

		public string Rtf
		{
			get { return mRtf; }
		}

		public string UnformattedRtf
		{
			get { return mUnformattedRtf; }
		}

		/// <summary>
		/// Releases the formatter control and drops the results; FunctionList returns null
		/// afterwards, and events and InSight stay attached.
		/// </summary>
		public void Dispose()
		{
			txtFormatter.Dispose();
			mResults = null;
			mFunctionList = null;
		}
	}
}
