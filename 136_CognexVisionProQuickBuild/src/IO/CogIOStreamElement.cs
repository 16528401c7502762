using System;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.QuickBuild.IO
{
    /// <summary>
    /// One formatted item of an output stream.
    /// </summary>
    [Serializable()]
    public class CogIOStreamElement : CogSerializableChangedEventBase
    {
        private const long Sf0 = 1L << 0;

        /// <summary>
        /// All strings start out null, and Order starts at 0, until they are set.
        /// </summary>
        private string _prefix;
        private string _property;
        private string _format;
        private string _suffix;
        private int _order;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogIOStreamElement() : base()
        {
        }

        /// <summary>
        /// For serialization only
        /// </summary>
        protected CogIOStreamElement(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Text written before the value.
        /// </summary>
        public string Prefix
        {
            get
            {
                return _prefix;
            }
            set
            {
                // String equality compares values, so assigning equal text raises no notification;
                // null is allowed.
                if (this._prefix != value)
                {
                    this._prefix = value;

                    OnChanged(SfPrefix);
                }
            }
        }

        /// <summary>
        /// State flag for Cognex.VisionPro.QuickBuild.IO.CogIOStreamElement.Prefix.
        /// </summary>
        public const long SfPrefix = 1L << 0;

        /// <summary>
        /// State flag for Cognex.VisionPro.QuickBuild.IO.CogIOStreamElement.Property.
        /// </summary>
        public const long SfProperty = 1L << 1;

        /// <summary>
        /// State flag for Cognex.VisionPro.QuickBuild.IO.CogIOStreamElement.Format.
        /// </summary>
        public const long SfFormat = 1L << 2;

        /// <summary>
        /// State flag for Cognex.VisionPro.QuickBuild.IO.CogIOStreamElement.Suffix.
        /// </summary>
        public const long SfSuffix = 1L << 3;

        /// <summary>
        /// State flag for Cognex.VisionPro.QuickBuild.IO.CogIOStreamElement.Order.
        /// </summary>
        public const long SfOrder = 1L << 4;

        /// <summary>
        /// First state flag available to derived classes.
        /// </summary>
        protected const long SfNextSf = 1L << 5;

        /// <summary>
        /// The property whose value is written.
        /// </summary>
        public string Property
        {
            get
            {
                return _property;
            }
            set
            {
                if (this._property != value)
                {
                    this._property = value;

                    OnChanged(SfProperty);
                }
            }
        }

        /// <summary>
        /// The format of the value.
        /// </summary>
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                if (this._format != value)
                {
                    this._format = value;

                    OnChanged(SfFormat);
                }
            }
        }

        /// <summary>
        /// Text written after the value.
        /// </summary>
        public string Suffix
        {
            get
            {
                return _suffix;
            }
            set
            {
                if (this._suffix != value)
                {
                    this._suffix = value;

                    OnChanged(SfSuffix);
                }
            }
        }

        /// <summary>
        /// The position of the element in its list.
        /// </summary>
        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                // Order is normally rewritten by the owning list after every structural change, so
                // values set directly may be overwritten.
                if (this._order != value)
                {
                    this._order = value;
                    OnChanged(SfOrder);
                }
            }
        }
    }		
}
