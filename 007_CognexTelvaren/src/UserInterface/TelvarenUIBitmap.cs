using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

using Cognex.Telvaren;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    [TelvarenUIComponent("Bitmap", Description="A Bitmap", IsTransparent = true)]
    public class TelvarenUIBitmap : TelvarenUIContentElement
    {
        /// <summary>
        /// The image is held through a reference handle, so Clone can share one image between
        /// copies instead of duplicating pixel data.
        /// </summary>
        private TelvarenReferenceHandle<ITelvarenImage> _image = new TelvarenReferenceHandle<ITelvarenImage>();

        internal readonly TelvarenEditableValue<bool> IsTransparentProperty =
            new TelvarenEditableValue<bool>("IsTransparent", false, val => TelvarenConvert.ToBoolean( val, CultureInfo.InvariantCulture ));

        #region IAdvPropertyContainer Members

        /// <summary>
        /// Built once per type and merged with the base descriptors on first request to
        /// GetProperties.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]{            
            new TelvarenPropertyDescriptor<TelvarenUIBitmap, bool>( "IsTransparent", obj => obj.IsTransparentProperty, false ),
        };

        private static TelvarenPropertyDescriptorCollection __properties = null;
        public override PropertyDescriptorCollection GetProperties()
        {
            // Lazy, unsynchronized cache; two threads racing here each build an equivalent
            // collection, and the last assignment wins.
            if ( __properties == null )
                __properties = new TelvarenPropertyDescriptorCollection( base.GetProperties(), __propertyDescriptors );
            return __properties;
        }
        #endregion

        internal override ITelvarenView InternalCreateView()
        {
            TelvarenIconView view = new TelvarenIconView( this );

            view.Icon = this.Image;
            view.IconIsTransparent = this.IsTransparent;

            return view;
        }

        internal override string ElementName
        {
            get
            {
                return "telvaren:Bitmap";
            }
        }

        /// <summary>
        /// Only an telvaren:base64 child is understood; any other child element is ignored rather
        /// than becoming Content, unlike the base class.
        /// </summary>
        internal override void ReadContentElement( XmlReader reader )
        {
            // UiBitmaps will sometimes have base 64 contents.
            if( reader.Name == "telvaren:base64" )
            {
                Stream stream = new TelvarenXmlBase64InputStream( reader );
                this.Image = TelvarenImage.ReadBitmap( stream );
                // Reread back in as device image
                this.Image = TelvarenImage.GetDeviceImage( this.Image, true, this.Image.Buffer.PixelFormat );
            }
        }

        internal override void WriteContent( System.Xml.XmlWriter writer )
        {
            // Base content is written first, then the image as an telvaren:base64 element; reading
            // expects the same element name.
            base.WriteContent( writer );

            if( this.Image != null )
            {
                writer.WriteStartElement( "telvaren:base64" );
                Stream stream = new TelvarenUIElement.TelvarenXmlBase64OutputStream( writer );
                TelvarenImage.WriteBitmap( this.Image, stream );
                // Flushing before the end element makes sure all encoded bytes land inside
                // telvaren:base64 and not after it.
                stream.Flush();
                writer.WriteEndElement();
            }
        }

        /// <remarks>
        /// This is used purely to make a copy of a component at design time and should not contain 
        /// any bound dynamic values.
        /// </remarks>
        public override object Clone()
        {
            TelvarenUIBitmap copy = (TelvarenUIBitmap) base.Clone();

            // Copies share the same image instance, so changing pixels through one copy shows in
            // the other.
            copy.Image = this.Image; // don't clone the image, just use reference.
            return copy;
        }

        internal override object GetRuntimeValue()
        {
            return this.Image;
        }

        /// <summary>
        /// True to show the image, or false to show only graphics contained
        /// within the image.
        /// </summary>
        public bool IsTransparent
        {
            get
            {
                return this.IsTransparentProperty.Value;
            }
            set
            {
                this.IsTransparentProperty.Value = value;
            }
        }

        [Description( "True to show the image, or false to show only graphics contained within the image." )]
        public ITelvarenImage Image
        {
            get
            {
                return _image.Get();
            }
            set
            {
                _image.Set( value );
            }
        }
    }
}
