using System.Runtime.Serialization;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// Creates a help menu item for the C# script editor. This model is designed around
    /// JavaScript's JSON.stringify function which will convert an invance of this
    /// class into JSON that can be read by our editor.
    /// </summary>
    [DataContract(Name = "HelpMenuItem")]
    public class HelpMenuItem
    {
        /// <summary>
        /// Defaults to an empty array so a leaf item built in code has non-null Children, and code
        /// walking the menu tree can iterate it without a check.
        /// </summary>
        [DataMember]
        public HelpMenuItem[] Children = new HelpMenuItem[0];

        /// <summary>
        /// Is this menu item a line separator.
        /// </summary>
        [DataMember]
        public bool IsSeparator;

        /// <summary>
        /// Text of the menu item.
        /// </summary>
        [DataMember]
        public string Text = string.Empty;

        /// <summary>
        /// Url to open when menu is clicked.
        /// </summary>
        [DataMember]
        public string Url = string.Empty;
    }
}
