/*
 * Supplies a numeric control subclass whose overrides report a fixed displayed string of "0" and a
 * ReadOnly value of false, and ignore displayed-string, access-mode and validation-parameter
 * updates. It also declares an event-args type that carries a settable Queued flag, and a holder
 * that pairs a delegate with the argument array it is to be invoked with.
 */
using System;
using Cognex.VisionPro;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation
{
	[ToolboxItem(false)]
	public class CogNumericUpDownBase : Cognex.VisionPro.Implementation.CogNumericControlBase
	{
		protected override string GetDisplayedString()
		{
			return "0";
		}

		protected override void SetDisplayedString(string value)
		{

		}

		protected override void SetAccessMode(CogAccessModeConstants state)
		{
		}

		protected override void SetValidationParameters(PropertyDescriptor validationParameters)
		{
		}

		protected override void ResetToInitialState()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override bool ReadOnly
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotImplementedException("ReadOnly setter is not implemented.");
			}
		}
	}

    /// <summary>
    /// Object that is returned when the value in the <see cref="CogNumericTextBox"/> changes.
    /// </summary>
    public class CogValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Starts as false until a handler or raiser sets Queued.
        /// </summary>
        private bool _queued;

        public bool Queued
        {
            get { return _queued; }
            set { _queued = value; }
        }
    }

    public class DelegateQueueItem
    {
        public System.Delegate mDelegate;
        public object[] mArgs;
        /// <summary>
        /// Because of params, a call with only a delegate stores an empty array, while passing an
        /// existing object[] stores that same array rather than wrapping it.
        /// </summary>
        public DelegateQueueItem(System.Delegate d, params object[] a)
        {
            this.mDelegate = d;
            this.mArgs = a;
        }
    }
}
