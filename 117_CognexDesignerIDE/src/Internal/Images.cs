namespace Cognex.Designer.IDE.Internal
{
    public static class Images
    {
        /// <summary>
        /// Const values are copied into each assembly that uses them at compile time. A caller
        /// built against an older copy of this class keeps the old path until it is rebuilt.
        /// </summary>
        public const string Assembly = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Assembly.png";
        public const string Block = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Block.png";
        public const string Class = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Class.png";
        public const string Copy = "pack://application:,,,/Cognex.Designer.IDE;component/Images/copy.png";
        /// <summary>
        /// Complex and Component are static fields rather than constants. They are read at run
        /// time, can be reassigned, and can't be used where C# requires a compile-time constant,
        /// such as attribute arguments or case labels.
        /// </summary>
        public static string Complex = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Complex_16.png";
        public static string Component = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Component_16.png";
        public const string CreateNewFolder = "pack://application:,,,/Cognex.Designer.IDE;component/Images/NewFolderCommand.png";
        public const string Cut = "pack://application:,,,/Cognex.Designer.IDE;component/Images/cut.png";
        public const string Delete = "pack://application:,,,/Cognex.Designer.IDE;component/Images/delete.png";
        public const string Deploy = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Deploy.png";
        public const string Error = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Error.png";
        public const string Export = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Export.png";
        public const string FolderClosed = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Folder_Closed.png";
        public const string FolderOpen = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Folder_Open.png";
        public const string HmiControl = "pack://application:,,,/Cognex.Designer.IDE;component/Images/HmiControl_16.png";
        public const string Import = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Import.png";
        /// <summary>
        /// The 16 suffix pairs a member with a file carrying the _16 suffix. The unsuffixed member
        /// refers to a different file, Import.png.
        /// </summary>
        public const string Import16 = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Import_16.png";
        public const string Library = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Library.png";
        public const string Method = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Method.png";
        public const string Namespace = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Namespace.png";
        public const string Page = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Page.png";
        public const string Page16 = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Page_16.png";
        public const string Paste = "pack://application:,,,/Cognex.Designer.IDE;component/Images/paste.png";
        public const string Properties = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Properties.png";
        public const string Refresh = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Refresh.png";
        public const string Rename = "pack://application:,,,/Cognex.Designer.IDE;component/Images/rename.png";
        public const string Resource = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Resource.png";
        /// <summary>
        /// Member names don't always match the file name. Script points to Code.png, and Task to
        /// Tasks.png.
        /// </summary>
        public const string Script = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Code.png";
        public const string Script16 = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Scripts_16.png";
        public const string Sequence = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Sequence_16.png";
        public const string Tag = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Tag.png";
        public const string Task = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Tasks.png";
        public const string Task16 = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Task_16.png";
        public const string Tools = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Tools.png";
        public const string Users = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Users.png";
    }
}
