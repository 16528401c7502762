using System.Runtime.Serialization;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// Creates a help menu for C# script editor. This model is designed around
    /// JavaScript's JSON.stringify function which will convert an instance of this
    /// class into JSON that can be read by our editor.
    /// </summary>
    [DataContract]
    public class HelpMenuFallbackInfo
    {
        /// <summary>
        /// url to open if a link in the <see cref="T:Cognex.VisionPro.ScriptEditor.CSharp.HelpMenuItem" /> array
        /// cannot be opened.
        /// </summary>
        [DataMember]
        public string FallbackUrl = string.Empty;

        /// <summary>
        /// Message to show in the messagebox when a link cannot be opened.
        /// </summary>
        [DataMember]
        public string Message = "Unable to access help link";

        /// <summary>
        /// Title of messagebox when a link cannot be opened.
        /// </summary>
        [DataMember]
        public string Title = "Unable to access help link";
    }
}
