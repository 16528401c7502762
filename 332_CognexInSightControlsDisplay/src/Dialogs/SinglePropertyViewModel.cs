// Written for this project: no part holds the base of the view models of the dialogs that edit one
// number (the row height dialog's RowHeightsViewModel). Only what they use is here: the texts, the
// allowed range, the value and the accept step, run by AcceptCommand while the value is in range.
using Cognex.Controls.Commands;
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.Display.Dialogs
{
    public abstract class SinglePropertyViewModel : BaseViewModel
    {
        private readonly DelegateCommand mAcceptCommand;

        protected SinglePropertyViewModel()
        {
            mAcceptCommand = new DelegateCommand(tag => HandleAcceptChanges(), tag => IsValueInRange);
        }

        /// <summary>The dialog's title.</summary>
        public string Title
        {
            get { return GetField<string>(); }
            set { SetField(value); }
        }

        /// <summary>The name shown beside the value.</summary>
        public string Name
        {
            get { return GetField<string>(); }
            set { SetField(value); }
        }

        /// <summary>The units shown after the value.</summary>
        public string Units
        {
            get { return GetField<string>(); }
            set { SetField(value); }
        }

        public int MinimumValue
        {
            get { return GetField<int>(); }
            set { SetField(value); mAcceptCommand.Refresh(); }
        }

        public int MaximumValue
        {
            get { return GetField<int>(); }
            set { SetField(value); mAcceptCommand.Refresh(); }
        }

        public int Value
        {
            get { return GetField<int>(); }
            set { SetField(value); mAcceptCommand.Refresh(); }
        }

        /// <summary>True while Value lies from MinimumValue to MaximumValue inclusive.</summary>
        public bool IsValueInRange
        {
            get { return Value >= MinimumValue && Value <= MaximumValue; }
        }

        /// <summary>Applies the value; runs only while it is in range.</summary>
        public BaseCommand AcceptCommand
        {
            get { return mAcceptCommand; }
        }

        /// <summary>Applies the accepted value.</summary>
        protected abstract void HandleAcceptChanges();
    }
}
