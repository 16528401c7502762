using System;
using System.Linq;
using System.Text;
using Cognex.VisionPro.Implementation;
using System.IO;
using Cognex.VisionPro.Implementation.Resources;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cognex.VisionPro
{
    //v2 utilities
    internal class CogToolEditV2Helpers
    {
        #region Subject IO
        /// <summary>
        /// Asks the user whether to create a virgin or new instance of a type, at initialization of a control.
        /// </summary>
        /// <param name="subjectType">The type of object to create.</param>
        /// <returns>A new instance of the type.</returns>
        /// <exception cref="ApplicationException">Thrown when the type is not null and cannot be instantiated.</exception>
        internal static object CreateNewSubject(Type subjectType)
        {
            FileInfo finfo = FindVtt(subjectType.Name);
            bool sizeIsLarger = finfo != null && finfo.Length > 450;
            DialogResult result = CogResetToolMessageBox.Show(sizeIsLarger);
            if (result == DialogResult.Cancel)
                return null;

            bool newTool = result == DialogResult.Yes;
            object newObject = null;
            try
            {
                if (newTool)
                    newObject = CogSerializer.LoadObjectFromFile(finfo.FullName);
                else
                {
                    newObject = Activator.CreateInstance(subjectType);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (newObject == null)
                    throw new ApplicationException(LocalizeString("RkFailedCreateSubject"));
            }
            return newObject;
        }
        /// <summary>
        /// Loads a new subject object from file and checks whether or not it is serializable.
        /// This doesn't check whether the type loaded or the type of its parent or child classes are
        /// Edit V2 enabled or not. Use IsEditV2CompatibleSubject to check for that.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="subjectType">The expected type of the subject</param>
        /// <returns></returns>
        internal static object LoadNewSubject(string filename, Type subjectType)
        {
            object result = null;
            try
            {
                using (new CogWaitCursor())
                {
                    result = CogSerializer.LoadObjectFromFile(filename);
                }
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                    MessageBox.Show(e.InnerException.Message, LocalizeString("RkInvalidFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(e.Message, LocalizeString("RkInvalidFile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (subjectType != null && result != null)
                if (subjectType != result.GetType() && !result.GetType().IsSubclassOf(subjectType))
                {
                    MessageBox.Show(
                    string.Format(LocalizeString("RkNotContain"), subjectType.Name),
                    string.Format(LocalizeString("RkWrongToolType"), result.GetType().Name),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            return result;
        }

        /// <summary>
        /// Saves a subject object to a specified path, using a specified formatter type and
        /// serialization option.
        /// </summary>
        /// <param name="subject">The object to save.</param>
        /// <param name="path">The file path and name.</param>
        /// <param name="formatterType">The formatter type - usually this is BinaryFormatter.</param>
        /// <param name="serializationOptions">The serialization option - usually this is None.</param>
        internal static void SaveSubject
            (object subject, string path, Type formatterType, CogSerializationOptionsConstants serializationOptions)
        {
            if (subject == null)
                return;

            try
            {
                using (new CogWaitCursor())
                {
                    CogSerializer.SaveObjectToFile(subject, path, formatterType, serializationOptions);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, LocalizeString("RkSaveError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens a SaveFileDialog or OpenFileDialog and browses a file
        /// (for v2 editor helper internal use).
        /// </summary>
        /// <param name="fileDialog">The file dialog to open.</param>
        /// <param name="activeFile">The file to look for and when one is found,
        /// change the file dialog's initial directory to it.</param>
        /// <param name="formatterType">The formatter type to use, will be set to BinaryFormatter when saving.</param>
        /// <returns>Whether the user has clicked OK or not.</returns>
        internal static bool Browse(FileDialog fileDialog, ref string activeFile, ref Type formatterType)
        {
            FileInfo activeFileInfo = null;
            if (!String.IsNullOrEmpty(activeFile))
                activeFileInfo = new FileInfo(activeFile);

            if (activeFileInfo != null)
                fileDialog.InitialDirectory = activeFileInfo.DirectoryName;
            if (fileDialog is SaveFileDialog)
            {
                fileDialog.Filter = LocalizeString("RkBinaryVPPFileFormatFilter");
                fileDialog.FilterIndex = 1;
            }
            else
            {
                fileDialog.Filter = LocalizeString("RkVPPFileFilter");
            }
            fileDialog.RestoreDirectory = false;
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                activeFile = fileDialog.FileName;
                if (fileDialog is SaveFileDialog)
                {
                    formatterType = typeof(BinaryFormatter);
                }
                return true;
            }
            else
                return false;
        }
        #endregion

        #region Localize string
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }
        #endregion
        #region Hardcoded paths search
        /// <summary>
        /// Searches for a file in current installation. Returns null if file not found.
        /// </summary>
        /// <param name="typename">The type name without the extension; the file [typename].vtt
        /// is searched in the Templates\Tools folder of the installation's bin path and its subfolders.</param>
        /// <returns>The file info.</returns>
        private static FileInfo FindVtt(string typename)
        {
            return FindVtt(typename, CogStaticUtilities.GetVisionProBinPath() + @"Templates\Tools");
        }
        private static FileInfo FindVtt(string typename, string basePath)
        {
            if (Directory.Exists(basePath) == false)
            {
                return null;
            }

            string newpath = Path.Combine(basePath, typename + ".vtt");
            if (File.Exists(newpath))
            {
                return new FileInfo(newpath);
            }

            foreach (string dir in Directory.GetDirectories(basePath))
            {
                FileInfo finfo = FindVtt(typename, dir);
                if (finfo != null)
                {
                    return finfo;
                }
            }
            return null;
        }
        #endregion
    }
}
