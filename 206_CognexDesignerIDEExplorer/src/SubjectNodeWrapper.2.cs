namespace Cognex.Designer.IDE.Explorer
{
    /// <summary>
    /// Wraps a single subject
    /// </summary>
    public class SubjectNodeWrapper : BaseNode
    {
        public override string Text
        {
            get
            {
                // Throws when Subject is null; the node's text is just the subject's ToString.
                return Subject.ToString();
            }
        }
    }
}
