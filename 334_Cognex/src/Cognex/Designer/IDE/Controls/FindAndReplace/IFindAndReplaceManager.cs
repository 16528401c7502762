namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// The search operations that the find-and-replace panel forwards to (FindAndReplaceManager implements them).
    /// </summary>
    public interface IFindAndReplaceManager
    {
        bool IsReplaceSupported { get; }

        bool Find(string str);

        bool Next();

        void Replace(string replaceTo);

        void ReplaceAll(string replaceTo);
    }
}
