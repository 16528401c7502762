using System;
using System.IO;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.UserInterface.Implementation;
using System.ComponentModel;
using System.Globalization;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using System.Xml;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.UserInterface
{
	/// <remarks>
	/// <para>
	/// <see cref="TelvarenUIDocument"/> supports the following members when read or written as XML:
	/// </para>
	/// <para>
	/// <list type="bullet">
	/// <item>Attributes (not in .NET properties): Name, Visible</item>
	/// <item><c>telvaren:View.Editor</c> for <see cref="Editor"/> </item>
	/// <item><c>telvaren:View</c> (for child components)</item>
	/// </list>
	/// </para>
	/// </remarks>
	public class TelvarenUIDocument : TelvarenUIContainer, ITelvarenUIDocument
	{
		private readonly TelvarenEditableValue<string> EditorProperty = new TelvarenEditableValue<string>("Editor", null, val => TelvarenConvert.ToString(val, CultureInfo.InvariantCulture), null);

		/// <summary>Reserved for .NET infrastructure. Do not use directly.</summary>
		public TelvarenUIDocument()
		{
		}

		// For creating a TelvarenUIDocument from an XML string.
		private TelvarenUIDocument(string definition) : this()
		{
			// The reader is kept open after construction so child elements can be parsed later, on
			// the first access to Components.
			XmlTextReader reader = new XmlTextReader(new StringReader(definition));
			// DTDs are prohibited and no resolver is set, so a definition cannot pull in external
			// entities or files.
			reader.DtdProcessing = DtdProcessing.Prohibit;
			reader.XmlResolver = null;
			_xmlReader = reader;
			// Only the top element's attributes are read now, and a missing Name fails the parse
			// at once.
			ReadTopElementFromXml();
			// Set last so a failed top-level read leaves no half-built deferred state.
			_readContentNeeded = true;
		}


		private XmlReader _xmlReader = null;
		private bool _readContentNeeded = false;

		/// <summary>
		/// Gets the properties used to edit the object. 
		/// </summary>
		/// <returns>A collection of properties.</returns>
		public override System.ComponentModel.PropertyDescriptorCollection GetProperties()
		{
			// The collection is static and shared by all instances, and it is built on first use
			// from the base descriptors plus Editor.
			if (__properties == null)
				__properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
			return __properties;
		}

		private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
			new TelvarenPropertyDescriptor<TelvarenUIDocument, string>("Editor", obj => obj.EditorProperty, null),
		};
		private static TelvarenPropertyDescriptorCollection __properties = null;

		internal const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
		internal const string XamlXNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
		/// <summary>
		/// Namespace identifiers only; XML namespace URIs are compared as strings and are never
		/// fetched.
		/// </summary>
		internal const string TelvarenNamespace = "http://schemas.vision.example/2008/xaml";

		/// <summary>Parses a serialized representation of a <see cref="TelvarenUIDocument"/>.</summary>
		/// <param name="definition">The serialized representation of a <see cref="TelvarenUIDocument"/>.</param>
		/// <returns>The object containing the parsed representation of the document. The initial <see cref="Name"/> and <see cref="Visible"/> properties are based on the serialization; they will only be read at this point. The <see cref="Components"/> will be populated at some point after this method call is complete.</returns>
		public static TelvarenUIDocument Parse(string definition)
		{
			return new TelvarenUIDocument(definition);
		}

		/// <summary>Parses several serialized representations of <see cref="TelvarenUIDocument"/>s.</summary>
		/// <param name="definitions">The serialized representations of <see cref="TelvarenUIDocument"/>s.</param>
		/// <returns>The encapsulated representations of the parsed documents. The returned array will have the same length and indices as the given parameter.</returns>
		/// <seealso cref="Parse(string)"/>
		public static TelvarenUIDocument[] ParseAll(string[] definitions)
		{
			// A null entry in definitions makes Parse throw, so the whole call fails rather than
			// leaving a gap.
			TelvarenUIDocument[] result = new TelvarenUIDocument[definitions.Length];
			for (int i = 0; i < result.Length; ++i)
				result[i] = Parse(definitions[i]);
			return result;
		}

		/// <summary>Serializes the given documents.</summary>
		/// <param name="docs">The documents to serialize.</param>
		/// <returns>The serialized representation of each document. The returned array will have the same length and indices as the parameter.</returns>
		public static string[] WriteToStrings(ITelvarenUIDocument[] docs)
		{
			string[] result = new string[docs.Length];
			for (int i = 0; i < result.Length; ++i)
			{
				// Every element must really be an TelvarenUIDocument; any other ITelvarenUIDocument
				// implementation throws InvalidCastException.
				result[i] = ((TelvarenUIDocument)docs[i]).ToString();
			}
			return result;
		}

		internal override string ElementName { get { return "telvaren:View"; } }

		/// <summary>The name of the editor that created the document.</summary>
		[Description("The name of the editor that created the document.")]
		public string Editor
		{
			get { return EditorProperty.Value; }
			set { EditorProperty.Value = value; }
		}

		/// <summary>
		/// The components associated with this object.
		/// </summary>
		public override Cognex.Telvaren.ComponentModel.ITelvarenComponentList Components
		{
			get
			{
				// Lazy parse: the flag is cleared before reading, so a throwing read is not
				// retried on the next access and the children stay as far as they were read.
				if (_readContentNeeded)
				{
					_readContentNeeded = false;
					ReadContent(_xmlReader);
					// The reader is released after its single use so the definition string can be
					// collected.
					_xmlReader = null;
				}
				return base.Components;
			}
		}

		private void ReadTopElementFromXml()
		{
			_xmlReader.Read();
			// An XML declaration, if present, is skipped so the reader lands on the root element.
			if (_xmlReader.NodeType == XmlNodeType.XmlDeclaration)
				_xmlReader.Read();
			// Leading whitespace, comments and processing instructions are skipped as well.
			_xmlReader.MoveToContent();
			if (_xmlReader.NodeType != XmlNodeType.Element)
				throw new XmlException("Missing start element in document definition.");
			ReadAttributes(_xmlReader);
			if (Name == null)
				throw new XmlException("Missing Name attribute in document definition.");
		}
		/// <summary>
		/// Creates an instance of a view object.
		/// </summary>
		/// <param name="interfaceType">The type of the requested object.</param>
		/// <param name="bindingContext">Context object used to access services.</param>
		/// <returns>The generated view. May be <see langword="null"/> if the requested object type is unknown.</returns>
		public object CreateView(Type interfaceType, object bindingContext)
		{
			if (interfaceType != typeof(ITelvarenView))
				return null;
			// Views are built from a clone, so later edits to this document do not reach the
			// created view tree.
			return CreateViewOfElement((TelvarenUIElement)Clone(), null, bindingContext);
		}

		private ITelvarenView CreateViewOfElement(TelvarenUIElement element, ITelvarenView parent, object bindingContext)
		{
			TelvarenView view = (TelvarenView)element.InternalCreateView();
			if (view == null)
				return null;
			// The tag links the view back to the element that produced it.
			view.SetTag(typeof(TelvarenUIElement), element);
			// Updates are batched while services, children and attributes are set, and the finally
			// block always closes the batch even when a child throws.
			view.BeginUpdate();   
			try
			{
				// Set the image services.
				if (view is TelvarenImageView)
				{
					TelvarenImageView imageview = (TelvarenImageView)view;
					// Accept any implementation of ITelvarenServiceProvider.
					ITelvarenServiceProvider provider = bindingContext as ITelvarenServiceProvider;
					// With no service provider, image views are left without configure, zoom/pan
					// and flip/rotate services.
					if (provider != null)
					{
						imageview.ImageConfigureService = (ITelvarenImageConfigureService)provider.GetService(typeof(ITelvarenImageConfigureService));
						imageview.ZoomPanSettings = (ITelvarenZoomPanSettingsService)provider.GetService(typeof(ITelvarenZoomPanSettingsService));
						imageview.FlipRotateSettings = (ITelvarenFlipRotateSettingsService)provider.GetService(typeof(ITelvarenFlipRotateSettingsService));
					}
				}
				// Set the element's content.
				if( parent is TelvarenStackView )
				{
					((TelvarenListTable<object>)parent.Content).Add(view);
					// Stack children go into the parent's content list and also get the parent as
					// their container; aggregate parents attach children through AddView instead.
					view.Container = parent;
				}
				else if( parent is TelvarenAggregateView )
					((TelvarenAggregateView)parent).AddView(view);
				// Read the element's standard view attributes onto the view.
				element.SetViewAttributes(view, bindingContext);
				// Recurse for all child elements.
				foreach (TelvarenUIElement child in element.Components)
					CreateViewOfElement(child, view, bindingContext);
			}
			finally
			{
				view.EndUpdate();
			}

			return view;
		}

		internal override Cognex.Telvaren.View.ITelvarenView InternalCreateView()
		{
			return new TelvarenAggregateView(this);
		}

		/// <summary>Searches for the first visible document that has a name that is one of the given <paramref name="names"/>.</summary>
		/// <returns>The first element that matches, or <see langword="null"/> if none match.</returns>
		/// <param name="names">The names to search for, in priority order.</param>
		/// <param name="docs">The documents to search.</param>
		public static ITelvarenUIDocument FindDocument(ITelvarenUIDocument[] docs, params string[] names)
		{
			// Names are the outer loop so priority wins. For example, with names ("A","B"), a
			// visible A is returned even if B comes first in docs. Hidden matches are skipped.
			foreach (string name in names)
				foreach (ITelvarenUIDocument doc in docs)
					if (doc.Name == name && doc.Visible)
						return doc;
			return null;
		}
	}
}
