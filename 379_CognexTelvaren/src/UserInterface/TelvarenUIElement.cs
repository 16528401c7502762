/*
 * Defines the base class for UI elements that are described in markup and can be written to and
 * read back from XAML-style XML. Each element keeps its layout and appearance values in
 * per-instance editable-value fields and exposes them through a descriptor collection that is
 * built once and then cached. Writing emits simple values and bindings as attributes, and emits
 * values that are themselves elements as nested property elements. Reading looks up the element
 * name in a static type table, creates the element, attaches it to its parent, and then applies
 * attributes and child content. Bindings captured while reading are applied later to a created
 * view, and two nested streams move binary data into and out of an XML element as base64.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.UserInterface
{
    /// <summary>
    /// Base for every element in the markup tree. Child components must also be TelvarenUIElement
    /// instances. The element acts as its own view service and creates a view only while Visible is
    /// true.
    /// </summary>
    public class TelvarenUIElement : TelvarenComponentBase, ITelvarenViewService
    {
        /// <summary>
        /// Each editable value pairs a markup name with a default and with a converter from the raw
        /// attribute value to the field type. Some also take a validator. The default of an empty
        /// color is reused as the descriptor default below.
        /// </summary>
        internal readonly TelvarenEditableValue<TelvarenColor> ForegroundProperty =
            new TelvarenEditableValue<TelvarenColor>("Foreground", TelvarenColors.Empty,
                                           val => TelvarenConvert.ToTelvarenColor(val));

        internal readonly TelvarenEditableValue<TelvarenColor> BackgroundProperty =
            new TelvarenEditableValue<TelvarenColor>("Background", TelvarenColors.Empty,
                                           val => TelvarenConvert.ToTelvarenColor(val));

        /// <summary>
        /// Margin text is parsed with the invariant culture, so a file written on one machine reads
        /// the same on another whatever the local number format is.
        /// </summary>
        internal readonly TelvarenEditableValue<TelvarenThickness> MarginProperty = new TelvarenEditableValue<TelvarenThickness>("Margin",
                                                                                                       TelvarenThickness.
                                                                                                           Empty,
                                                                                                       val =>
                                                                                                       TelvarenConvert.
                                                                                                           ToTelvarenThickness
                                                                                                           (val,
                                                                                                            CultureInfo
                                                                                                                .
                                                                                                                InvariantCulture));

        internal readonly TelvarenEditableValue<TelvarenHorizontalAlignment> HorizontalAlignmentProperty = new TelvarenEditableValue
            <TelvarenHorizontalAlignment>("HorizontalAlignment", TelvarenHorizontalAlignment.Left,
                                     val => TelvarenConvert.ToTelvarenHorizontalAlignment(val));

        internal readonly TelvarenEditableValue<TelvarenVerticalAlignment> VerticalAlignmentProperty =
            new TelvarenEditableValue<TelvarenVerticalAlignment>("VerticalAlignment", TelvarenVerticalAlignment.Top,
                                                       val => TelvarenConvert.ToTelvarenVerticalAlignment(val));

        internal TelvarenEditableValue<float> LeftProperty = new TelvarenEditableValue<float>("Left", 0,
                                                                                val => TelvarenConvert.ToSingle(val,
                                                                                                           CultureInfo
                                                                                                               .
                                                                                                               InvariantCulture
                                                                                                               ));

        internal TelvarenEditableValue<float> TopProperty = new TelvarenEditableValue<float>("Top", 0,
                                                                               val => TelvarenConvert.ToSingle(val,
                                                                                                          CultureInfo.
                                                                                                              
                                                                                                              InvariantCulture
                                                                                                              ));

        /// <summary>
        /// The default is NaN. The validator accepts NaN or any non-negative number, so 0 and 12.5
        /// pass and -1 fails.
        /// </summary>
        internal readonly TelvarenEditableValue<float> WidthProperty = new TelvarenEditableValue<float>("Width", float.NaN,
                                                                                  val => TelvarenConvert.ToSingle(val,
                                                                                                             CultureInfo
                                                                                                                 .
                                                                                                                 InvariantCulture
                                                                                                                 ),
                                                                                  val => (val >= 0 || float.IsNaN(val))
                                                                                        );

        /// <summary>
        /// Same rule as Width: NaN or non-negative. For example, -0.5 is rejected and float.NaN is
        /// accepted.
        /// </summary>
        internal readonly TelvarenEditableValue<float> HeightProperty = new TelvarenEditableValue<float>("Height", float.NaN,
                                                                                   val => TelvarenConvert.ToSingle(val,
                                                                                                              CultureInfo
                                                                                                                  .
                                                                                                                  InvariantCulture
                                                                                                                  ),
                                                                                   val =>
                                                                                   (val >= 0 || float.IsNaN(val)));

        /// <summary>
        /// The minimum must be non-negative. Its default of 0 passes that check.
        /// </summary>
        internal readonly TelvarenEditableValue<float> MinWidthProperty = new TelvarenEditableValue<float>("MinWidth", 0,
                                                                                 val => TelvarenConvert.ToSingle(val,
                                                                                                            CultureInfo
                                                                                                                .
                                                                                                                InvariantCulture
                                                                                                                ),
                                                                                 val => (val >= 0));

        /// <summary>
        /// The default is positive infinity, which passes the validator because infinity is at
        /// least 0.
        /// </summary>
        internal readonly TelvarenEditableValue<float> MaxWidthProperty = new TelvarenEditableValue<float>("MaxWidth",
                                                                                   float.
                                                                                       PositiveInfinity,
                                                                                   val => TelvarenConvert.ToSingle(val,
                                                                                                              CultureInfo
                                                                                                                  .
                                                                                                                  InvariantCulture
                                                                                                                  ),
                                                                                   val => (val >= 0));

        internal readonly TelvarenEditableValue<float> MinHeightProperty = new TelvarenEditableValue<float>("MinHeight", 0,
                                                                                  val => TelvarenConvert.ToSingle(val,
                                                                                                             CultureInfo
                                                                                                                 .
                                                                                                                 InvariantCulture
                                                                                                                 ),
                                                                                  val => (val >= 0));

        internal readonly TelvarenEditableValue<float> MaxHeightProperty = new TelvarenEditableValue<float>("MaxHeight",
                                                                                    float.PositiveInfinity,
                                                                                    val => TelvarenConvert.ToSingle(val,
                                                                                                               CultureInfo
                                                                                                                   .
                                                                                                                   InvariantCulture
                                                                                                                   ),
                                                                                    val => (val >= 0));

        /// <summary>
        /// There is no converter and no validator. The value is stored as given, and it may be an
        /// element that WriteContent emits as a child instead of an attribute.
        /// </summary>
        internal readonly TelvarenEditableValue<object> ContentProperty = new TelvarenEditableValue<object>("Content", null, null);

        internal readonly TelvarenEditableValue<TelvarenHorizontalAlignment> HorizontalContentAlignmentProperty = new TelvarenEditableValue
            <TelvarenHorizontalAlignment>("HorizontalContentAlignment", TelvarenHorizontalAlignment.Left,
                                     val => TelvarenConvert.ToTelvarenHorizontalAlignment(val));

        internal readonly TelvarenEditableValue<TelvarenVerticalAlignment> VerticalContentAlignmentProperty =
            new TelvarenEditableValue<TelvarenVerticalAlignment>("VerticalContentAlignment", TelvarenVerticalAlignment.Center,
                                                       val => TelvarenConvert.ToTelvarenVerticalAlignment(val));

        /// <summary>
        /// The validator is strictly greater than zero, so a scale of 0 is rejected while 0.25 and
        /// 1 pass.
        /// </summary>
        internal readonly TelvarenEditableValue<float> ContentScaleProperty = new TelvarenEditableValue<float>("ContentScale", 1,
                                                                                      obj => TelvarenConvert.ToSingle(obj,
                                                                                                                 CultureInfo
                                                                                                                     .
                                                                                                                     InvariantCulture
                                                                                                                     ),
                                                                                      val => (val > 0));

        /// <summary>
        /// This is private, unlike the other value fields. It is reached from outside through the
        /// Visible property and its descriptor.
        /// </summary>
        private readonly TelvarenEditableValue<bool> VisibleProperty = new TelvarenEditableValue<bool>("Visible", true,
            val => TelvarenConvert.ToBoolean(val, CultureInfo.InvariantCulture));

        /// <summary>
        /// Maps a property name to the binding read from markup. When a binding exists for a name,
        /// it is written in place of the property's value, and ApplyViewAttributes uses it when a
        /// view is created.
        /// </summary>
        public readonly Dictionary<string, TelvarenUIBinding> Bindings = new Dictionary<string, TelvarenUIBinding>();

        /// <summary>
        /// Filled on the first GetProperties call and shared by every instance from then on.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;
        /// <summary>
        /// Each descriptor names a property, points to the per-instance field that holds it, and
        /// gives a default. Every default repeats the default of its field above.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors =
            {
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenColor>("Foreground", obj => obj.ForegroundProperty,
                                                                  TelvarenColors.Empty),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenColor>("Background", obj => obj.BackgroundProperty,
                                                                  TelvarenColors.Empty),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenThickness>("Margin", obj => obj.MarginProperty,
                                                                     TelvarenThickness.Empty),
                new TelvarenPropertyDescriptor<TelvarenUIElement, Single>("Width", obj => obj.WidthProperty, Single.NaN),
                new TelvarenPropertyDescriptor<TelvarenUIElement, Single>("Height", obj => obj.HeightProperty, Single.NaN),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MinWidth", obj => obj.MinWidthProperty, 0.0f),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MaxWidth", obj => obj.MaxWidthProperty, Single.PositiveInfinity),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MinHeight", obj => obj.MinHeightProperty, 0.0f),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MaxHeight", obj => obj.MaxHeightProperty, Single.PositiveInfinity),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenHorizontalAlignment>("HorizontalAlignment",
                                                                               obj => obj.HorizontalAlignmentProperty,
                                                                               TelvarenHorizontalAlignment.Left),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenVerticalAlignment>("VerticalAlignment",
                                                                             obj => obj.VerticalAlignmentProperty,
                                                                             TelvarenVerticalAlignment.Top),
                new TelvarenPropertyDescriptor<TelvarenUIElement, object>("Content", obj => obj.ContentProperty, null),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenHorizontalAlignment>("HorizontalContentAlignment",
                                                                               obj => obj.HorizontalContentAlignmentProperty,
                                                                               TelvarenHorizontalAlignment.Left),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenVerticalAlignment>("VerticalContentAlignment",
                                                                             obj => obj.VerticalContentAlignmentProperty,
                                                                             TelvarenVerticalAlignment.Center),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("ContentScale", obj => obj.ContentScaleProperty, 1),
                new TelvarenPropertyDescriptor<TelvarenUIElement, bool>("Visible", obj => obj.VisibleProperty, true)
            };

        /// <summary>
        /// Maps markup element names to types for ReadObject. Plain names take the presentation
        /// namespace form, and "telvaren:" names belong to this tool's own namespace.
        /// </summary>
        private static readonly Dictionary<string, Type> __typeDictionary = new Dictionary<string, Type>();

        /// <summary>
        /// Keys are compared with reader.Name, which is the qualified name as written in the file,
        /// prefix included. A file that uses a different prefix for the same namespace therefore
        /// matches no entry.
        /// </summary>
        static TelvarenUIElement()
        {
            __typeDictionary.Add("Grid", typeof(TelvarenUIGrid));
            __typeDictionary.Add("RowDefinition", typeof(TelvarenUIGrid.TelvarenUIRowDefinition));
            __typeDictionary.Add("ColumnDefinition", typeof(TelvarenUIGrid.TelvarenUIColumnDefinition));
            __typeDictionary.Add("StackPanel", typeof(TelvarenUIStackPanel));
            __typeDictionary.Add("Label", typeof(TelvarenUILabel));
            __typeDictionary.Add("CheckBox", typeof(TelvarenUICheckBox));
            __typeDictionary.Add("Button", typeof(TelvarenUIButton));
            __typeDictionary.Add("Image", typeof(TelvarenUIImage));
            __typeDictionary.Add("telvaren:View", typeof(TelvarenUIDocument));
            __typeDictionary.Add("telvaren:PropertyView", typeof(TelvarenUIPropertyView));
            __typeDictionary.Add("telvaren:TableView", typeof(TelvarenUITableView));
            __typeDictionary.Add("telvaren:Bitmap", typeof(TelvarenUIBitmap));
        }

        protected TelvarenUIElement()
            : base(null)
        {
        }

        public override object Clone()
        {
            // The base class produces the copy. Bindings are then added to the clone's own
            // dictionary.
            TelvarenUIElement clone = (TelvarenUIElement)base.Clone();

            // clone bindings
            foreach (KeyValuePair<string, TelvarenUIBinding> kvp in Bindings)
            {
                // Each binding is rebuilt from its Path alone, so the clone does not share binding
                // objects with the original.
                clone.Bindings.Add(kvp.Key, new TelvarenUIBinding(kvp.Value.Path));
            }

            return clone;
        }

        protected override void Components_Inserting(object sender, TelvarenComponentListEventArgs e)
        {
            // Rejects a child that is not an element before the base class handles the insert.
            if (!(e.Item is TelvarenUIElement))
                throw new ArgumentException("Child components of this object must be of type TelvarenUIElement.");

            base.Components_Inserting (sender, e);
        }

        public override PropertyDescriptorCollection GetProperties()
        {
		    // The collection combines the base class properties with this class's descriptors. It
		    // is built only once, from the instance that first asks for it.
		    if (__properties == null) {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }
            return __properties;
        }

        internal virtual string ElementName 
        {
            // Defaults to "telvaren:" plus the runtime type name. Subclasses whose markup name
            // differs override this, and it must agree with the keys in the type dictionary for
            // reading to work.
            get { return "telvaren:" + GetType().Name; }
        }

        public void Write(XmlWriter writer)
        {
            // Wraps the attributes and children written by WriteContent in a start and end tag
            // named by ElementName.
            writer.WriteStartElement(ElementName);
            WriteContent(writer);
            writer.WriteEndElement();
        }

        internal virtual void WriteContent(XmlWriter writer)
        {
            // Namespace declarations are written only on the document root. Nested elements rely
            // on the declarations from that root.
            if (this is TelvarenUIDocument)
            {
                writer.WriteAttributeString("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                writer.WriteAttributeString("xmlns:x", "http://schemas.microsoft.com/winfx/2006/xaml");
                writer.WriteAttributeString("xmlns:telvaren", "http://schemas.cognex.com/telvaren/2008/xaml");
            }

            // separate properties that are simple from properties that
            // have child elements.
            List<KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>> complexPropVals =
                new List<KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>>();

            // Every attribute must be written before any child element. For that reason,
            // element-valued properties are collected here and written only after both attribute
            // passes.
            TelvarenPropertyDescriptorCollection myProps = (TelvarenPropertyDescriptorCollection)GetProperties();
            WritePropertyAttributes(writer, myProps, complexPropVals);

            // Properties that the containing element adds to this one, such as placement values,
            // are written as attributes after this element's own properties.
            TelvarenUIElement containingElement = Container as TelvarenUIElement;
            if (containingElement != null)
            {
                PropertyDescriptorCollection extenderProps = containingElement.GetExtenderProperties(this);
                if (extenderProps.Count > 0)
                {
                    WritePropertyAttributes(writer, extenderProps, complexPropVals);
                }
            }

            // When Content is the single element-valued property, the child is written directly,
            // with no Element.Content wrapper around it.
            if (complexPropVals.Count == 1)
            {
                if (complexPropVals[0].Key.Name == "Content")
                {
                    complexPropVals[0].Value.Write(writer);
                    return;
                }
            }

            foreach (KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement> kvp in complexPropVals)
            {
                // Property elements are named after this element plus the property, matching the
                // prefix check in ReadContent.
                writer.WriteStartElement(ElementName + "." + kvp.Key.Name);
                if (kvp.Key.IsReadOnly)
                {
                    // A read-only property cannot be replaced when read back. Only the contents of
                    // the existing value are written, and ReadContent later clears that container
                    // and reads into it.
                    kvp.Value.WriteContent(writer);
                }
                else
                {
                    // A settable property gets the full child element, which ReadObject later
                    // recreates from its name.
                    kvp.Value.Write(writer);
                }
                writer.WriteEndElement();
            }
        }

        private void WritePropertyAttributes(XmlWriter writer, PropertyDescriptorCollection myProps, 
            List<KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>> complexPropVals)
        {
            // The foreach casts each entry to TelvarenPropertyDescriptor. Any collection passed
            // in, extender ones included, must therefore hold that type, or the loop throws.
            foreach (TelvarenPropertyDescriptor myProperty in myProps)
            {
                // A binding takes precedence over the stored value and is written as its string
                // form.
                if (Bindings.ContainsKey(myProperty.Name))
                {
                    writer.WriteAttributeString(myProperty.Name, Bindings[myProperty.Name].ToString());
                }
                else if (myProperty.ShouldSerializeValue(this))
                {
                    object val = myProperty.GetValue(this);
                    // A value that is an element is deferred to the caller, which writes it as a
                    // nested element.
                    if (val is TelvarenUIElement)
                    {
                        complexPropVals.Add(new KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>(myProperty, (TelvarenUIElement)val));
                    }
                    else
                    {
                        // Any other value is turned into text with the invariant culture, so
                        // ReadAttributes can convert it back the same way.
                        writer.WriteAttributeString(myProperty.Name, TelvarenConvert.ToString(val, CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        public override string ToString()
        {
            // Serializes the element tree to indented XML with two-space indentation.
            StringWriter xml = new StringWriter();
            XmlTextWriter writer = new XmlTextWriter(xml);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            Write(writer);
            // The writer is flushed first so that buffered output reaches the StringWriter before
            // it is read.
            writer.Flush();
            return xml.ToString();
        }

        public static TelvarenUIElement ReadObject(XmlReader reader, TelvarenUIContainer parent)
        {
            // Unknown element names are skipped together with their whole subtree, and null is
            // returned. Callers must allow for a null child. The reader is left on the skipped
            // element's end, as after a known element, since every caller reads on from there.
            if (!__typeDictionary.ContainsKey(reader.Name))
            {
                reader.ReadSubtree().Close();
                return null;
            }

            // Activator.CreateInstance needs a public parameterless constructor on each mapped
            // type.
            TelvarenUIElement retval = (TelvarenUIElement)Activator.CreateInstance(__typeDictionary[reader.Name]);
            if (parent != null)
            {
                // The element joins its parent before its attributes are read. SetAttribute
                // resolves dotted attribute names through the containing element's extender
                // properties. With a null parent, such names find no descriptor and are ignored.
                parent.AddComponent(retval);
            }

            // This is captured before ReadAttributes moves the reader onto an attribute node,
            // where IsEmptyElement would no longer describe the element.
            bool emptyElement = reader.IsEmptyElement;

            // The reader is left on an attribute after this call. ReadContent's first Read then
            // moves past the start tag to the first child.
            retval.ReadAttributes (reader);

            if (!emptyElement)
            {
                retval.ReadContent(reader);
            }
            return retval;
        }

        internal void ReadAttributes(XmlReader reader)
        {
            for (int i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                string propertyName = reader.Name;
                // Namespace declarations are attributes to the reader but are not properties, so
                // they are passed over.
                if (propertyName.StartsWith("xmlns"))
                    continue;
                string val = reader.Value;

                SetAttribute(propertyName, val);
            }
        }

        private void SetAttribute(string propertyName, object value)
        {
            // The value may arrive as attribute text or as an object. The target descriptor is
            // chosen by name as shown below.
            PropertyDescriptorCollection myProps = GetProperties();
            PropertyDescriptorCollection extenderProps = PropertyDescriptorCollection.Empty;
            TelvarenUIElement containingElement = Container as TelvarenUIElement;
            if (containingElement != null)
            {
                extenderProps = containingElement.GetExtenderProperties(this);
            }
            try
            {
                PropertyDescriptor myProperty;
                // A name without a dot is one of this element's own properties. A name such as
                // "Grid.Row" is looked up among the extender properties that the container
                // provides.
                if (propertyName.IndexOf('.') < 0)
                {
                    myProperty = myProps[propertyName];
                }
                else
                {
                    myProperty = extenderProps[propertyName];
                }

                // An unknown name yields a null descriptor from the collection's name indexer and
                // is ignored without logging.
                if (myProperty != null)
                {
                    TelvarenUIBinding binding = null;
                    if (value is string)
                    {
                        // A string that TelvarenUIBinding.FromString recognizes becomes a stored
                        // binding, and the property value is left unchanged. A string it returns
                        // null for is treated as a literal value.
                        binding = TelvarenUIBinding.FromString((string)value);
                    }
                    if (binding != null)
                    {
                        Bindings[myProperty.Name] = binding;
                    }
                    else
                    {
                        // The value is converted to the property's type with the invariant
                        // culture, matching how WritePropertyAttributes formatted it.
                        myProperty.SetValue(this, TelvarenConvert.ChangeType(value, myProperty.PropertyType, CultureInfo.InvariantCulture));
                    }
                }
            }
            catch (Exception e)
            {
                // Errors raised inside a setter arrive wrapped in TargetInvocationException. They
                // are unwrapped so the log shows the real message.
                if (e is System.Reflection.TargetInvocationException)
                    e = e.InnerException;
                // A bad attribute is logged and then dropped. Reading goes on with the remaining
                // attributes.
                TelvarenTrace.TraceError("Exception while trying to set property " + propertyName + " on " + GetType().Name + 
                    "\r\n" + e.Message);
            }
        }

        internal virtual void ReadContent(XmlReader reader)
        {
            // Reads sibling nodes at this level until the first end tag, which closes this
            // element. Children are consumed by the handlers below, so their end tags are not seen
            // here.
            while (reader.Read()) {
                XmlNodeType type = reader.NodeType;
                switch (type) {
                    case XmlNodeType.Element:
                        string elementName = reader.Name;
                        int pos = elementName.IndexOf('.');
                        if (pos > 0) {
                            // A property element must be prefixed with this element's own name, as
                            // in "telvaren:View.Content". Any other prefix is skipped together with
                            // its subtree.
                            if (elementName.Substring(0, pos) != ElementName)
                            {
                                // something's wrong (file is corrupt), so skip this element
                                reader.ReadSubtree().Close();
                                // This break leaves the switch, not the loop, so reading goes on
                                // with the next node.
                                break;
                            }
                            string propName = elementName.Substring(pos + 1);
                            PropertyDescriptor prop = GetProperties()[propName];
                            // An unknown property element is skipped together with its subtree.
                            if (prop == null)
                            {
                                reader.ReadSubtree().Close();
                            }
                            else if (typeof(TelvarenUIContainer).IsAssignableFrom(prop.PropertyType))
                            {
                                // A container-valued property is filled in place. Its current
                                // children are cleared and the nested content is read into it,
                                // matching the read-only branch of WriteContent.
                                TelvarenUIContainer container = prop.GetValue(this) as TelvarenUIContainer;
                                if (container != null)
                                {
                                    container.Components.Clear();
                                    container.ReadContent(reader);
                                }
                            }
                            else
                            {
                                // Any other property element is expected to hold a child element.
                                // Each child found is read and assigned, so with several children
                                // the last one remains. An unknown child name assigns null.
                                bool gotit = false;
                                while (!gotit && reader.Read())
                                {
                                    type = reader.NodeType;
                                    switch (type)
                                    {
                                        case XmlNodeType.Element:
                                            TelvarenUIElement child = ReadObject(reader, null);
                                            prop.SetValue(this, child);
                                            break;
                                        // This end tag closes the property element. ReadObject has
                                        // already moved past the end tag of any child it read.
                                        case XmlNodeType.EndElement:
                                            gotit = true;
                                            break;
                                    }
                                }
                            }
                        } else {
                            // A child without a dot is handed to the subclass hook.
                            ReadContentElement(reader);
                        }

                        break;

                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        internal virtual void ReadContentElement(XmlReader reader)
        {
            // By default, an unrecognized content element is discarded with its subtree.
            // Subclasses override this to read their own children.
            reader.Skip();
        }

        [Description("The name of the element.")]
        public string Name
        {
            // The markup name is stored as the component's browse name.
            get { return BrowseName; }
            set { BrowseName = value; }
        }

        #region Foreground property

        public TelvarenColor Foreground
        {
            get { return ForegroundProperty.Value; }
            set { ForegroundProperty.Value = value; }
        }

        #endregion

        #region Background property

        public TelvarenColor Background
        {
            get { return BackgroundProperty.Value; }
            set { BackgroundProperty.Value = value; }
        }

        #endregion

        #region Margin Property

        [Browsable(false)]
        public TelvarenThickness Margin
        {
            get { return MarginProperty.Value; }
            set { MarginProperty.Value = value; }
        }

        [Description("The margin around the element, used when positioning it inside a container.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DisplayName("Margin")]
        public string MarginString
        {
            // A string form of Margin for editors, written and parsed with the invariant culture.
            get { return Margin.ToString(CultureInfo.InvariantCulture); }
            set { Margin = TelvarenThickness.Parse(value, CultureInfo.InvariantCulture); }
        }

        #endregion

        #region HorizontalAlignment Property

        [Description("The horizontal alignment of the element within a container.")]
        public TelvarenHorizontalAlignment HorizontalAlignment
        {
            get { return HorizontalAlignmentProperty.Value; }
            set { HorizontalAlignmentProperty.Value = value; }
        }

        #endregion

        #region VerticalAlignment Property

        [Description("The vertical alignment of the element within a container.")]
        public TelvarenVerticalAlignment VerticalAlignment
        {
            get { return VerticalAlignmentProperty.Value; }
            set { VerticalAlignmentProperty.Value = value; }
        }

        #endregion

        #region Width Property

        [Description("The nominal width of the element.")]
        public Single Width
        {
            get { return WidthProperty.Value; }
            set { WidthProperty.Value = value; }
        }

        #endregion

        #region MinWidth Property

        [Description("The minimum width of the element.")]
        public float MinWidth
        {
            get { return MinWidthProperty.Value; }
            set { MinWidthProperty.Value = value; }
        }

        #endregion

        #region MaxWidth Property

        [Description("The maximum width of the element.")]
        public float MaxWidth
        {
            get { return MaxWidthProperty.Value; }
            set { MaxWidthProperty.Value = value; }
        }

        #endregion

        #region Height Property

        [Description("The nominal height of the element.")]
        public Single Height
        {
            get { return HeightProperty.Value; }
            set { HeightProperty.Value = value; }
        }

        #endregion

        #region MinHeight Property

        [Description("The minimum height of the element.")]
        public float MinHeight
        {
            get { return MinHeightProperty.Value; }
            set { MinHeightProperty.Value = value; }
        }

        #endregion

        #region MaxHeight Property

        [Description("The maximum height of the element.")]
        public float MaxHeight
        {
            get { return MaxHeightProperty.Value; }
            set { MaxHeightProperty.Value = value; }
        }

        #endregion

        #region Visible Property

        [Description("True if the document should be available from the UI.")]
        public bool Visible
        {
            get { return VisibleProperty.Value; }
            set { VisibleProperty.Value = value; }
        }

        #endregion

        internal virtual ITelvarenView InternalCreateView()
        {
            // The base class has no view of its own. Each concrete element must supply one.
            throw new NotImplementedException("TelvarenUIElement.InternalCreateView must be implemented in a derived class.");
        }

        internal void SetViewAttributes(object view, object bindingContext)
        {
            PropertyDescriptorCollection myProps = GetProperties();
            // The view must derive from TelvarenComponentBase, or this cast throws.
            PropertyDescriptorCollection viewProps = ((TelvarenComponentBase)view).GetProperties();
            // Bindings on this element's own properties are applied first, followed by those on
            // extender properties.
            ApplyViewAttributes(view, bindingContext, myProps, viewProps);

            TelvarenUIElement containingElement = Container as TelvarenUIElement;
            if (containingElement != null)
            {
                PropertyDescriptorCollection extenderProps = containingElement.GetExtenderProperties(this);
                if (extenderProps.Count > 0)
                {
                    // The view's container must also be a TelvarenComponentBase, because its
                    // extender properties are taken from there.
                    PropertyDescriptorCollection viewExtenders = ((TelvarenComponentBase)((TelvarenComponentBase)view).Container).GetExtenderProperties(view);

                    ApplyViewAttributes(view, bindingContext, extenderProps, viewExtenders);
                }
            }
        }

        private void ApplyViewAttributes(object view, object bindingContext, PropertyDescriptorCollection myProps, PropertyDescriptorCollection viewProps)
        {
            // Each property is handled inside its own try block. A failing binding is logged and
            // does not stop the properties after it.
            foreach (PropertyDescriptor myProperty in myProps)
            {
                try
                {
                    TelvarenUIBinding binding;
                    if (Bindings.TryGetValue(myProperty.Name, out binding))
                    {
                        // Only bindings whose path starts with "System." are applied here. For
                        // example, "System.Foo.Bar" is stripped to "Foo.Bar" and resolved against
                        // the binding context.
                        if (binding.Path.StartsWith("System."))
                        {
                            string path = binding.Path.Substring("System.".Length);
                            // The target is the view's dynamic value with the same name as this
                            // property. If the view has no such value, or there is no binding
                            // context, nothing is bound.
                            ITelvarenDynamicValue je = TelvarenDynamicValue.GetDynamicValue(view, myProperty.Name);
                            if (je != null && bindingContext != null)
                            {
                                ITelvarenDynamicValue jv = TelvarenDynamicValue.GetDynamicValue(bindingContext, path);
                                // A OneTime binding copies the source value to the view when it is
                                // set up.
                                TelvarenBindingOperations.SetBinding(view, je, jv, TelvarenBindingMode.OneTime);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    TelvarenTrace.TraceError(e.GetType().Name + " setting " + myProperty.Name +
                                       " attribute of " + GetType().Name + ": " + e.Message);
                }
            }
        }

        internal virtual object GetRuntimeValue()
        {
            // By default the element stands for itself. Subclasses may return a different object.
            return this;
        }

        ITelvarenNamedItem[] ITelvarenViewService.AvailableViews
        {
            // Offers exactly one view, named "default". A new array is returned on each call.
            get { return new ITelvarenNamedItem[] { new TelvarenNamedItem("default", null, null) }; }
        }

        event EventHandler ITelvarenViewService.AvailableViewsChanged
        {
            // The list of views never changes, so handlers are accepted and then dropped.
            add { }
            remove { }
        }

        ITelvarenView ITelvarenViewService.CreateView(string browseName)
        {
            // A hidden element produces no view, and callers receive null.
            if (!Visible) {
                return null;
            }
            return InternalCreateView();
        }

        /// <summary>
        /// A write-only, non-seekable stream. Each Write base64-encodes the bytes into the current
        /// content of the XmlWriter.
        /// </summary>
        internal class TelvarenXmlBase64OutputStream : Stream
        {
            private readonly XmlWriter _writer;
            private long _position;

            public TelvarenXmlBase64OutputStream(XmlWriter writer)
            {
                _writer = writer;
                _position = 0;
            }

            #region Overrides of Stream

            /// <summary>
            /// Does nothing. Data is handed to the XmlWriter on each Write.
            /// </summary>
            public override void Flush()
            {
            }

            public override long Length
            {
                // Reports the raw bytes written so far, not the encoded characters. Writing 3
                // bytes advances it by 3, even though they encode to 4 characters.
                get { return _position; }
            }

            public override long Position
            {
                get { return _position; }
                set { throw new NotImplementedException(); }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                throw new NotImplementedException();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotImplementedException();
            }

            public override void SetLength(long value)
            {
                throw new NotImplementedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                // Bytes go straight into the element that the writer currently has open. The
                // caller must have started that element before writing and must end it afterwards.
                _writer.WriteBase64(buffer, offset, count);
                _position += count;
            }

            public override bool CanRead
            {
                get { return false; }
            }

            public override bool CanSeek
            {
                get { return false; }
            }

            public override bool CanWrite
            {
                get { return true; }
            }

            #endregion
        }

        /// <summary>
        /// A read-only, non-seekable stream that decodes the base64 content of the XmlReader's
        /// current element.
        /// </summary>
        internal class TelvarenXmlBase64InputStream : Stream
        {
            private readonly XmlReader _reader;
            private long _position;

            public TelvarenXmlBase64InputStream(XmlReader reader)
            {
                _reader = reader;
                _position = 0;
            }

            #region Overrides of Stream

            public override void Flush()
            {
            }

            public override long Length
            {
                // Reports the decoded bytes read so far.
                get { return _position; }
            }

            public override long Position
            {
                get { return _position; }
                set { throw new NotImplementedException(); }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // ReadElementContentAsBase64 returns 0 once the element content is exhausted,
                // which callers see as end of stream. The reader must be on the element when the
                // first Read is made.
                int read = _reader.ReadElementContentAsBase64(buffer, offset, count);
                // Counts decoded bytes. For example, 8 base64 characters decode to 6 bytes, so
                // Position advances by 6.
                _position += read;
                return read;
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotImplementedException();
            }

            public override void SetLength(long value)
            {
                throw new NotImplementedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                throw new NotImplementedException();
            }

            public override bool CanRead
            {
                get { return true; }
            }

            public override bool CanSeek
            {
                get { return false; }
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            #endregion
        }
    }
}
