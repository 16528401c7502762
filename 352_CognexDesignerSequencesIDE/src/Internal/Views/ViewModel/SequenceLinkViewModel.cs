/*
 * Presents a SequenceLink for display. Setting Model moves the event handlers from the old link to
 * the new one, rebuilds the line segments and announces the derived properties. Segments chain the
 * source point, the model's bend points and the destination point, and exist only while the link
 * is connected. SourcePoint and DestinationPoint are set from outside and drive the Opacity,
 * IsBackLink and Lines notifications. Dispose clears Model to detach the handlers, then raises
 * Disposing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	[ExportAsBlockViewModel(typeof(ViewModelBase), typeof(SequenceLinkViewModel), typeof(SequenceLink))]
	[Shared]
	public class SequenceLinkViewModel : ViewModelBase, ITaskEditorAware
	{
		private SequenceLink _model;
	    /// <summary>
	    /// These two points are the fixed first and last entries of every segment chain, so
	    /// existing segments keep referring to them when their offsets move.
	    /// </summary>
	    private readonly BendPoint _sourcePoint = new BendPoint();
	    private readonly BendPoint _destinationPoint = new BendPoint();
	    private readonly List<LinkLineViewModel> _lines = new List<LinkLineViewModel>();

	    public event EventHandler Disposing;
		private ITaskViewModel _sequenceEditorViewModel;

		public SequenceLinkViewModel() : this(null)
		{
		}

		public SequenceLinkViewModel(SequenceLink model)
		{
			Model = model;
		}

		/// <summary>
		/// Each read builds a new array, so callers cannot change the internal list.
		/// </summary>
		public LinkLineViewModel[] Lines { get { return _lines.ToArray(); } }

		/// <summary>
		/// The SequenceLink model
		/// </summary>
		public SequenceLink Model
		{
			get { return _model; }
			// Synchronized locks the instance, so two threads setting the model cannot interleave
			// the unsubscribe and subscribe steps.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Assigning the same link does nothing, which avoids subscribing its handlers
				// twice.
				if (_model != value)
				{
					if (_model != null)
					{
						UnsubscribeSequenceLinkEvents(_model);
					}
					_model = value;
					if (_model != null)
					{
						PropagateSequenceLinkEvents(_model);
					}
					ModelChanged();
					Update();
				}
			}
		}

		/// <summary>
		/// Indicates if the link is connected
		/// </summary>
		public bool IsConnected
		{
			get
			{
				return _model?.IsConnected == true;
			}
		}

		/// <summary>
		/// Indicates if this is a loop back link
		/// </summary>
		public bool IsBackLink
		{
			get
			{
                var src = SourceBlock;
                var dst = DestinationBlock;
                if (dst == null)
                    return false;
                // The result is based on block offsets, not on the link points. For example,
                // source OffsetX 300 and destination OffsetX 100 gives true. A null source lifts
                // the comparison, which yields false.
                return src?.OffsetX > dst.OffsetX;
            }
		}

		public IBlock SourceBlock { get { return _model?.Source; } }

		public Pin SourcePin
		{
			get
			{
				if (_model == null)
				{
					return null;
				}
				if (_model.Source != null)
				{
					// The pin is looked up by SourcePath among the source's outputs. A missing key
					// gives null.
					if (_model.Source.Outputs.TryGetValue(_model.SourcePath, out Pin value))
					{
						return value;
					}
				}
				return null;
			}
		}
		public Point SourcePoint
		{
			get { return new Point(_sourcePoint.OffsetX, _sourcePoint.OffsetY); }
			set
			{
				// Notifications are raised only when a coordinate actually changes. Opacity,
				// IsBackLink, Center and Lines all depend on this point.
				if (_sourcePoint.OffsetX != value.X || _sourcePoint.OffsetY != value.Y)
				{
					_sourcePoint.OffsetX = value.X;
					_sourcePoint.OffsetY = value.Y;
					OnPropertyChanged(nameof(SourcePoint));
					OnPropertyChanged(nameof(Opacity));
					OnPropertyChanged(nameof(IsBackLink));
					OnPropertyChanged("Center");
					OnPropertyChanged(nameof(Lines));
				}
			}
		}

		public IBlock DestinationBlock { get { return _model?.Destination as IBlock; } }

		public Pin DestinationPin
		{
			get
			{
				if (_model == null)
				{
					return null;
				}
                var dst = _model.Destination;
                if (dst != null)
				{
					if (dst.Inputs.TryGetValue(_model.DestinationPath, out Pin value))
					{
						return value;
					}
				}
				return null;
			}
		}

		public Point DestinationPoint
		{
			get { return new Point(_destinationPoint.OffsetX, _destinationPoint.OffsetY); }
			set
			{
				if (_destinationPoint.OffsetX != value.X || _destinationPoint.OffsetY != value.Y)
				{
					_destinationPoint.OffsetX = value.X;
					_destinationPoint.OffsetY = value.Y;
					OnPropertyChanged(nameof(DestinationPoint));
					OnPropertyChanged(nameof(Opacity));
					OnPropertyChanged(nameof(IsBackLink));
					OnPropertyChanged("Center");
					OnPropertyChanged(nameof(Lines));
				}
			}
		}

		public void Break(LinkLineViewModel line, BendPoint pt)
		{
			// The model receives the new point together with the segment's end. The editor's
			// selection is then cleared.
			Model.InsertBendPoint(pt, line.End);
            var sequenceEditor = BlockSelectionManager.CurrentEditor;
            sequenceEditor?.ViewModel?.SelectedElements?.Clear();
        }

        /// <summary>
        /// Gets the opacity of the element view, fading with the link length and for loop back links
        /// </summary>
        public double Opacity
        {
            get
            {
                // Opacity fades from 1.0 at length 0 toward 0.5. A length of 200 gives 0.5 + 0.5 ×
                // 2^-1 = 0.75. A back link scales this to 0.5625.
                var opac = 0.5 + 0.5 * Math.Pow(2, -0.005 * (SourcePoint - DestinationPoint).Length);
                if (IsBackLink)
                { 
                    opac *= 0.75;
                }
                return opac;
            }
        }

		/// <summary>
		/// The contract for the sequence editor view model
		/// </summary>
		public ITaskViewModel SequenceEditorViewModel
		{
			get { return _sequenceEditorViewModel; }
			set { _sequenceEditorViewModel = value; }
		}

		/// <summary>
		/// Only the connection and endpoint properties are raised here. Lines is raised by
		/// ModelChanged.
		/// </summary>
		public virtual void Update()
		{
			OnPropertyChanged(nameof(IsConnected));
			OnPropertyChanged(nameof(SourceBlock));
			OnPropertyChanged(nameof(SourcePin));
			OnPropertyChanged(nameof(DestinationBlock));
			OnPropertyChanged(nameof(DestinationPin));
		}

		private void SequenceLink_BendPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ModelChanged();
			if (SequenceEditorViewModel != null)
			{
				// Added and removed bend points are forwarded to the editor so it can update its
				// display elements.
				SequenceEditorViewModel.NotifyDisplayElementsChanged(e.NewItems, e.OldItems);
			}
		}

		private void HandleModelChange(object sender, EventArgs e)
		{
			ModelChanged();
			Update();
		}

		private void ModelChanged()
		{
			// The segments are always rebuilt from scratch. A null or unconnected model leaves the
			// list empty.
			_lines.Clear();
			if (Model != null && IsConnected)
			{
				// For example, two bend points give a list of four points and therefore three
				// segments.
				var list = new List<BendPoint>(Model.BendPoints);
				list.Insert(0, _sourcePoint);
				list.Add(_destinationPoint);
				for (var i = 1; i < list.Count; i++)
				{
					_lines.Add(new LinkLineViewModel(this, list[i - 1], list[i]));
				}
			}
			OnPropertyChanged(nameof(Lines));
		}

		private void UnsubscribeSequenceLinkEvents(SequenceLink link)
		{
			link.BendPointsCollectionChanged -= SequenceLink_BendPointsCollectionChanged;
			link.Broken -= HandleModelChange;
			link.Changed -= HandleModelChange;
			link.Connected -= HandleModelChange;
			link.Disconnected -= HandleModelChange;
		}

		private void PropagateSequenceLinkEvents(SequenceLink link)
		{
			link.BendPointsCollectionChanged += SequenceLink_BendPointsCollectionChanged;
			link.Broken += HandleModelChange;
			link.Changed += HandleModelChange;
			link.Connected += HandleModelChange;
			link.Disconnected += HandleModelChange;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Model = null;
			}

            // Disposing fires after the handlers are detached, including when disposing is false.
            Disposing?.Invoke(this, EventArgs.Empty);
            base.Dispose(disposing);
		}
	}
}
