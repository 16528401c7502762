namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// A designer module that did not load, and why.
    /// </summary>
    public class ModuleLoadInfo
    {
        public string Name { get; set; }

        public string ErrorMessage { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(ErrorMessage) ? Name : Name + ": " + ErrorMessage;
        }
    }
}
