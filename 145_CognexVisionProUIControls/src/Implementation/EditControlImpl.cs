using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// Implementation of IEditControl for WinForms
    /// </summary>
    public class EditControlImpl : IEditControl, IMultiThreadedComponent
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditControlImpl() : this(false, false)
        {
            // Defaults are subject not in use and delegate queuing disabled.
            ; // empty
        }

        #endregion

        #region Protected

        /// <summary>
        /// PropertyProvider referenced in a derived class.
        /// </summary>
        protected UiToolPropertyProvider MPropertyProvider;

        /// <summary>
        /// SafeFlag can be set to synchronize access to any objects associated with the <b>EditControlImpl</b>.
        /// </summary>
        protected internal InUseFlag MSafeFlag = new InUseFlag();

        #endregion
  
        #region Fields

        /// <summary>
        /// Indicates ability to display electric indicators on controls.
        /// </summary>
        private bool _mShowElectricIndicators;

        /// <summary>
        /// State of the Subject InUse flag.
        /// </summary>
        private bool _mSubjectInUse;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor allowing specification of subject in use state.
        /// </summary>
        /// <param name="subjectInUse">if true indicates that the subject is in use.  
        /// Typically if true certain operations on the subject and indicators are disabled.</param>
        /// <param name="enableDelegateQueuing">enable invocation of delegates in a queue.</param>
        public EditControlImpl(bool subjectInUse, bool enableDelegateQueuing)
        {
            // The provider owns the electric and error providers. ElectricDelegate, both queues
            // and EnableDelegateQueuing read and write through it, not through fields of this
            // class.
            MPropertyProvider = new UiToolPropertyProvider();
            MPropertyProvider.ElectricProvider = new ElectricProvider();
            MPropertyProvider.ErrorProvider = new ErrorProvider();
            _mSubjectInUse = subjectInUse;
            MPropertyProvider.SubjectInUse = subjectInUse;
            MPropertyProvider.EnableDelegateQueuing = enableDelegateQueuing;
        }
        #endregion

        #region Public

        /// <summary>
        /// Indicates ability to display electric indicators on controls
        /// </summary>
        [DefaultValueAttribute(false)]
        public bool ShowElectricIndicators
        {
            get
            {
                return _mShowElectricIndicators;
            }

            set
            {
                // If no change, return
                if (_mShowElectricIndicators == value)
                {
                    return;
                }
               
                _mShowElectricIndicators = value;

                DecideIfElectricityIsOn();
            }
        }

        /// <summary>
        /// Indicators are active only when ShowElectricIndicators is true and the subject is not in
        /// use. A subject in use always turns them off.
        /// </summary>
        private void DecideIfElectricityIsOn()
        {
            if (this.SubjectInUse)
            {
                MPropertyProvider.ElectricProvider.Active = false;
            }
            else
            {
                MPropertyProvider.ElectricProvider.Active = _mShowElectricIndicators;
            }
        }

        /// <summary>
        /// The delegate to create an electric provider
        /// </summary>
        public MethodInvoker ElectricDelegate
        {
            get
            {
                return MPropertyProvider.ExecuteElectricDelegate;
            }
            set
            {
                MPropertyProvider.ExecuteElectricDelegate = value;
            }
        }

        /// <summary>
        /// Indicates whether the mouse tooltip is visible
        /// </summary>
        public bool ShowToolTips
        { get; set; }

        /// <summary>
        /// Queue to save delegates for invocation later
        /// </summary>
        public Queue DelegateQueue
        {
            get
            {
                return MPropertyProvider.DelegateQueue;
            }

            set
            {
                MPropertyProvider.DelegateQueue = value;
            }
        }

        /// <summary>
        /// Queue to save delegates for invocation later
        /// </summary>
        public Queue LoopSafeDelegateQueue
        {
            get
            {
                return MPropertyProvider.LoopSafeDelegateQueue;
            }

            set
            {
                MPropertyProvider.LoopSafeDelegateQueue = value;
            }
        }

        ///<summary>
        ///The flag for synchronizing callbacks and actions in the toolblock.
        /// </summary>
        public InUseFlag SafeFlag
        {
            get
            {
                return MSafeFlag;
            }

            // Replacing the flag affects only later SubjectInUse changes. A change already inside
            // its using block releases the flag it started with.
            set
            {
                MSafeFlag = value;
            }
        }

        /// <summary>
        /// Indicates state of subject being in use.
        /// </summary>
        public bool SubjectInUse
        {
            get
            {
                return _mSubjectInUse;
            }

            set
            {
                // If no change, return
                if (_mSubjectInUse == value)
                {
                    return;
                }

                // MSafeFlag is held in use while the field and the property provider change
                // together, so code checking SafeFlag sees the update in progress.
                using (this.MSafeFlag.StartUsing())
                {
                    _mSubjectInUse = value;
                    MPropertyProvider.SubjectInUse = value;

                    // This must follow the field update above, because the decision reads
                    // SubjectInUse.
                    DecideIfElectricityIsOn();
                }
            }
        }

        /// <summary>
        /// Controls should use the <see cref="DelegateQueue"/> to schedule delegates.  If enabling
        /// delegate queuing then a thread must monitor the <see cref="DelegateQueue"/>
        /// to call the delegates in the queue.
        /// </summary>
        /// <remarks>
        /// To check which delegates are stored in the queue, access the <see cref="DelegateQueue"/>.
        /// </remarks>
        public bool EnableDelegateQueuing
        {
            get
            {
                return MPropertyProvider.EnableDelegateQueuing;
            }

            set
            {
                // If no change, return
                if (MPropertyProvider.EnableDelegateQueuing == value)
                {
                    return;
                }
                if (_mSubjectInUse)
                {
                    throw new NotSupportedException("Cannot modify EnableDelegateQueuing while SubjectInUse is set.");
                }
                MPropertyProvider.EnableDelegateQueuing = value;
            }
        }
        #endregion
    }
}
