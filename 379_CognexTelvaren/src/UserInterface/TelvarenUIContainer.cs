/*
 * Holds child components for a UI element: writing emits the base content and then each child in
 * list order, and reading passes each child XML element to ReadObject with this container.
 */
using System.Xml;
using Cognex.Telvaren.UserInterface.Implementation;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Container for other elements.
	/// </summary>
	public abstract class TelvarenUIContainer : TelvarenUIElement
	{
		internal virtual void AddComponent(ITelvarenComponent item)
		{
			Components.Add(item);
		}

		/// <summary>
		/// Every entry in Components must be a TelvarenUIElement, or the loop's cast throws
		/// InvalidCastException.
		/// </summary>
		internal override void WriteContent(XmlWriter writer)
		{
			base.WriteContent(writer);

			// Write child elements.
			foreach( TelvarenUIElement element in Components )
				element.Write(writer);
		}

		internal override void ReadContentElement(System.Xml.XmlReader reader)
		{
			// Read a child element.
			ReadObject(reader, this);
		}
	}
}
