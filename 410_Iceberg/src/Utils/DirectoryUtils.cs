/*
 * Creates a directory path by recursing up to the nearest existing ancestor and then creating each
 * missing level on the way back down. It also deletes a folder tree, logging any failure instead
 * of throwing. The logger is resolved once from the service locator, when the class is first used.
 */
using System;
using System.IO;
using Cognex.ServiceLocator;
using Iceberg.Model;
using Iceberg.Utils.Log;

namespace Iceberg.Utils
{
    public class DirectoryUtils
    {
        private static readonly IFileLogger Logger = Locator.Current.GetInstance<IFileLogger>();

        public static void CreateDirectoryRecursively(string directory)
        {
            var newDirectory = Path.GetDirectoryName(directory);
            // Path.GetDirectoryName gives null or empty at a root, which ends the recursion.
            if (!string.IsNullOrEmpty(newDirectory) && !Directory.Exists(newDirectory))
            {
                CreateDirectoryRecursively(newDirectory);
            }

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        public static void DeleteFolderRecursively(string directoryPath)
        {
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    Directory.Delete(directoryPath, true);
                }
            }
            catch (Exception e)
            {
                var exceptionData = new ExceptionDetails(e);
                Logger.Error($"Unable to delete folder {directoryPath}. Exception details: {exceptionData.Details}");
            }
        }
    }
}
