// The display control of one record: a WinForms control over one private record display
// (Private.RbbtRecordDisplay), as RecordCollectionDisplay is over the private record collection display.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MivaNix.Display
{
	/// <summary>
	/// Shows one record (its image and graphics); the members forward to the private display object, which
	/// exists only outside design mode.
	/// </summary>
	[ToolboxItem(true)]
	public class RecordDisplay : DisplayControlBase
	{
		public RecordDisplay()
		{
			if (!IsDesignMode)
			{
				_rbbtDisplayBase = new Private.RbbtRecordDisplay();
				Inner.ShapeClick += (sender, e) => ShapeClick?.Invoke(this, e);
				Inner.ShapeDragStop += (sender, e) => ShapeDragStop?.Invoke(this, e);
			}
		}

		private Private.RbbtRecordDisplay Inner
		{
			get
			{
				if (_rbbtDisplayBase == null)
					throw new System.InvalidOperationException("The display control has no display object (design mode).");
				return (Private.RbbtRecordDisplay)_rbbtDisplayBase;
			}
		}

		/// <summary> Occurs when a shape of the display is clicked. </summary>
		public event EventHandler<ShapeEventArgs> ShapeClick;

		/// <summary> Occurs when a shape stops being dragged. </summary>
		public event EventHandler<ShapeEventArgs> ShapeDragStop;

		/// <summary> The record shown. </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MivaNix.Record Record
		{
			get { return _rbbtDisplayBase == null ? null : Inner.Record; }
			set { if (_rbbtDisplayBase != null) Inner.Record = value; }
		}

		/// <summary> Whether the display draws. </summary>
		public bool DrawingEnabled
		{
			get { return _rbbtDisplayBase == null || Inner.DrawingEnabled; }
			set { if (_rbbtDisplayBase != null) Inner.DrawingEnabled = value; }
		}

		/// <summary> Whether the horizontal scroll bar shows. </summary>
		public bool HorizontalScrollBar
		{
			get { return _rbbtDisplayBase == null || Inner.HorizontalScrollBar; }
			set { if (_rbbtDisplayBase != null) Inner.HorizontalScrollBar = value; }
		}

		/// <summary> Whether the vertical scroll bar shows. </summary>
		public bool VerticalScrollBar
		{
			get { return _rbbtDisplayBase == null || Inner.VerticalScrollBar; }
			set { if (_rbbtDisplayBase != null) Inner.VerticalScrollBar = value; }
		}

		/// <summary> Whether the display's popup menu opens on a right click. </summary>
		public bool PopupMenu
		{
			get { return _rbbtDisplayBase == null || Inner.PopupMenu; }
			set { if (_rbbtDisplayBase != null) Inner.PopupMenu = value; }
		}

		/// <summary> Whether the status bar shows below the display. </summary>
		public bool StatusBarEnabled
		{
			get { return _rbbtDisplayBase != null && Inner.StatusBarEnabled; }
			set { if (_rbbtDisplayBase != null) Inner.StatusBarEnabled = value; }
		}

		/// <summary> When the display draws (see <see cref="DisplayRenderModeConstants"/>). </summary>
		public DisplayRenderModeConstants RenderMode { get; set; }

		/// <summary> Whether the back colour follows the subject shown. </summary>
		public bool AnchorBackColorWithSubject { get; set; }

		/// <summary> The strength of the default back colour's gradient. </summary>
		public double DefaultBackColorGradientBrush { get; set; }
	}
}
