/*
 * Narrows another folder entry list service's file list to names ending in one of the given
 * suffixes, and passes folder navigation and error reporting through to the wrapped service. The
 * filtered array is built on the first read of Files and reused until ChangeToFolder or Refresh
 * builds it again. Folder names are sorted on each read and never cached.
 */
using System.Linq;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Summary description for FolderEntryListFilter.
    /// </summary>
    public class TelvarenFolderEntryListFilter : ITelvarenFolderEntryListService
    {
        private readonly ITelvarenFolderEntryListService _component;
        private readonly string[] _filters;
        /// <summary>
        /// Null until the first Refresh; after that it holds the filtered names.
        /// </summary>
        private string[] _files;

        public TelvarenFolderEntryListFilter(ITelvarenFolderEntryListService component, string[] filters)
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
                if (_files == null)
                {
                    Refresh();
                }
                return _files;
            }
        }

        public string[] Folders
        {
            // Sorts by lowercase form, so "beta" comes before "Gamma".
            get { return _component.Folders.OrderBy(f => f.ToLower()).ToArray(); }
        }

        public void ChangeToFolder(string name)
        {
            _component.ChangeToFolder(name);
            // Rebuilds the cached list so it matches the new folder.
            Refresh();
        }

        public string CurrentFolder
        {
            get { return _component.CurrentFolder; }
        }

        public void Refresh()
        {
            _component.Refresh();
            // With no file list from the wrapped service, an empty array is cached rather than
            // null.
            if (_component.Files == null)
            {
                _files = new string[0];
                return;
            }

            // The comparison ignores case: the filter ".JOB" keeps "part.job". An empty filter
            // array keeps no names.
            _files = _component.Files.FindAll(s =>
                                                  {
                                                      foreach (string filter in _filters)
                                                      {
                                                          if (s.ToLower().EndsWith(filter.ToLower()))
                                                          {
                                                              return true;
                                                          }
                                                      }
                                                      return false;
                                                  });
        }
    }
}
