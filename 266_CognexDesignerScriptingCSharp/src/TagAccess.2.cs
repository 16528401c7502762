namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Represents an accessor for script tags. This class enables scripts to assign values to 
    /// exposed script tags.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class TagAccess<T>
    {
        private readonly string m_tagName;

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="tagName">The name of the tag.</param>
        public TagAccess(string tagName)
        {
            // The name is not checked here; a wrong name shows up only when Value is read or
            // written.
            m_tagName = tagName;
        }

        /// <summary>
        /// Gets or sets the value of the tag.
        /// </summary>
        /// <value>
        /// The value of the tag.
        /// </value>
        public T Value
        {
            get
            {
                // Every read calls the invoker, with no caching, so two reads may return different
                // values.
                return Scripting.CSharp.CSharpInvoker.ReadTag<T>(m_tagName);
            }
            set
            {
                // The write goes straight to the invoker each time it is set.
                Scripting.CSharp.CSharpInvoker.WriteTag<T>(m_tagName, value);
            }
        }
    }
}
