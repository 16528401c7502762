/*
 * Runs file operations on a controller named by a URI: it can download or upload a directory tree,
 * delete a path, or test whether one exists. Every public method uses the URI host as the
 * controller address. It builds a file system with credentials taken from the URI and wraps the
 * URI's local path as the target file. No state is kept between calls, so each call builds its own
 * objects.
 */
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote.FileSystem;
using Cognex.ServiceLocator;
using System;
using System.Net;
using System.Web;

namespace Cognex.Designer.Remote.Internal
{
    public class FtpUtils
    {
        public static void DownloadTree(Uri source, string destination)
        {
            var info = new ControllerInfo { Address = source.Host };
            var fs = new ControllerFileSystem(info, FtpCredentialsFromUri(source));
            var file = new ControllerFile(info, source.LocalPath);
            // Existing files at the destination are overwritten.
            fs.DownloadTree(file, destination, overwrite: true);
        }

        public static void UploadTree(string source, Uri destination)
        {
            var info = new ControllerInfo { Address = destination.Host };
            var fs = new ControllerFileSystem(info, FtpCredentialsFromUri(destination));
            var file = new ControllerFile(info, destination.LocalPath);
            fs.UploadTree(source, file, overwrite: true);
        }

        public static void Delete(Uri path)
        {
            var info = new ControllerInfo { Address = path.Host };
            var fs = new ControllerFileSystem(info, FtpCredentialsFromUri(path));
            var file = new ControllerFile(info, path.LocalPath);
            fs.Delete(file, true);
        }

        public static bool Exists(Uri path)
        {
            var info = new ControllerInfo { Address = path.Host };
            var fs = new ControllerFileSystem(info, FtpCredentialsFromUri(path));
            var file = new ControllerFile(info, path.LocalPath);

            // Exists is read from this same file object only after Resolve has run on it.
            fs.Resolve(file, forceRefresh: false);
            return file.Exists;
        }

        static NetworkCredential FtpCredentialsFromUri(Uri uri)
        {
            string[] parts;
            NetworkCredential result;

            // For "user:pass" the split gives two parts, empty user info gives one, and a colon
            // inside the password gives three.
            parts = uri.UserInfo.Split(new char[] { ':' });
            if (parts.Length == 2)
            {
                result = new NetworkCredential(
                    HttpUtility.UrlDecode(parts[0]),
                    HttpUtility.UrlDecode(parts[1])
                );
            }
            else
            {
                // Any split other than exactly two parts falls back to the stored credentials from
                // the service locator.
                result = Locator.Current.GetInstance<IUserCredentialStorage>(null).Load();
            }
            return result;
        }
    }
}
