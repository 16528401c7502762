namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    // Container for tool window MEF metadata.
    public class ToolWindowMetadata
    {
        /// <summary>
        /// The property name must equal the attribute's ToolWindowName so MEF can map the metadata
        /// onto this class.
        /// </summary>
        private string toolWindowName;

        /// <summary>
        /// The name of the tool window that implements this metadata
        /// </summary>
        public string ToolWindowName
        {
            get
            {
                return toolWindowName;
            }
            set
            {
                toolWindowName = value;
            }
        }
    }
}
