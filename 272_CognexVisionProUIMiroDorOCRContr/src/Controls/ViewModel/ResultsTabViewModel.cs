/*
 * Presents one OCR result on the results tab. Setting Model rebuilds one row per character result,
 * copies the lines and notifies listeners of every property. Setting Record finds the graphic
 * collection under the InputImage then Features sub-records and listens to each graphic's Changed
 * event. Selection works both ways: picking a row marks the rectangle with the same center point
 * as selected, and selecting a rectangle in the graphics picks its row. Rectangle selection only
 * takes effect once Record has supplied graphics.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
	using Cognex.Rbbt.Core;
	using MivaNix;
	using MivaNix.ELCore;
	using MivaNix.MiroDor;
	using Cognex.VisionProUI.Controls.Internal.ViewModels;
	using Cognex.VisionProUI.Implementation.Internal;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	public class ResultsTabViewModel : NotifyObject
	{
		internal OCRResult Model
		{
			get => _model;
			set
			{
				// Assigning the same result again returns early, so the rows are not rebuilt and
				// the current selection is kept.
				if (value == _model)
				{
					return;
				}

				_model = value;

				// Flattened character indexes of all lines in line order, which IndexOfChar uses
				// to give each row its reading-order position; with a null model this and the
				// values below become null.
				var indices = _model?.Lines.SelectMany(l => l.Indexes).ToArray();
				Results = _model?.CharacterResults?.Select(r => new ResultViewModel(r, IndexOfChar(indices, r))).ToArray();
				// Clearing the selection here also deselects the old row's rectangle through the
				// SelectedResult setter.
				SelectedResult = null;
				Lines = _model?.Lines?.ToArray();
				// An empty property name tells listeners that all properties changed, which also
				// refreshes derived values such as ResultString, MatchingPattern,
				// ShowResultsHeaders and Lines, none of which raise their own notification.
				OnPropertyChanged(string.Empty);
			}
		}

		public string ResultString
		{
			get
			{
				if (Model?.Lines == null)
				{
					return string.Empty;
				}

				string[] lines = Model?.Lines.Select(l => l.Value).ToArray();
				return string.Join(Environment.NewLine, lines);
			}
		}

		public string MatchingPattern
		{
			get
			{
				return _model?.MatchingPattern;
			}
		}

		public IImage ResultImage
		{
			get
			{
				// Null when any step of the chain is null or the first sub-record's content is not
				// an IImage.
				return Record?.SubRecords?.GetItem(0)?.Content as IImage;
			}
		}

		public Size CharacterSize
		{
			get => _characterSize;
			set
			{
				_characterSize = value;
				OnPropertyChanged(nameof(CharacterSize));
			}
		}

		public DataGridHeadersVisibility ShowResultsHeaders
		{
			get
			{
				// Hidden when Results is null or empty; this is only re-read when the Model setter
				// notifies all properties.
				return (Results?.Any() ?? false) ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.None;
			}
		}

		public ResultViewModel SelectedResult
		{
			get => _selectedResult;
			set
			{
				if (_selectedResult == value)
				{
					return;
				}

				// Deselecting the previous row's rectangle first keeps the old and new rectangles
				// from both staying marked.
				SetRectSelection(_selectedResult, false);

				_selectedResult = value;

				SetRectSelection(_selectedResult, true);

				OnPropertyChanged(nameof(SelectedResult));
			}
		}

		public ResultViewModel[] Results
		{
			get => _results;
			private set
			{
				_results = value;
				OnPropertyChanged(nameof(Results));
			}
		}

		public OCRLine[] Lines { get; private set; }

        public Record Record
		{
			get => _record;
			set
            {
				// There is no equality check, and no property notification is raised, so
				// ResultImage is not refreshed by this setter.
				_record = value;

				// Unsubscribing must happen before GetGraphics replaces the collection, or the old
				// graphics would keep calling this view model.
				UnsubscribeFromGraphicsElementChanged();

				_toolResultGraphics = GetGraphics();

				SubscribeToGraphicsElementChanged();
			}
        }

		private void SubscribeToGraphicsElementChanged()
		{
			if(_toolResultGraphics == null)
            {
				return;
            }

			foreach(IGraphic graphic in _toolResultGraphics)
            {
				graphic.Changed += SelectedGraphics_Changed;
            }
		}

		private void UnsubscribeFromGraphicsElementChanged()
		{
			if (_toolResultGraphics == null)
			{
				return;
			}

			foreach (IGraphic graphic in _toolResultGraphics)
			{
				graphic.Changed -= SelectedGraphics_Changed;
			}
		}

		private void SelectedGraphics_Changed(object sender, ChangedEventArgs e)
		{
			// Only RectangleAffine graphics whose state includes the selected flag change the
			// selection; deselection is ignored.
			if (!(sender is RectangleAffine rectangle))
			{
				return;
			}

			if(_toolResultGraphics == null)
            {
				return;
            }

			if(e.StateFlags.HasFlag(GraphicInteractiveBase.SfSelected))
			{
				// Rows and graphics are matched by the center point of their bounding rectangles,
				// not by reference.
				ResultViewModel foundItem = Results?.FirstOrDefault(
					item => CenterPointEqualityComparerImp.Comparer.Equals(item.BoundingRectangle, rectangle));

				if(foundItem == null)
                {
					return;
                }

				// This re-selects the same rectangle; if that raises Changed again, the setter's
				// equality check ends the cycle.
				SelectedResult = foundItem;
			}
		}

		/// <summary>
		/// Follows Record down each path segment, returning null as soon as a segment is missing;
		/// the cast throws if the content found is not a GraphicCollection.
		/// </summary>
		private GraphicCollection GetGraphics()
		{
			Record record = Record;
			foreach (string recordPathSegment in _recordPathSegments)
			{
				if (record == null || record.SubRecords?.ContainsKey(recordPathSegment) != true)
				{
					return null;
				}
				record = record.SubRecords.GetRecord(recordPathSegment);
			}

			return (GraphicCollection)record?.Content;
		}

		/// <summary>
		/// Finds the result's position in CharacterResults, then that index's position in the
		/// flattened line indexes. Example: lines with indexes [2, 0] and [1] flatten to [2, 0, 1],
		/// so character result 0 gets Index 1.
		/// </summary>
		private int IndexOfChar(IEnumerable<int> indices, OCRCharacterResult r)
		{
			var index = _model.CharacterResults.FirstIndexMatch<OCRCharacterResult>(c => c == r);
			return indices.FirstIndexMatch(i => i == index);
		}

        private void SetRectSelection(ResultViewModel resultViewModel, bool selected)
		{
			// A null row, as when the selection is cleared, has no rectangle to change.
			if(resultViewModel == null)
            {
				return;
            }

			// Set selection on character bounding rectangle by comparing centerpoints
			var rectangle = _toolResultGraphics?.OfType<RectangleAffine>()
				.FirstOrDefault(r => CenterPointEqualityComparerImp.Comparer.Equals(resultViewModel.BoundingRectangle, r));

			if(rectangle == null)
            {
				return;
            }

			rectangle.Selected = selected;
		}

		/// <summary>
		/// Read-only row for one character result, with its values taken once at construction.
		/// </summary>
		public class ResultViewModel : NotifyObject
		{
			public ResultViewModel(OCRCharacterResult characterResult, int index)
			{
				this.Model = characterResult;

				// A missing bounding rectangle gives a center of 0, 0.
				this.CenterX = characterResult.BoundingRectangle?.CenterX ?? 0;
				this.CenterY = characterResult.BoundingRectangle?.CenterY ?? 0;
				this.BoundingRectangle = characterResult.BoundingRectangle;

				// Only the first class score is used; Character and Score stay null when there are
				// no class scores.
				OCRCharacterClassResult score = characterResult.ClassScores?.FirstOrDefault();
				this.Character = score?.ClassItem;
				this.Score = score?.Score;

				this.BackgroundScore = characterResult.BackgroundScore;
				this.Index = index;
			}

			internal OCRCharacterResult Model { get; }

			public double CenterX { get; }

			public double CenterY { get; }

			public RectangleAffine BoundingRectangle { get; }

			public ClassItem Character { get; }

			public double? Score { get; }

			public double BackgroundScore { get; }

			public int Index { get; }
		}

		/// <summary>
		/// Dot-separated sub-record keys that GetGraphics follows from Record to the result
		/// graphics.
		/// </summary>
		private const string RecordPath = "InputImage.Features";
		private readonly IEnumerable<string> _recordPathSegments = RecordPath.Split('.');

		private OCRResult _model;
		private ResultViewModel _selectedResult;
		private Record _record;
		private GraphicCollection _toolResultGraphics;
		private Size _characterSize;
		private ResultViewModel[] _results;
	}
}
