/*
 * Helper routines that walk an image folder tree or build one from disk. The collectors go down
 * the tree depth first in folder order and gather the paths or nodes of image actions, filtered by
 * variant. CreateImageFolder builds a tree from a mapped folder by adding subfolders before the
 * .bmp and .jpg files, and a caller-supplied handler can cancel the build. The last two methods
 * either send an image action to the service or copy its file to one fixed local temp file.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;
using System.IO;
using Cognex.Telvaren.Net.Implementation;
using System.ComponentModel;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// Helper methods for images.
    /// </summary>
    public class ImageFiles
    {
        /// <summary>
        /// Folders are only descended into and never added. An image action is added when the
        /// filter is AllImages or when it belongs to the named variant.
        /// </summary>
        private static void GetPaths(ImageFolder folder, List<string> imageFiles, ImageFilterMode filter, string currentVariantName)
        {
            if (folder == null)
                return;
 
            foreach (ImageBase imageBase in folder.Images)
            {
                if (imageBase is ImageAction && (filter == ImageFilterMode.AllImages || imageBase.BelongsToVariant(currentVariantName)))
                    imageFiles.Add(imageBase.Path);

                if (imageBase is ImageFolder)
                    GetPaths(imageBase as ImageFolder, imageFiles, filter, currentVariantName);
           }
        }

        /// <summary>
        /// Returns an empty list for a null folder, and full paths in the order the tree is walked.
        /// </summary>
        public static List<string> GetPaths(ImageFolder folder, ImageFilterMode filter, string currentVariantName)
        {
            List<string> imageFiles = new List<string>();

            GetPaths(folder, imageFiles, filter, currentVariantName);

            return imageFiles;
        }

        /// <summary>
        /// Same walk as GetPaths, but records RelativePath, which leaves the root folder's name
        /// out.
        /// </summary>
        private static void GetRelativePaths(ImageFolder folder, List<string> imageFiles, ImageFilterMode filter, string currentVariantName)
        {
            if (folder == null)
                return;

            foreach (ImageBase imageBase in folder.Images)
            {
                if (imageBase is ImageAction && (filter == ImageFilterMode.AllImages || imageBase.BelongsToVariant(currentVariantName)))
                    imageFiles.Add(imageBase.RelativePath);

                if (imageBase is ImageFolder)
                    GetRelativePaths(imageBase as ImageFolder, imageFiles, filter, currentVariantName);
            }
        }

        public static List<string> GetRelativePaths(ImageFolder folder, ImageFilterMode filter, string currentVariantName)
        {
            List<string> imageFiles = new List<string>();

            GetRelativePaths(folder, imageFiles, filter, currentVariantName);

            return imageFiles;
        }

        /// <summary>
        /// When all is true, folders are stored as well as image actions.
        /// </summary>
        private static void GetRelativePathHash(ImageFolder folder, bool all, System.Collections.Hashtable hash)
        {
            if (folder == null)
            {
                return;
            }
            foreach (ImageBase imageBase in folder.Images)
            {
                if ( all || imageBase is ImageAction )
                {
                    // Hashtable.Add throws on a duplicate key, so two nodes with the same relative
                    // path end the walk with an exception.
                    hash.Add(imageBase.RelativePath, imageBase);
                }

                if (imageBase is ImageFolder)
                    GetRelativePathHash(imageBase as ImageFolder, all, hash);
            }
        }

        public static System.Collections.Hashtable GetRelativePathHash(ImageFolder folder, bool all)
        {
            System.Collections.Hashtable hash = new System.Collections.Hashtable();

            GetRelativePathHash(folder, all, hash);

            return hash;
        }

        // This code can take a fair amount of time, especially to lock all the folders,
        // so let's allow the caller to cancel the operation 
        private static void AddImages(ImageFolder imageFolder, TelvarenMappedFolder mappedFolder, 
            ITelvarenUserCredentials userInfo, CancelEventHandler handler)
        {
            // A folder that does not exist, or cannot be read, adds nothing, and its ImageFolder
            // stays empty.
            if (mappedFolder.Exists)
            {
                try
                {
                    if (handler != null)
                    {
                        CancelEventArgs args = new CancelEventArgs();
                        // The handler is called once per folder, before that folder is scanned,
                        // with the ImageFolder being filled as the sender.
                        handler( imageFolder, args );
                        if (args.Cancel)
                        {
                            // Cancelling throws, and the exception is rethrown at every level of
                            // the recursion up to CreateImageFolder.
                            throw new TelvarenOperationCanceledException();
                        }
                    }

                    //Add image subfolders first      
                    foreach (string relativePath in mappedFolder.GetFolders())
                    {
                        // Subfolders are attached before they are filled, so what was read before
                        // a failure lower in the tree stays in place.
                        ImageFolder subFolder = new ImageFolder(Path.GetFileName(relativePath));
                        imageFolder.Add(subFolder);
                        using (TelvarenMappedFolder folder = new TelvarenMappedFolder(relativePath, userInfo))
                        {
                            AddImages(subFolder, folder, userInfo, handler);
                        }
                    }

                    //Add sub-images
                    foreach (string file in mappedFolder.GetFiles(string.Empty, "*.bmp"))
                    {
                        // Only .bmp and .jpg files become image actions, with the file name as the
                        // node's Name. All .bmp files come before the .jpg files.
                        ImageAction imageAction = new ImageAction(Path.GetFileName(file));
                        imageFolder.Add(imageAction);
                    }

                    foreach (string file in mappedFolder.GetFiles(string.Empty, "*.jpg"))
                    {
                        ImageAction imageAction = new ImageAction(Path.GetFileName(file));
                        imageFolder.Add(imageAction);
                    }

                }
                catch (TelvarenOperationCanceledException)
                {
                    throw;
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (TelvarenException)
                {
                }
            }
        }

        public static ImageFolder CreateImageFolder(string path, ITelvarenUserCredentials userInfo)
        {
            return CreateImageFolder(path, userInfo, null);
        }

        public static ImageFolder CreateImageFolder(string path, ITelvarenUserCredentials userInfo, CancelEventHandler handler)
        {
            // The root node is named by the full path passed in, so GetUrl on its children
            // resolves through that path and the same credentials.
            ImageFolder folder = new ImageFolder(path);
            folder.GetUrl(userInfo);
            using (TelvarenMappedFolder mappedRootFolder = new TelvarenMappedFolder(path, userInfo))
            {

                try
                {
                    AddImages(folder, mappedRootFolder, userInfo, handler);
                }
                catch (TelvarenOperationCanceledException)
                {
                    // A cancelled build returns null rather than a partly filled tree.
                    folder = null;
                }
            }

            return folder;
        }

        public static void SendImageToSensor(ImageBase imageBase, ITelvarenVisionValidationService service, 
            ITelvarenUserCredentials userInfo)
        {
            // Anything that is not an image action, or a null service, is ignored. The outcome of
            // Execute is thrown away.
            ImageAction action = imageBase as ImageAction;
            if (action != null && service != null)
            {
                try
                {
                    action.Execute(service,userInfo);
                }
                catch (TelvarenNotConnectedException)
                {
                    // Only a not-connected exception reaches the caller, and every other failure
                    // is swallowed.
                    throw;
                }
                catch
                {
                }
            }
        }

        public static string GetImageFromAction(ImageBase imageBase, ITelvarenUserCredentials userInfo)
        {
            string outImageFile = null;

            ImageAction action = imageBase as ImageAction;
            if (action != null)
            {
                // Every call uses the same temp file, so the copy from an earlier call is replaced
                // and earlier returned paths now point to the newest image.
                string locallyCachedFilename = Path.Combine(Path.GetTempPath(), "jalmebexTempImage.bmp");
                if (File.Exists(locallyCachedFilename))
                {
                    try
                    {
                        // A file that is locked and cannot be deleted is left in place, and the
                        // copy below then decides the result.
                        File.Delete(locallyCachedFilename);
                    }
                    catch (IOException)
                    { }
                }

                // find the root folder from the bottom up
                ImageFolder rootFolder = action.Parent;
                // The walk stops at the topmost folder. An action with no parent leaves rootFolder
                // null, and the method returns null.
                while (rootFolder != null && rootFolder.Parent != null)
                {
                    rootFolder = rootFolder.Parent;
                }

                // Copy to a local file. Currently, Validation's only expectation is that the
                // local file is referenced by an fully specified filepath (not a UNC path).
                if (rootFolder != null)
                {
                    // The root's Path is its plain Name, which is mapped here with the caller's
                    // credentials. The action's RelativePath, which leaves the root out, then
                    // points to the file inside that mapped folder.
                    using (TelvarenMappedFolder root = new TelvarenMappedFolder(rootFolder.Path, userInfo))
                    {
                        if (root.Exists)
                        {
                            using (TelvarenMappedFile originalImage = new TelvarenMappedFile(root, action.RelativePath))
                            {
                                using (TelvarenMappedFile localImage = new TelvarenMappedFile(locallyCachedFilename))
                                {
                                    bool result = localImage.CopyFrom(originalImage);
                                    if (result)
                                    {
                                        // The local path is returned only when the copy succeeded.
                                        // Otherwise the result stays null.
                                        outImageFile = locallyCachedFilename;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return outImageFile;
        }
    }
}
