/*
 * Edits one named fielding pattern of an OCR tool as a list of editable line strings, keeping
 * LinePatterns index-aligned with the Lines of the pattern found by Name in the subject's
 * operator. User edits, inserts and removals are written to the model while a suspend flag is set,
 * so the model's Changed event does not rebuild the list in the middle of an edit. Changes to the
 * model made elsewhere rebuild the whole list. OnSubjectChanged must run before model changes are
 * followed, and PatternChanged reports each edit operation to listeners.
 */
using EventArgs = System.EventArgs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MivaNix;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Properties;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class PatternViewModel : EditBaseViewModel<OCRTool>, IDisposable
    {
        private string _name;
        private OCRFieldingPattern _oldPatterns;
        /// <summary>
        /// True while this class writes to the model, telling PatternsChanged to skip the rebuild
        /// that its own write would trigger.
        /// </summary>
        private bool _suspendPatternChangedEvent;

        public event EventHandler<PatternNameChangedEventArgs> PatternNameChanged;
        public event EventHandler PatternChanged;

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }
                var oldName = _name;
                _name = value;
                OnPropertyChanged(nameof(Name));
                // The first assignment, such as the one in the constructor, raises no rename event
                // because there is no previous name.
                if (oldName != null)
                {
                    PatternNameChanged?.Invoke(this, new PatternNameChangedEventArgs(oldName, _name));
                }
            }
        }

        public ObservableCollection<LinePattern> LinePatterns { get; set; } = new ObservableCollection<LinePattern>();

        /// <summary>
        /// A new pattern starts with one empty line, which CanRemove then keeps from being removed.
        /// </summary>
        public PatternViewModel()
        {
            AddLineCommand = new RelayCommand(InsertLinePattern);
            RemoveLineCommand = new RelayCommand(RemoveLinePattern, CanRemove);
            var newPattern = CreateLinePattern("");
            LinePatterns.Add(newPattern);
        }


        public PatternViewModel(string name, OCRFieldingPattern pattern)
        {
            AddLineCommand = new RelayCommand(InsertLinePattern);
            RemoveLineCommand = new RelayCommand(RemoveLinePattern, CanRemove);
            // Name is set before the lines are added, and this first set raises no rename event.
            Id = pattern.Id;
            Name = name;
            foreach (var line in pattern.Lines)
            {
                var linePattern = CreateLinePattern(line);
                LinePatterns.Add(linePattern);
            }
        }

        /// <summary>
        /// Every line is created here so it carries the write-back handler; Pattern is set in the
        /// initializer before subscribing, so creating a line writes nothing to the model.
        /// </summary>
        private LinePattern CreateLinePattern(string linePattern)
        {
            var linePatter = new LinePattern { Pattern = linePattern };
            linePatter.PropertyChanged += LinePatternPropertyChanged;
            return linePatter;
        }

        public ICommand AddLineCommand { get; }
        public ICommand RemoveLineCommand { get; }
        public int Id { get; }

        private void InsertLinePattern(object x)
        {
            _suspendPatternChangedEvent = true;
            if (x is LinePattern xp)
            {
                // The new line goes right after the given one, at the same index in both lists; an
                // unknown line gives -1, so the new line goes first, and the model is only updated
                // when the pattern is found.
                var index = LinePatterns.IndexOf(xp);
                var newPattern = CreateLinePattern("");
                LinePatterns.Insert(index + 1, newPattern);
                FindPattern()?.Value.Lines.Insert(index + 1, "");
            }
            _suspendPatternChangedEvent = false;
            // Raised even when nothing was inserted.
            PatternChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Null when no pattern has this name; SingleOrDefault throws if more than one does.
        /// </summary>
        private KeyValuePair<string, OCRFieldingPattern>? FindPattern()
            => Subject.Operator.AdvancedFielding.Patterns.SingleOrDefault(p => p.Key == Name);

        protected override void OnSubjectChanged()
        {
            // Moves the Changed subscription from the previously found pattern to the one with
            // this Name in the new subject.
            if (_oldPatterns != null)
            {
                _oldPatterns.Changed -= PatternsChanged;
            }
            _oldPatterns = FindPattern()?.Value;
            if (_oldPatterns != null)
            {
                _oldPatterns.Changed += PatternsChanged;
            }
        }

        private void PatternsChanged(object sender, ChangedEventArgs e)
        {
            if (_suspendPatternChangedEvent)
            {
                return;
            }
            // Handlers are removed before clearing so discarded lines stop writing back; the list
            // is then refilled from the model's lines.
            foreach (var item in LinePatterns)
            {
                item.PropertyChanged -= LinePatternPropertyChanged;
            }
            LinePatterns.Clear();
            var pattern = FindPattern();
            if (pattern != null)
            {
                foreach (var line in pattern?.Value.Lines)
                {
                    var linePattern = CreateLinePattern(line);
                    LinePatterns.Add(linePattern);
                }
            }
        }

        private void LinePatternPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Pattern")
            {
                if (sender is LinePattern linePattern)
                {
                    // The line's position in the list is the index written in the model, which
                    // relies on both lists staying aligned.
                    var index = LinePatterns.IndexOf(linePattern);
                    var pattern = FindPattern();
                    if (pattern != null)
                    {
                        _suspendPatternChangedEvent = true;
                        pattern.Value.Value.Lines.setItem(index, linePattern.Pattern);
                        _suspendPatternChangedEvent = false;
                    }
                    // Raised even when no model pattern has this name, so listeners see the edit
                    // either way.
                    PatternChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private void RemoveLinePattern(object x)
        {
            _suspendPatternChangedEvent = true;
            if (x is LinePattern xp)
            {
                // Nothing is removed unless the user confirms; PatternChanged is raised afterwards
                // in either case.
                var response = MessageBox.Show(Resources.Fielding_RemovePatternLine_ConfirmationText,
                    Resources.Fielding_RemovePatternLine_ConfirmationCaption, MessageBoxButton.YesNo);
                if (response == MessageBoxResult.Yes)
                {
                    var index = LinePatterns.IndexOf(xp);
                    // The handler is detached before removal so the dropped line cannot write back
                    // to the model.
                    LinePatterns[index].PropertyChanged -= LinePatternPropertyChanged;
                    LinePatterns.RemoveAt(index);

                    FindPattern()?.Value.Lines.RemoveAt(index);
                }
            }
            _suspendPatternChangedEvent = false;
            PatternChanged?.Invoke(this, EventArgs.Empty);
        }
        private bool CanRemove(object a)
        {
            // Keeps at least one line: with a single line left, the remove command is disabled.
            return LinePatterns.Count > 1;
        }

        /// <summary>
        /// Detaches from every line and from the tracked model pattern; the lines themselves stay
        /// in the collection.
        /// </summary>
        public void Dispose()
        {
            if (LinePatterns != null)
            {
                foreach (var item in LinePatterns)
                {
                    item.PropertyChanged -= LinePatternPropertyChanged;
                }
            }
            if (_oldPatterns != null)
            {
                _oldPatterns.Changed -= PatternsChanged;
            }
        }
    }
}
