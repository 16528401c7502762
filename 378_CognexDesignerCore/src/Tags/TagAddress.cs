using System.ComponentModel;

namespace Cognex.Designer.Core.Tags
{
    /// <summary>
    /// If tag object and provider know its physical address, VisionPro can create a short cut so that application can bind to the proxy directly.
    /// </summary>
    public class TagAddress
    {
        private readonly string _name;
        private readonly string _fullPath;

        /// <summary>
        /// Both strings are stored as given, null included. Nothing here checks them or derives
        /// Name from FullPath.
        /// </summary>
        public TagAddress(string name, string fullPath)
        {
            this._name = name;
            this._fullPath = fullPath;
        }

        /// <summary>
        /// Ways for an application to reference tag value.
        ///
        /// For example, ".Application.Tag1" or ".Application.CircularTool1.RunParams.Radius" or "PLC\F100"
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
        }

        /// <summary>
        /// Alias for this tag. If omitted, the name defined in FullPath is used as default.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
    }
}
