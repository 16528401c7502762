/*
 * A wizard view model that holds an ordered sequence of pages and one current page. Back and Next
 * move between pages, and Cancel and Finish raise RequestClose with false or true. Every page
 * change goes through the CurrentPage setter, which deactivates the outgoing page and activates
 * the incoming one. Navigation finds the current page by reference inside Pages, so CurrentPage is
 * expected to be one of its items. Dispose clears the current page, which deactivates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Remote.Editor.Wizard.ViewModel
{
    public class WizardViewModel : NotifyObject, IRequestClose, IDisposable
    {
        #region Private Member Variables

        private IEnumerable<IWizardPage> m_firstViewModels;
        private IWizardPage             m_currentPage;
        private RequestCloseEventHandler m_requestClose;

        #endregion

        /// <summary>
        /// Both accessors build the combined delegate and install it with CompareExchange, retrying
        /// if another thread changed the field meanwhile, so concurrent subscriptions do not drop
        /// handlers.
        /// </summary>
        public event RequestCloseEventHandler RequestClose
        {
            add
            {
                RequestCloseEventHandler eventHandler;
                RequestCloseEventHandler origEventHandler = m_requestClose;

                do
                {
                    eventHandler = origEventHandler;
                    var newEventHandler = (RequestCloseEventHandler)Delegate.Combine(eventHandler, value);
                    origEventHandler = System.Threading.Interlocked.CompareExchange(ref m_requestClose, newEventHandler, eventHandler);
                } while (origEventHandler != eventHandler);
            }
            remove
            {
                RequestCloseEventHandler eventHandler;
                RequestCloseEventHandler origEventHandler = m_requestClose;

                do
                {
                    eventHandler = origEventHandler;
                    var newEventHandler = (RequestCloseEventHandler)Delegate.Remove(eventHandler, value);
                    origEventHandler = System.Threading.Interlocked.CompareExchange(ref m_requestClose, newEventHandler, eventHandler);
                } while (origEventHandler != eventHandler);
            }
        }
        #region Constructor

        public WizardViewModel()
        {
            BackCommand = new RelayCommand(Back, CanBack);
            NextCommand = new RelayCommand(Next, CanNext);
            CancelCommand = new RelayCommand(Cancel);
            FinishCommand = new RelayCommand(Finish, CanFinish);
        }

        public void Dispose()
        {
            CurrentPage = null;
        }

        #endregion

        #region Public Properties

        public IEnumerable<IWizardPage> Pages { 
            get { return m_firstViewModels; }
            set { SetBackingField(ref m_firstViewModels, value); }
        }

        public IWizardPage CurrentPage
        {
            get { return m_currentPage; }
            set
            {
                // The old page is deactivated before the field is replaced, while m_currentPage
                // still refers to it; assigning null only deactivates.
                if (m_currentPage != null)
                {
                    m_currentPage.IsActive = false;
                }

                SetBackingField(ref m_currentPage, value);

                if (m_currentPage != null)
                {
                    m_currentPage.IsActive = true;
                }
            }
        }
        
        public ICommand BackCommand
        {
            get; private set;
        }
        
        public ICommand NextCommand
        {
            get;
            private set;
        }

        public ICommand CancelCommand
        {
            get;
            private set;
        }

        public ICommand FinishCommand
        {
            get; 
            private set;
        }
        #endregion

        #region Helper Methods

        private bool CanBack(object p)
        {
            return CurrentPage != Pages?.FirstOrDefault();
        }

        private void Back(object p)
        {
            // TakeWhile yields the pages before the current one and Last picks the nearest; for
            // pages A, B, C with C current it yields A, B and selects B. CanBack keeps this from
            // running on the first page, where that prefix would be empty.
            CurrentPage = Pages.TakeWhile(whilePagesNotCurrent).Last();
        }

        private bool CanNext(object p)
        {
            // Moving forward needs a current page that reports itself valid and is not the last
            // page.
            return Pages != null && CurrentPage != null && CurrentPage.IsValid && CurrentPage != Pages.LastOrDefault();
        }

        private void Next(object p)
        {
            // SkipWhile drops pages before the current one, Skip(1) drops the current page, and
            // FirstOrDefault takes its successor; with A current in A, B, C this gives B.
            CurrentPage = Pages.SkipWhile(whilePagesNotCurrent).Skip(1).FirstOrDefault();
        }

        private void Cancel(object b)
        {
            // The handler is copied to a local first, so a removal on another thread between the
            // check and the call cannot leave it null.
            var eventHandler = m_requestClose;
            if (eventHandler != null)
            {
                eventHandler(this, new RequestCloseEventArgs(false));
            }
        }

        private bool CanFinish(object p)
        {
            // Finishing depends on every page being valid, not on which page is current.
            return Pages == null ? false : Pages.All(page => page.IsValid);
        }

        private void Finish(object b)
        {
            var eventHandler = m_requestClose;
            if (eventHandler != null)
            {
                eventHandler(this, new RequestCloseEventArgs(true));
            }
        }

        /// <summary>
        /// Interface operands compare by reference, so this matches the exact current page
        /// instance.
        /// </summary>
        private bool whilePagesNotCurrent(IWizardPage p)
        {
            return p != CurrentPage;
        }
        #endregion
    }
}
