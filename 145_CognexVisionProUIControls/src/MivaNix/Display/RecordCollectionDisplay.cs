// The display control of a record collection: a WinForms control over one private record collection display
// (Private.RbbtRecordCollectionDisplay), as DisplayControl (part 203) is over the private display control.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MivaNix.Display
{
	/// <summary>
	/// Shows a record and its sub records (the records drop down picks the one shown); the members forward to
	/// the private display object, which exists only outside design mode.
	/// </summary>
	[ToolboxItem(true)]
	public class RecordCollectionDisplay : DisplayControlBase
	{
		public RecordCollectionDisplay()
		{
			if (!IsDesignMode)
			{
				_rbbtDisplayBase = new Private.RbbtRecordCollectionDisplay();
				// Re-raised with this control as the sender, so handlers can read the control's selected key.
				_rbbtDisplayBase.Changed += (sender, e) => Changed?.Invoke(this, e);
				Inner.RecordChange += (sender, e) => RecordChange?.Invoke(this, e);
				Inner.ShapeClick += (sender, e) => ShapeClick?.Invoke(this, e);
				Inner.ShapeDragStop += (sender, e) => ShapeDragStop?.Invoke(this, e);
			}
		}

		private Private.RbbtRecordCollectionDisplay Inner
		{
			get
			{
				if (_rbbtDisplayBase == null)
					throw new System.InvalidOperationException("The display control has no display object (design mode).");
				return (Private.RbbtRecordCollectionDisplay)_rbbtDisplayBase;
			}
		}

		/// <summary> Occurs when a setting of the display changes; the sender is this control. </summary>
		public new event EventHandler<MivaNix.ChangedEventArgs> Changed;

		/// <summary> Occurs when the record shown changes. </summary>
		public event EventHandler<System.EventArgs> RecordChange;

		/// <summary> Occurs when a shape of the display is clicked. </summary>
		public event EventHandler<ShapeEventArgs> ShapeClick;

		/// <summary> Occurs when a shape stops being dragged. </summary>
		public event EventHandler<ShapeEventArgs> ShapeDragStop;

		/// <summary> The record whose sub records are shown. </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MivaNix.Record Subject
		{
			get { return Inner.Subject; }
			set { Inner.Subject = value; }
		}

		/// <summary> The key of the record shown. </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedRecordKey
		{
			get { return Inner.SelectedRecordKey; }
			set { Inner.SelectedRecordKey = value; }
		}

		/// <summary> Whether the records drop down shows above the display. </summary>
		public bool ShowRecordsDropDown
		{
			get { return _rbbtDisplayBase == null || Inner.ShowRecordsDropDown; }
			set { if (_rbbtDisplayBase != null) Inner.ShowRecordsDropDown = value; }
		}

		/// <summary> Whether the image region shown is kept when the image changes. </summary>
		public bool MaintainImageRegion
		{
			get { return _rbbtDisplayBase != null && Inner.MaintainImageRegion; }
			set { if (_rbbtDisplayBase != null) Inner.MaintainImageRegion = value; }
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
