/*
 * Defines two small nested data classes that SetUpFtpControl uses for its grid rows and choices.
 * TimeStampFormat pairs a display text with a separate cell value and returns the display text
 * from ToString. SetUpFtpItem holds the settings of one image-write row: each attributed public
 * property writes a private backing field and then raises PropertyChanged with a name string, so
 * any listener subscribed to an instance learns of every change. FileNameError is a plain flag
 * with no attribute and no change notification.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class SetUpFtpControl : UserControl, IFenvavelPermissionBasedUsingEasyBuilder, IFenvavelPermissionBased, IHaveLayoutConstraints
    {
        /// <summary>
        /// Keeps what is shown apart from what is stored: DisplayString is the human-readable text
        /// and CellValue is a separate string, so the two can differ for the same entry.
        /// </summary>
        private class TimeStampFormat
        {
            /// <summary>
            /// Returning DisplayString means any control or string conversion that falls back on
            /// ToString shows the readable text, never CellValue; a null DisplayString yields null
            /// here.
            /// </summary>
            public override string ToString()
            {
                return DisplayString;
            }

            public string DisplayString
            {
                get;
                set;
            }

            /// <summary>
            /// Set independently of DisplayString; nothing in this class keeps the two in step.
            /// </summary>
            public string CellValue
            {
                get;
                set;
            }
        }

        /// <summary>
        /// One row of image-write settings; each public property carries a GridViewProperty
        /// attribute with a string argument and a ColumnWidth, and the setters share one notify
        /// path through FirePropertyChanged.
        /// </summary>
        private class SetUpFtpItem : INotifyPropertyChanged
        {
            /// <summary>
            /// Auto-property with no attribute and no notification, so setting it raises no
            /// PropertyChanged event and it does not appear among the attributed properties.
            /// </summary>
            internal bool FileNameError
            {
                get;
                set;
            }

            [GridViewProperty("WriteImageEnabled", ColumnWidth = 60)]
            public bool Enabled
            {
                get
                {
                    return mEnabled;
                }
                set
                {
                    // The field is assigned before the event fires, so a handler that reads
                    // Enabled back sees the new value; the event is raised on every set, even when
                    // the value is unchanged.
                    mEnabled = value;
                    FirePropertyChanged("Enabled");
                }
            }

            [GridViewProperty("WriteImageName", ColumnWidth = 160)]
            public string Name
            {
                get
                {
                    return mName;
                }
                set
                {
                    mName = value;
                    FirePropertyChanged("Name");
                }
            }

            [GridViewProperty("WriteImageCondition", ColumnWidth = 120)]
            public string Condition
            {
                get
                {
                    return mCondition;
                }
                set
                {
                    mCondition = value;
                    FirePropertyChanged("Condition");
                }
            }

            [GridViewProperty("WriteImageFileName", ColumnWidth = 80)]
            public string FileName
            {
                get
                {
                    return mFileName;
                }
                set
                {
                    mFileName = value;
                    FirePropertyChanged("FileName");
                }
            }

            [GridViewProperty("WriteImageFileFormat", ColumnWidth = 80)]
            public string FileFormat
            {
                get
                {
                    return mFileFormat;
                }
                set
                {
                    mFileFormat = value;
                    FirePropertyChanged("FileFormat");
                }
            }

            [GridViewProperty("WriteImageImageSize", ColumnWidth = 80)]
            public string ImageSize
            {
                get
                {
                    return mImageSize;
                }
                set
                {
                    mImageSize = value;
                    FirePropertyChanged("ImageSize");
                }
            }

            [GridViewProperty("WriteImageSaveGraphics", ColumnWidth = 100)]
            public bool SaveGraphics
            {
                get
                {
                    return mSaveGraphics;
                }
                set
                {
                    mSaveGraphics = value;
                    FirePropertyChanged("SaveGraphics");
                }
            }

            /// <summary>
            /// Stored as an int with no range check; it is 0 until first set.
            /// </summary>
            [GridViewProperty("WriteImageDevice", ColumnWidth = 80)]
            public int Device
            {
                get
                {
                    return mDevice;
                }
                set
                {
                    mDevice = value;
                    FirePropertyChanged("Device");
                }
            }

            [GridViewProperty("WriteImageAppendTimestamp", ColumnWidth = 80)]
            public bool AppendTimestamp
            {
                get
                {
                    return mAppendTimestamp;
                }
                set
                {
                    mAppendTimestamp = value;
                    FirePropertyChanged("AppendTimestamp");
                }
            }

            [GridViewProperty("WriteImageAppendCounter", ColumnWidth = 80)]
            public bool AppendCounter
            {
                get
                {
                    return mAppendCounter;
                }
                set
                {
                    mAppendCounter = value;
                    FirePropertyChanged("AppendCounter");
                }
            }

            [GridViewProperty("WriteImageAppendTag", ColumnWidth = 80)]
            public bool AppendLink
            {
                get
                {
                    return mAppendLink;
                }
                set
                {
                    mAppendLink = value;
                    FirePropertyChanged("AppendTag");
                }
            }

            [GridViewProperty("WriteImageAppendedTag", ColumnWidth = 150)]
            public string AppendedLink
            {
                get
                {
                    return mAppendedLink;
                }
                set
                {
                    mAppendedLink = value;
                    FirePropertyChanged("AppendedTag");
                }
            }

            [GridViewProperty("WriteImageDateTimeFormat", ColumnWidth = 120)]
            public string DateTimeFormat
            {
                get
                {
                    return mDateTimeFormat;
                }
                set
                {
                    mDateTimeFormat = value;
                    FirePropertyChanged("DateTimeFormat");
                }
            }

            /// <summary>
            /// Any int is accepted, including zero or negative values, since the setter only stores
            /// and notifies.
            /// </summary>
            [GridViewProperty("WriteImageMaxAppendValue", ColumnWidth = 100)]
            public int MaxAppendVal
            {
                get
                {
                    return mMaxAppendVal;
                }
                set
                {
                    mMaxAppendVal = value;
                    FirePropertyChanged("MaxAppendVal");
                }
            }

            /// <summary>
            /// Unlike FileName, this holds a separately assigned string; nothing here builds it
            /// from FileName or the append flags.
            /// </summary>
            [GridViewProperty("WriteImageActualFileName", ColumnWidth = 250)]
            public string ActualFileName
            {
                get
                {
                    return mActualFileName;
                }
                set
                {
                    mActualFileName = value;
                    FirePropertyChanged("ActualFileName");
                }
            }

            /// <summary>
            /// Raised by every setter in this class with a string naming the change; the string is
            /// passed as written, not derived from the property.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Does nothing when no handler is attached, so setting properties on an unbound item
            /// is harmless.
            /// </summary>
            private void FirePropertyChanged(string propertyName)
            {
                // Copying the delegate to a local first means that if the last subscriber detaches
                // between the null check and the call, the call still uses the non-null copy
                // instead of failing.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// Backing fields start at their language defaults (null strings, false flags, zero
            /// ints) until a setter runs, and each is written only through its matching property.
            /// </summary>
            private string mCondition;

            private int mDevice;

            private bool mEnabled;

            private string mFileFormat;

            private string mFileName;

            private string mImageSize;

            private int mMaxAppendVal;

            private string mAppendedLink;

            private string mDateTimeFormat;

            private string mName;

            private bool mSaveGraphics;

            private bool mAppendLink;

            private bool mAppendTimestamp;

            private bool mAppendCounter;

            private string mActualFileName;
        }
    }
}
