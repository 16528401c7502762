/*
 * Describes a tree of UI elements that is written to and read back from XAML-style XML, and that
 * builds runtime views from that description. Each property is held in a TelvarenEditableValue
 * field and published through a static descriptor table, so writing, reading and view creation all
 * walk the same descriptors. Write emits simple values and bindings as attributes and
 * element-valued properties as child elements. ReadObject maps a tag name to a type through a
 * static table, creates the element and reads its attributes and then its children. At runtime the
 * view service creates a view only when Visible is true, and SetViewAttributes connects bindings
 * whose path starts with "System." to a binding context.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Cognex.Telvaren.UserInterface
{
    /// <summary>
    /// Derived element types supply the tag name, child reading and view creation by overriding
    /// ElementName, ReadContentElement and InternalCreateView. Two nested stream types adapt base64
    /// element content to a Stream.
    /// </summary>
    public class TelvarenUIElement : TelvarenComponentBase, ITelvarenViewService
    {
        #region Constructors

        /// <summary>
        /// Passes a null named item to the base, so elements get no name here; Name is set later,
        /// for example from a Name attribute during reading.
        /// </summary>
        protected TelvarenUIElement()
            : base((ITelvarenNamedItem)null)
        {
        }

        /// <summary>
        /// Builds the property descriptors shared by every instance and fills the tag-name-to-type
        /// table used by ReadObject. Static field initializers run before this body, so
        /// __typeDictionary already exists even though it is declared further down.
        /// </summary>
        static TelvarenUIElement()
        {
            // Each descriptor pairs a property name with an accessor for the matching
            // editable-value field and a default value. The defaults repeat the field defaults, so
            // a value left unchanged compares equal to its default.
            var propertyDescriptors = new TelvarenPropertyDescriptor[]
            {
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenColor>("Foreground",
                    delegate(TelvarenUIElement obj) { return obj.ForegroundProperty; }, TelvarenColors.Empty),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenColor>("Background",
                    delegate(TelvarenUIElement obj) { return obj.BackgroundProperty; }, TelvarenColors.Empty),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenThickness>("Margin",
                    delegate(TelvarenUIElement obj) { return obj.MarginProperty; }, TelvarenThickness.Empty),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("Width",
                    delegate(TelvarenUIElement obj) { return obj.WidthProperty; }, float.NaN),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("Height",
                    delegate(TelvarenUIElement obj) { return obj.HeightProperty; }, float.NaN),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MinWidth",
                    delegate(TelvarenUIElement obj) { return obj.MinWidthProperty; }, 0f),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MaxWidth",
                    delegate(TelvarenUIElement obj) { return obj.MaxWidthProperty; }, float.PositiveInfinity),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MinHeight",
                    delegate(TelvarenUIElement obj) { return obj.MinHeightProperty; }, 0f),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("MaxHeight",
                    delegate(TelvarenUIElement obj) { return obj.MaxHeightProperty; }, float.PositiveInfinity),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenHorizontalAlignment>("HorizontalAlignment",
                    delegate(TelvarenUIElement obj) { return obj.HorizontalAlignmentProperty; }, TelvarenHorizontalAlignment.Left),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenVerticalAlignment>("VerticalAlignment",
                    delegate(TelvarenUIElement obj) { return obj.VerticalAlignmentProperty; }, TelvarenVerticalAlignment.Top),
                new TelvarenPropertyDescriptor<TelvarenUIElement, object>("Content",
                    delegate(TelvarenUIElement obj) { return obj.ContentProperty; }, null),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenHorizontalAlignment>("HorizontalContentAlignment",
                    delegate(TelvarenUIElement obj) { return obj.HorizontalContentAlignmentProperty; }, TelvarenHorizontalAlignment.Left),
                new TelvarenPropertyDescriptor<TelvarenUIElement, TelvarenVerticalAlignment>("VerticalContentAlignment",
                    delegate(TelvarenUIElement obj) { return obj.VerticalContentAlignmentProperty; }, TelvarenVerticalAlignment.Middle),
                new TelvarenPropertyDescriptor<TelvarenUIElement, float>("ContentScale",
                    delegate(TelvarenUIElement obj) { return obj.ContentScaleProperty; }, 1f),
                new TelvarenPropertyDescriptor<TelvarenUIElement, bool>("Visible",
                    delegate(TelvarenUIElement obj) { return obj.VisibleProperty; }, true),
            };
            __propertyDescriptors = propertyDescriptors;
            // Keys are compared against XmlReader.Name, which is the qualified name exactly as
            // written. "telvaren:View" therefore matches only when the document uses the
            // "telvaren" prefix, and "Grid" only when it has none. A duplicate key would make Add
            // throw and fail type initialization.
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

        #endregion Constructors

        #region Cloning

        /// <summary>
        /// Gives the clone new binding objects built from each binding's Path, so later changes to
        /// the clone's Bindings do not touch the original's. Only Path is carried over from each
        /// binding.
        /// </summary>
        public override object Clone()
        {
            var newUIElement = (TelvarenUIElement)base.Clone();
            foreach (var binding in this.Bindings)
            {
                newUIElement.Bindings.Add(binding.Key, new TelvarenUIBinding(binding.Value.Path));
            }
            return newUIElement;
        }

        #endregion Cloning

        protected override void Components_Inserting(object sender, TelvarenComponentListEventArgs e)
        {
            // Children must be UI elements, because writing, reading and view creation all cast
            // Container to TelvarenUIElement.
            if (!(e.Item is TelvarenUIElement))
            {
                throw new ArgumentException($"Child components of this object must be of type {nameof(TelvarenUIElement)}.");
            }
            base.Components_Inserting(sender, e);
        }

        /// <summary>
        /// Builds the descriptor collection on the first call by merging the base class's
        /// descriptors with this class's table, then returns that cached collection. The cache is
        /// static, so every instance shares one collection.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }
            return __properties;
        }

        private static TelvarenPropertyDescriptorCollection __properties;
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors;

        /// <summary>
        /// Foreground and Background default to TelvarenColors.Empty, and their converters turn
        /// attribute text or other objects into a TelvarenColor.
        /// </summary>
        internal readonly TelvarenEditableValue<TelvarenColor> ForegroundProperty = new TelvarenEditableValue<TelvarenColor>("Foreground", TelvarenColors.Empty,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenColor(val); });

        internal readonly TelvarenEditableValue<TelvarenColor> BackgroundProperty = new TelvarenEditableValue<TelvarenColor>("Background", TelvarenColors.Empty,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenColor(val); });

        /// <summary>
        /// Margin is converted with the invariant culture, so the same attribute text reads the
        /// same way on every locale.
        /// </summary>
        internal readonly TelvarenEditableValue<TelvarenThickness> MarginProperty = new TelvarenEditableValue<TelvarenThickness>("Margin", TelvarenThickness.Empty,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenThickness(val, System.Globalization.CultureInfo.InvariantCulture); });

        /// <summary>
        /// Left and Top are not readonly and do not appear in this class's descriptor table, so
        /// this class does not read or write them as attributes.
        /// </summary>
        internal TelvarenEditableValue<float> LeftProperty = new TelvarenEditableValue<float>("Left", 0f,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); });

        internal TelvarenEditableValue<float> TopProperty = new TelvarenEditableValue<float>("Top", 0f,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); });

        /// <summary>
        /// Width and Height default to NaN, and the validator accepts NaN as well as any value of
        /// zero or more. For example, -5 fails the check while NaN and 0 pass.
        /// </summary>
        internal readonly TelvarenEditableValue<float> WidthProperty = new TelvarenEditableValue<float>("Width", Single.NaN,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate(float val) {return val >= 0f || Single.IsNaN(val);});
        internal readonly TelvarenEditableValue<float> HeightProperty = new TelvarenEditableValue<float>("Height", Single.NaN,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate (float val) { return val >= 0f || Single.IsNaN(val); });

        /// <summary>
        /// The minimum and maximum sizes accept only values of zero or more. Because every
        /// comparison with NaN is false, NaN fails "val &gt;= 0f", so NaN is refused here even
        /// though Width accepts it. PositiveInfinity passes, which is why it can be the default
        /// maximum.
        /// </summary>
        internal readonly TelvarenEditableValue<float> MinWidthProperty = new TelvarenEditableValue<float>("MinWidth", 0.0f,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate(float val) { return val >= 0f; });
        internal readonly TelvarenEditableValue<float> MaxWidthProperty = new TelvarenEditableValue<float>("MaxWidth", float.PositiveInfinity,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate(float val) { return val >= 0f; });
        internal readonly TelvarenEditableValue<float> MinHeightProperty = new TelvarenEditableValue<float>("MinHeight", 0.0f,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate(float val) { return val >= 0f; });
        internal readonly TelvarenEditableValue<float> MaxHeightProperty = new TelvarenEditableValue<float>("MaxHeight", float.PositiveInfinity,
                                                delegate(object val) { return TelvarenConvert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate(float val) { return val >= 0f; });
        internal readonly TelvarenEditableValue<TelvarenHorizontalAlignment> HorizontalAlignmentProperty = new TelvarenEditableValue<TelvarenHorizontalAlignment>("HorizontalAlignment", TelvarenHorizontalAlignment.Left,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenHorizontalAlignment(val); });
        internal readonly TelvarenEditableValue<TelvarenVerticalAlignment> VerticalAlignmentProperty = new TelvarenEditableValue<TelvarenVerticalAlignment>("VerticalAlignment", TelvarenVerticalAlignment.Top,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenVerticalAlignment(val); });

        /// <summary>
        /// Content has no converter, so whatever object is assigned is stored as it is. An
        /// element-valued Content is written as a child element by WriteContent.
        /// </summary>
        internal readonly TelvarenEditableValue<object> ContentProperty = new TelvarenEditableValue<object>("Content", null, null);
        internal readonly TelvarenEditableValue<TelvarenHorizontalAlignment> HorizontalContentAlignmentProperty = new TelvarenEditableValue<TelvarenHorizontalAlignment>("HorizontalContentAlignment", TelvarenHorizontalAlignment.Left,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenHorizontalAlignment(val); });

        internal readonly TelvarenEditableValue<TelvarenVerticalAlignment> VerticalContentAlignmentProperty = new TelvarenEditableValue<TelvarenVerticalAlignment>("VerticalContentAlignment", TelvarenVerticalAlignment.Middle,
                                                delegate(object val) { return TelvarenConvert.ToTelvarenVerticalAlignment(val); });
        /// <summary>
        /// The validator requires a value strictly greater than zero, so 0 and negative scales fail
        /// while 0.5 passes.
        /// </summary>
        internal readonly TelvarenEditableValue<float> ContentScaleProperty = new TelvarenEditableValue<float>("ContentScale", 1f,
                                                delegate(object obj) { return TelvarenConvert.ToSingle(obj, System.Globalization.CultureInfo.InvariantCulture); },
                                                delegate(float val) { return val > 0f;});

        /// <summary>
        /// Visible is private, but the descriptor table and the Visible property still reach it.
        /// ITelvarenViewService.CreateView reads it to decide whether to build a view.
        /// </summary>
        private readonly TelvarenEditableValue<bool> VisibleProperty = new TelvarenEditableValue<bool>("Visible", true,
                                                delegate(object val) { return TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture); });

        /// <summary>
        /// Maps straight onto BrowseName from the base class.
        /// </summary>
        [Description("The name of the element.")]
        public string Name
        {
            get { return BrowseName; }
            set { BrowseName = value; }
        }

        public TelvarenColor Foreground
        {
            get { return ForegroundProperty.Value; }
            set { ForegroundProperty.Value = value; }
        }

        public TelvarenColor Background
        {
            get { return BackgroundProperty.Value; }
            set { BackgroundProperty.Value = value; }
        }

        /// <summary>
        /// Hidden from property browsers; MarginString shows the margin instead, as text in the
        /// invariant culture.
        /// </summary>
        [Browsable(false)]
        public TelvarenThickness Margin
        {
            get { return MarginProperty.Value; }
            set { MarginProperty.Value = value; }
        }

        /// <summary>
        /// Carries the display name "Margin", so the margin appears under its usual name while
        /// being edited as a string. Parsing uses the invariant culture, so separators do not
        /// change with locale.
        /// </summary>
        [DisplayName("Margin"), Description("The margin around the element, used when positioning it inside a container."), EditorBrowsable(EditorBrowsableState.Never)]
        public string MarginString
        {
            get
            {
                return Margin.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                Margin = TelvarenThickness.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        [Description("The horizontal alignment of the element within a container.")]
        public TelvarenHorizontalAlignment HorizontalAlignment
        {
            get { return HorizontalAlignmentProperty.Value; }
            set { HorizontalAlignmentProperty.Value = value; }
        }

        [Description("The vertical alignment of the element within a container.")]
        public TelvarenVerticalAlignment VerticalAlignment
        {
            get { return VerticalAlignmentProperty.Value; }
            set { VerticalAlignmentProperty.Value = value; }
        }

        [Description("The nominal width of the element.")]
        public float Width
        {
            get { return WidthProperty.Value; }
            set { WidthProperty.Value = value; }
        }

        [Description("The minimum width of the element.")]
        public float MinWidth
        {
            get { return MinWidthProperty.Value; }
            set { MinWidthProperty.Value = value; }
        }

        [Description("The maximum width of the element.")]
        public float MaxWidth
        {
            get { return MaxWidthProperty.Value; }
            set { MaxWidthProperty.Value = value; }
        }

        [Description("The nominal height of the element.")]
        public float Height
        {
            get { return HeightProperty.Value; }
            set { HeightProperty.Value = value; }
        }

        [Description("The minimum height of the element.")]
        public float MinHeight
        {
            get { return MinHeightProperty.Value; }
            set { MinHeightProperty.Value = value; }
        }

        [Description("The maximum height of the element.")]
        public float MaxHeight
        {
            get { return MaxHeightProperty.Value; }
            set { MaxHeightProperty.Value = value; }
        }

        [Description("True if the document should be available from the UI.")]
        public bool Visible
        {
            get { return VisibleProperty.Value; }
            set { VisibleProperty.Value = value; }
        }

        /// <summary>
        /// Defaults to the "telvaren:" prefix followed by the runtime type name, for example
        /// "telvaren:TelvarenUILabel". ReadContent also uses it as the required prefix of
        /// property-element tags.
        /// </summary>
        internal virtual string ElementName => $"telvaren:{GetType().Name}";

        /// <summary>
        /// Maps a property name to a binding. When a property has a binding, the binding is written
        /// instead of its value, and SetAttribute stores here any attribute string that parses as a
        /// binding.
        /// </summary>
        public readonly Dictionary<string, TelvarenUIBinding> Bindings = new Dictionary<string, TelvarenUIBinding>();

        /// <summary>
        /// Writes a complete element: the start tag, then attributes and children through
        /// WriteContent, then the end tag. No XML declaration is written.
        /// </summary>
        public void Write(XmlWriter writer)
        {
            writer.WriteStartElement(ElementName);
            WriteContent(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Exposes the base64 content of the element under the reader as a forward-only read
        /// stream. The reader must be positioned on that element when reading starts.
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

            public override bool CanRead => true;

            public override bool CanSeek => false;

            public override bool CanWrite => false;

            public override void Flush()
            {
            }

            /// <summary>
            /// The total size cannot be known ahead of time, so Length reports the number of
            /// decoded bytes read so far, the same as Position.
            /// </summary>
            public override long Length => _position;

            public override long Position
            {
                get
                {
                    return _position;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            /// <summary>
            /// ReadElementContentAsBase64 decodes up to count bytes into the buffer and returns 0
            /// once the element's content is used up, which ends the stream for callers.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                var numRead = _reader.ReadElementContentAsBase64(buffer, offset, count);
                _position += numRead;
                return numRead;
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Sends bytes written to this stream into the current XML element as base64 text. Length
        /// and Position count the raw bytes written, not the encoded characters.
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
            public override bool CanRead => false;

            public override bool CanSeek => false;

            public override bool CanWrite => true;

            /// <summary>
            /// Does nothing, because the XmlWriter holds any buffered output and its owner flushes
            /// it.
            /// </summary>
            public override void Flush()
            {
            }

            public override long Length => _position;

            public override long Position
            {
                get
                {
                    return _position;
                }
                set
                {
                    throw new NotSupportedException();
                }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                _writer.WriteBase64(buffer, offset, count);
                _position += count;
            }
        }

        /// <summary>
        /// Writes attributes first and child elements after them, because XmlWriter accepts
        /// attributes only before any content. Element-valued properties are gathered into
        /// complexPropVals during the attribute pass and written once all attributes are out.
        /// </summary>
        internal virtual void WriteContent(XmlWriter writer)
        {
            // Only a document element declares the XAML presentation namespace, the XAML namespace
            // and the "telvaren" prefix, so every nested element inherits them.
            if (this is TelvarenUIDocument)
            {
                writer.WriteAttributeString("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                writer.WriteAttributeString("xmlns:x", "http://schemas.microsoft.com/winfx/2006/xaml");
                writer.WriteAttributeString("xmlns:telvaren", "http://schemas.vendor.example/ui/2008/xaml");
            }
            var complexPropVals = new List<KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>>();
            var myProps = (TelvarenPropertyDescriptorCollection)GetProperties();
            WritePropertyAttributes(writer, myProps, complexPropVals);
            // Extender properties come from the parent and are written on the child, the same way
            // they are looked up again by dotted name when the XML is read back.
            var parent = Container as TelvarenUIElement;
            if (parent != null)
            {
                var extenderProps = parent.GetExtenderProperties(this);
                if (extenderProps.Count > 0)
                {
                    WritePropertyAttributes(writer, extenderProps, complexPropVals);
                }
            }

            // When Content is the only element-valued property, its element is written directly as
            // a child, with no "ElementName.Content" wrapper. ReadContent sends such undotted
            // children to ReadContentElement.
            if (complexPropVals.Count == 1 && complexPropVals[0].Key.Name == "Content")
            {
                complexPropVals[0].Value.Write(writer);
            }
            else
            {
                // Otherwise each element-valued property gets a wrapper such as
                // "telvaren:TelvarenUIGrid.Columns". A read-only property writes only the value's
                // attributes and children inside the wrapper, with no start tag of its own,
                // because on reading the existing value is filled in rather than replaced.
                foreach (var complexPropVal in complexPropVals)
                {
                    writer.WriteStartElement(ElementName + "." + complexPropVal.Key.Name);
                    if (complexPropVal.Key.IsReadOnly)
                    {
                        complexPropVal.Value.WriteContent(writer);
                    }
                    else
                    {
                        complexPropVal.Value.Write(writer);
                    }
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// A binding takes priority over the stored value. Values that ShouldSerializeValue rejects
        /// are left out entirely. UI element values are set aside for the caller to write as child
        /// elements, and every other value is written as an attribute string formatted in the
        /// invariant culture.
        /// </summary>
        private void WritePropertyAttributes(XmlWriter writer, PropertyDescriptorCollection myProps, List<KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>> complexPropVals)
        {
            foreach (TelvarenPropertyDescriptor myProp in myProps)
            {
                TelvarenUIBinding binding;
                if (Bindings.TryGetValue(myProp.Name, out binding))
                {
                    writer.WriteAttributeString(myProp.Name, binding.ToString());
                }
                else if (myProp.ShouldSerializeValue(this))
                {
                    var val = myProp.GetValue(this);
                    var valElement = val as TelvarenUIElement;
                    if (valElement != null)
                    {
                        complexPropVals.Add(new KeyValuePair<TelvarenPropertyDescriptor, TelvarenUIElement>(myProp, valElement));
                    }
                    else
                    {
                        writer.WriteAttributeString(myProp.Name, TelvarenConvert.ToString(val, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        /// <summary>
        /// Produces indented XML with two-space indentation. The writer is flushed before the text
        /// is taken so that all pending output is included.
        /// </summary>
        public override string ToString()
        {
            var stringWriter = new StringWriter();
            var textWriter = new System.Xml.XmlTextWriter(stringWriter);

            textWriter.Formatting = System.Xml.Formatting.Indented;
            textWriter.Indentation = 2;
            Write(textWriter);

            textWriter.Flush();
            return stringWriter.ToString();
        }

        /// <summary>
        /// Reads one element and its subtree, attaching it to parent when parent is given. With a
        /// null parent the new element is not attached, and the caller stores the returned object
        /// itself.
        /// </summary>
        public static TelvarenUIElement ReadObject(XmlReader reader, TelvarenUIContainer parent)
        {
            Type type;
            // Unknown element names are skipped together with their whole subtree and yield null.
            // Callers must accept null children. The reader is left on the skipped element's end,
            // as after a known element, since every caller reads on from there.
            if (!__typeDictionary.TryGetValue(reader.Name, out type))
            {
                reader.ReadSubtree().Close();
                return null;
            }
            // Activator.CreateInstance needs a parameterless constructor that it can reach; the
            // protected constructor of this class is enough for types derived from it.
            var element = (TelvarenUIElement)Activator.CreateInstance(type);
            // The element is added before its attributes are read, because SetAttribute looks up
            // dotted attribute names such as "Grid.Row" in the extender properties of Container.
            if (parent != null)
            {
                parent.AddComponent(element);
            }
            // IsEmptyElement must be read now, while the reader is still on the element.
            // ReadAttributes moves it onto attribute nodes, where IsEmptyElement is always false.
            var isEmpty = reader.IsEmptyElement;
            element.ReadAttributes(reader);
            if (!isEmpty)
            {
                element.ReadContent(reader);
            }
            return element;
        }

        /// <summary>
        /// Leaves the reader on the last attribute when there is one. The first Read in ReadContent
        /// then moves on to the element's first child node.
        /// </summary>
        internal void ReadAttributes(XmlReader reader)
        {
            for (var i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                var propertyName = reader.Name;
                // Namespace declarations such as "xmlns" and "xmlns:telvaren" are not properties
                // and are skipped.
                if (propertyName.StartsWith("xmlns"))
                {
                    continue;
                }
                var value = reader.Value;
                SetAttribute(propertyName, value);
            }
        }

        /// <summary>
        /// Finds the descriptor for an attribute and either records a binding or converts and
        /// assigns the value. A name without a period is looked up among this element's own
        /// properties, and a dotted name among the parent's extender properties. An unknown name
        /// leaves the descriptor null and is ignored without a trace.
        /// </summary>
        private void SetAttribute(string propertyName, object value)
        {
            var myProperties = GetProperties();
            var extenderProps = PropertyDescriptorCollection.Empty;
            var parent = Container as TelvarenUIElement;
            if (parent != null)
            {
                extenderProps = parent.GetExtenderProperties(this);
            }

            try
            {
                PropertyDescriptor myProperty;
                var idx = propertyName.IndexOf('.');
                if (idx < 0)
                {
                    myProperty = myProperties[propertyName];
                }
                else
                {
                    myProperty = extenderProps[propertyName];
                }
                if (myProperty != null)
                {
                    TelvarenUIBinding binding = null;
                    // Any string that TelvarenUIBinding.FromString accepts is stored as a binding
                    // instead of being converted to a value. If the property already has a
                    // binding, the new one replaces it.
                    if (value is string)
                        binding = TelvarenUIBinding.FromString((string)value);
                    if (binding != null)
                    {
                        Bindings[myProperty.Name] = binding;
                    }
                    else
                    {
                        // ChangeType converts the text to the descriptor's property type with the
                        // invariant culture, for example "12.5" to 12.5f for Width.
                        myProperty.SetValue(this, TelvarenConvert.ChangeType(value, myProperty.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
                    }
                }
            }
            catch (Exception e)
            {
                // Reflection-based setters wrap the setter's own exception, so the inner exception
                // is unwrapped to trace the more useful message.
                if (e is System.Reflection.TargetInvocationException)
                {
                    e = e.InnerException;
                }
                TelvarenTrace.TraceError("Exception while trying to set property " + propertyName
                    + " on " + GetType().Name + "\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Filled once by the static constructor and afterwards only read.
        /// </summary>
        private static readonly Dictionary<string, Type> __typeDictionary = new Dictionary<string, Type>();

        /// <summary>
        /// Reads child nodes until this element's end tag and returns with the reader on that end
        /// tag. Dotted child tags are property elements and are handled here; all other child
        /// elements go to ReadContentElement.
        /// </summary>
        internal virtual void ReadContent(XmlReader reader)
        {
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        var name = reader.Name;
                        var periodIdx = name.IndexOf('.');
                        // The test is greater than zero rather than zero or more, so a tag that
                        // begins with a period is treated as an ordinary child element.
                        if (periodIdx > 0)
                        {
                            var leftSide = name.Substring(0, periodIdx);
                            // A property element must carry this element's own tag name as prefix,
                            // for example "telvaren:TelvarenUILabel.Content". Any other prefix is
                            // skipped whole.
                            if (leftSide != ElementName)
                            {
                                reader.ReadSubtree().Close();
                            }
                            else
                            {
                                var prop = name.Substring(periodIdx + 1);
                                // An unknown property name, or a property that is not a container
                                // and has no element value, has its whole subtree skipped.
                                var uiProp = GetProperties()[prop];
                                if (uiProp == null)
                                {
                                    reader.ReadSubtree().Close();
                                }
                                else if (typeof(TelvarenUIContainer).IsAssignableFrom(uiProp.PropertyType))
                                {
                                    // Content container
                                    var container = uiProp.GetValue(this) as TelvarenUIContainer;
                                    if (container != null)
                                    {
                                        ((ICollection<ITelvarenComponent>)container.Components).Clear();
                                        container.ReadContent(reader);
                                    }
                                }
                                else
                                {
                                    // Reads nodes up to the property element's own end tag. Each
                                    // child element is read and assigned in turn, so when several
                                    // children appear the last one wins. An unrecognized child
                                    // assigns null. Because ReadObject leaves the reader on each
                                    // child's end, the first EndElement seen here belongs to the
                                    // property element.
                                    var readingProp = false;
                                    while (!readingProp && reader.Read())
                                    {
                                        switch (reader.NodeType)
                                        {
                                            case XmlNodeType.Element:
                                                var child = ReadObject(reader, null);
                                                uiProp.SetValue(this, child);
                                                break;

                                            case XmlNodeType.EndElement:
                                                readingProp = true;
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            ReadContentElement(reader);
                        }
                        break;

                    case XmlNodeType.EndElement:
                        return;
                }
            }
        }

        /// <summary>
        /// The default ignores an undotted child element by skipping its subtree. Container-like
        /// derived types override this to read real children.
        /// </summary>
        internal virtual void ReadContentElement(XmlReader reader)
        {
            reader.Skip();
        }

        #region Runtime

        /// <summary>
        /// CreateView calls this once Visible has been checked. Any element type that should
        /// produce a view must override it.
        /// </summary>
        internal virtual ITelvarenView InternalCreateView()
        {
            throw new NotSupportedException(nameof(TelvarenUIElement) + "." + nameof(InternalCreateView) + " must be implemented in a derived class.");
        }

        /// <summary>
        /// Applies this element's own properties to the view, then its extender properties to the
        /// view's extender properties on the view's container. The view must derive from
        /// TelvarenComponentBase, and when extender properties exist the view's Container must too.
        /// </summary>
        internal void SetViewAttributes(object view, object bindingContext)
        {
            var myProps = GetProperties();
            var viewProps = ((TelvarenComponentBase)view).GetProperties();
            ApplyViewAttributes(view, bindingContext, myProps, viewProps);
            var parent = Container as TelvarenUIElement;
            if (parent != null)
            {
                var extenderProps = parent.GetExtenderProperties(this);
                if (extenderProps.Count > 0)
                {
                    ApplyViewAttributes(view, bindingContext, extenderProps, ((TelvarenComponentBase)((TelvarenComponentBase)view).Container).GetExtenderProperties(view));
                }
            }
        }

        /// <summary>
        /// Only properties bound with a path that starts with "System." are connected here. For
        /// example, the path "System.Status" binds the view's property of the same name one way to
        /// the "Status" value of bindingContext. Other bindings and plain values are not applied by
        /// this method. A failure on one property is traced and the loop goes on.
        /// </summary>
        private void ApplyViewAttributes(object view, object bindingContext, PropertyDescriptorCollection myProps, PropertyDescriptorCollection viewProps)
        {
            foreach (PropertyDescriptor myProp in myProps)
            {
                try
                {
                    TelvarenUIBinding binding;
                    if (Bindings.TryGetValue(myProp.Name, out binding) && binding.Path.StartsWith("System."))
                    {
                        var target = TelvarenDynamicValue.GetDynamicValue(view, myProp.Name);
                        // No binding is made if the view has no dynamic value under that name or
                        // if there is no binding context.
                        if (target != null && bindingContext != null)
                        {
                            var propName = binding.Path.Substring("System.".Length);
                            var source = TelvarenDynamicValue.GetDynamicValue(bindingContext, propName);
                            TelvarenBindingOperations.SetBinding(view, target, source, TelvarenBindingMode.OneWay);
                        }
                    }
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError($"{ex.GetType().Name} setting {myProp.Name} attribute of {GetType().Name}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// By default the element itself is its runtime value; derived types may return something
        /// else.
        /// </summary>
        internal virtual object GetRuntimeValue()
        {
            return this;
        }

        #endregion Runtime

        #region ITelvarenViewService Members

        /// <summary>
        /// Offers a single view named "default". CreateView ignores the requested name, so any name
        /// yields the same view.
        /// </summary>
        ITelvarenNamedItem[] ITelvarenViewService.AvailableViews =>
            new ITelvarenNamedItem[] { new TelvarenNamedItem("default", null, null) };

        /// <summary>
        /// Returns null instead of a view when the element is not Visible.
        /// </summary>
        ITelvarenView ITelvarenViewService.CreateView(string browseName)
        {
            return Visible ? InternalCreateView() : null;
        }

        /// <summary>
        /// The accessors do not store handlers, so subscribing has no effect and the event is never
        /// raised; the list from AvailableViews never changes.
        /// </summary>
        event EventHandler ITelvarenViewService.AvailableViewsChanged
        {
            add { }
            remove { }
        }

        #endregion ITelvarenViewService Members
    }
}
