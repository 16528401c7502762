/*
 * Builds code-completion entries for a C# script editor that work with both NRefactory's
 * completion engine and AvalonEdit's completion window. An entry is made either from plain text or
 * from a resolved NRefactory entity. For an entity, the constructor renders the completion text
 * and the description through CSharpAmbience. It then appends documentation flattened by
 * GetXmlDocumentation and picks an icon by symbol kind through GetImage. Overloads are gathered
 * afterwards through AddOverload, and Complete writes CompletionText into the editor document when
 * the entry is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using System.Xml;
using ICSharpCode.NRefactory;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.Documentation;
using ICSharpCode.NRefactory.TypeSystem;
using ICSharpCode.NRefactory.TypeSystem.Implementation;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;
using Cognex.Diagnostics.Logging;
using System.IO;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
	public class CSharpCompletionData : ICompletionData, ICSharpCode.AvalonEdit.CodeCompletion.ICompletionData
	{
		/// <summary>
		/// Used only to record documentation errors raised while the entity constructor builds the
		/// description.
		/// </summary>
		private static readonly ILogger _logger = LogManager.GetLogger("Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion.CSharpCompletionData");

		/// <summary>
		/// Created empty by both constructors, so HasOverloads and AddOverload can use it right
		/// away.
		/// </summary>
		private List<ICompletionData> _overloadedData;

		private CompletionCategory _completionCategory;

		private string _completionText;

		private string _description;

		private DisplayFlags _displayFlags;

		private string _displayText;

		private ImageSource _image;

		private double _priority;

		/// <summary>
		/// Set only by the entity constructor; it stays null for entries built from plain text.
		/// </summary>
		private readonly IEntity _entity;

		public CompletionCategory CompletionCategory
		{
			get
			{
				return _completionCategory;
			}
			set
			{
				_completionCategory = value;
			}
		}

		public string CompletionText
		{
			get
			{
				return _completionText;
			}
			set
			{
				_completionText = value;
			}
		}

		public object Content => DisplayText;

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		public DisplayFlags DisplayFlags
		{
			get
			{
				return _displayFlags;
			}
			set
			{
				_displayFlags = value;
			}
		}

		public string DisplayText
		{
			get
			{
				return _displayText;
			}
			set
			{
				_displayText = value;
			}
		}

		public bool HasOverloads => _overloadedData.Any();

		public ImageSource Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		public IEnumerable<ICompletionData> OverloadedData
		{
			get
			{
				return _overloadedData;
			}
			set
			{
				// Copies the sequence into a new list, so later changes to the caller's collection
				// do not show here, and AddOverload never modifies the caller's collection.
				_overloadedData = new List<ICompletionData>(value);
			}
		}

		public double Priority
		{
			get
			{
				return _priority;
			}
			set
			{
				_priority = value;
			}
		}

		public string Text => CompletionText;

		/// <summary>
		/// AvalonEdit types its Description as object; this passes the string description through.
		/// </summary>
		object ICSharpCode.AvalonEdit.CodeCompletion.ICompletionData.Description => Description;

		protected IEntity Entity => _entity;

		public CSharpCompletionData(string text)
		{
			_overloadedData = new List<ICompletionData>();
			// A leading @ is the C# verbatim-identifier prefix and is dropped, so "@class" becomes
			// "class" for both display and insertion.
			if (text.StartsWith("@"))
			{
				text = text.Remove(0, 1);
			}
			DisplayText = (CompletionText = text);
		}

		public CSharpCompletionData(IEntity entity)
		{
			_overloadedData = new List<ICompletionData>();
			// Type definitions get their type parameter list in the inserted text, so a generic
			// type completes with its type parameters; other members use no extra flags.
			CSharpAmbience cSharpAmbience = new CSharpAmbience
			{
				ConversionFlags = ((entity is ITypeDefinition) ? ConversionFlags.ShowTypeParameterList : ConversionFlags.None)
			};
			_entity = entity;
			DisplayText = entity.Name;
			CompletionText = cSharpAmbience.ConvertSymbol(entity);
			// The description is rendered again with the standard flags, and types also get fully
			// qualified names, so the tooltip carries more than the inserted text.
			cSharpAmbience.ConversionFlags = (entity is ITypeDefinition)
				? (ConversionFlags.StandardConversionFlags | ConversionFlags.UseFullyQualifiedTypeNames)
				: ConversionFlags.StandardConversionFlags;
			Description = cSharpAmbience.ConvertSymbol(entity);
			if (HasOverloads)
			{
				Description += string.Format("[overloads {0}]", _overloadedData.Count);
			}
			// Documentation problems are only logged, so an entity with bad docs still gets an
			// entry showing just its signature. If GetXmlDocumentation returns null for malformed
			// XML, only the newline is added.
			try
			{
				if (entity.Documentation != null)
				{
					Description += Environment.NewLine;
					Description += GetXmlDocumentation(entity.Documentation);
				}
			}
			catch (Exception ex)
			{
				_logger.DebugException("[documentation error]", ex);
			}
			// Symbol kinds without a case here leave Image null.
			switch (entity.SymbolKind)
			{
				case SymbolKind.TypeDefinition:
					Image = GetTypeImage(entity);
					break;
				case SymbolKind.Field:
					Image = GetImage("[field image]");
					break;
				case SymbolKind.Property:
					// Properties whose declaring type name starts with @ are split by whether they
					// carry the named attribute; all other properties share one icon.
					if (entity.DeclaringType.Name.StartsWith("@"))
					{
						if (entity.Attributes.Any(attribute => attribute.AttributeType.Name.Equals("[attribute name]")))
						{
							Image = GetImage("[attributed property image]");
						}
						else
						{
							Image = GetImage("[property image]");
						}
					}
					else
					{
						Image = GetImage("[other property image]");
					}
					break;
				case SymbolKind.Event:
					Image = GetImage("[event image]");
					break;
				case SymbolKind.Method:
					Image = GetImage("[method image]");
					break;
			}
		}

		public void AddOverload(ICompletionData data)
		{
			_overloadedData.Add(data);
		}

		public virtual void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
		{
			// Replaces the typed segment with CompletionText, which for entities is the ambience
			// rendering rather than DisplayText.
			textArea.Document.Replace(completionSegment, CompletionText);
		}

		public static string GetXmlDocumentation(DocumentationComment documentationComment)
		{
			return GetXmlDocumentation(documentationComment.ToString());
		}

		/// <summary>
		/// Flattens an XML documentation fragment into plain text. The fragment is wrapped so that
		/// a single root element encloses all of its top-level tags. A malformed fragment makes the
		/// method return null instead of throwing.
		/// </summary>
		public static string GetXmlDocumentation(string xmlDoc)
		{
			string result;
			try
			{
				Dictionary<string, StringBuilder> sections = new Dictionary<string, StringBuilder>();
				sections.Add("[section 1]", new StringBuilder());
				sections.Add("[section 2]", new StringBuilder());
				sections.Add("[section 3]", new StringBuilder());
				// Text outside the three known sections lands in other, which is discarded and
				// reused as the output buffer at the end.
				StringBuilder other = new StringBuilder();
				StringBuilder current = other;
				using (XmlTextReader reader = new XmlTextReader(new StringReader("[prefix]" + xmlDoc + "[suffix]")))
				{
					// Stops the reader from resolving external resources referenced by the
					// fragment.
					reader.XmlResolver = null;
					reader.ReadStartElement("[root]");
					int depth = 0;
					// Skip already moves the reader to the next node. Setting skipped makes the
					// loop condition run the body again without calling Read, which would
					// otherwise pass over that node; continue in a do-while jumps straight to that
					// condition.
					bool skipped = false;
					do
					{
						skipped = false;
						XmlNodeType nodeType = reader.NodeType;
						if (nodeType == XmlNodeType.Element)
						{
							// Only top-level tags choose a section; an unknown top-level tag is
							// skipped together with all its content.
							if (depth == 0)
							{
								if (!sections.ContainsKey(reader.Name))
								{
									reader.Skip();
									current = other;
									skipped = true;
									continue;
								}
								current = sections[reader.Name];
								// Repeated tags of the same section are separated by a newline.
								if (current.Length > 0)
								{
									current.Append(Environment.NewLine);
								}
								// The third section is prefixed with the value of its attribute
								// followed by the separator.
								if (reader.Name == "[section 3]")
								{
									current.Append(reader.GetAttribute("[attribute 1]") + "[separator]");
								}
							}
							else
							{
								// Nested tags with one of the four listed names add an attribute
								// value to the current section; their text content is still
								// appended through the Text branch.
								string name = reader.Name;
								if (name == "[element 1]" || name == "[element 2]")
								{
									current.Append(reader.GetAttribute("[attribute 1]"));
								}
								else if (name == "[element 3]" || name == "[element 4]")
								{
									current.Append(reader.GetAttribute("[attribute 2]"));
								}
							}
							// Depth counts only open non-empty elements, because an empty element
							// has no EndElement to undo it. For example, a section tag goes 0 to
							// 1, an empty nested tag leaves it at 1, and the section's end tag
							// returns it to 0.
							if (!reader.IsEmptyElement)
							{
								depth++;
							}
						}
						else if (nodeType == XmlNodeType.Text)
						{
							current.Append(reader.Value);
						}
						else if (nodeType == XmlNodeType.EndElement)
						{
							depth--;
						}
					}
					while (skipped || reader.Read());
				}
				// The output is the first section, then the third and the second. Each of the
				// latter two is added only when non-empty and follows a blank line and a heading.
				current = other;
				current.Clear();
				current.Append(sections["[section 1]"]);
				if (sections["[section 3]"].Length > 0)
				{
					current.Append(Environment.NewLine);
					current.Append(Environment.NewLine);
					current.AppendLine("[heading 1]");
					current.Append(sections["[section 3]"]);
				}
				if (sections["[section 2]"].Length > 0)
				{
					current.Append(Environment.NewLine);
					current.Append(Environment.NewLine);
					current.AppendLine("[heading 2]");
					current.Append(sections["[section 2]"]);
				}
				result = current.ToString();
			}
			catch (XmlException)
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// The kind is lower-cased before it is matched against the labels, so GetTypeImage can
		/// pass a TypeKind name as is. Unmatched kinds give no image, and the last two labels share
		/// one image.
		/// </summary>
		private ImageSource GetImage(string kind)
		{
			switch (kind.ToLower())
			{
				case "[kind 01]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 01]"));
				case "[kind 02]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 02]"));
				case "[kind 03]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 03]"));
				case "[kind 04]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 04]"));
				case "[kind 05]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 05]"));
				case "[kind 06]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 06]"));
				case "[kind 07]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 07]"));
				case "[kind 08]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 08]"));
				case "[kind 09]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 09]"));
				case "[kind 10]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 10]"));
				case "[kind 11]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 11]"));
				case "[kind 12]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 12]"));
				case "[kind 13]":
				case "[kind 14]":
					return AssemblyResourceLoader.GetImage(new Uri("[image 13]"));
				default:
					return null;
			}
		}

		private ImageSource GetTypeImage(IEntity entity)
		{
			// Only DefaultResolvedTypeDefinition instances get a type icon; other type entities
			// get none.
			DefaultResolvedTypeDefinition typeDefinition = entity as DefaultResolvedTypeDefinition;
			if (typeDefinition == null)
			{
				return null;
			}
			return GetImage(typeDefinition.Kind.ToString());
		}
	}
}
