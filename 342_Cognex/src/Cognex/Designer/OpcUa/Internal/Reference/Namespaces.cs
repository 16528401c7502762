namespace Cognex.Designer.OpcUa.Internal.Reference
{
    /// <summary>
    /// Stores namespaces defined by the OPC Foundation or used in the reference server .
    /// </summary>
    public static class Namespaces
    {
        /// <summary>
        /// The namespace uri for the Reference Applications  .
        /// </summary>
        public const string ReferenceApplications = "http://opcfoundation.org/Quickstarts/ReferenceApplications";

        /// <summary>
        /// Joins a parent node's string id and a child's symbolic name into the child's id.
        /// </summary>
        public const string ColonSeparator = ":";
    }
}
