/*
 * Defines a UI element that holds a bitmap image, stores it in XML as a base64 child element and
 * shows it through an icon view. WriteContent encodes the image into a telvaren:base64 element
 * after the base content. ReadContentElement decodes that element back and converts the result to
 * a device image. The IsTransparent flag travels to the view along with the image and is exposed
 * to the property system through a static descriptor list.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace Cognex.Telvaren.UserInterface
{
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;

    public class TelvarenUIBitmap : TelvarenUIContentElement
    {
        #region Constructors

        public TelvarenUIBitmap()
        {
        }

        #endregion

        #region TelvarenElement Overrides

        /// <summary>
        /// The collection is built on the first call and cached in a static field, so every
        /// TelvarenUIBitmap shares the same descriptors: the base class properties merged with
        /// IsTransparent.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }

            return __properties;
        }

        #endregion

        #region TelvarenContentElement Overrides

        internal override ITelvarenView InternalCreateView()
        {
            // The view receives the image and transparency values current at the moment it is
            // created.
            return new TelvarenIconView(this)
                       {
                           Icon = this.Image,
                           IconIsTransparent = this.IsTransparent
                       };
        }

        internal override string ElementName
        {
            get { return "telvaren:Bitmap"; }
        }

        internal override void ReadContentElement(System.Xml.XmlReader reader)
        {
            // Elements with any other name are ignored here.
            if (reader.Name == "telvaren:base64")
            {
                System.IO.Stream stream = new TelvarenXmlBase64InputStream(reader);
                this.Image = TelvarenImage.ReadBitmap(stream);
                // The decoded bitmap is replaced by a device image that keeps the decoded pixel
                // format.
                this.Image = TelvarenImage.GetDeviceImage(this.Image, true, this.Image.Buffer.PixelFormat);
            }
        }

        internal override void WriteContent(XmlWriter writer)
        {
            base.WriteContent(writer);

            // With no image, no base64 element is written, only the base content.
            if (this.Image != null)
            {
                writer.WriteStartElement("telvaren:base64");
                System.IO.Stream stream = new TelvarenXmlBase64OutputStream(writer);
                TelvarenImage.WriteBitmap(Image, stream);
                // Flushed before WriteEndElement so the encoded data is written ahead of the
                // closing tag.
                stream.Flush();
                writer.WriteEndElement();
            }
        }

        public override object Clone()
        {
            var clone = (TelvarenUIBitmap)base.Clone();
            // The clone is given this bitmap's Image through the Image setter.
            clone.Image = this.Image;
            return clone;
        }

        internal override object GetRuntimeValue()
        {
            return this.Image;
        }

        #endregion

        #region TelvarenUIBitmap Properties

        public bool IsTransparent
        {
            get { return IsTransparentProperty.Value; }
            set { IsTransparentProperty.Value = value; }
        }

        [Description("True to show the image, or false to show only graphics contained within the image.")]
        public ITelvarenImage Image
        {
            get { return _image.Get(); }
            set { _image.Set(value); }
        }

        /// <summary>
        /// Defaults to false; incoming values are converted to bool with the invariant culture.
        /// </summary>
        internal readonly TelvarenEditableValue<bool> IsTransparentProperty = new TelvarenEditableValue<bool>("IsTransparent", false, new Converter<object, bool>(val => TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture)), null);

        #endregion

        #region Member Variables

        private TelvarenReferenceHandle<ITelvarenImage> _image = new TelvarenReferenceHandle<ITelvarenImage>();

        private static TelvarenPropertyDescriptorCollection __properties;

        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = {
        new TelvarenPropertyDescriptor<TelvarenUIBitmap, bool>("IsTransparent", new TelvarenPropertyDescriptor<TelvarenUIBitmap, bool>.DynamicValueGetter(obj => obj.IsTransparentProperty), false)
    };

        #endregion
    }
}
