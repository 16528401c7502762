/*
 * Base for UI elements that hold at most one child, kept in Content. Reading a child element
 * parses it with TelvarenUIElement.ReadObject and stores the result. If Content is already
 * non-null, reading throws InvalidOperationException, so a second child in the markup fails the
 * read. ContentString offers the same value as text for property editing, and ContentScale exposes
 * a float scale kept in ContentScaleProperty.
 */
using System;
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
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    [TelvarenUIComponent("ContentElement", Description="Defines UI content, which may have a single child, like a Button, Frame, Header, etc.", IsAbstract = true)]
    [TelvarenUIChild("telvaren:*", Type = typeof(TelvarenUIElement))]
    public class TelvarenUIContentElement : TelvarenUIElement
    {
        internal override void ReadContentElement(XmlReader reader)
        {
            // Any non-null Content counts, including a string set through ContentString, so
            // Content must be null before a child element is read.
            if ( this.Content != null )
                throw new InvalidOperationException( "Invalid view definition - multiple content elements inside " + GetType().Name );

            this.Content = TelvarenUIElement.ReadObject( reader, null );
        }

        /// <summary>
        /// The content of the element.
        /// </summary>
        public object Content
        {
            get
            {
                return this.ContentProperty.Value;
            }
            set
            {
                this.ContentProperty.Value = value;
            }
        }

        [DisplayName( "Content" )]
        [Description( "The content of the element." )]
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public string ContentString
        {
            get
            {
                // Converts whatever Content holds to text with the invariant culture; the setter
                // below stores the string itself, so Content then holds a string rather than a
                // parsed element.
                return TelvarenConvert.ToString( this.Content, CultureInfo.InvariantCulture );
            }
            set
            {
                this.Content = value;
            }
        }

        /// <summary>
        /// The scale factor applied to the element's content.
        /// </summary>
        [Description( "The scale factor applied to the element's content." )]
        public float ContentScale
        {
            get
            {
                return this.ContentScaleProperty.Value;
            }
            set
            {
                this.ContentScaleProperty.Value = value;
            }
        }
    } // class TelvarenUIContentElement
} // namespace Cognex.Telvaren.UserInterface
