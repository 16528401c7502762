/*
 * Provides a base edit control bound to an ICogAcqFifo subject, whose line-scan members are empty
 * virtual methods that derived controls can override. The Subject property reads and writes the
 * subject held by the base class, and SubjectInUseChanged and InitializeFromSubject only forward
 * to the base, so an override that calls the base keeps the standard behaviour.
 */
using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    #region "CogAcqLineScanEditBase"

    /// <summary>
    /// Summary description for CogAcqLineScanEditBase.
    /// </summary>
    public class CogAcqLineScanEditBase : CogEditControlBaseV2
    {
        #region "constructor"

        /// <summary>
        /// Chains to the two-argument constructor with both subject-in-use and delegate queuing
        /// turned off.
        /// </summary>
        public CogAcqLineScanEditBase() : this(false, false)
        {
        }

        /// <summary>
        /// Constructor For the CogAcqLineScanEditBase Class.
        /// </summary>
        /// <param name="subjectInUse"></param>
        /// <param name="enableDelegateQueuing"></param>
        public CogAcqLineScanEditBase(bool subjectInUse, bool enableDelegateQueuing)
            : base(subjectInUse, enableDelegateQueuing)
        {
        }

        #endregion

        #region "Methods"
        /// <summary>
        /// These line-scan methods do nothing here, so calling them on this class has no effect
        /// unless a derived control overrides them.
        /// </summary>
        public virtual void LineScanTab() {}
        public virtual void EnableLineScan(bool status) {}
        public virtual void UpdateStartAcqOnEncoderCount() { }
        public virtual void UpdateEndAcqOnEncoderCount() { }
        /// <summary>
        /// Its signature fits a changed-event handler, but the body is empty at this level.
        /// </summary>
        public virtual void ValuesChanged(Object sender, CogChangedEventArgs e) { }

        /// <summary>
        /// Called when SubjectInUse changes
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
        }
        #endregion

		#region "Properties"
		
        /// <summary>
	    /// CogAcqLineScaneditBase subject type
	    /// </summary>
        public ICogAcqFifo Subject
        {
            get
            {
                // The cast throws InvalidCastException if the stored subject is not an
                // ICogAcqFifo, while a null subject comes back as null.
                return (ICogAcqFifo)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }

        #endregion //Properties

        #region "Overridden methods"

        ///<summary>
        /// Initialize the control using the subject
        /// </summary>
        protected override void InitializeFromSubject()
        {

            base.InitializeFromSubject();
        }
        #endregion
        #region internal helpers
        private String GetLocalText(String sKeyString)
        {
            // Looks up the localized text for sKeyString among the control resource keys.
            return CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), sKeyString);
        }
        #endregion
    }
    #endregion //CogAcqLineScanEditBase

}
