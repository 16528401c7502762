/*
 * Wraps another folder listing service and passes its folders, current folder and error text
 * straight through, while keeping only the files whose names end in one of the given suffixes. The
 * filtered list is cached and built on the first read of Files. Refresh and ChangeToFolder both
 * refresh the wrapped service before rebuilding that list.
 */
using System;
using System.Linq;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Filters the files listed by the internal datasource
    /// </summary>
    public class TelvarenFolderEntryListFilter : ITelvarenFolderEntryListService
    {
        private readonly ITelvarenFolderEntryListService _component;
        private readonly string[] _filters;
        /// <summary>
        /// Null until the first Refresh; Files uses that to build the list lazily.
        /// </summary>
        private string[] _files;


        public TelvarenFolderEntryListFilter(ITelvarenFolderEntryListService component, params string[] filters)
        {
            _filters = filters;
            _component = component;
        }

        public string ErrorMessage
        {
            get { return _component.ErrorMessage; }
        }

        public string[] Files
        {
            get
            {
                if (_files == null) Refresh();
                return _files;
            }
        }

        public string[] Folders
        {
            // Not cached: each read sorts the wrapped service's folders by their lowercase names.
            get { return _component.Folders.OrderBy(f => f.ToLower()).ToArray(); }
        }

        public void ChangeToFolder(string name)
        {
            _component.ChangeToFolder(name);
            Refresh();
        }

        public string CurrentFolder
        {
            get { return _component.CurrentFolder; }
        }

        public void Refresh()
        {
            _component.Refresh();
            if (_component.Files == null)
            {
                // A null file list from the wrapped service becomes an empty array instead of
                // null.
                _files = new string[]{};
                return;
            }

            // Matching ignores case, so a ".BMP" filter keeps "img.bmp"; with no filters given, no
            // file is kept.
            _files = ArrayExtender.FindAll(_component.Files, s =>
            {
                foreach (string s1 in _filters)
                    if (s.ToLower().EndsWith(s1.ToLower()))
                        return true;

                return false;
            });
        }
    }
}
