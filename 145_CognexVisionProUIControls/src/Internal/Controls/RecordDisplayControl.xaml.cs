/*
 * Hosts a record display in a WPF user control and mirrors six dependency properties onto it:
 * Record, DrawingEnabled, HorizontalScrollBar, VerticalScrollBar, StatusBarEnabled and PopupMenu.
 * Every property follows one pattern: a coerce callback and a changed callback both call a private
 * On...Changed method, which assigns the value to the same-named member of RecordDisplay, so the
 * display is updated on every set. The display's mouse-down, hover and leave events are re-raised
 * as this control's own events, with the control as sender. Dispose unhooks those handlers and
 * disposes the display, then the control's content if that content is disposable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Display;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
	public partial class RecordDisplayControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set at the end of Dispose(bool), so later calls return at once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Binds two-way by default; its null default is not pushed through the callbacks, so the
        /// constructor sets the display's record to null to match it.
        /// </summary>
        public static readonly DependencyProperty RecordProperty = DependencyProperty.Register("Record", typeof(MivaNix.Record), typeof(RecordDisplayControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, Record_Changed, CoerceRecordProperty_Changed));

        /// <summary>
        /// All four boolean properties from here on default to true, but WPF raises no callback for
        /// a default, so the display keeps its own drawing, scroll-bar and popup-menu settings
        /// until each property is first set; only the status bar is set to true in the constructor.
        /// </summary>
        public static readonly DependencyProperty DrawingEnabledProperty = DependencyProperty.Register("DrawingEnabled", typeof(bool), typeof(RecordDisplayControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, DrawingEnabledPropertyChanged, CoerceDrawingEnabledPropertyChanged));

        public static readonly DependencyProperty HorizontalScrollBarProperty = DependencyProperty.Register("HorizontalScrollBar", typeof(bool), typeof(RecordDisplayControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, HorizontalScrollBarPropertyChanged, CoerceHorizontalScrollBarPropertyChanged));

        public static readonly DependencyProperty VerticalScrollBarProperty = DependencyProperty.Register("VerticalScrollBar", typeof(bool), typeof(RecordDisplayControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, VerticalScrollBarPropertyChanged, CoerceVerticalScrollBarPropertyChanged));

        public static readonly DependencyProperty StatusBarEnabledProperty = DependencyProperty.Register("StatusBarEnabled", typeof(bool), typeof(RecordDisplayControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, StatusBarEnabledPropertyChanged, CoerceStatusBarEnabledPropertyChanged));

        public static readonly DependencyProperty PopupMenuProperty = DependencyProperty.Register("PopupMenu", typeof(bool), typeof(RecordDisplayControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PopupMenuPropertyChanged, CoercePopupMenuPropertyChanged));


        /// <summary>
        /// Sets the display's status bar and record to match the property defaults, then subscribes
        /// the three mouse handlers that Dispose later removes.
        /// </summary>
        public RecordDisplayControl()
        {
            InitializeComponent();
            this.RecordDisplay.StatusBarEnabled = true;
            this.RecordDisplay.Record = null;

            this.RecordDisplay.MouseDown += RecordDisplay_MouseDown;
            this.RecordDisplay.MouseHover += RecordDisplay_MouseHover;
            this.RecordDisplay.MouseLeave += RecordDisplay_MouseLeave;
        }

 
        /// <summary>
        /// Calls Dispose(true) and tells the garbage collector not to run a finalizer for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unhooks the mouse handlers, then disposes the Forms display and its host.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing, so the display and the content are disposed at most
            // once.
            if (_disposed) return;
            
            if (disposing)
            {
                // Free managed resources here
                if (this.RecordDisplay != null)
                {
                    this.RecordDisplay.MouseDown -= RecordDisplay_MouseDown;
                    this.RecordDisplay.MouseHover -= RecordDisplay_MouseHover;
                    this.RecordDisplay.MouseLeave -= RecordDisplay_MouseLeave;
                    this.RecordDisplay.Dispose();
                }

                // The control's Content is disposed only if it implements IDisposable; otherwise
                // it is skipped.
                var host = this.Content as IDisposable;
                if (host != null)
                {
                    host.Dispose();
                }
            }

            _disposed = true;
        }
 

        /// <summary>
        /// Each event is raised by the matching RecordDisplay handler below, with this control
        /// rather than the display as sender and the original arguments passed through.
        /// </summary>
        public event DisplayMouseDown OnDisplayMouseDown;
        /// <summary>
        /// Uses the Windows Forms MouseEventArgs aliased above, matching the arguments of the
        /// display's MouseDown event.
        /// </summary>
        public delegate void DisplayMouseDown(object sender, MouseEventArgs e);

        public event DisplayMouseHover OnDisplayMouseHover;
        public delegate void DisplayMouseHover(object sender, EventArgs e);

        public event DisplayMouseLeave OnDisplayMouseLeave;
        public delegate void DisplayMouseLeave(object sender, EventArgs e);



        /// <summary>
        /// With no subscriber the event is null and the mouse press is dropped.
        /// </summary>
        private void RecordDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnDisplayMouseDown != null)
            {
                OnDisplayMouseDown(this, e);
            }
        }

        /// <summary>
        /// Hover and leave carry plain System.EventArgs, as aliased above, and are forwarded the
        /// same way.
        /// </summary>
        private void RecordDisplay_MouseHover(object sender, EventArgs e)
        {
            if (OnDisplayMouseHover != null)
            {
                OnDisplayMouseHover(this, e);
            }
        }

        private void RecordDisplay_MouseLeave(object sender, EventArgs e)
        {
            if (OnDisplayMouseLeave != null)
            {
                OnDisplayMouseLeave(this, e);
            }
        }


         public MivaNix.Record Record
        {
            get
            {
                return (MivaNix.Record)this.GetValue(RecordProperty);
            }
            
            set
            {
                this.SetValue(RecordProperty, value);
            }
        }

        /// <summary>
        /// Runs on every SetValue, even when the value is unchanged, and pushes the value into the
        /// display before returning it as is; on a real change Record_Changed then pushes it again.
        /// </summary>
        static object CoerceRecordProperty_Changed(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordDisplayControl;
            
            if (myUserControl != null)
            {
                myUserControl.OnRecordChanged((MivaNix.Record)baseValue);
                return baseValue;
            }
            
            return baseValue;
        }

        static void Record_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnRecordChanged((MivaNix.Record)e.NewValue);
            }
        }

        /// <summary>
        /// Both Record callbacks end here, so this is the single point where a Record value reaches
        /// the display.
        /// </summary>
        void OnRecordChanged(MivaNix.Record newRecord)
        {
            RecordDisplay.Record = newRecord;
        }



        public bool DrawingEnabled
        {
            get
            {
                return (bool)this.GetValue(DrawingEnabledProperty);
            }

            set
            {
                this.SetValue(DrawingEnabledProperty, value);
            }
        }

        /// <summary>
        /// Example: setting DrawingEnabled from true to false calls OnDrawingEnabledChanged(false)
        /// here and again from DrawingEnabledPropertyChanged; setting it to true while it is
        /// already true runs only this coerce step, once. The same holds for the scroll-bar,
        /// status-bar and popup-menu properties.
        /// </summary>
        static object CoerceDrawingEnabledPropertyChanged(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordDisplayControl;

            if (myUserControl != null)
            {
                myUserControl.OnDrawingEnabledChanged((bool)baseValue);
                return baseValue;
            }

            return baseValue;
        }

        static void DrawingEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnDrawingEnabledChanged((bool)e.NewValue);
            }
        }

        /// <summary>
        /// The display's drawing flag is overwritten whenever this property is set, so a change
        /// made directly on the display lasts only until the next set.
        /// </summary>
        void OnDrawingEnabledChanged(bool enabled)
        {
            RecordDisplay.DrawingEnabled = enabled;
        }



        public bool HorizontalScrollBar
        {
            get
            {
                return (bool)this.GetValue(HorizontalScrollBarProperty);
            }

            set
            {
                this.SetValue(HorizontalScrollBarProperty, value);
            }
        }

        /// <summary>
        /// Same two-step pattern as DrawingEnabled, feeding the display's horizontal scroll bar.
        /// </summary>
        static object CoerceHorizontalScrollBarPropertyChanged(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordDisplayControl;

            if (myUserControl != null)
            {
                myUserControl.OnHorizontalScrollBarChanged((bool)baseValue);
                return baseValue;
            }

            return baseValue;
        }

        static void HorizontalScrollBarPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnHorizontalScrollBarChanged((bool)e.NewValue);
            }
        }

        void OnHorizontalScrollBarChanged(bool enabled)
        {
            RecordDisplay.HorizontalScrollBar = enabled;
        }


        public bool VerticalScrollBar
        {
            get
            {
                return (bool)this.GetValue(VerticalScrollBarProperty);
            }

            set
            {
                this.SetValue(VerticalScrollBarProperty, value);
            }
        }

        /// <summary>
        /// Same pattern, feeding the display's vertical scroll bar.
        /// </summary>
        static object CoerceVerticalScrollBarPropertyChanged(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordDisplayControl;

            if (myUserControl != null)
            {
                myUserControl.OnVerticalScrollBarChanged((bool)baseValue);
                return baseValue;
            }

            return baseValue;
        }

        static void VerticalScrollBarPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnVerticalScrollBarChanged((bool)e.NewValue);
            }
        }

        void OnVerticalScrollBarChanged(bool enabled)
        {
            RecordDisplay.VerticalScrollBar = enabled;
        }


        public bool StatusBarEnabled
        {
            get
            {
                return (bool)this.GetValue(StatusBarEnabledProperty);
            }

            set
            {
                this.SetValue(StatusBarEnabledProperty, value);
            }
        }

        /// <summary>
        /// Same pattern; the constructor's assignment keeps the display in step with this
        /// property's default of true until the first set.
        /// </summary>
        static object CoerceStatusBarEnabledPropertyChanged(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordDisplayControl;

            if (myUserControl != null)
            {
                myUserControl.OnStatusBarEnabledChanged((bool)baseValue);
                return baseValue;
            }

            return baseValue;
        }

        static void StatusBarEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnStatusBarEnabledChanged((bool)e.NewValue);
            }
        }

        void OnStatusBarEnabledChanged(bool enabled)
        {
            RecordDisplay.StatusBarEnabled = enabled;
        }



        public bool PopupMenu
        {
            get
            {
                return (bool)this.GetValue(PopupMenuProperty);
            }

            set
            {
                this.SetValue(PopupMenuProperty, value);
            }
        }

        /// <summary>
        /// Same pattern, writing the display's PopupMenu flag.
        /// </summary>
        static object CoercePopupMenuPropertyChanged(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordDisplayControl;

            if (myUserControl != null)
            {
                myUserControl.OnPopupMenuChanged((bool)baseValue);
                return baseValue;
            }

            return baseValue;
        }

        static void PopupMenuPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnPopupMenuChanged((bool)e.NewValue);
            }
        }

        void OnPopupMenuChanged(bool enabled)
        {
            RecordDisplay.PopupMenu = enabled;
        }

    }
}
