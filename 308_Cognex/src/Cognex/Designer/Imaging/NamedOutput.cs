namespace Cognex.Designer.Imaging
{
    /// <summary>
    /// Class for Dynamic Tag and Data Source Output Class
    /// </summary>
    public class NamedOutput
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public object Value { get; set; }

    }
}
