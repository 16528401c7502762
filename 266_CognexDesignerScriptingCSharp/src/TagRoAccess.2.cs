namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Represents an accessor for script tags. This class enables scripts to read tag values.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TagRoAccess<T>
    {
        private readonly string m_tagName;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="tagName">The name of the tag.</param>
        public TagRoAccess(string tagName)
        {
            // The name is stored unchecked; this type has no setter, so scripts can only read the
            // tag through it.
            m_tagName = tagName;
        }

        /// <summary>
        /// Gets the value of the tag.
        /// </summary>
        /// <value>
        /// The value of the tag.
        /// </value>
        public T Value
        {
            get
            {
                // Each read goes through the invoker without caching, so the value reflects the
                // tag at the moment of reading.
                return Scripting.CSharp.CSharpInvoker.ReadTag<T>(m_tagName);
            }
        }
    }
}
