/*
 * Reads a command's pValue and CommandValue strings from an XML node, then lazily builds one
 * cached Button for it.
 */
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Raw data for a command that is shown as a button.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", Justification = "ICollection is stongly typed they just don't know it until they see CopyTo()")]
    public class RDCommand: RDBase
    {
        string _pValue;
        string _commandValue;

        public RDCommand(XmlNode node): base(node)
        {
            // Only direct children are scanned and unknown names are skipped. A repeated element
            // overwrites the earlier value, and a missing one leaves its field null.
            foreach (XmlNode child in node.ChildNodes)
            {
                switch (child.Name)
                {
                    case "pValue":
                        _pValue = child.InnerText;
                        break;
                    case "CommandValue":
                        _commandValue = child.InnerText;
                        break;
                }

            }

        }

        public string pValue
        {
            get { return _pValue; }
            set { _pValue = value; }
        }

        public string CommandValue
        {
            get { return _commandValue; }
            set { _commandValue = value; }
        }
        public override Control[] Controls (ToolTip toolTipProvider)
        {
            // The button is created only on the first call. Later calls return the same array and
            // never use the tool tip provider they pass.
            if (_controls == null)
            {
                _controls = new Control[1];
                _controls[0] = new Button();
                _controls[0].Location = new System.Drawing.Point(8, 8);
                _controls[0].Name = string.Format("button{0}", _name);
                _controls[0].Size = new System.Drawing.Size(75, 20);
                _controls[0].Text = string.Format("{0}", StringConverter.InsertSpaces(_name));
                ((Button)_controls[0]).AutoSize = true;
                toolTipProvider.SetToolTip(_controls[0], _toolTip);
            }
            return _controls;
        }
    }
}
