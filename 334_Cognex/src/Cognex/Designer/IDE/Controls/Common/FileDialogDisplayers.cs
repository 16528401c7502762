namespace Cognex.Designer.IDE.Controls.Common
{
    /// <summary>
    /// Shows a file dialog and tells what the user chose.
    /// </summary>
    public interface IOpenSaveDialogDisplayer
    {
        FileUserPromptResult ShowDialog();
    }

    /// <summary>A displayer of the dialog that picks a file to open.</summary>
    public interface IOpenDialogDisplayer : IOpenSaveDialogDisplayer
    {
    }

    /// <summary>A displayer of the dialog that picks a file to save to.</summary>
    public interface ISaveDialogDisplayer : IOpenSaveDialogDisplayer
    {
    }

    /// <summary>
    /// The answer of a file dialog: whether a file was chosen, and which.
    /// </summary>
    public sealed class FileUserPromptResult
    {
        private FileUserPromptResult(bool accepted, string fileName)
        {
            Accepted = accepted;
            FileName = fileName;
        }

        public bool Accepted { get; }

        public string FileName { get; }

        public static FileUserPromptResult AcceptSelectFile(string fileName) => new FileUserPromptResult(true, fileName);

        public static FileUserPromptResult DecileSelectFile() => new FileUserPromptResult(false, null);
    }
}
