using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A general container that wraps a CogRecord holding a particular value.
	/// </summary>
	public class CogVerificationValueContainer<T> : CogVerificationChangedRecordContainer
	{
		#region State flags

		// State flags
		private const long Sf0 = 1L;
		/// <summary>
		/// Value property.
		/// </summary>
		public const long SfValue = Sf0 << 0;

        /// <summary>
        /// State flag that serves as the base for subclasses.
        /// </summary>
		protected const long SfNextSf = Sf0 << 1;

		#endregion State flags
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationValueContainer(ICogRecord record) : base(record)
		{
			// The wrapped record must be a concrete CogRecord; any other ICogRecord makes
			// implRecord null and the subscription throws.
			CogRecord implRecord = mRecord as CogRecord;
            implRecord.Changed += new CogChangedEventHandler(implRecord_Changed);
        }
        /// <summary>
        /// Event handler for the Changed event of the internal CogRecord
        /// </summary>
        private void implRecord_Changed(object sender, CogChangedEventArgs e)
        {

                // Only record changes carrying this flag bit are forwarded as SfValue;
                // all other record changes are dropped here.
                if ((e.StateFlags & 16L) != 0)
                {
                    OnChanged(SfValue);
                }
        }


        /// <summary>
        /// Value of this container.
        /// </summary>
        public T Value
		{
			get
			{
                return (T) mRecord.Content;

            }
			set
			{
                // only make the change if the changed value is different to the current 
                // to reduce park events (which can be quite frequent for non changes)
                T currentVaue = (T)mRecord.Content;
                // A null current value needs its own branch because calling Equals on it would
                // throw; null to null is left untouched.
                if (null == currentVaue)
                {
                    if (value != null)
                    {
                        // ContentType is reset before Content so the record's declared type
                        // follows T on each real change.
                        mRecord.ContentType = typeof(T);
                        mRecord.Content = value;
                    }
                }
                else if (!currentVaue.Equals(value))
                {
                    mRecord.ContentType = typeof(T);
                    mRecord.Content = value;
                }
			}
		}
	}
}
