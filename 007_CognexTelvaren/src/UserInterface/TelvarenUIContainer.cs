/*
 * Base for UI elements that hold any number of child elements in their Components collection.
 * Writing emits the base content and then each child in collection order. Reading hands each child
 * element to TelvarenUIElement.ReadObject, passing this container.
 */
using System;
using System.Xml;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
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
    [TelvarenUIChild("telvaren:*", Type=typeof( TelvarenUIElement ))]
    public abstract class TelvarenUIContainer : TelvarenUIElement
    {
        internal virtual void AddComponent( ITelvarenComponent item )
        {
            Components.Add( item );
        }

        internal override void WriteContent( XmlWriter writer )
        {
            base.WriteContent( writer );
            // Each component is cast to TelvarenUIElement; a component of another type here throws
            // InvalidCastException.
            foreach ( TelvarenUIElement child in Components )
            {
                child.Write( writer );
            }
        }

        /// <summary>
        /// Passes this container to ReadObject, whereas TelvarenUIContentElement passes null and
        /// stores the returned object itself.
        /// </summary>
        internal override void ReadContentElement( XmlReader reader )
        {
            TelvarenUIElement.ReadObject( reader, this );
        }
    } // class TelvarenUIContainer
} // namespace Cognex.Telvaren.UserInterface
