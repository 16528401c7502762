/*
 * Parses one register-description XML node into a typed description object and builds, on demand,
 * the label and editor control used to show it. RDBase reads the elements common to all kinds, and
 * each subclass constructor then walks the same children again for its own elements, so subclass
 * fields are set after the base ones. Controls creates a two-element array, with a label at index
 * 0 and an editor at index 1, on the first call and returns that same array on every later call.
 * Text elements are stored as read, while numeric and enum elements are parsed and throw on
 * malformed text.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal 
{
    public abstract class
        RDBase
    {
        /// <summary>
        /// Stays RW when the node has no AccessMode child. Editors that apply it become read-only
        /// only for RO.
        /// </summary>
        protected AccessMode _accessMode = AccessMode.RW;
        protected XmlNode _node;
        protected string _name;
        protected string _toolTip;
        protected string _description;
        /// <summary>
        /// Left at the enum's default value when there is no Visibility child.
        /// </summary>
        protected Visibility _visibility;
        /// <summary>
        /// Cache filled by the first Controls call; null until then.
        /// </summary>
        protected Control[] _controls;

        public RDBase(XmlNode node)
        {
            _node = node;
            // Throws NullReferenceException when the node has no Name attribute.
            _name = _node.Attributes["Name"].Value;

            foreach(XmlNode cur in node.ChildNodes)
            {
                switch (cur.Name)
                {
                    case "ToolTip":
                        _toolTip = cur.InnerText;
                        break;
                    case "Description":
                        _description = cur.InnerText;
                        break;
                    case "Visibility":
                        // Enum.Parse throws ArgumentException when the text names no member of the
                        // enum, and that exception leaves the constructor.
                        _visibility = (Visibility)Enum.Parse(typeof(Visibility),
                                        cur.InnerText);
                        break;
                    case "AccessMode":
                        // Same parse rule as Visibility; the RW default remains when this element
                        // is absent.
                        _accessMode =  (AccessMode)Enum.Parse(
                                                typeof(AccessMode), cur.InnerText);
                        break;
                }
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
        public string ToolTip 
        { 
            get
            {
                return _toolTip;
            }
            set 
            { 
                _toolTip = value; 
            } 
        }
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
        public Visibility Visibility
        { 
            get
            {
                return _visibility;
            }
            set 
            { 
                _visibility = value; 
            }
        }
        public AccessMode AccessMode
        {
            get
            {
                return _accessMode;
            }
            set
            {
                _accessMode = value;
            }
        }
        /// <summary>
        /// Implementations create the label and editor once and reuse them afterwards, so the
        /// tooltip provider passed on later calls is not applied again.
        /// </summary>
        public abstract Control[] Controls(ToolTip toolTipProvider);
    }


    /// <summary>
    /// String register description that adds address, length, port and cache mode, and edits its
    /// value through a text box.
    /// </summary>
    public class
        RDString : RDBase 
    {
        protected string _address;
        protected int    _length;
        protected string _port;
        protected Cachable _cachable;

        public RDString(XmlNode node) : base(node)
        {
            foreach(XmlNode cur in node.ChildNodes)
            {
                switch (cur.Name)
                {
                    case "Address":
                        _address = cur.InnerText;
                        break;
                    case "Length":
                        // Int32.Parse throws FormatException or OverflowException for non-numeric
                        // or out-of-range text. Without a Length child the length stays 0.
                        _length = Int32.Parse(cur.InnerText);
                        break;
                    case "pPort":
                        _port = cur.InnerText;
                        break;
                    case "Cachable":
                        // Unlike RDIntReg, Cachable is parsed into the enum here, so an unknown
                        // value throws ArgumentException.
                        _cachable = (Cachable)Enum.Parse(typeof(Cachable), cur.InnerText);
						break;
                }
            }
        }
        public string Address 
        { 
            get
            {
                return _address;
            }
            set 
            { 
                _address = value; 
            }
        }
        public int Length
        { 
            get
            {
                return _length;
            }
            set 
            {
                _length = value; 
            }
        }
        public string Port
        { 
            get
            {
                return _port;
            }
            set 
            {
                _port = value; 
            }
        }
        public Cachable Cachable
        { 
            get
            {
                return _cachable;
            }
            set 
            {
                _cachable = value; 
            }
        }
        /// <summary>
        /// The label text is the spaced name plus a colon, e.g. DeviceVersion becomes "Device
        /// Version:".
        /// </summary>
        public override Control[] Controls(ToolTip toolTipProvider)
        {
            if (_controls == null)
            {
                _controls = new Control[2];

                //
                // labelString
                //
                _controls[0] = new System.Windows.Forms.Label();
                _controls[0].AutoSize = true;
                _controls[0].Location = new System.Drawing.Point(8, 8);
                _controls[0].Name = String.Format("label{0}", _name);
                _controls[0].Size = new System.Drawing.Size(36, 13);
                _controls[0].Text = String.Format("{0}:", 
                                        StringConverter.InsertSpaces(_name));

                //
                // textBoxString
                //
                _controls[1] = new System.Windows.Forms.TextBox();
                _controls[1].Location = new System.Drawing.Point(11, 24);
                _controls[1].Name = String.Format("textBox{0}", Name);
                _controls[1].Size = new System.Drawing.Size(257, 20);

                ((TextBox)_controls[1]).ReadOnly = 
                    _accessMode == AccessMode.RO;

                // The text box above is read-only only when AccessMode is RO. The tooltip is
                // attached to the editor, not the label.
                toolTipProvider.SetToolTip(_controls[1], _toolTip);
            }

            return _controls;
        }
    }
    /// <summary>
    /// Enumeration description that collects EnumEntry children in document order and offers them
    /// in a combo box.
    /// </summary>
    public class
        RDEnumeration : RDBase 
    {
        protected string _pIsLocked;
        protected string _pValue;

        /// <summary>
        /// Pairs an entry's Name attribute with its value text. ToString returns the name, which is
        /// what the combo box displays.
        /// </summary>
        protected class
            EnumEntry
        {
            protected string _key;
            protected string _value;

            public EnumEntry(string key, string value)
            {
                _key = key;
                _value = value;
            }
            public override string ToString()
            {
                return _key;
            }
        }

        /// <summary>
        /// Keeps document order, which becomes the combo box item order; duplicate entries are
        /// kept.
        /// </summary>
        protected System.Collections.Generic.List<EnumEntry>
                _enumEntries = new System.Collections.Generic.List<EnumEntry>();

        public RDEnumeration(XmlNode node) : base(node)
        {
            foreach(XmlNode cur in node.ChildNodes)
            {
                switch (cur.Name)
                {
                    case "pIsLocked":
                        _pIsLocked = cur.InnerText;
                        break;
                    case "pValue":
                        _pValue = cur.InnerText;
                        break;
                    case "EnumEntry":
                        // The value is the text of the Value child, or of the first child node
                        // when there is no Value child. An EnumEntry with no child nodes, or
                        // without a Name attribute, throws NullReferenceException.
                        XmlNode valueNode = cur["Value"];
                        _enumEntries.Add(new EnumEntry(
                                    cur.Attributes["Name"].Value,
                                    (valueNode != null ? valueNode : cur.ChildNodes[0]).InnerText));
                        break;
                }
            }
        }
        public string pIsLocked 
        { 
            get
            {
                return _pIsLocked;
            }
            set 
            {
                _pIsLocked = value; 
            }
        }
        public string pValue
        { 
            get
            {
                return _pValue;
            }
            set 
            {
                _pValue = value; 
            }
        }
        /// <summary>
        /// The combo box receives a snapshot array of the entries at the first call, so entries
        /// added to the list later do not appear. AccessMode does not affect this editor.
        /// </summary>
        public override Control[] Controls(ToolTip toolTipProvider)
        {
            if (_controls == null)
            {
                _controls = new Control[2];

                //
                // labelEnumeration
                //
                _controls[0] = new System.Windows.Forms.Label();
                _controls[0].AutoSize = true;
                _controls[0].Location = new System.Drawing.Point(8, 8);
                _controls[0].Name = String.Format("label{0}", _name);
                _controls[0].Size = new System.Drawing.Size(36, 13);
                _controls[0].Text = String.Format("{0}:", 
                                        StringConverter.InsertSpaces(_name));

                //
                // comboBoxEnumeration
                //
                _controls[1] = new System.Windows.Forms.ComboBox();
                _controls[1].Location = new System.Drawing.Point(11, 24);
                _controls[1].Name = String.Format("textBox{0}", _name);
                _controls[1].Size = new System.Drawing.Size(257, 21);

                ((ComboBox.ObjectCollection)((ComboBox)_controls[1]).Items)
                    .AddRange(this._enumEntries.ToArray());

                toolTipProvider.SetToolTip(_controls[1], _toolTip);
            }

            return _controls;
        }
    }
    /// <summary>
    /// Integer description whose numeric bounds and step feed a NumericUpDown; elements whose names
    /// start with p are kept as raw text.
    /// </summary>
    public class
        RDInteger : RDBase 
    {
        protected string _pIsLocked;
        protected string _pValue;
        protected string _pMax;
        protected string _representation;
        /// <summary>
        /// Both defaults span the whole Int32 range. The XML can change Min, but Max changes only
        /// through the property, because pMax is stored as text.
        /// </summary>
        protected int    _min = Int32.MinValue;
        protected int    _max = Int32.MaxValue;
        private   int _inc;

        public RDInteger(XmlNode node) : base(node)
        {
            foreach(XmlNode cur in node.ChildNodes)
            {
                switch (cur.Name)
                {
                    case "pIsLocked":
                        _pIsLocked = cur.InnerText;
                        break;
                    case "pValue":
                        _pValue = cur.InnerText;
                        break;
                    case "Min":
                        // Parse failures throw FormatException or OverflowException out of the
                        // constructor.
                        _min = Int32.Parse(cur.InnerText);
                        break;
                    case "Inc":
                        _inc = Int32.Parse(cur.InnerText);
                        break;
                    case "pMax":
                        _pMax = cur.InnerText;
                        break;
                    case "Representation":
                        _representation = cur.InnerText;
                        break;
                }
            }
        }
        public string pIsLocked 
        { 
            get
            {
                return _pIsLocked;
            }
            set 
            {
                _pIsLocked = value; 
            }
        }
        public string pValue
        { 
            get
            {
                return _pValue;
            }
            set 
            {
                _pValue = value; 
            }
        }
        public int Min
        { 
            get
            {
                return _min;
            }
            set 
            { 
                _min = value; 
            }
        }
        public int Max
        { 
            get
            {
                return _max;
            }
            set 
            { 
                _max = value; 
            }
        }
        public string pMax
        { 
            get
            {
                return _pMax;
            }
            set 
            {
                _pMax = value; 
            }
        }
        public string Representation
        { 
            get
            {
                return _representation;
            }
            set 
            {
                _representation = value; 
            }
        }
        public int Inc
        {
            get
            {
                return _inc;
            }
            set
            {
                _inc = value;
            }
        }
        /// <summary>
        /// Min, Max and Inc are read only at the first call, so later changes do not reach the
        /// cached control. Example: Min 0 from the XML with no Max gives a range of 0 to
        /// 2147483647.
        /// </summary>
        public override Control[] Controls(ToolTip toolTipProvider)
        {
            if (_controls == null)
            {
                _controls = new Control[2];

                //
                // labelInteger
                //
                _controls[0] = new System.Windows.Forms.Label();
                _controls[0].AutoSize = true;
                _controls[0].Location = new System.Drawing.Point(8, 8);
                _controls[0].Name = String.Format("label{0}", _name);
                _controls[0].Size = new System.Drawing.Size(36, 13);
                _controls[0].Text = String.Format("{0}:", 
                                        StringConverter.InsertSpaces(_name));

                // Minimum and Maximum adjust each other when they cross. A negative Inc makes the
                // Increment setter throw ArgumentOutOfRangeException, and with Inc 0 the control
                // keeps its default increment.
                _controls[1] = new System.Windows.Forms.NumericUpDown();
                _controls[1].Location = new System.Drawing.Point(11, 24);
                _controls[1].Name = String.Format("numericUpDown{0}", _name);
                _controls[1].Size = new System.Drawing.Size(257, 21);

                ((NumericUpDown)_controls[1]).ReadOnly
                                                = _accessMode == AccessMode.RO;
                ((NumericUpDown)_controls[1]).Minimum = _min;
                ((NumericUpDown)_controls[1]).Maximum = _max;
                if (_inc != 0)
                    ((NumericUpDown)_controls[1]).Increment = (decimal)_inc;

                toolTipProvider.SetToolTip(_controls[1], _toolTip);
            }

            return _controls;
        }
    }
    /// <summary>
    /// Integer register description whose extra elements are kept as text; its editor is a
    /// NumericUpDown with no range limit.
    /// </summary>
    public class
        RDIntReg : RDBase 
    {
        protected string _pIsLocked;
        protected string _address;
        /// <summary>
        /// Stays Int32.MinValue when there is no Length child, unlike RDString, whose default is 0.
        /// </summary>
        protected int    _length = Int32.MinValue;
        private   string _pPort;
        /// <summary>
        /// Kept as raw text, so no enum parse can fail for this element.
        /// </summary>
        private   string _cachable;
        private   string _sign;
        private   string _endianess;

        public RDIntReg(XmlNode node) : base(node)
        {
            foreach(XmlNode cur in node.ChildNodes)
            {
                switch (cur.Name)
                {
                    case "pIsLocked":
                        _pIsLocked = cur.InnerText;
                        break;
                    case "Address":
                        _address = cur.InnerText;
                        break;
                    case "Length":
                        _length = Int32.Parse(cur.InnerText);
                        break;
                    case "pPort":
                        _pPort = cur.InnerText;
                        break;
                    case "Cachable":
                        _cachable = cur.InnerText;
                        break;
                    case "Sign":
                        _sign = cur.InnerText;
                        break;
                    case "Endianess":
                        _endianess = cur.InnerText;
                        break;
                }
            }
        }
        public string pIsLocked 
        { 
            get
            {
                return _pIsLocked;
            }
            set 
            {
                _pIsLocked = value; 
            }
        }
        public string Address
        { 
            get
            {
                return _address;
            }
            set 
            {
                _address = value; 
            }
        }
        public int Length
        { 
            get
            {
                return _length;
            }
            set 
            {
                _length = value; 
            }
        }
        public string pPort
        { 
            get
            {
                return _pPort;
            }
            set 
            {
                _pPort = value; 
            }
        }
        public string Cachable
        { 
            get
            {
                return _cachable;
            }
            set 
            {
                _cachable = value; 
            }
        }
        public string Sign
        { 
            get
            {
                return _sign;
            }
            set 
            {
                _sign = value; 
            }
        }
        public string Endianess
        { 
            get
            {
                return _endianess;
            }
            set 
            {
                _endianess = value; 
            }
        }
        public override Control[] Controls(ToolTip toolTipProvider)
        {
            if (_controls == null)
            {
                _controls = new Control[2];

                //
                // labelIntReg
                //
                _controls[0] = new System.Windows.Forms.Label();
                _controls[0].AutoSize = true;
                _controls[0].Location = new System.Drawing.Point(8, 8);
                _controls[0].Name = String.Format("label{0}", _name);
                _controls[0].Size = new System.Drawing.Size(36, 13);
                _controls[0].Text = String.Format("{0}:", 
                                        StringConverter.InsertSpaces(_name));

                //
                // numericUpDownIntReg
                //
                _controls[1] = new System.Windows.Forms.NumericUpDown();
                ((NumericUpDown)_controls[1]).Minimum = decimal.MinValue;
                ((NumericUpDown)_controls[1]).Maximum = decimal.MaxValue;

                // The range set just above is the full decimal range, so no XML bound limits the
                // value. Unlike RDInteger, no increment is applied.
                _controls[1].Location = new System.Drawing.Point(11, 24);
                _controls[1].Name = String.Format("numericUpDown{0}", _name);
                _controls[1].Size = new System.Drawing.Size(257, 21);

                ((NumericUpDown)_controls[1]).ReadOnly
                                                = _accessMode == AccessMode.RO;

                // The editor is read-only only for RO access, and the tooltip goes on it rather
                // than on the label.
                toolTipProvider.SetToolTip(_controls[1], _toolTip);
            }

            return _controls;
        }
    }
}
