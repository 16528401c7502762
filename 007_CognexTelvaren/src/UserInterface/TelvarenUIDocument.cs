/*
 * Builds a view description from an XML string in two stages. The constructor reads only the root
 * element's attributes and requires a Name, and child components are read the first time
 * Components is accessed, after which the reader is released. CreateView clones the document and
 * walks the element tree recursively through CreateViewOfElement. That walk builds one view per
 * element, attaches it to its parent view and applies the element's attributes and bindings.
 * Property views marked as menu start or end send the following siblings into a hidden stack view,
 * and a stack of enclosing views restores the previous target at each end.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using System.Collections.Generic;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUIDocument : TelvarenUIContainer, ITelvarenUIDocument
    {
        internal const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        internal const string XamlXNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        internal const string TelvarenNamespace = "http://schemas.vendor.example/ui/2008/xaml";

        /// <summary>
        /// An <see cref="XmlReader"/> for the document's definition during creation.
        /// Set to <c>null</c> when contents have been read.
        /// </summary>
        /// <remarks>
        /// This reference is set in the constructor, and <i>sometimes</i> read  in the <see cref="Components"/>
        /// property. Reading in the definition on demand supports the use of the components
        /// property prior to setting required properties in the document element, namely <see 
        /// cref="Name"/>.
        /// </remarks>
        private XmlReader _xmlReader;
        /// <summary>
        /// A flag for reading the document's contents from XML during creation.
        /// </summary>
        /// <remarks>
        /// This flag is set in the constructor, and read in the <see cref="Components"/>
        /// property. Reading in the definition on demand supports the use of the components
        /// property prior to setting required properties in the document element, namely <see 
        /// cref="Name"/>.
        /// </remarks>
        private bool _readContentNeeded;

        /// <summary>
        /// Descriptor collection shared by every instance. The first GetProperties call builds it
        /// from the base properties plus the Editor descriptor.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;

        public TelvarenUIDocument() { }

        /// <summary>
        /// Used only by Parse. The root element is read here, so a definition with no element or no
        /// Name fails at Parse time, while child content waits for Components.
        /// </summary>
        private TelvarenUIDocument(string definition) : this()
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(definition));
            // With no resolver, the reader does not fetch external resources that the definition
            // refers to.
            reader.XmlResolver = null;
            _xmlReader = reader;

            // The content flag is set only after the root is read successfully, so a rejected
            // definition never leaves a pending content read.
            ReadTopElementFromXml();
            _readContentNeeded = true;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            return __properties;
        }

        public static TelvarenUIDocument Parse(string definition)
        {
            return new TelvarenUIDocument(definition);
        }
        /// <summary>
        /// Each string is parsed on its own. The first definition that fails throws, and no array
        /// is returned. An empty input gives an empty result.
        /// </summary>
        public static TelvarenUIDocument[] ParseAll(string[] definitions)
        {
            TelvarenUIDocument[] result = new TelvarenUIDocument[definitions.Length];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = Parse(definitions[i]);
            }
            return result;
        }

        /// <summary>
        /// Each entry is cast to TelvarenUIDocument, so any other ITelvarenUIDocument
        /// implementation throws InvalidCastException. The text for each document is its ToString
        /// result.
        /// </summary>
        public static string[] WriteToStrings(ITelvarenUIDocument[] docs)
        {
            string[] result = new string[docs.Length];
            for (int i = 0; i < result.Length; ++i)
            {
                result[i] = ((TelvarenUIDocument)docs[i]).ToString();
            }
            return result;
        }

        internal override string ElementName
        {
            get { return "telvaren:View"; }
        }

        [Description("The name of the editor that created the document.")]
        public string Editor
        {
            get { return EditorProperty.Value; }
            set { EditorProperty.Value = value; }
        }

        public override ITelvarenComponentList Components
        {
            get
            {
                // The flag is cleared before ReadContent runs, so an access to Components during
                // the read does not start a second read. If ReadContent throws, the content is not
                // read again on later accesses.
                if (_readContentNeeded)
                {
                    _readContentNeeded = false;
                    ReadContent(_xmlReader);
                    _xmlReader = null;
                }
                return base.Components;
            }
        }

        private void ReadTopElementFromXml()
        {
            // Skips an optional XML declaration and any leading whitespace, comments and processing
            // instructions; after that the first node must be an element, or the definition is rejected.
            _xmlReader.Read();
            if (_xmlReader.NodeType == XmlNodeType.XmlDeclaration)
                _xmlReader.Read();
            _xmlReader.MoveToContent();

            if (_xmlReader.NodeType != XmlNodeType.Element)
                throw new XmlException("Missing start element in document definition.");

            // The Name check comes after the attributes are read. For example, a root element that
            // carries only an Editor attribute is rejected here.
            ReadAttributes(_xmlReader);

            if (null == Name)
                throw new XmlException("Missing Name attribute in document definition.");
        }

        /// <summary>
        /// Only ITelvarenView is supported; any other requested interface returns null. The view is
        /// built from a clone, so bindings and later changes to the view's elements do not touch
        /// this document.
        /// </summary>
        public  object CreateView(Type interfaceType, object bindingContext)
        {
            if (interfaceType != typeof(ITelvarenView))
            {
                return null;
            }
            // Passing a null parent means the root view is not attached anywhere and starts with
            // no enclosing menu grid.
            return CreateViewOfElement((TelvarenUIElement)Clone(), null, bindingContext);
        }
        /// <summary>
        /// Returns null without visiting children when an element creates no view. BeginUpdate and
        /// EndUpdate bracket all child creation in try/finally, so the update ends even if a child
        /// throws.
        /// </summary>
        private ITelvarenView CreateViewOfElement(TelvarenUIElement element, ITelvarenView parent, object bindingContext)
        {
            TelvarenView instance = (TelvarenView)element.InternalCreateView();
            if (null != instance)
            {
                // The tag lets the menu code below recover a parent view's source element through
                // GetTag.
                instance.SetTag(typeof(TelvarenUIElement), element);

                instance.BeginUpdate();
                try
                {
                    if (instance is TelvarenImageView)
                    {
                        Debug.Assert(parent is TelvarenAggregateView, "Image view only works with empty panel as immediate superview, or GetTag of itself will fail below when bound");

                        TelvarenImageView imageView = (TelvarenImageView)instance;

                        // Set the image services for this image view from the binding context (if possible)
                        ITelvarenServiceProvider serviceProvider = bindingContext as ITelvarenServiceProvider;
                        // The image services are set only when the binding context is a service
                        // provider. Otherwise the image view keeps whatever services it already
                        // had.
                        if (null != serviceProvider)
                        {
                            imageView.ImageConfigureService = (ITelvarenImageConfigureService)serviceProvider.GetService(typeof(ITelvarenImageConfigureService));
                            imageView.ZoomPanSettings = (ITelvarenZoomPanSettingsService)serviceProvider.GetService(typeof(ITelvarenZoomPanSettingsService));
                            imageView.FlipRotateSettings = (ITelvarenFlipRotateSettingsService)serviceProvider.GetService(typeof(ITelvarenFlipRotateSettingsService));
                        }
                    }

                    // A stack parent takes the view into its content list and becomes its
                    // Container. An aggregate parent uses AddView. Any other parent type attaches
                    // nothing here.
                    if (parent is TelvarenStackView)
                    {
                        ((TelvarenListTable<object>)parent.Content).Add(instance);
                        instance.Container = parent;
                    }
                    else if (parent is TelvarenAggregateView)
                    {
                        ((TelvarenAggregateView)parent).AddView(instance);
                    }
                    element.SetViewAttributes(instance, bindingContext);

                    // EasyView construction

                    Stack<ITelvarenView> menuStack = new Stack<ITelvarenView>();
                    // pushView is the parent passed to each following child. It starts as this
                    // view and is switched to a menu bar between menu start and end items.
                    ITelvarenView pushView = instance;
                    foreach (TelvarenUIElement child in element.Components)
                    {
                        ITelvarenView childView = CreateViewOfElement(child, pushView, bindingContext);
                        if (childView is TelvarenPropertyView)
                        {
                            TelvarenPropertyView propertyView = childView as TelvarenPropertyView;
                            // A start item is created before the menu bar exists, so it stays in
                            // the enclosing view. Trace for children A, Start, B, C, End, D: A and
                            // Start go to this view, B, C and End go to the menu bar, and D goes
                            // back to this view.
                            if (propertyView.IsMenuStart)
                            {
                                menuStack.Push(pushView);

                                TelvarenUIStackPanel stackPanel = new TelvarenUIStackPanel();
                                TelvarenUIGrid grid = new TelvarenUIGrid();
                                grid.AddComponent(stackPanel);

                                // The parent's tag gives its grid element when there is one, and
                                // its row and column definitions are copied into the grid that
                                // holds the new stack panel. A null parent (the root) skips the
                                // copy.
                                TelvarenUIGrid menuGrid = null == parent ? null : ((ITelvarenTagContainer)parent).GetTag(typeof(TelvarenUIElement)) as TelvarenUIGrid;
                                if (menuGrid != null)
                                {
                                    foreach (TelvarenUIGrid.TelvarenUIRowDefinition rowDef in menuGrid.RowDefinitions.Components)
                                    {
                                        grid.RowDefinitions.AddComponent(rowDef);
                                    }
                                    foreach (TelvarenUIGrid.TelvarenUIColumnDefinition columnDef in menuGrid.ColumnDefinitions.Components)
                                    {
                                        grid.ColumnDefinitions.AddComponent(columnDef);
                                    }
                                }

                                if (parent is TelvarenGridView)
                                {
                                    TelvarenGridView parentView = (TelvarenGridView)parent;
                                    stackPanel.GetExtendedProperty<int>("Grid.Row", parentView.GetRow(pushView));
                                    stackPanel.GetExtendedProperty<int>("Grid.Column", parentView.GetColumn(pushView));
                                    stackPanel.GetExtendedProperty<int>("Grid.RowSpan", parentView.GetRowSpan(pushView));
                                    stackPanel.GetExtendedProperty<int>("Grid.ColumnSpan", parentView.GetColumnSpan(pushView));
                                }

                                TelvarenStackView menuBar = new TelvarenStackView(stackPanel);
                                menuBar.SetTag(typeof(TelvarenUIElement), stackPanel);
                                if (pushView is TelvarenView)
                                {
                                    menuBar.Background = ((TelvarenView)pushView).Background;
                                }

                                // The menu bar is added hidden beside this view in an aggregate
                                // parent. The start item's MenuView keeps a reference to it.
                                if (parent is TelvarenAggregateView)
                                {
                                    ((TelvarenAggregateView)parent).AddView(menuBar);
                                    menuBar.Visible = false;
                                }
                                pushView = menuBar;

                                propertyView.MenuView = pushView;  // save ref. to menu view
                            }
                            else if (propertyView.IsMenuEnd)
                            {
                                // end of menu - pop menu stack goes back to the enclosing view
                                try
                                {
                                    // Popping an empty stack throws InvalidOperationException.
                                    // That exception is caught below, reported, and the target
                                    // falls back to this view.
                                    pushView = menuStack.Pop();
                                }
                                catch
                                {
                                    TelvarenTrace.TraceError("Unbalanced menu in EasyView: MenuEnd without a Start");
                                    pushView = instance;
                                    menuStack.Clear();
                                }
                                // An end item's MenuView is the enclosing view restored by the
                                // pop, not the menu it closes.
                                propertyView.MenuView = pushView;  // save ref. to menu view - same as current stack
                            }
                        }
                    }
                    // Starts left without an end are only reported. The views already built are
                    // kept.
                    if (menuStack.Count != 0)
                    {
                        TelvarenTrace.TraceError("Unbalanced menu in EasyView: MenuStart without an End");
                    }
                }
                finally
                {
                    instance.EndUpdate();
                }

            }
            return instance;
        }

        /// <summary>
        /// The document's own view is an aggregate view, the parent type that image views assert
        /// they receive.
        /// </summary>
        internal override ITelvarenView InternalCreateView()
        {
            return new TelvarenAggregateView(this);
        }

        /// <summary>
        /// Names are tried in the order given, and invisible documents are skipped. For names ("A",
        /// "B") and docs [B, A], the result is A because "A" is searched first. Returns null when
        /// nothing matches or names is empty.
        /// </summary>
        public static ITelvarenUIDocument FindDocument(ITelvarenUIDocument[] docs, params string[] names)
        {
            foreach (string name in names)
            {
                foreach (ITelvarenUIDocument doc in docs)
                {
                    if (doc.Name == name && doc.Visible)
                        return doc;
                }
            }
            return null;
        }

        /// <summary>
        /// Defaults to null. Incoming values are converted to strings with the invariant culture.
        /// </summary>
        private readonly TelvarenEditableValue<string> EditorProperty = new TelvarenEditableValue<string>(
            "Editor" /* Not Localizable */, null, delegate (object val)
                                                  {
                                                      return TelvarenConvert.ToString(val, CultureInfo.InvariantCulture);
                                                  },
            null);

        #region TelvarenObject member overrides

        /// <summary>
        /// Holds a single Editor entry with a null default, which is merged with the base
        /// descriptors in GetProperties.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
            new TelvarenPropertyDescriptor<TelvarenUIDocument, string>("Editor", delegate(TelvarenUIDocument obj) { return obj.EditorProperty; }, null),
        };

        #endregion
    }
}
