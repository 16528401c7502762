using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Resources;

namespace Cognex.Explorer
{
    /// <summary>
    /// Pastes the files of a drop (a dragged file list, or file contents without a path) into a file node on a
    /// progress-dialog worker thread: a name the target refuses is reported and skipped, a name that is already
    /// there is asked about before it is replaced, a file that fails is reported and the rest go on.
    /// </summary>
    public class PasteThread : ProgressThread
    {
        private readonly IFileNode mTarget;
        private readonly ICollection<string> mFileNames;
        private readonly SolmetorFileDataObject mData;
        private readonly string mSourceName;
        private string mMessage;
        private string mShortMessage;
        private int mProgressPercentage;

        /// <summary>
        /// fileNames: the names of the data's files to paste; null pastes them all. sourceName: where the files
        /// come from, for the messages (null: the folder of each file).
        /// </summary>
        public PasteThread(ISolmetorExplorerFirmware firmware, IFileNode target, ICollection<string> fileNames, SolmetorFileDataObject data, string sourceName)
        {
            mTarget = target;
            mFileNames = fileNames;
            mData = data;
            mSourceName = sourceName;
            mMessage = EditControls.PasteThreadPasting;
            mShortMessage = mMessage;
        }

        public override string Message
        {
            get { return mMessage; }
        }

        public override string ShortMessage
        {
            get { return mShortMessage; }
        }

        public override int ProgressPercentage
        {
            get { return mProgressPercentage; }
        }

        protected override void Run()
        {
            // A file node is the target only through its folder.
            IFileNode folder = OnNodeThread(() => mTarget.IsDirectory ? mTarget : mTarget.FileParent);
            if (folder == null)
            {
                SafeShowMessageBox(EditControls.PasteThreadCouldNotGetDirectory, EditControls.GeneralStringError,
                    SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                return;
            }

            List<SolmetorFileDropObject> files = mData.Where(f => mFileNames == null || mFileNames.Contains(f.FileName)).ToList();
            for (int i = 0; i < files.Count && !Cancelled; i++)
            {
                SolmetorFileDropObject file = files[i];
                string name = Path.GetFileName(file.FileName);
                string source = mSourceName ?? Path.GetDirectoryName(file.FileName);
                mMessage = EditControls.PasteThreadPasting + "\r\n\"" + name + string.Format(EditControls.PasteThreadFromTo, source, folder.Text);
                mShortMessage = EditControls.PasteThreadPasting + name;
                mProgressPercentage = i * 100 / files.Count;

                if (!OnNodeThread(() => folder.CanPasteFile(name)))
                {
                    SafeShowMessageBox(EditControls.PasteThreadPasteNotAllowed + "\r\n" + name, EditControls.GeneralStringError,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
                    continue;
                }

                bool exists = OnNodeThread(() => folder.GetFileNodes("^" + Regex.Escape(name) + "$").Length > 0);
                if (exists && SafeShowMessageBox(name + "\r\n" + EditControls.PasteThread_FileAlreadyExistsMessage, EditControls.PasteThread_FileAlreadyExistsTitle,
                        SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) != SolmetorDialogResult.Yes)
                {
                    continue;
                }

                try
                {
                    if (file.HasData)
                    {
                        // File contents without a path on disk (dragged from a device or a mail): pasted as a stream.
                        using (MemoryStream stream = new MemoryStream(file.GetFileData()))
                        {
                            OnNodeThread(() => folder.Paste(name, stream));
                        }
                    }
                    else
                    {
                        OnNodeThread(() => folder.Paste(file.FileName));
                    }
                }
                catch (Exception)
                {
                    SafeShowMessageBox(EditControls.PasteThreadFileCouldNotBePasted + "\r\n" + name, EditControls.GeneralStringError,
                        SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Exclamation);
                }
            }
            mProgressPercentage = 100;
        }

        /// <summary>
        /// Runs a node call here when the node is thread safe, else on the dialog's thread (IFileNode.ThreadSafe).
        /// </summary>
        private T OnNodeThread<T>(Func<T> call)
        {
            if (mTarget.ThreadSafe || ParentForm == null || !ParentForm.InvokeRequired)
            {
                return call();
            }
            return (T)ParentForm.Invoke(call);
        }
    }
}
