using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Cognex.Networking.Framing;
using Cognex.Telvaren.Diagnostics;
using Cognex.Networking.Framing.Implementation;
using Cognex.Telvaren.Communication.Framing.Implementation;

using Cognex.InSight.ImageDataExpress;
using Cognex.InSight.Internal.Resources;
using Cognex.Utils;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;
using Cognex.InSight.Runtime;
using Cognex.InSight.Util;
using Cognex.Telvaren.Status.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Internal;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Internal
{
	public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
		#region Private Methods

        /// <summary>
        /// Adds the ID to the trapped set at most once, so the list never holds duplicates. The
        /// lock guards against other threads touching the same list.
        /// </summary>
        internal void
            TrapMessageID(SolmetorInSightMessageId msgId)
        {
            lock (mTrappedMessageBoxExMsgIDs)
            {
                if (!mTrappedMessageBoxExMsgIDs.Contains(msgId))
                    mTrappedMessageBoxExMsgIDs.Add(msgId);
            }
        }

        /// <summary>
        /// Removes the ID from the trapped set and clears the currently trapped message if it is
        /// this one. Both happen under one lock, so no other thread sees one change without the
        /// other.
        /// </summary>
        internal void
            UntrapMessageID(SolmetorInSightMessageId msgId)
        {
            lock (mTrappedMessageBoxExMsgIDs)
            {
                if (mTrappedMessageBoxExMsgIDs.Contains(msgId))
                    mTrappedMessageBoxExMsgIDs.Remove(msgId);
                // Without this reset, a message already caught under this ID would stay marked as
                // trapped after the caller stopped asking for it.
                if (mTrappedMessageId == msgId)
                    mTrappedMessageId = SolmetorInSightMessageId.None;
            }
        }

		// For VisionPro backwards compatibility, we need to make sure the DataBuild collection only
		// contains the cells that the user interface sees. This code looks at each cell and deletes
		// it and its expression if the UI doesn't need it. This isn't the same as the set for the
		// Legacy protocol, nor is it the set we send using the new protocol and software.
		private void DeleteUnneededCells()
		{
            // Don't trim in this instance; we do it in the UI ISP client
            if (!mTrimForUI || !mReadyForTrim)
                return;

            // This is cleared before the walk, so a later request can set it again while trimming
            // runs.
            mTrimNeeded = false;
            int i = mDataBuild.Count;
            SolmetorCell cell;
            SolmetorCellLocation loc;
            // Walks from the end toward the front, so removing entry i never shifts an index the
            // loop has yet to visit.
            while (--i >= Convert.ToInt32(0))
            {
                cell = mDataBuild[i];
                if (!NeededForUI(cell))
                {
                    // The location is read before removal and then used to drop the matching
                    // expression, keeping the cell and expression collections keyed alike.
                    loc = cell.Location;
                    mDataBuild.Remove(loc);
                    mExpressions.Remove(loc);
                }
            }

            // The tag collection is walked from the end for the same reason as the cell loop
            // above: entries may be removed along the way.
            SolmetorCellTagCollection cellTags = TagHandler.CellTags;
            i = cellTags.Count;
            SolmetorCellTag cellTag;
            while(--i >= Convert.ToInt32(0))
            {
                cellTag = cellTags[i];
                if (cellTag.Contains("CMT"))
                {
                    cellTag.Remove("CMT");
                    // A tag left empty once "CMT" is gone has nothing left to carry, so the whole
                    // tag is dropped from the collection.
                    if (cellTag.Count == Convert.ToInt32(0))
                        cellTags.Remove(cellTag);
                }
            }

            // Built after the cell removals, so the set lists exactly the locations that survived
            // the trim. The size hint is the post-trim cell count.
            TelvarenHashArray trimmedRes = new TelvarenHashArray(mDataBuild.Count);
            foreach (SolmetorCell c in mDataBuild)
            {
                trimmedRes.Add(c.Location);
            }
            mCellsNeededForUI = trimmedRes;
		}

		//=========================================================================================
		// <summary>This internal method encapsulates the logic used to determine whether a cell
		// should be included in the collection copied to the UI side.</summary>
		//
		private bool NeededForUI(SolmetorCell cd)
		{
           	// Checks run in order and the first match keeps the cell. Anything that matches no
           	// rule is trimmed.
           	SolmetorCellLocation loc = cd.Location;

            // Always include cells in the custom view range
            if (mCustomViewCellRange.Contains(loc))
            {
                return true;
            }

			// Any cell with a symbolic tag is kept, whatever its location.
			if (!String.IsNullOrEmpty(cd.SymbolicTag))
			{	return true; }

            // Always include UDR0 register
            if (loc.GetHashCode() == 0)
            {   return true; }

			// Every cell in row 400 or below is kept unconditionally.
			if (loc.Row >= 400)
			{
                return true;
            }

            // Always include Results Queue trigger
            if (loc == mResultsQueue.WatchCellLocation)
            {   return true; }
            
            // Always include the Job Pass/Fail Cell
            if (loc == mJobPassFailCellLoc)
            {
                return true;
            }

            // Include simulated control cells
            if (cd is SolmetorCellEditGraphic || cd is SolmetorCellDialog || cd is SolmetorCellWizard)
            {   return true; }

			// Among control cells, only string cells whose control function is "OCRMax" or
			// "TrainFont" are kept by this rule.
			if (cd.Control)
			{
				SolmetorCellString sc = cd as SolmetorCellString;
				if (sc != null)
				{
					string cf = sc.ControlFunction;

					if (cf == "OCRMax" || cf == "TrainFont")
					{
						return true;
					}
				}
			}

			return false;
		}

        //=========================================================================================
        // <summary>Indicates whether we need to get expression stats for any missing cells.</summary>
        //
        internal bool NeedMissingExpressions
        {
            get { return mNeedMissingExpressions; }
        }
        #endregion Private Methods

        #region SolmetorInSight Socket_IspMessage Delegate Methods

        /// <summary>This event handler is for UI clients.</summary>
        /// <param name="reader">The reader holding the packet.</param>
        /// <param name="ispPacketLength">The length of the packet.</param>
        private void Socket_IspPacket(IspReader reader, int ispPacketLength)
        {
            // Store the packet sent from the ISP Reader object
            mReader = reader;
            
            // Counted per message, but the value is not read after the loop.
            int nMessageCount = 0;

            // Holding the lock on mDataBuild for the whole packet means no other thread sees the
            // cell collection halfway through a batch of messages.
            lock (mDataBuild)
            {
                int ispMsgTotalLength = 0;
                // A packet holds back-to-back messages, each starting with a 4-byte Int32 length
                // that includes those 4 bytes. For example, lengths 12 and 20 in a 32-byte packet
                // give offsets 0 and 12, and the loop ends at 32.
                while (ispMsgTotalLength < ispPacketLength)
                {
                    // The stream is repositioned to the exact message start each time, so a
                    // handler that reads too little or too much cannot shift where the next
                    // message begins.
                    reader.BaseStream.Position = ispMsgTotalLength;
                    int ispMsgLength = reader.ReadInt32();
                    ispMsgTotalLength += ispMsgLength;
                    // A length of zero or less would never advance the offset, and a message that
                    // runs past the packet end would read foreign bytes. Both abort the whole
                    // packet.
                    if (ispMsgLength <= 0 || ispMsgTotalLength > ispPacketLength)
                    {
                        throw new SolmetorNetworkException("Invalid ISP message length received");
                    }

                    // The 4-byte length prefix has already been consumed, so the handler is given
                    // only the payload size.
                    HandleMessage(ispMsgLength - 4);
                    
                    nMessageCount++;
                }
            }   // end lock
        }

        //=========================================================================================
        // <summary>One of your read or write operations has timed out.</summary>
        //
        // <remarks>This event lets your logic code know that communication has been ended because a
        // read or write operation was aborted because the operation failed to complete within the
        // specified time limit. This information is repackaged and sent to the client as an
        // unchecked exception.</remarks>
        //
        // <seealso cref="SolmetorInSight.SocketTimeout"/>
        //
        private void Socket_SocketTimeout(object sender, EventArgs e)
        {
            SocketTimeout();
        }

        #endregion

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            // While not connected, every service query returns null, even for types handled below.
            if (mState == SolmetorInSightState.NotConnected)
            {
                return null;
            }

            if (serviceType == typeof(ITelvarenImageConfigureService))
                return mTelvarenImageConfigureProvider;

            // All four results-queue interfaces are served by the same provider object.
            if (serviceType == typeof(ITelvarenResultsQueueService))
                return mResultsQueueServiceProvider;
            if (serviceType == typeof(ITelvarenResultsQueueEditService))
                return mResultsQueueServiceProvider;
            if (serviceType == typeof(ITelvarenResultsQueueRejectActionService))
                return mResultsQueueServiceProvider;
            if (serviceType == typeof(ITelvarenResultsQueueAutoSaveService))
                return mResultsQueueServiceProvider;
            if (serviceType == typeof(ITelvarenUIDocumentService))
                return mViewDefinitionServiceProvider;
            if (serviceType == typeof(ITelvarenVisionValidationService))
                return mVisionValidationProvider;
            if (serviceType == typeof(ITelvarenResource))
                return SystemResource;

            // Unrecognised service types yield null, as IServiceProvider expects.
            return null;
        }

        #endregion


        /// <summary>
        /// Gathers all available licenses on the given camera
        /// </summary>
        /// <returns>A list of available licenses</returns>
        public List<string> GetAllLicenses()
        {
            List<string> licenseList = new List<string>();
            // On sensors without licensing support, an empty list is returned rather than an
            // error.
            if (mInSight.Sensor.LicensingSupported)
            {
                int licenseCount = 0;
                string licenses = mInSight.Sensor.GetSystemConfig("IPProtTotalLicenses");
                try
                {
                    // If the count cannot be parsed, the error is traced and the count stays 0, so
                    // the result is an empty list instead of an exception.
                    licenseCount = int.Parse(licenses);
                }
                catch (Exception e)
                {
                    TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("GetAllLicenses: {0}"), e.Message);
                }
                for (int i = 0; i < licenseCount; i++)
                {
                    // Licenses are fetched one at a time by index, from 0 up to the reported total
                    // minus one.
                    string currentLic = mInSight.Sensor.GetSystemConfig("IPProtLicense", i);
                    licenseList.Add(currentLic);
                }
            }
            return licenseList;
        }

        /// <summary>
        /// Adds a license to the InSight unit
        /// </summary>
        /// <param name="license">The license to add</param>
        public void AddLicense(string license)
        {
            // Does nothing when licensing is unsupported. The caller gets no indication that the
            // license was not added.
            if (mInSight.Sensor.LicensingSupported)
            {
                mInSight.Sensor.SetSystemConfig("IPProtAddLicense", license);
            }
        }

        /// <summary>
        /// Removes a license from the InSight unit
        /// </summary>
        /// <param name="license">The license to remove</param>
        public void RemoveLicense(string license)
        {
            // Does nothing when licensing is unsupported. The caller gets no indication that the
            // license was not removed.
            if (mInSight.Sensor.LicensingSupported)
            {
                mInSight.Sensor.SetSystemConfig("IPProtRemoveLicense", license);
            }
        }

        /// <summary>
        /// Sets the encryption being used for loading/saving the job
        /// 
        /// NOTE: there is no getter for this since the value is volatile
        /// </summary>
        public SolmetorInSightJobEncryption JobEncryption
        {
            set
            {
                if (State == SolmetorInSightState.NotConnected)
                {
                    throw new SolmetorNotConnectedException();
                }

                // If this feature is not supported, then silently ignore it
                if (Settings.Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 0)) < 0)
                {
                    return;
                }

                string value_string = string.Empty;
                if (value == SolmetorInSightJobEncryption.Legacy)
                {
                    value_string = Strings.NL("0");
                }
                else if (value == SolmetorInSightJobEncryption.Fast)
                {
                    value_string = Strings.NL("1");
                }
                else
                {
                    // Only Legacy and Fast map to a sensor value. Any other enum value is rejected
                    // before anything is sent.
                    throw new ArgumentOutOfRangeException();
                }

                string return_value = mInSight.Sensor.SetSystemConfig(Strings.NL("JobEncryptionType"), value_string);
                // The sensor echoes the value it accepted. Any other reply is treated as a failed
                // set.
                if (return_value != value_string)
                {
                    throw new SolmetorNetworkException(Strings.SetPropertyError());
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one cell in the range is not Unprotected. An invalid range means
        /// the whole results collection is scanned. With no results, the answer is false.
        /// </summary>
        private bool RangeContainIpProtection(SolmetorCellRange range)
        {
            if (this.Results != null)
            {
                SolmetorCellCollection cells = this.Results.Cells;
                if (range.IsValid)
                {
                    cells = this.Results.Cells.GetCells(range);
                }
                foreach (SolmetorCell cell in cells)
                {
                    if (cell.ProtectionState != SolmetorCellProtectionState.Unprotected)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        ///      Returns whether the given range in the current job contains IP Protected cells
        /// </summary>
        /// <returns></returns>
        public bool EncryptionInUse(SolmetorCellRange range, out SolmetorInSightJobEncryption jobEncryption)
        {
            // The out value defaults to Legacy on every path, including the early false returns.
            jobEncryption = SolmetorInSightJobEncryption.Legacy;
            if (State == SolmetorInSightState.NotConnected)
            {
                return false;
            }

            // The local cell check comes first, so ranges without protected cells cost no sensor
            // round trip.
            if (!RangeContainIpProtection(range))
            {
                return false;
            }

            // If this feature is not supported, then assume that legacy is being used
            if (Settings.Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 0)) < 0)
            {
                jobEncryption = SolmetorInSightJobEncryption.Legacy;
            }
            else
            {
                // Get the the runtime job's encryption value
                string return_value = mInSight.Sensor.GetSystemConfig(Strings.NL("JobEncryptionType"));
                // An unrecognised reply leaves Legacy in place and still returns true, since the
                // range is already known to hold protected cells.
                if (return_value == "-1")
                {
                    // There are no ipProtected cells in the runtime job
                    return false;
                }
                else if (return_value == "0")
                {
                    jobEncryption = SolmetorInSightJobEncryption.Legacy;
                }
                else if (return_value == "1")
                {
                    jobEncryption = SolmetorInSightJobEncryption.Fast;
                }
                else if (return_value == Strings.NL("UNKNOWN"))
                {
                    jobEncryption = SolmetorInSightJobEncryption.Legacy;
                }
            }
            return true;
        }

        /// <summary>
        ///      Returns whether the current job contains IP Protected cells
        /// </summary>
        /// <returns></returns>
        public bool EncryptionInUse(out SolmetorInSightJobEncryption jobEncryption)
        {
            jobEncryption = SolmetorInSightJobEncryption.Legacy;
            if (State == SolmetorInSightState.NotConnected)
            {
                return false;
            }

            // If this feature is not supported, check the cells for IP protection and assume the legacy encryption
            if (Settings.Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 0)) < 0)
            {
                // Older sensors cannot report the type, so the result depends only on the cell
                // scan, and the encryption type stays Legacy.
                return RangeContainIpProtection(SolmetorCellRange.Invalid);
            }

            // Get the the job's encryption value
            string return_value = mInSight.Sensor.GetSystemConfig(Strings.NL("JobEncryptionType"));
            if (return_value == "-1")
            {
                // There are no ipProtected cells
                return false;
            }
            else if (return_value == "0")
            {
                jobEncryption = SolmetorInSightJobEncryption.Legacy;
                return true;
            }
            else if (return_value == "1")
            {
                jobEncryption = SolmetorInSightJobEncryption.Fast;
                return true;
            }
            else if (return_value == Strings.NL("UNKNOWN"))
            {
                jobEncryption = SolmetorInSightJobEncryption.Legacy;
                // "UNKNOWN" falls back to scanning the cells locally to decide whether protection
                // is present.
                return RangeContainIpProtection(SolmetorCellRange.Invalid);
            }

            // Must assume that there are encrypted regions if we can't definitively determine whether there are
            jobEncryption = SolmetorInSightJobEncryption.Legacy;
            return true;
        }
		
        /// <summary>Stores information regarding an in-process job load operation.</summary>
		[ComVisible(false)]
		public class SolmetorJobOperationData
		{
            /// <summary>Constructor for a job operation data object</summary>
            /// <param name="operation">Type of job operation</param>
            /// <param name="loadJobCompletedStatus">Status code for the job operation (also returned for new job operation)</param>
			internal SolmetorJobOperationData(SolmetorJobOperation operation, int loadJobCompletedStatus)
			{
				// Both values are set only here and are read-only afterwards.
				Operation = operation;
				LoadJobCompletedStatus = loadJobCompletedStatus;
			}

            /// <summary>A tracking tag for the current job update operation</summary>
			public SolmetorJobOperation Operation { get; private set; }

            /// <summary>Status code for the job operation, as sent by the server.</summary>
			public int LoadJobCompletedStatus { get; private set; }
		}

        //=========================================================================================
        // <summary>A delegate between the message loop and the message handling code.</summary>
        // <returns>A new instance of a SolmetorCell subclass that matches the incoming packet expression.</returns>
        private delegate SolmetorCell ConstructCell();

        //=========================================================================================
        // <summary>Determines how insightexplorer and EasyBuilder will interact</summary>
		[ComVisible(false)]
		public enum SolmetorEasyBuilderMode
		{
            /// <summary>Indicates that EasyBuilder is disallowed.</summary>
			Disabled = 0,

            /// <summary>Only EasyBuilder is allowed</summary>
			EasyBuilderOnly = 1,

            /// <summary>Only EasyBuilder Lite is allowed</summary>
			EasyBuilderLiteOnly = 2
		}

        //=========================================================================================
        // <summary>The last job build operation requested by the UI</summary>
		[ComVisible(false)]
		public enum SolmetorJobOperation
		{
            /// <summary>A new job operation has begun.</summary>
			NewJobBegin = 0,

            /// <summary>A new job operation has completed.</summary>
            NewJobCompleted,
			/// <summary>
			/// LoadJobBegin and LoadJobCompleted take the implicit values 2 and 3.
			/// </summary>
			LoadJobBegin,
			LoadJobCompleted
		};
	}
}
