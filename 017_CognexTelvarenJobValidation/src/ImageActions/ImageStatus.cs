using System.Xml.Serialization;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// This class contains the name of an image and a status.
    /// While all image names are required to be unique, pass/fail status is
    /// evaluated in the context of variant.
    /// </summary>
    public class ImageStatus
    {
        /// <summary>
        /// By default an entry is for the empty variant with status Unknown, and deserialization
        /// starts from these values.
        /// </summary>
        private string _variant = string.Empty;
        private ImagePassFailStatus _status = ImagePassFailStatus.Unknown;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ImageStatus()
        {
        }

        /// <summary>
        /// Creates a new ImageStatus object.
        /// </summary>
        /// <param name="variant">The variant name.</param>
        public ImageStatus(string variant)
        {
            Variant = variant;
        }

        /// <summary>
        /// Creates a new ImageStatus object.
        /// </summary>
        /// <param name="variant">The variant name.</param>
        /// <param name="status">The pass/fail status.</param>
        public ImageStatus(string variant, ImagePassFailStatus status)
            : this(variant)
        {
            Status = status;
        }

        /// <summary>
        /// Creates a new ImageStatus object.
        /// </summary>
        /// <param name="status"></param>
        public ImageStatus(ImageStatus status)
        {
            // Copies both fields into a separate entry, so renaming or changing the copy leaves
            // the source untouched. A null argument throws.
            Variant = status.Variant;
            Status = status.Status;
        }

        /// <summary>
        /// The variant name.
        /// </summary>
        [XmlAttribute]
        public string Variant
        {
            // Images compare this by exact, case-sensitive equality when they look up a variant.
            get { return _variant; }
            set { _variant = value; }
        }

        /// <summary>
        /// The pass/fail/both status of the variant.
        /// </summary>
        [XmlAttribute]
        public ImagePassFailStatus Status
        {
            // Written to XML as an attribute holding the enum member name.
            get { return _status; }
            set { _status = value; }
        }
    }
}
