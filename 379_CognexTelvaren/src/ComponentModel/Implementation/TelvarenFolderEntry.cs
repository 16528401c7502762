using System;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    // This is constant by design, it is meant to help map the services FolderEntries to the CustomDialog FolderEntries.
	public class TelvarenFolderEntry
    {
        public string FullPath
        {
            get;
			private set;
        }

		public bool IsFolder
        {
            get;
			private set;
		}

        public string Path
        {
            get { return FullPath.Substring(0, FullPath.LastIndexOfAny( new []{ '\\', '/' } ) + 1); }
        }

        public string Name
        {
            get { return FullPath.Substring(FullPath.LastIndexOfAny( new []{ '\\', '/' } ) + 1); }
        }

		public TelvarenFolderEntry( string fullPath, bool isFolder )
        {
            FullPath = fullPath;
			IsFolder = isFolder;
        }
    }
}
