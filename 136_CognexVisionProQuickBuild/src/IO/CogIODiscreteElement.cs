using System;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;

using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// Associates a discrete I/O line with a property.
    /// </summary>
    [Serializable()]
    public class CogIODiscreteElement : CogSerializableChangedEventBase
    {
        private const long Sf0 = 1L << 0;

        private int _line;
        private string _property;
        private bool _treatWarningAsReject;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIODiscreteElement(int line, string property) : this(line,property,false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIODiscreteElement(int line, string property, bool treatWarningAsReject) : base()
        {
            // Goes through the setters so the constructor applies the same range and null checks,
            // and raises the change notifications.
            this.Line = line;
            this.Property = property;
            // Assigned to the field directly, so no change notification is raised for it.
            _treatWarningAsReject = treatWarningAsReject;
        }

        /// <summary>
        /// For serialization only
        /// </summary>
        protected CogIODiscreteElement(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// The I/O line number.
        /// </summary>
        public int Line
        {
            get
            {
                return _line;
            }
            set
            {
                // Zero is a valid line; only negative values are refused, and the field is left
                // unchanged.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Line", CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkLineNumberMin));
                }

                // Setting the same line again raises no change notification.
                if (value != this._line)
                {
                    this._line = value;

                    OnChanged(SfLine);
                }
            }
        }

        /// <summary>
        /// State flag for Cognex.VisionPro.QuickBuild.IO.CogIODiscreteElement.Line.
        /// </summary>
        public const long SfLine = 1L << 0;

        /// <summary>
        ///   State flag for Cognex.VisionPro.QuickBuild.IO.CogIODiscreteElement.Property.
        /// </summary>
        public const long SfProperty = 1L << 1;

        /// <summary>
        ///   State flag for Cognex.VisionPro.QuickBuild.IO.CogIODiscreteElement.TreatWarningAsReject.
        /// </summary>
        public const long SfTreatWarningAsReject = 1L << 2;

        /// <summary>
        ///   First state flag available to derived classes.
        /// </summary>
        protected const long SfNextSf = 1L << 3;

        /// <summary>
        /// The property associated with the line.
        /// </summary>
        public string Property
        {
            get
            {
                return _property;
            }
            set
            {
                // Null and empty are both refused; any other string, including whitespace, is
                // accepted.
                if (value == null)
                {
                    throw new ArgumentNullException("Property");
                }
                else if (value == string.Empty)
                {
                    throw new ArgumentOutOfRangeException("Property",CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkEmptyProperty));
                }

                // The null test covers the first assignment, when no property has been stored yet;
                // later, an equal string raises no notification.
                if(this._property == null || this._property.CompareTo(value) != 0)
                {
                    this._property = value;

                    OnChanged(SfProperty);
                }
            }
        }

        /// <summary>
        /// Whether a warning is treated as a reject.
        /// </summary>
        public bool TreatWarningAsReject
        {
            get
            {
                return _treatWarningAsReject;
            }
            set
            {
                if (value != this._treatWarningAsReject)
                {
                    this._treatWarningAsReject = value;

                    OnChanged(SfTreatWarningAsReject);
                }
            }
        }
    }		
}
