/*
 * Builds a grid editor for a list of camera features. On the first Add click it reads an embedded
 * register-description XML resource and turns each feature into an entry in a Group submenu of a
 * context menu. Clicking an entry appends that Feature to the binding source shown in the grid.
 * Parsing runs top-down through Process, ProcessGroup, ProcessCategory and ProcessFeature, filling
 * the shared _groups dictionary. Groups come from pFeature entries under the Root category, and
 * AddToGroup needs the named group to exist already, so the Root category must appear earlier in
 * the document than the features filed under it. The Remove, Up and Down buttons then edit the
 * bound list in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    public partial class
        CogAcqFifoPropertyBagEditorCtl: System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// Groups keyed by the raw pFeature text that created them. Populate fills them once and
        /// AddToGroup reads them, so a feature whose enclosing Group has a Comment with no key here
        /// throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Group>_groups
                                        = new Dictionary<string, Group>();
        /// <summary>
        /// Set after the first Add click even if Populate threw, so the XML is read at most once
        /// per control instance.
        /// </summary>
        private bool _isPopulated;

        #endregion Private Members

        #region Public Constructors
        /// <summary>
        /// Constructs the editing UI for a CogAcqFifo's PropertyBag.
        /// </summary>
        public CogAcqFifoPropertyBagEditorCtl()
        {
            InitializeComponent();
        }
        #endregion Public Constructors

        #region Private Methods
        /// <summary>
        /// Populates the add context menu entries with the XML file definition
        /// </summary>
        private void Populate()
        {
            XmlDocument document = new XmlDocument();
            System.Reflection.Assembly assembly =
                System.Reflection.Assembly.GetExecutingAssembly();

            // Any exception from loading or parsing propagates to Add_Click, which swallows it.
            document.Load(assembly.GetManifestResourceStream(
                                "Cognex.VisionPro.QuickBuild.Camera.TM6740GEV.xml"));

            // The top-level nodes include the XML declaration as well as the root element, and
            // Process ignores every node not named RegisterDescription.
            XmlNodeList nodes = document.ChildNodes;

            foreach (XmlNode node in nodes)
            {
                Process(node);
            }

            // The menu is cleared only after all parsing has finished, so an exception above
            // leaves the existing menu items as they were.
            ctmProperties.Items.Clear();

            // Subscribing here, after every AddFeature call, matters because Group.Click only
            // attaches the handler to features the group already holds.
            foreach (Group group in _groups.Values)
            {
                // external click event should not contain an infinite
                // loop added a click handler to each proxy and this
                // eliminates the correct "click" without recursion
                group.Click += 
                    (
                        object sender, 
                        EventArgs e
                    ) =>
                    {
                        // Feature re-raises its menu click with itself as sender, which is how the
                        // handler recovers the chosen Feature. It is then appended to the grid's
                        // data source, whose Caption and Value columns display it.
                        Feature feature = sender as Feature;
                        this.dbsProperties.Add(feature);
                    };

                // Each group becomes one submenu whose drop-down already contains the menu items
                // of its features.
                ctmProperties.Items.Add(group.MenuItem);
            }
        }
        /// <summary>
        /// Handler for all nodes at top level
        /// </summary>
        /// <param name="node">Node to process</param>
        private void Process(XmlNode node)
        {
            string nodeName = node.Name;

            if (nodeName.Equals("RegisterDescription"))
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "Group")
                        ProcessGroup(child);
                }
            }
        }
        /// <summary>
        /// Handler for all nodes at Group level
        /// </summary>
        /// <param name="node">Node to process</param>
        private void ProcessGroup(XmlNode node)
        {
            // Throws NullReferenceException when a Group element has no Comment attribute. A Group
            // commented Root contributes only its Category children. Any other Group hands its
            // non-Category children to ProcessFeature, using its Comment as the group name.
            string nodeName = node.Attributes["Comment"].Value;

            if (nodeName.Equals("Root"))
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    nodeName = child.Name;

                    if (nodeName.Equals("Category"))
                    {
                        ProcessCategory(child);
                    }
                }
            }
            else
            {
                string group = node.Attributes["Comment"].Value;

                foreach (XmlNode child in node.ChildNodes)
                {
                    nodeName = child.Name;

                    if (nodeName.Equals("Category"))
                    {
                        ProcessCategory(child);
                    }
                    else
                    {
                        // Non-element children such as XML comments also reach ProcessFeature,
                        // which ignores any name it does not switch on.
                        ProcessFeature(group, child);
                    }
                }
            }
        }
        /// <summary>
        /// Handler for all nodes at Category level
        /// </summary>
        /// <param name="node">Node to process</param>
        private void ProcessCategory(XmlNode node)
        {
            // Only the category named Root creates groups; any other category is visited but
            // contributes nothing.
            string nodeName = node.Attributes["Name"].Value;

            if (nodeName.Equals("Root"))
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "pFeature")
                    {
                        // The raw pFeature text becomes the dictionary key and its spaced form
                        // becomes the menu caption, e.g. AcquisitionControl is shown as
                        // Acquisition Control.
                        AddGroup(child.InnerText, 
                            StringConverter.InsertSpaces(child.InnerText));
                    }
                }
            }
        }
        /// <summary>
        /// Hanlder for all nodes at the Feature level.
        /// 
        /// Register Descriptions and Enumerations are added to the container
        /// of Feature types.
        /// </summary>
        /// <param name="group">The Nodes group the feature belongs to</param>
        /// <param name="node">Node to process</param>
        private void ProcessFeature(string group, XmlNode node)
        {
            string nodeName = node.Name;
            RDBase rd;

            // Each recognised element type is wrapped in its RD subclass, whose constructor parses
            // the node. IntReg and any unlisted element name add nothing to any group.
            switch (nodeName)
            {
                case "StringReg":
                    {
                        rd = new RDString(node);
                        AddToGroup(group, rd);
                    }
                    break;

                case "Enumeration":
                    {
                        rd = new RDEnumeration(node);
                        AddToGroup(group, rd);
                    }
                    break;

                case "Integer":
                    {
                        rd = new RDInteger(node);
                        AddToGroup(group, rd);
                    }
                    break;

                case "IntReg":
                    break;

                case "Command":
                    {
                        rd = new RDCommand(node);
                        AddToGroup(group, rd);
                    }
                    break;

            }
        }
        /// <summary>
        /// Handler for an entry in the Feature details stored as the smallest
        /// 
        /// Convenience function whose scope should be private and not internal.
        /// </summary>
        /// <param name="groupName">The group a RDBase resides in</param>
        /// <param name="groupCaption">The captione of the group</param>
        private void AddGroup(string groupName, string groupCaption)
        {
            // Dictionary.Add throws ArgumentException if two pFeature entries carry the same text.
            _groups.Add(groupName, 
                new Group(groupName, groupCaption));
        }
        /// <summary>
        /// Adds a Feature to a Group
        /// 
        /// Convenience function whose scope should be private and not internal.
        /// </summary>
        /// <param name="groupName">The group a RDBase resides in</param>
        /// <param name="newRD">The new RDBase to add to the group</param>
        private void AddToGroup(string groupName, RDBase newRD)
        {
            // Throws KeyNotFoundException when ProcessCategory has not created this group earlier.
            // The caption is the spaced feature name, and the Format call adds nothing around it.
            Group group = _groups[groupName];
            group.AddFeature(
                new Feature(newRD.Name, 
                    String.Format("{0}", StringConverter.InsertSpaces(newRD.Name)),
                    newRD));
        }
        private void CurrentChanged(object sender, EventArgs e)
        {
        }
        private void Add_Click(object sender, EventArgs e)
        {
            if (!_isPopulated)
            {
                // Any exception from Populate is swallowed. Because the flag below is set
                // regardless, a failed load is not retried and the menu keeps whatever items it
                // had.
                try
                {
                    Populate();
                }
                catch
                {
                    /* ignore exception if there is a schema/versioning */
                    /* would be better to preserve Properties and prompt */
                    /* use to fix XML but then the table entries would */
                    /* conflict so this is no good.*/
                }
                _isPopulated = true;
            }

            // Opens the menu beside the right edge of the Add button, in toolbar coordinates. For
            // example, a button at X 0 with width 23 places the menu at X 23.
            this.ctmProperties.Show(this.tbrProperties,
                new System.Drawing.Point(
                    this.tbbAdd.Bounds.X + this.tbbAdd.Bounds.Width,
                    this.tbbAdd.Bounds.Y));
        }
        private void Remove_Click(object sender, EventArgs e)
        {
            // Removes a row only when one is current, so clicking with an empty list does nothing.
            if (this.dbsProperties.Current != null)
            {
                this.dbsProperties.RemoveCurrent();
            }
        }
        private void Up_Click(object sender, EventArgs e)
        {
            if (this.dbsProperties.Current != null)
            {
                int iCurrent = this.dbsProperties.IndexOf(
                                    this.dbsProperties.Current);

                // Index 0 cannot move up. Example: with A, B, C and B current at index 1, B is
                // removed and reinserted at 0, giving B, A, C.
                if (iCurrent > 0)
                {
                    --iCurrent;

                    object current = this.dbsProperties.Current;
                    // Removing and reinserting moves the binding position, so Position is set
                    // afterwards to keep the moved item selected.
                    this.dbsProperties.RemoveCurrent();
                    this.dbsProperties.Insert(iCurrent, current);
                    this.dbsProperties.Position = iCurrent;
                }
            }
        }
        private void Down_Click(object sender, EventArgs e)
        {
            if (this.dbsProperties.Current != null)
            {
                int iCurrent = this.dbsProperties.IndexOf(
                                    this.dbsProperties.Current);

                // The last row cannot move down. Example: with A, B, C and B at index 1, removing
                // gives A, C, inserting at 2 gives A, C, B, and Position becomes 2.
                if (iCurrent < this.dbsProperties.Count - 1)
                {
                    ++iCurrent;

                    object current = this.dbsProperties.Current;
                    this.dbsProperties.RemoveCurrent();
                    this.dbsProperties.Insert(iCurrent, current);
                    this.dbsProperties.Position = iCurrent;
                }
            }
        }
        #endregion Private Methods

        /// <summary>
        /// One submenu of the Add menu. It holds its features keyed by name and puts each feature's
        /// menu item in its drop-down.
        /// </summary>
        private class Group
        {
            protected ToolStripMenuItem _menuItem;
            private string _name;
            private string _caption;

            /// <summary>
            /// AddFeature uses Dictionary.Add, so two features with the same Name in one group
            /// throw ArgumentException.
            /// </summary>
            protected Dictionary<string, Feature> _features =
                new Dictionary<string, Feature>();

            public Group(string name, string caption)
            {
                _name = name;
                _caption = caption;

                Initialize();
            }

            protected void Initialize()
            {
                //
                // toolStripMenuItem
                //
                _menuItem = new System.Windows.Forms.ToolStripMenuItem();
                _menuItem.Name = String.Format("toolStripMenuItem_{0}", _name);
                _menuItem.Size = new System.Drawing.Size(147, 22);
                _menuItem.Text = _caption;
            }
            /// <summary>
            /// Has no backing delegate. Adding or removing a handler forwards it to each Feature
            /// currently held, so features added later do not receive handlers attached earlier.
            /// </summary>
            public event EventHandler Click
            {
                add
                {
                    foreach (Feature feature in _features.Values)
                        feature.Click += value;
                }
                remove
                {
                    foreach (Feature feature in _features.Values)
                        feature.Click -= value;
                }
            }
            public ToolStripMenuItem MenuItem
            {
                get
                {
                    return _menuItem;
                }
                set 
                { 
                    _menuItem = value; 
                }
            }
            public string Name 
            { 
                get 
                { 
                    return _name; 
                } 
                set 
                { 
                    _name = value; 
                } 
            }
            public string Caption 
            { 
                get 
                { 
                    return _caption; 
                } 
                set 
                { 
                    _caption = value; 
                } 
            }
            /// <summary>
            /// If the dictionary Add throws on a duplicate name, the feature's menu item is not
            /// added, so the dictionary and the drop-down stay in step.
            /// </summary>
            public void AddFeature(Feature feature)
            {
                _features.Add(feature.Name, feature);
                _menuItem.DropDownItems.Add(feature.MenuItem);
            }
        }
        /// <summary>
        /// One selectable feature. Its menu item raises Click with the Feature as sender, and
        /// instances appended to the binding source supply the grid's Caption and Value columns.
        /// </summary>
        private class Feature
        {
            protected ToolStripMenuItem _menuItem;
            private string _name;
            private string _caption;
            private RDBase _rd;
            private string _value;

            public Feature(string name, string caption, RDBase rd)
            {
                _name = name;
                _caption = caption;
                _rd = rd;

                Initialize();
            }

            protected void Initialize()
            {
                //
                // toolStripMenuItem
                //
                _menuItem = new System.Windows.Forms.ToolStripMenuItem();
                _menuItem.Name = String.Format("toolStripMenuItem_{0}", _name);
                _menuItem.Size = new System.Drawing.Size(147, 22);
                _menuItem.Text = _caption;
                _menuItem.Click += new EventHandler(_menuItem_Click);
            }

            /// <summary>
            /// Replaces the menu-item sender with this Feature so subscribers can cast sender back
            /// to it.
            /// </summary>
            void _menuItem_Click(object sender, EventArgs e)
            {
                if (Click != null)
                    Click(this, e);
            }

            public event EventHandler Click;

            public ToolStripMenuItem MenuItem
            {
                get
                {
                    return _menuItem;
                }
                set 
                { 
                    _menuItem = value; 
                }
            }
            public string Name 
            { 
                get 
                { 
                    return _name; 
                } 
                set 
                { 
                    _name = value; 
                } 
            }
            public string Caption 
            { 
                get 
                { 
                    return _caption; 
                } 
                set 
                { 
                    _caption = value; 
                } 
            }
            public RDBase RD 
            { 
                get
                {
                    return _rd;
                }
                set
                {
                    _rd = value;
                }
            }
            /// <summary>
            /// Bound to the grid's Value column. It starts null, and nothing in this class fills it
            /// from the RD.
            /// </summary>
            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }
        }
    }
}
