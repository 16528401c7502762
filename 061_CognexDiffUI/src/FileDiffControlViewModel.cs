/*
 * View model behind the side-by-side diff. It holds the list of diff chunks and renders it into
 * two flow documents: the base side hides inserted text and the modified side hides deleted text.
 * It also builds a change-count summary. The Filter, Reset and ShowEntireFile commands only change
 * the filter flag, the whole-file flag or the search text, then call LoadDiffs, which rebuilds
 * both documents from scratch. Change notifications on the document properties let the view pick
 * up each rebuilt document.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Diff.UI
{
    using Cognex.Designer.UI.Utils; // ViewModelBase and RelayCommand of the designer's UI utilities (part 117)
    using DiffMatchPatch; // the diff library (package DiffMatchPatch); named in here, where Diff would otherwise name the namespace Cognex.Diff
    public class FileDiffControlViewModel : ViewModelBase
    {
        private FlowDocument _baseDocument;
        private string _baseName;
        private List<Diff> _diffs;
        private RelayCommand _filterCommand;
        /// <summary>
        /// When true, chunks are filtered and highlighted by _searchText instead of being
        /// shortened.
        /// </summary>
        private bool _filterEnabled;
        private Brush _highlightBrush = DiffColor.HighlightBackgroundColor;
        private FlowDocument _modifiedDocument;
        private string _modifiedName;
        private RelayCommand _resetCommand;
        private string _searchText = "";
        /// <summary>
        /// Once ShowEntireFile sets this, it stays true; neither Filter nor Reset clears it.
        /// </summary>
        private bool _shouldShowWholeFile;
        private RelayCommand _showEntireFile;
        private string _summaryText;
        /// <summary>
        /// This constructor gives two empty documents but leaves _diffs null, so LoadDiffs needs
        /// the other constructor.
        /// </summary>
        public FileDiffControlViewModel()
        {
            this._baseDocument = new FlowDocument();
            this._modifiedDocument = new FlowDocument();
        }
        /// <summary>
        /// LoadDiffs runs before the names and brush are assigned, so the first render uses the
        /// default highlight brush even when a brush is passed; a passed brush only affects later
        /// rebuilds. Empty names fall back to the default labels.
        /// </summary>
        public FileDiffControlViewModel(List<Diff> diffs, string baseName = "", string modifiedName = "", Brush highlightBrush = null)
        {
            this._diffs = diffs;
            this._shouldShowWholeFile = false;
            this.LoadDiffs();
            this.BaseName = ((baseName.Length > 0) ? baseName : "BaseToolBlock");
            this.ModifiedName = ((modifiedName.Length > 0) ? modifiedName : "ModifiedToolBlock");
            if (highlightBrush != null)
            {
                this.HighlightBrush = highlightBrush;
            }
        }
        public FlowDocument BaseDocument
        {
            get
            {
                return this._baseDocument;
            }
            set
            {
                this._baseDocument = value;
                base.OnPropertyChanged("BaseDocument");
            }
        }
        public string BaseName
        {
            get
            {
                return this._baseName;
            }
            set
            {
                this._baseName = value;
                base.OnPropertyChanged("BaseName");
            }
        }
        public RelayCommand FilterCommand
        {
            get
            {
                return this._filterCommand ?? (this._filterCommand = new RelayCommand(delegate (object param)
                {
                    this.OnApplyFilter();
                }));
            }
        }
        public Brush HighlightBrush
        {
            get
            {
                return this._highlightBrush;
            }
            set
            {
                this._highlightBrush = value;
                base.OnPropertyChanged("HighlightBrush");
            }
        }
        public FlowDocument ModifiedDocument
        {
            get
            {
                return this._modifiedDocument;
            }
            set
            {
                this._modifiedDocument = value;
                base.OnPropertyChanged("ModifiedDocument");
            }
        }
        public string ModifiedName
        {
            get
            {
                return this._modifiedName;
            }
            set
            {
                this._modifiedName = value;
                base.OnPropertyChanged("ModifiedName");
            }
        }
        public RelayCommand ResetCommand
        {
            get
            {
                return this._resetCommand ?? (this._resetCommand = new RelayCommand(delegate (object param)
                {
                    this.OnApplyReset();
                }));
            }
        }
        public string SearchText
        {
            get
            {
                return this._searchText;
            }
            set
            {
                this._searchText = value;
                base.OnPropertyChanged("SearchText");
            }
        }
        public RelayCommand ShowEntireFile
        {
            get
            {
                return this._showEntireFile ?? (this._showEntireFile = new RelayCommand(delegate (object param)
                {
                    this.OnShowEntireFile();
                }));
            }
        }
        public string SummaryText
        {
            get
            {
                return this._summaryText;
            }
            private set
            {
                this._summaryText = value;
                base.OnPropertyChanged("SummaryText");
            }
        }
        /// <summary>
        /// Adds one section per chunk, in list order. differencesCount is passed by reference, so
        /// it counts chunks with the hidden operation and keeps growing across calls. Example:
        /// chunks EQUAL, DELETE, INSERT, EQUAL add 1 on the base pass (the INSERT) and 1 on the
        /// modified pass (the DELETE), for a total of 2.
        /// </summary>
        private FlowDocument GetDifferenceDocument(ref int differencesCount, Operation diffOperationToHide, int maxLinesForUnchanged = 15, int maxLinesForChanged = 200)
        {
            FlowDocument flowDocument = new FlowDocument
            {
                FontFamily = new FontFamily("Consolas"),
                FontSize = 12.0
            };
            foreach (Diff d in this._diffs)
            {
                DiffSection diffSection = new DiffSection(d, this._shouldShowWholeFile, this._searchText, this._filterEnabled, maxLinesForChanged, maxLinesForUnchanged, this.HighlightBrush, diffOperationToHide);
                if (d.operation == diffOperationToHide)
                {
                    differencesCount++;
                }
                flowDocument.Blocks.Add(diffSection);
            }
            return flowDocument;
        }
        /// <summary>
        /// Uses the same marker-and-split method as DiffSection, but with the view model's
        /// HighlightBrush and no early return. With empty search text the empty pattern matches
        /// everywhere, so every piece contains it and is highlighted.
        /// </summary>
        private IEnumerable<Run> GetPlainTextAndHighlightTextElements(string inputText, string searchText)
        {
            List<Run> list = new List<Run>();
            string value = "~|~";
            searchText = Regex.Escape(searchText).ToLower();
            inputText = Regex.Replace(inputText, searchText, value + "$&" + value, RegexOptions.IgnoreCase);
            string[] array = inputText.Split(new[] { value }, System.StringSplitOptions.None);
            foreach (string text in array)
            {
                if (Regex.Escape(text).ToLower().Contains(searchText))
                {
                    list.Add(new Run(text)
                    {
                        Background = this.HighlightBrush
                    });
                }
                else
                {
                    list.Add(new Run(text));
                }
            }
            return list;
        }
        private void LoadDiffs()
        {
            int differencesCount = 0;
            // The field is lowercased directly, without a change notification, because DiffSection
            // compares the filter against lowercased chunk text.
            this._searchText = this._searchText.ToLower();
            this.BaseDocument = this.GetDifferenceDocument(ref differencesCount, Operation.INSERT, 15, 200);
            this.ModifiedDocument = this.GetDifferenceDocument(ref differencesCount, Operation.DELETE, 15, 200);
            this.SummaryText = string.Format("File Change Count: {0}", differencesCount);
        }
        private void OnApplyFilter()
        {
            this._filterEnabled = true;
            this.LoadDiffs();
        }
        private void OnApplyReset()
        {
            this._filterEnabled = false;
            // The property is set rather than the field, so the bound search box is cleared too.
            this.SearchText = "";
            this.LoadDiffs();
        }
        private void OnShowEntireFile()
        {
            this._shouldShowWholeFile = true;
            // Filtering is switched off because DiffSection only applies the whole-file flag when
            // no filter is active.
            this._filterEnabled = false;
            this.LoadDiffs();
        }
    }
}
