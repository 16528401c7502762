/*
 * Wraps a record-collection display in a WPF user control and exposes Record, SelectedRecordKey
 * and ShowStatusBar as dependency properties, each of which forwards its new value into the inner
 * RecordCDisplay. Record becomes the display's Subject, and ShowStatusBar becomes its
 * StatusBarEnabled flag. SelectedRecordKey flows both ways: a change made on the control is
 * written into the display, and the display's Changed event copies its own key back into the
 * property, which also binds two-way by default. Dispose releases the inner display and then
 * RecordCDisplayHost.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MivaNix;
using MivaNix.Display;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
	public partial class RecordCollectionDisplayControl : UserControl, IDisposable
	{
        /// <summary>
        /// Defaults to true, but WPF runs no changed callback for a default value, so the
        /// constructor sets the display's flag to match.
        /// </summary>
        public static readonly DependencyProperty ShowStatusBarProperty = DependencyProperty.Register("ShowStatusBar", typeof(bool), typeof(RecordCollectionDisplayControl), 
            new PropertyMetadata(true, new PropertyChangedCallback(OnShowStatusBarProperty)));

        public static readonly DependencyProperty SelectedRecordKeyProperty = DependencyProperty.Register("SelectedRecordKey", typeof(string), typeof(RecordCollectionDisplayControl), 
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectedRecordKey_Changed));

        public static readonly DependencyProperty RecordProperty = DependencyProperty.Register("Record", typeof(MivaNix.Record), typeof(RecordCollectionDisplayControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, Record_Changed, CoerceRecordProperty_Changed));

        public RecordCollectionDisplayControl()
        {
            this.InitializeComponent();
            // Bindings declared inside the grid resolve against this control's own properties.
            this.Grid.DataContext = this;
            this.RecordCDisplay.StatusBarEnabled = true;
            this.RecordCDisplay.Changed += RecordCDisplayOnChanged;
        }

        /// <summary>
        /// Ignores events whose sender is not a RecordCollectionDisplay, then copies the display's
        /// key into SelectedRecordKey; if that key differs from the property's current value,
        /// SelectedRecordKey_Changed then writes the same key back into the display.
        /// </summary>
        void RecordCDisplayOnChanged(object sender, MivaNix.ChangedEventArgs e)
        {
            var recordDisplay = sender as RecordCollectionDisplay;
            if (recordDisplay == null)
                return;

            // A bitwise test, so an event whose flags combine SelectedRecordKey with other flags
            // is mirrored too.
            if ((e.StateFlags & RecordDisplayStateFlags.SelectedRecordKey) != 0)
            {
                SelectedRecordKey = recordDisplay.SelectedRecordKey;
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

        public string SelectedRecordKey
        {
            get
            {
                return (string)GetValue(SelectedRecordKeyProperty);
            }
            set
            {
                SetValue(SelectedRecordKeyProperty, value);
            }
        }

        static void SelectedRecordKey_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordCollectionDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.RecordCDisplay.SelectedRecordKey = (string)e.NewValue;
            }
        }

        /// <summary>
        /// Runs on every SetValue of Record, even one with an unchanged value, and pushes the value
        /// into the display before returning it unaltered; on a real change Record_Changed pushes
        /// it a second time, so Subject is assigned twice.
        /// </summary>
        static object CoerceRecordProperty_Changed(DependencyObject d, object baseValue)
        {
            var myUserControl = d as RecordCollectionDisplayControl;

            if (myUserControl != null)
            {
                myUserControl.OnRecordChanged((MivaNix.Record)baseValue);
                return baseValue;
            }

            return baseValue;
        }

        public bool ShowStatusBar
        {
            get
            {
                return (bool)GetValue(ShowStatusBarProperty);
            }
            set
            {
                SetValue(ShowStatusBarProperty, value);
            }
        }

        static void Record_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordCollectionDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.OnRecordChanged((MivaNix.Record)e.NewValue);
            }
        }

        static void OnShowStatusBarProperty(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var myUserControl = d as RecordCollectionDisplayControl;
            if (myUserControl != null)
            {
                myUserControl.RecordCDisplay.StatusBarEnabled = (bool)e.NewValue;
            }
        }

        void OnRecordChanged(MivaNix.Record newRecord)
        {
            this.RecordCDisplay.Subject = newRecord;
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes the inner display first, then its host.
        /// </summary>
        public void Dispose()
		{
            this.RecordCDisplay.Dispose();
            this.RecordCDisplayHost.Dispose();
		}
		#endregion
	}
}
