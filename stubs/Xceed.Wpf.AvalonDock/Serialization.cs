// Stands in for the layout serializers of AvalonDock (Xceed.Wpf.AvalonDock.Layout.Serialization): XmlLayoutSerializer
// writes a docking manager's layout as XML (one element a layout element, its settings as attributes) and reads it
// back into a new layout; each content read is offered to LayoutSerializationCallback, which gives it its content or
// cancels it (it is then left out), before the new layout replaces the manager's.
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    public class LayoutSerializationCallbackEventArgs : CancelEventArgs
    {
        public LayoutSerializationCallbackEventArgs(LayoutContent model, object previousContent)
        {
            Model = model;
            Content = previousContent;
        }

        public LayoutContent Model { get; private set; }

        public object Content { get; set; }
    }

    public abstract class LayoutSerializer
    {
        protected LayoutSerializer(DockingManager manager)
        {
            Manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public event EventHandler<LayoutSerializationCallbackEventArgs> LayoutSerializationCallback;

        public DockingManager Manager { get; }

        /// <summary>
        /// Gives each content of the read layout its content: the callback's answer, else the content of the current
        /// layout's content with the same ContentId; a cancelled content is taken out.
        /// </summary>
        protected virtual void FixupLayout(LayoutRoot layout)
        {
            var current = Manager.Layout;
            foreach (var model in layout.Descendents().OfType<LayoutContent>().ToList())
            {
                var previous = current?.Descendents().OfType<LayoutContent>().FirstOrDefault(c => c.ContentId != null && c.ContentId == model.ContentId);
                var args = new LayoutSerializationCallbackEventArgs(model, previous?.Content);
                LayoutSerializationCallback?.Invoke(this, args);
                if (args.Cancel)
                {
                    model.Parent?.RemoveChild(model);
                }
                else
                {
                    model.Content = args.Content;
                }
            }
        }

        protected void StartDeserialization()
        {
            Manager.SuspendDocumentsSourceBinding = true;
        }

        protected void EndDeserialization()
        {
            Manager.SuspendDocumentsSourceBinding = false;
        }
    }

    public class XmlLayoutSerializer : LayoutSerializer
    {
        public XmlLayoutSerializer(DockingManager manager)
            : base(manager)
        {
        }

        public void Serialize(XmlWriter writer)
        {
            Write(Manager.Layout).WriteTo(writer);
        }

        public void Serialize(TextWriter writer)
        {
            using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true }))
            {
                Serialize(xml);
            }
        }

        public void Serialize(Stream stream)
        {
            using (var xml = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false }))
            {
                Serialize(xml);
            }
        }

        public void Serialize(string filepath)
        {
            using (var stream = new FileStream(filepath, FileMode.Create, FileAccess.Write))
            {
                Serialize(stream);
            }
        }

        public void Deserialize(XmlReader reader)
        {
            try
            {
                StartDeserialization();
                var root = XElement.Load(reader);
                if (root.Name.LocalName != nameof(LayoutRoot))
                {
                    throw new InvalidOperationException("The layout's root element must be " + nameof(LayoutRoot) + ", not " + root.Name.LocalName);
                }
                var layout = new LayoutRoot();
                var panel = root.Element(nameof(LayoutRoot.RootPanel))?.Elements().FirstOrDefault();
                layout.RootPanel = panel == null ? null : (LayoutPanel)Read(panel);
                foreach (var window in root.Element(nameof(LayoutRoot.FloatingWindows))?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    layout.FloatingWindows.Add((LayoutFloatingWindow)Read(window));
                }
                foreach (var hidden in root.Element(nameof(LayoutRoot.Hidden))?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    layout.Hidden.Add((LayoutAnchorable)Read(hidden));
                }
                FixupLayout(layout);
                Manager.Layout = layout;
            }
            finally
            {
                EndDeserialization();
            }
        }

        public void Deserialize(TextReader reader)
        {
            using (var xml = XmlReader.Create(reader))
            {
                Deserialize(xml);
            }
        }

        public void Deserialize(Stream stream)
        {
            using (var xml = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false }))
            {
                Deserialize(xml);
            }
        }

        public void Deserialize(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                Deserialize(stream);
            }
        }

        private static XElement Write(LayoutRoot layout)
        {
            return new XElement(nameof(LayoutRoot),
                new XElement(nameof(LayoutRoot.RootPanel), Write(layout.RootPanel)),
                new XElement(nameof(LayoutRoot.FloatingWindows), layout.FloatingWindows.Select(Write)),
                new XElement(nameof(LayoutRoot.Hidden), layout.Hidden.Select(Write)));
        }

        private static XElement Write(ILayoutElement element)
        {
            var e = new XElement(element.GetType().Name);
            switch (element)
            {
                case LayoutPanel p:
                    e.SetAttributeValue(nameof(p.Orientation), p.Orientation);
                    break;
                case LayoutAnchorablePaneGroup g:
                    e.SetAttributeValue(nameof(g.Orientation), g.Orientation);
                    break;
                case LayoutDocumentPaneGroup g:
                    e.SetAttributeValue(nameof(g.Orientation), g.Orientation);
                    break;
                case LayoutContent c:
                    e.SetAttributeValue(nameof(c.Title), c.Title);
                    e.SetAttributeValue(nameof(c.ContentId), c.ContentId);
                    e.SetAttributeValue(nameof(c.IsSelected), c.IsSelected);
                    e.SetAttributeValue(nameof(c.CanClose), c.CanClose);
                    e.SetAttributeValue(nameof(c.CanFloat), c.CanFloat);
                    e.SetAttributeValue(nameof(c.FloatingWidth), c.FloatingWidth.ToString(CultureInfo.InvariantCulture));
                    e.SetAttributeValue(nameof(c.FloatingHeight), c.FloatingHeight.ToString(CultureInfo.InvariantCulture));
                    e.SetAttributeValue(nameof(c.FloatingLeft), c.FloatingLeft.ToString(CultureInfo.InvariantCulture));
                    e.SetAttributeValue(nameof(c.FloatingTop), c.FloatingTop.ToString(CultureInfo.InvariantCulture));
                    if (c is LayoutAnchorable a)
                    {
                        e.SetAttributeValue(nameof(a.CanAutoHide), a.CanAutoHide);
                        e.SetAttributeValue(nameof(a.CanHide), a.CanHide);
                    }
                    return e;
            }
            if (element is LayoutAnchorablePane ap)
            {
                e.SetAttributeValue("Name", ap.Name);
            }
            else if (element is LayoutDocumentPane dp)
            {
                e.SetAttributeValue("Name", dp.Name);
            }
            if (element is ILayoutContainer container)
            {
                e.Add(container.Children.Select(Write));
            }
            return e;
        }

        private static ILayoutElement Read(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case nameof(LayoutPanel):
                    var panel = new LayoutPanel { Orientation = Orientation(e) };
                    foreach (var c in e.Elements())
                    {
                        panel.Children.Add((ILayoutPanelElement)Read(c));
                    }
                    return panel;
                case nameof(LayoutAnchorablePaneGroup):
                    var anchorableGroup = new LayoutAnchorablePaneGroup { Orientation = Orientation(e) };
                    foreach (var c in e.Elements())
                    {
                        anchorableGroup.Children.Add((ILayoutPanelElement)Read(c));
                    }
                    return anchorableGroup;
                case nameof(LayoutDocumentPaneGroup):
                    var documentGroup = new LayoutDocumentPaneGroup { Orientation = Orientation(e) };
                    foreach (var c in e.Elements())
                    {
                        documentGroup.Children.Add((ILayoutPanelElement)Read(c));
                    }
                    return documentGroup;
                case nameof(LayoutAnchorablePane):
                    var anchorablePane = new LayoutAnchorablePane { Name = (string)e.Attribute("Name") };
                    foreach (var c in e.Elements())
                    {
                        anchorablePane.Children.Add((LayoutAnchorable)Read(c));
                    }
                    return anchorablePane;
                case nameof(LayoutDocumentPane):
                    var documentPane = new LayoutDocumentPane { Name = (string)e.Attribute("Name") };
                    foreach (var c in e.Elements())
                    {
                        documentPane.Children.Add((LayoutContent)Read(c));
                    }
                    return documentPane;
                case nameof(LayoutAnchorable):
                    var anchorable = new LayoutAnchorable { CanAutoHide = Bool(e, nameof(LayoutAnchorable.CanAutoHide), true), CanHide = Bool(e, nameof(LayoutAnchorable.CanHide), true) };
                    return ReadContent(anchorable, e);
                case nameof(LayoutDocument):
                    return ReadContent(new LayoutDocument(), e);
                case nameof(LayoutDocumentFloatingWindow):
                    var documentWindow = new LayoutDocumentFloatingWindow();
                    var rootDocument = e.Elements().FirstOrDefault();
                    documentWindow.RootDocument = rootDocument == null ? null : (LayoutDocumentPane)Read(rootDocument);
                    return documentWindow;
                case nameof(LayoutAnchorableFloatingWindow):
                    var anchorableWindow = new LayoutAnchorableFloatingWindow();
                    var rootPanel = e.Elements().FirstOrDefault();
                    anchorableWindow.RootPanel = rootPanel == null ? null : (LayoutAnchorablePaneGroup)Read(rootPanel);
                    return anchorableWindow;
                default:
                    throw new InvalidOperationException("Unknown layout element " + e.Name.LocalName);
            }
        }

        private static LayoutContent ReadContent(LayoutContent c, XElement e)
        {
            c.Title = (string)e.Attribute(nameof(LayoutContent.Title));
            c.ContentId = (string)e.Attribute(nameof(LayoutContent.ContentId));
            c.CanClose = Bool(e, nameof(LayoutContent.CanClose), true);
            c.CanFloat = Bool(e, nameof(LayoutContent.CanFloat), true);
            c.FloatingWidth = Double(e, nameof(LayoutContent.FloatingWidth));
            c.FloatingHeight = Double(e, nameof(LayoutContent.FloatingHeight));
            c.FloatingLeft = Double(e, nameof(LayoutContent.FloatingLeft));
            c.FloatingTop = Double(e, nameof(LayoutContent.FloatingTop));
            c.IsSelected = Bool(e, nameof(LayoutContent.IsSelected), false);
            return c;
        }

        private static Orientation Orientation(XElement e)
        {
            var a = (string)e.Attribute("Orientation");
            return a == null ? System.Windows.Controls.Orientation.Horizontal : (Orientation)Enum.Parse(typeof(Orientation), a);
        }

        private static bool Bool(XElement e, string name, bool defaultValue)
        {
            var a = (string)e.Attribute(name);
            return a == null ? defaultValue : XmlConvert.ToBoolean(a.ToLowerInvariant());
        }

        private static double Double(XElement e, string name)
        {
            var a = (string)e.Attribute(name);
            return a == null ? 0 : double.Parse(a, CultureInfo.InvariantCulture);
        }
    }
}
