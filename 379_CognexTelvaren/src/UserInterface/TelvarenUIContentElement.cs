using System;
using System.Xml;
using Cognex.Telvaren.Data.Implementation;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.Telvaren.UserInterface
{
	/// <remarks>
	/// <para>
	/// Derived from <see cref="Cognex.Telvaren.UserInterface.Implementation.TelvarenUIElement"/>, <see cref="Cognex.Telvaren.ComponentModel.Implementation.TelvarenComponent"/> and <see cref="Cognex.Telvaren.Data.Implementation.TelvarenObject"/>, <see cref="TelvarenUIContentElement"/> supports the following members:
	/// </para>
	/// <para>
	/// <b>Element name:</b> <c>telvaren:View.<i>ClassName</i></c>
	/// </para>
	/// </remarks>
	public class TelvarenUIContentElement : TelvarenUIElement
	{
		internal override void ReadContentElement(XmlReader reader)
		{
			// A content element holds exactly one content object, so a second child element is
			// rejected rather than silently replacing the first.
			if (Content != null)
				throw new InvalidOperationException("Invalid view definition - multiple content elements inside " + GetType().Name);

			// The parent is passed as null, so the child is stored as Content instead of being
			// added to a component list.
			Content = ReadObject(reader, null);
		}

		/// <summary>The content to display.</summary>
		public object Content
		{
			get { return ContentProperty.Value; }
			set { ContentProperty.Value = value; }
		}

		// Used to simplify the XML read/write logic.
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DisplayName("Content")]
		[Description("The content of the element.")]
		public string ContentString
		{
			// Invariant culture keeps the written XML the same regardless of the machine's
			// regional settings.
			get { return TelvarenConvert.ToString(Content, CultureInfo.InvariantCulture); }
			// A string read back from XML is stored as the content itself.
			set { Content = value; }
		}

		/// <summary>The scale factor that is applied to the content. If the element is also scaled, then the scale factors are compounded.</summary>
		[Description("The scale factor applied to the element's content.")]
		public float ContentScale
		{
			get { return ContentScaleProperty.Value; }
			set { ContentScaleProperty.Value = value; }
		}
	}
}
