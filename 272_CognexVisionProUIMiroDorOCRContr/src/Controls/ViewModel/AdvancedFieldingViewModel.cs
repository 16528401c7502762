/*
 * Keeps a bindable list of pattern view models in step with the fielding pattern dictionary of an
 * OCR tool's operator, in both directions. When the subject is set, the dictionary is created if
 * it is absent. The list is then rebuilt from the dictionary, sorted by Id, and one default
 * pattern is inserted if none exist. Edits made in the UI (add, remove, rename) are written into
 * the dictionary. The dictionary's InsertedItem and RemovedItem events and the operator's Changed
 * event bring outside changes back into the list. Dictionary entries are keyed by the pattern
 * Name, so names must stay unique.
 */
using Vision = MivaNix;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Rbbt;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Properties;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    /// <summary>
    /// This business logic is for the FieldPattern dictionary of an OCRTool (OCRAdvancedFielding)
    /// </summary>
    public class AdvancedFieldingViewModel : EditBaseViewModel<OCRTool>
    {
        /// <summary>
        /// Raised in PatternChanged, InsertPattern and RemovePattern whenever a handler has
        /// subscribed.
        /// </summary>
        public event EventHandler FieldingChanged;
        /// <summary>
        /// Base text for generated pattern names, and also the fallback name returned when no
        /// numbered name is free.
        /// </summary>
        private const string DefaultName = "Pattern";
        /// <summary>
        /// State flag on the operator's Changed event that marks a change to AdvancedFielding;
        /// OperatorChanged rebuilds the list only when this flag is set.
        /// </summary>
        private const long StateFlagAdvancedFielding = 128L;
        public ObservableCollection<PatternViewModel> Patterns { get; set; } = new ObservableCollection<PatternViewModel>();

        public AdvancedFieldingViewModel()
        {
            AddPatternGroup = new RelayCommand(x => { InsertPattern(); });
            // Removal is enabled only when the command parameter is a non-empty IList.
            RemovePatternGroup = new RelayCommand(x => RemovePattern(x), x => CanRemovePattern(x));
        }

        /// <summary>
        /// Returns false for a null or non-IList parameter, because a null Count compared with 0
        /// gives false.
        /// </summary>
        private bool CanRemovePattern(object x)
        {
            var list = x as IList;
            return list?.Count > 0;
        }

        /// <summary>
        /// Tries nameCore1, nameCore2 and so on, and returns the first name that no listed pattern
        /// uses. With Pattern1 and Pattern3 present it returns Pattern2. Uniqueness is checked
        /// against the view model list, not the dictionary.
        /// </summary>
        private string GetDefaultPatternName(string nameCore)
        {
            const int MAXIMUM_PATTERN_COUNT = int.MaxValue;

            for (var i = 1; i < MAXIMUM_PATTERN_COUNT; i++)
            {
                var ret = $"{nameCore}{i}";
                if (IsPatternNameUnique(ret))
                    return ret;
            }

            return DefaultName;
        }
        private bool IsPatternNameUnique(string name)
        {
            // Ordinal, case-sensitive comparison; an empty list makes every name unique.
            return Patterns.All(x => !x.Name.Equals(name));
        }

        public ICommand AddPatternGroup { get;  }
        public ICommand RemovePatternGroup { get; }

        /// <summary>
        /// Builds a view model with a free default name and attaches the same rename and change
        /// handlers that ReplacePatterns and PatternInserted attach.
        /// </summary>
        private PatternViewModel CreateNewPattern()
        {
            var viewModel = new PatternViewModel { Name = GetDefaultPatternName(DefaultName) };
            viewModel.PatternNameChanged += PatternNameChanged;
            viewModel.PatternChanged += PatternChanged;
            viewModel.Subject = Subject;
            return viewModel;
        }

        /// <summary>
        /// Previous subject, kept so that the Changed handler on its operator can be detached when
        /// the subject changes.
        /// </summary>
        private OCRTool _oldSubject;

        protected override void OnSubjectChanged()
        {
            if (_oldSubject != null)
            {
                _oldSubject.Operator.Changed -= OperatorChanged;
            }

            if (Subject == null)
            {
                return;
            }

            // Created on demand so that ReplacePatterns and InsertPattern can assume the
            // dictionary exists.
            if (Subject.Operator.AdvancedFielding == null)
            {
                Subject.Operator.AdvancedFielding = new OCRAdvancedFielding();
            }

            ReplacePatterns();

            // A tool with no patterns gets one default pattern, so the editor does not start
            // empty.
            if (!Patterns.Any())
            {
                InsertPattern();
            }

            _oldSubject = Subject;
            Subject.Operator.Changed += OperatorChanged;
        }

        private void OperatorChanged(object sender, Vision.ChangedEventArgs e)
        {
            if (e.StateFlags.HasFlag(StateFlagAdvancedFielding))
            {
                ReplacePatterns();
            }
        }

        /// <summary>
        /// Dictionary whose insert and remove events are currently hooked. It is swapped on each
        /// rebuild so that handlers do not stay attached to a dictionary the operator no longer
        /// holds.
        /// </summary>
        private OCRFieldingPatternDictionary _oldPatterns;

        private void ReplacePatterns()
        {
            // Old view models are disposed and unhooked before the clear, so they stop writing
            // renames and changes back.
            foreach (var it in Patterns)
            {
                it.Dispose();
                it.PatternNameChanged -= PatternNameChanged;
                it.PatternChanged -= PatternChanged;
            }
            Patterns.Clear();

            if (_oldPatterns != null)
            {
                _oldPatterns.InsertedItem -= PatternInserted;
                _oldPatterns.RemovedItem -= PatternRemoved;
            }
            _oldPatterns = Subject.Operator.AdvancedFielding.Patterns;
            _oldPatterns.InsertedItem += PatternInserted;
            _oldPatterns.RemovedItem += PatternRemoved;

            var list = Subject.Operator.AdvancedFielding.Patterns.Select(it =>
            {
                var vm = new PatternViewModel(it.Key, it.Value);  
                vm.Subject = Subject;
                vm.PatternNameChanged += PatternNameChanged;
                vm.PatternChanged += PatternChanged;
                return vm;
            }).ToList();

          
            // Entries are shown sorted by the pattern Id assigned in InsertPattern, not in
            // dictionary order.
            foreach (var it in list.OrderBy(p => p.Id))
            {
                Patterns.Add(it);
            }
            OnPropertyChanged(nameof(Patterns));
        }

        /// <summary>
        /// Moves the same pattern object from the old key to the new key, because the dictionary is
        /// keyed by name. OldName must exist and NewName must not already be a key.
        /// </summary>
        private void PatternNameChanged(object sender, PatternNameChangedEventArgs e)
        {

            var pattern = Subject.Operator.AdvancedFielding.Patterns[e.OldName];
            Subject.Operator.AdvancedFielding.Patterns.Remove(e.OldName);
            Subject.Operator.AdvancedFielding.Patterns.Add(e.NewName, pattern);
        }

        /// <summary>
        /// Drops and disposes the view model whose Name matches the removed key. It does nothing if
        /// the list no longer holds that view model, as after RemovePattern.
        /// </summary>
        private void PatternRemoved(object sender, DictionaryRemoveEventArgs<string, OCRFieldingPattern> e)
        {
            var existingItem = Patterns.FirstOrDefault(p => p.Name == e.Key);
            if (existingItem != null)
            {
                Patterns.Remove(existingItem);
                existingItem.PatternNameChanged -= PatternNameChanged;
                existingItem.PatternChanged -= PatternChanged;
                existingItem.Dispose();
            }
        }

        /// <summary>
        /// Adds a view model only for a key the list does not already show. InsertPattern adds its
        /// view model first, so entries added that way are not duplicated here.
        /// </summary>
        private void PatternInserted(object sender, DictionaryInsertEventArgs<string, OCRFieldingPattern> e)
        {
            var existingItem = Patterns.FirstOrDefault(p => p.Name == e.Key);
            if (existingItem == null)
            {
                var vm = new PatternViewModel(e.Key, e.Value) {Subject = Subject};
                vm.PatternNameChanged += PatternNameChanged;
                vm.PatternChanged += PatternChanged;
                Patterns.Add(vm);
            }
        }

        private void PatternChanged(object sender,EventArgs e)
        {
           FieldingChanged?.Invoke(this,EventArgs.Empty);
        }

		
        /// <summary>
        /// The view model enters the list before the dictionary entry is added, which lets
        /// PatternInserted recognise the name and skip it.
        /// </summary>
        private void InsertPattern()
        {
            var viewmodel = CreateNewPattern();
            Patterns.Add(viewmodel);


            OCRFieldingPattern pattern = new OCRFieldingPattern();
            pattern.Lines = new Vision.StringCollection();
            // The new Id is one above the highest Id among the listed view models, which at this
            // point include the new one.
            pattern.Id = Patterns.Count == 0 ? 0 : Patterns.Max(p => p.Id) + 1;
            // The stored pattern starts with the lines of the new view model's LinePatterns.
            pattern.Lines.AddRange(viewmodel.LinePatterns.Select(p => p.Pattern));
            Subject.Operator.AdvancedFielding.Patterns.Add(viewmodel.Name, pattern);
          
            FieldingChanged?.Invoke(this,EventArgs.Empty);

        }

        /// <summary>
        /// Asks for confirmation once for the whole selection. Each chosen view model leaves the
        /// list before its key leaves the dictionary, so a RemovedItem event finds nothing left for
        /// PatternRemoved to remove.
        /// </summary>
        private void RemovePattern(object item)
        {
            var list = item as IList;
            if (list != null && list.Count > 0)
            {
                if (System.Windows.MessageBox.Show(Resources.Fielding_RemovePattern_ConfirmationText, Resources.Fielding_RemovePattern_ConfirmationCaption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // The selection is copied into a new list before the view model list is
                    // edited.
                    var nodes = list.OfType<PatternViewModel>().ToList();
                    foreach (var node in nodes)
                    {
                        Patterns.Remove(node);
                        //this will change adv filed pattern
                        Subject.Operator.AdvancedFielding.Patterns.Remove(node.Name);
                        node.Dispose();
                        node.PatternNameChanged -= PatternNameChanged;
                    }
                }
            }
            FieldingChanged?.Invoke(this,EventArgs.Empty);

        }
    }

}
