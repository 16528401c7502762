using System;
using System.Collections.Generic;
using System.IO;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.VisionView.Controls.EmbeddedPlugIns.ExternalImages
{
    /// <summary>
    /// Steps through the bitmap images of a file location's folder, forwards and backwards with
    /// wrap-around. Images on an FTP location are copied to a local file before they are shown.
    /// </summary>
    public class ImageIterator
    {
        private const string ImageExtension = ".bmp";

        private readonly TelvarenMappedFolderEntryListProvider _provider;
        private string[] _files = new string[0];
        private int _index = -1;

        private ImageIterator(TelvarenFileLocation location)
        {
            if (location == null)
            {
                return;
            }
            try
            {
                _provider = new TelvarenMappedFolderEntryListProvider(location);
                ErrorMessage = _provider.ErrorMessage;
                if (_provider.Files != null)
                {
                    _files = ImagesOf(_provider.Files);
                }
            }
            catch (Exception e)
            {
                LastException = e;
            }
        }

        /// <summary>
        /// An iterator over the images in the folder of the location, placed before the first
        /// image (MoveNext selects it).
        /// </summary>
        public static ImageIterator CreateFor(TelvarenFileLocation location)
        {
            return new ImageIterator(location);
        }

        /// <summary>
        /// The number of images in the folder.
        /// </summary>
        public int ImageCount
        {
            get { return _files.Length; }
        }

        /// <summary>
        /// The position of the current image counted from 1; 0 while no image is selected.
        /// </summary>
        public int CurrentIndex
        {
            get { return _index + 1; }
        }

        /// <summary>
        /// The message of the location when its folder could not be read, else null.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// The failure of the last attempt to reach the folder or the current image, else null.
        /// </summary>
        public Exception LastException { get; private set; }

        /// <summary>
        /// The path of the current image in its location (a local, network or FTP path).
        /// </summary>
        public string CurrentOriginalFilePath
        {
            get { return _index >= 0 && _index < _files.Length ? _files[_index] : null; }
        }

        /// <summary>
        /// The file name of the current image.
        /// </summary>
        public string CurrentFileName
        {
            get
            {
                string path = CurrentOriginalFilePath;
                return path == null ? string.Empty : path.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            }
        }

        /// <summary>
        /// The local file of the current image that GetCurrentLocalFilePath last gave.
        /// </summary>
        public string CurrentLocalFilePath { get; private set; }

        public void MoveNext()
        {
            if (_files.Length == 0)
            {
                return;
            }
            _index = (_index + 1) % _files.Length;
            CurrentLocalFilePath = null;
        }

        public void MovePrevious()
        {
            if (_files.Length == 0)
            {
                return;
            }
            _index = _index <= 0 ? _files.Length - 1 : _index - 1;
            CurrentLocalFilePath = null;
        }

        /// <summary>
        /// Selects the image of the entry; an entry in another folder of a local or network
        /// location makes that folder's images the ones stepped through.
        /// </summary>
        public void GoTo(TelvarenFolderEntry entry)
        {
            if (entry == null || entry.IsFolder)
            {
                return;
            }
            int found = IndexOf(entry.FullPath);
            if (found < 0 && (_provider == null || _provider.MappedFolder == null || !_provider.MappedFolder.Ftp))
            {
                try
                {
                    _files = ImagesOf(Directory.GetFiles(Path.GetDirectoryName(entry.FullPath)));
                    found = IndexOf(entry.FullPath);
                }
                catch (Exception e)
                {
                    LastException = e;
                }
            }
            if (found >= 0)
            {
                _index = found;
                CurrentLocalFilePath = null;
            }
        }

        /// <summary>
        /// A local file that holds the current image, or null when there is none or it can't be
        /// read (LastException says why). Progress goes from 0 to 100 while an FTP image is copied.
        /// </summary>
        public string GetCurrentLocalFilePath(Action<int> progress)
        {
            string original = CurrentOriginalFilePath;
            CurrentLocalFilePath = null;
            if (original == null)
            {
                return null;
            }
            try
            {
                TelvarenMappedFolder folder = _provider == null ? null : _provider.MappedFolder;
                if (folder != null && folder.Ftp)
                {
                    string local = Path.Combine(Path.GetTempPath(), CurrentFileName);
                    if (progress != null)
                    {
                        progress(1);
                    }
                    using (FileStream target = File.Create(local))
                    {
                        folder.FtpClient.ReadFileFromSystem(target, new Uri(original).LocalPath);
                    }
                    CurrentLocalFilePath = local;
                }
                else
                {
                    if (!File.Exists(original))
                    {
                        throw new FileNotFoundException(original, original);
                    }
                    CurrentLocalFilePath = original;
                }
                LastException = null;
            }
            catch (Exception e)
            {
                LastException = e;
            }
            if (progress != null)
            {
                progress(100);
            }
            return CurrentLocalFilePath;
        }

        private int IndexOf(string path)
        {
            for (int i = 0; i < _files.Length; i++)
            {
                if (string.Equals(_files[i], path, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static string[] ImagesOf(string[] files)
        {
            List<string> images = new List<string>();
            foreach (string file in files)
            {
                if (file.EndsWith(ImageExtension, StringComparison.OrdinalIgnoreCase))
                {
                    images.Add(file);
                }
            }
            images.Sort(StringComparer.OrdinalIgnoreCase);
            return images.ToArray();
        }
    }
}
