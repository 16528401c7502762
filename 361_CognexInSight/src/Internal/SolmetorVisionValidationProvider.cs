/*
 * Connects the vision validation service interface to an InSight connection. It keeps a validation
 * specification string in the job tag, loads images from file or ftp URIs, triggers acquisition,
 * reads and writes spreadsheet cells found by symbolic tag, runs cell actions and maps security
 * access levels to privileges. Event handlers for results, load completion and messages set shared
 * flags, and WaitForResult polls those flags while pumping Windows messages. Because that pumping
 * can re-enter the public methods, most operations first call FinishWaitingForResult. The symbolic
 * tag map is cached and dropped whenever an image is sent or acquired. BeginSession and EndSession
 * save and restore the exclusive connection setting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Services;

using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;
using Cognex.InSight.Resources;

#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
#pragma warning disable CS0419 // Ambiguous reference in cref attribute (they all refer to the same assembly)
    /// <summary>
    /// Provides services for TELVAREN VisionValidation API
    /// </summary>
    internal class SolmetorVisionValidationProvider : ITelvarenVisionValidationService
    {
        /// <summary>
        /// Connection object that every operation and event subscription goes through.
        /// </summary>
        readonly SolmetorInSight mInSight;
        /// <summary>
        /// Cached tag map. Null means the SymbolicTagCollection property reloads it on its next
        /// read; SendImageToValidate and AcquireImage set it to null because a new image can change
        /// the map.
        /// </summary>
        SolmetorSymbolicTagCollection mSymbolicTagCollection;
        /// <summary>
        /// The condition WaitForResult polls. It is set by UpdateImageAndResults or directly by the
        /// FileLoadError message handler.
        /// </summary>
        bool mGotImageAndResults;
        bool mResultsChanged;
        /// <summary>
        /// Set to true by a FileLoadError message or a failed LoadCompleted. SendImageToValidate
        /// returns its inverse.
        /// </summary>
        bool mLastSendFailed;
        // SendingImageInProgress
        bool mSendingImage;
        /// <summary>
        /// A nested SendImageToValidate, entered through DoEvents while an outer one waits, pushes
        /// the outer call's failure flag here; the outer call pops it after its wait.
        /// </summary>
        readonly Stack<bool> mLastSendFailedStack = new Stack<bool>();
        /// <summary>
        /// True only while the WaitForResult loop runs; FinishWaitingForResult checks it.
        /// </summary>
        bool mWaitingForResult;
        /// <summary>
        /// While a load is pending (mImageLoading), a results change counts only once LoadCompleted
        /// has reported success through this flag.
        /// </summary>
        bool mImageLoaded;
        bool mImageLoading;
        /// <summary>
        /// Value saved by BeginSession so that EndSession can restore it.
        /// </summary>
        bool mLastExclusiveConnectionValue;
        /// <summary>
        /// When true, the specification setter stores the compressed form under VALZ; otherwise it
        /// stores plain text under VALD.
        /// </summary>
        bool mCompress = true;

        public SolmetorVisionValidationProvider( SolmetorInSight inSight )
        {
            mInSight = inSight;
        }

        String ITelvarenVisionValidationService.VisionValidationSpecification
        {
            get
            {
                try
                {
                    // VALZ is tried first, so a compressed value takes precedence over any VALD
                    // value. If VALZ is absent, the VALD value is returned as stored, without
                    // decompression.
                    string vis = (string)mInSight.GetInternalIsp().TagHandler.JobTag["VALZ"];
                    if( vis == null )
                        vis = (string)mInSight.GetInternalIsp().TagHandler.JobTag["VALD"];
                    else
                        vis = Decompress( vis );
                    return vis;
                }
                catch
                {
                    // Any failure, such as a missing job tag, a non-string value or bad
                    // base64/gzip data, gives null instead of an exception.
                    return null;
                }
            }
            set
            {
                SolmetorJobTag jt = mInSight.GetInternalIsp().TagHandler.JobTag;

                // Only one key is written. Because the getter reads VALZ first, a compressed write
                // takes precedence over an older VALD entry.
                if( mCompress )
                {
                    string str = Compress( value );
                    jt["VALZ"] = str;
                }
                else
                {
                    jt["VALD"] = value;
                }

                // Sends the changed job tag to the sensor and asks for new results.
                mInSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults( jt );
            }
        }

        bool ITelvarenVisionValidationService.HasSpecification
        {
            get
            {
                try
                {
                    SolmetorJobTag jt = mInSight.GetInternalIsp().TagHandler.JobTag;
                    // True if either key exists, even when its content could not be decompressed
                    // by the getter.
                    return ( jt != null && ( jt.Contains( "VALZ" ) || jt.Contains( "VALD" ) ) );
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Output layout: a 4-byte count of the UTF-8 input bytes (BitConverter, machine byte
        /// order) followed by the gzip data, all in base64. For example, "abc" gives 3 bytes, so on
        /// a little-endian machine the prefix is 03 00 00 00.
        /// </summary>
        private static String Compress( String text )
        {
            // Unicode byte Streams
            byte[] bytes;
            bytes = Encoding.UTF8.GetBytes( text );
            MemoryStream inputStream = new MemoryStream();
            // leaveOpen is true so inputStream survives the GZipStream's disposal. Disposing the
            // GZipStream flushes the final compressed block, which is why the stream is read only
            // after the using block.
            using( GZipStream compressStream = new GZipStream( inputStream, CompressionMode.Compress, true ) )
            {
                compressStream.Write( bytes, 0, bytes.Length );
            }

            // Rewinds the stream so that the copy below starts at the first compressed byte.
            inputStream.Position = 0;
            MemoryStream outputStream = new MemoryStream();
            byte[] compressedBytes = new byte[inputStream.Length];
            inputStream.Read( compressedBytes, 0, compressedBytes.Length );

            // prepend the length of the input stream to the buffer to be returned with the compressed data
            byte[] anotherArray = new byte[compressedBytes.Length + 4];
            // The gzip bytes go after the 4-byte slot, and the length prefix fills that slot in
            // the next line.
            Buffer.BlockCopy( compressedBytes, 0, anotherArray, 4, compressedBytes.Length );
            Buffer.BlockCopy( BitConverter.GetBytes( bytes.Length ), 0, anotherArray, 0, 4 );
            return Convert.ToBase64String( anotherArray );
        }

        private static String Decompress( String compressedText )
        {
            // Reverses Compress: base64 decode, read the length prefix, then gunzip the rest.
            byte[] compressedBytes = Convert.FromBase64String( compressedText );
            using( MemoryStream outputStream = new MemoryStream() )
            {
                // The original UTF-8 byte count, used to size the output buffer exactly.
                int length = BitConverter.ToInt32( compressedBytes, 0 );
                int offset = compressedBytes.Length - 4;
                // Copies only the gzip payload that follows the 4-byte prefix.
                outputStream.Write( compressedBytes, 4, offset );

                byte[] buffer = new byte[length];
                // Rewinds so the GZipStream reads the payload from its start.
                outputStream.Position = 0;
                using( GZipStream decompressStream = new GZipStream( outputStream, CompressionMode.Decompress ) )
                {
                    // Read is repeated until the buffer is full or the stream ends; any part of
                    // the buffer not filled stays zero.
                    int read = 0, n;
                    while( read < buffer.Length && ( n = decompressStream.Read( buffer, read, buffer.Length - read ) ) > 0 )
                        read += n;
                }
                // Decodes the whole buffer of the prefixed length as UTF-8.
                return Encoding.UTF8.GetString( buffer, 0, buffer.Length );
            }
        }

        //SendImageToValidate()
        bool ITelvarenVisionValidationService.SendImageToValidate( String imageFile, ITelvarenUserCredentials userInfo, bool wait )
        {
            // If this call was entered during another call's wait, it first runs a full wait on
            // the same shared flags.
            FinishWaitingForResult();
            // Saves the outer call's failure flag so the outer call can restore it after this
            // nested send resets the flag.
            if( mSendingImage )
            {
                mLastSendFailedStack.Push( mLastSendFailed );
            }
            //-------
            // Send the specified image
            //--------
            try
            {
                // Handlers are removed before being added so they are never attached twice.
                // Setting mImageLoading to true makes results that arrive before the load
                // completes not count yet.
                if( wait )
                {
                    mInSight.ResultsChanged -= InSight_ResultsChanged;
                    mInSight.LoadCompleted -= InSight_LoadCompleted;
                    mGotImageAndResults = false;
                    mResultsChanged = false;
                    mImageLoading = true;
                    mImageLoaded = false;
                    mInSight.ResultsChanged += InSight_ResultsChanged;
                    mInSight.LoadCompleted += InSight_LoadCompleted;
                }
                // Invalidate the saved symbolic tag map if we are sending an image
                mSymbolicTagCollection = null;

                // A relative or malformed path throws here, and the general catch turns that into
                // a false return.
                Uri uri = new Uri( imageFile );

                // We want to analyze error message about image file loading and return the error code to the client
                mInSight.InSightMessage -= InSight_InSightMessage;
                mLastSendFailed = false;
                // Traps load errors so they arrive as InSightMessage events, where the handler
                // marks the send as failed.
                mInSight.GetInternalIsp().TrapMessageID( SolmetorInSightMessageId.FileLoadError );
                mInSight.InSightMessage += InSight_InSightMessage;

                // A scheme other than ftp or file sends nothing. With wait the poll then times out
                // and the call returns false; without wait it returns true.
                SendImageFile( uri );

                // The count is taken after this call's own push, so only pushes by calls nested
                // inside the wait below are detected.
                int stackCount = mLastSendFailedStack.Count;
                if( wait )
                {
                    mSendingImage = true;
                    try
                    {
                        WaitForResult();
                    }
                    finally
                    {
                        mSendingImage = false;
                    }
                }
                // A nested call pushed during the wait; popping restores the flag value that this
                // call had when the nested call began.
                if( mLastSendFailedStack.Count > stackCount )
                {
                    mLastSendFailed = mLastSendFailedStack.Pop();
                }
                // A wait that ended with neither results nor a reported failure is a timeout, and
                // it counts as a failure.
                if( wait && !mGotImageAndResults )
                {
                    mLastSendFailed = true;
                }
                return ( !mLastSendFailed );
            }
            catch( SolmetorCommunicationException comEx )
            {
                // Communication errors reach the caller as not-connected exceptions; every other
                // exception becomes a false return.
                throw new TelvarenNotConnectedException( comEx );
            }
            catch( Exception )
            {
                return false;
            }
            finally
            {
                // Runs on every path, so the trap and all three subscriptions are released and the
                // load flags are cleared.
                mInSight.GetInternalIsp().UntrapMessageID( SolmetorInSightMessageId.FileLoadError );
                mInSight.InSightMessage -= InSight_InSightMessage;
                mInSight.ResultsChanged -= InSight_ResultsChanged;
                mInSight.LoadCompleted -= InSight_LoadCompleted;
                mImageLoading = false;
                mImageLoaded = false;
            }
        }

        private void SendImageFile( Uri uri )
        {
            // Process FTP file sychronously because standard IO handlers for Ftp file access would require us to transfer output to memory stream before sending
            if( uri.Scheme.Equals( "ftp", StringComparison.Ordinal ) )
            {
                string username = string.Empty;
                string password = string.Empty;
                // UserInfo has the form "user:password". An empty UserInfo splits into one empty
                // element, so both values stay empty. For example, "u:p%40ss" gives "u" and
                // "p@ss".
                string[] cred = uri.UserInfo.Split( ':' );
                if( cred.Length > 0 )
                    username = Uri.UnescapeDataString( cred[0] );
                if( cred.Length > 1 )
                    password = Uri.UnescapeDataString( cred[1] );
                // The waiter is created before the load is sent so that the UpdateComplete message
                // cannot arrive before anyone listens for it.
                MsgWaiter waiter = new MsgWaiter( mInSight.GetInternalIsp(), IspMsgType.UpdateComplete );
                string remoteUri = string.Format( "ftp://{0}:{1}{2}", uri.Host, uri.Port, uri.LocalPath );
                mInSight.GetInternalIsp().SendLoadFile( remoteUri, username, password, false );
                try
                {
                    // Events are blocked during the blocking wait and are unblocked in the finally
                    // block even if the wait throws.
                    mInSight.GetInternalIsp().BlockEvents();
                    waiter.WaitOne();
                }
                finally
                {
                    mInSight.GetInternalIsp().UnblockEvents();
                }
            }
            else if( uri.Scheme.Equals( "file", StringComparison.Ordinal ) )
            {
                mInSight.GetInternalIsp().SendLoadBuf( uri.LocalPath, true, false, 0 );
            }
        }

        private void UpdateImageAndResults()
        {
            // Because && binds tighter than ||, this reads ((no load pending or load done) and
            // results changed) or send failed. With wait, results that arrive before LoadCompleted
            // succeeds give false. With no load pending, as in SetValue, a results change alone
            // gives true.
            mGotImageAndResults = ( !mImageLoading || mImageLoaded ) && mResultsChanged || mLastSendFailed;
        }

        void InSight_ResultsChanged( object sender, EventArgs e )
        {
            mResultsChanged = true;
            UpdateImageAndResults();
        }

        /// <summary>
        /// A failed load sets the failure flag, which makes UpdateImageAndResults return true and
        /// so ends the wait early.
        /// </summary>
        void InSight_LoadCompleted( object sender, SolmetorLoadCompletedEventArgs e )
        {
            if( e.Succeeded )
            {
                mImageLoaded = true;
                mImageLoading = false;
            }
            else
            {
                mLastSendFailed = true;
            }
            UpdateImageAndResults();
        }

        //AcquireImage()
        bool ITelvarenVisionValidationService.AcquireImage()
        {
            // Unlike SendImageToValidate, this does not wait for results; it returns true once the
            // acquire request returns.
            FinishWaitingForResult();
            //-------
            // Acquire an image from the sensor
            //--------
            try
            {
                // Invalidate the saved symbolic tag map if we are sending an image
                mSymbolicTagCollection = null;

                mInSight.GetInternalIsp().ManualAcquire( true );
                return true; //RETURN
            }
            catch( SolmetorCommunicationException comEx )
            {
                throw new TelvarenNotConnectedException( comEx );
            }
            catch( Exception )
            {
                return false; //RETURN
            }
        }

        /// <summary>
        /// Polls up to 3000 times with a 10 ms sleep, which is at least about 30 seconds before
        /// giving up. DoEvents lets the event handlers run on this thread, and it can also re-enter
        /// the public methods of this class.
        /// </summary>
        private void WaitForResult()
        {
            mWaitingForResult = true;
            try
            {
                for( int timer = 0; timer < 3000 && !mGotImageAndResults; timer++ )
                {
                    mInSight.GetInternalIsp().CheckBusy();
                    mInSight.GetInternalIsp().CheckConnected();
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep( 10 );
                }
                // Runs whether the loop ended on a result or on the timeout.
                mInSight.GetInternalIsp().SendGetProcStatus( true );
            }
            finally
            {
                // Cleared even if a check inside the loop throws, so FinishWaitingForResult does
                // not repeat a wait that has already failed.
                mWaitingForResult = false;
            }
            // The load flags are reset only on a normal return; SendImageToValidate's finally
            // block also resets them.
            mImageLoading = false;
            mImageLoaded = false;
        }

        private void FinishWaitingForResult()
        {
            // True only when a public method was entered through DoEvents from another call's
            // wait.
            if( mWaitingForResult )
            {
                WaitForResult();
            }
        }

        //ProcessNewResults()
        void ITelvarenVisionValidationService.ProcessNewResults()
        {
            mInSight.GetInternalIsp().MakeNewResult( false );
        }

        //GetDisplayValue()
        object ITelvarenVisionValidationService.GetDisplayValue( String symbolicTag, object targetValue )
        {
            // Only a boxed int is mapped to a list box item's text. For example, with items
            // {"A","B","C"}, 2 gives "C". A non-list-box cell, an out-of-range index or any
            // exception returns targetValue unchanged.
            object displayValue = targetValue;
            try
            {
                if( targetValue is int )
                {
                    int index = Convert.ToInt32( targetValue );
                    SolmetorCellListBox cellListBox = FindCell( symbolicTag ) as SolmetorCellListBox;
                    if( cellListBox != null && index >= 0 && index < cellListBox.Items.Length )
                    {
                        displayValue = cellListBox.Items[index];
                    }
                }
            }
            catch( Exception )
            {
            }
            return displayValue;
        }

        //GetValue()
        object ITelvarenVisionValidationService.GetValue( String symbolicTag, out bool error )
        {
            object obj = null;

            //-------
            // Get the indicated value with the target data type.
            //--------

            SolmetorCell cell = FindCell( symbolicTag );
            // DetermineTagType returns Invalid for a null cell, so an unknown tag raises the
            // not-found exception.
            var tagType = DetermineTagType( cell );

            if( tagType == TelvarenValidationTagType.Invalid )
                throw new TelvarenSymbolicTagNotFoundException();

            // check if cell type is known
            if( ( tagType & TelvarenValidationTagType.Unknown ) == TelvarenValidationTagType.Unknown )
                throw new InvalidOperationException( Resources.InSight.UnknownCellType );
            // Convert target data type to Indicated value data type

            error = false;
            if( cell != null )
            {
                // An error cell still has its value returned; the caller learns about the error
                // only through the out flag.
                if( cell.Error )
                {
                    error = true;
                }

                // The type chain mirrors DetermineTagType, so each cell type reports a value that
                // matches its tag type.
                if( cell is SolmetorCellInt )
                {
                    obj = ( (SolmetorCellInt)cell ).Value;
                }
                else if( cell is SolmetorCellFloat )
                {
                    obj = ( (SolmetorCellFloat)cell ).Value;
                }
                else if( cell is SolmetorCellString )
                {
                    // For a control string cell, the first character of Text is dropped. For
                    // example, "Xabc" gives "abc".
                    if( cell.Control )
                    {
                        obj = ( (SolmetorCellString)cell ).Text.Substring( 1 );
                    }
                    else
                    {
                        obj = ( (SolmetorCellString)cell ).Text;
                    }
                }
                else if( cell is SolmetorCellButton )
                {
                    // Action cells (button, dialog, select, wizard) have no value here and are
                    // driven through PerformAction.
                    obj = null;
                }
                else if( cell is SolmetorCellChart )
                {
                    obj = ( (SolmetorCellChart)cell ).GetData();
                }
                else if( cell is SolmetorCellCheckBox )
                {
                    obj = ( (SolmetorCellCheckBox)cell ).Checked;
                }
                else if( cell is SolmetorCellColorLabel )
                {
                    obj = ( (SolmetorCellColorLabel)cell ).Text;
                }
                else if( cell is SolmetorCellDialog )
                {
                    obj = null;
                }
                else if( cell is SolmetorCellEditFloat )
                {
                    obj = ( (SolmetorCellEditFloat)cell ).Value;
                }
                else if( cell is SolmetorCellEditInt )
                {
                    obj = ( (SolmetorCellEditInt)cell ).Value;
                }
                else if( cell is SolmetorCellEditString )
                {
                    obj = ( (SolmetorCellEditString)cell ).Text;
                }
                else if( cell is SolmetorCellLink )
                {
                    obj = ( (SolmetorCellLink)cell ).Text;
                }
                else if( cell is SolmetorCellListBox )
                {
                    // Returns the selected index; GetDisplayValue turns it into the item text.
                    obj = ( (SolmetorCellListBox)cell ).Value;
                    // converted to display value in viz
                }
                else if( cell is SolmetorCellMultiStatus )
                {
                    obj = ( (SolmetorCellMultiStatus)cell ).Value;
                }
                else if( cell is SolmetorCellSelect )
                {
                    obj = null;
                }
                else if( cell is SolmetorCellStatus )
                {
                    obj = ( (SolmetorCellStatus)cell ).Value;
                }
                else if( cell is SolmetorCellStatusLight )
                {
                    obj = ( (SolmetorCellStatusLight)cell ).Value;
                }
                else if( cell is SolmetorCellWizard )
                {
                    obj = null;
                }
            }

            return obj;
        }

        //SetValue()
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        void ITelvarenVisionValidationService.SetValue( String symbolicTag, object value )
        {
            // Only ResultsChanged is subscribed, so the wait below ends when the sensor reports
            // new results or when the poll times out.
            FinishWaitingForResult();
            mGotImageAndResults = false;
            mInSight.ResultsChanged += InSight_ResultsChanged;
            //-------
            // Set the indicated value with the specified data type.
            //--------
            try
            {
                SolmetorCell cell = FindCell( symbolicTag );
                // The checks run in this order: not found, error, action, unknown, read-only. A
                // TrainFont string cell (String, ReadOnly and Action) lacks ButtonClick, so it
                // passes the action check and is rejected as read-only instead.
                TelvarenValidationTagType tagType = DetermineTagType( cell );

                //Validate the tag type
                if( tagType == TelvarenValidationTagType.Invalid )
                    throw new TelvarenSymbolicTagNotFoundException();

                //Validate if cell is in error
                if( ( tagType & TelvarenValidationTagType.IsErr ) == TelvarenValidationTagType.IsErr )
                    throw new InvalidOperationException( Resources.InSight.CellIsErr );

                //Validate if symbolic tag type is action
                if( ( tagType & ( TelvarenValidationTagType.ButtonClick | TelvarenValidationTagType.Action ) ) == ( TelvarenValidationTagType.ButtonClick | TelvarenValidationTagType.Action ) )
                    throw new InvalidOperationException( Resources.InSight.TagIsAnAction );

                // check if cell type is known
                if( ( tagType & TelvarenValidationTagType.Unknown ) == TelvarenValidationTagType.Unknown )
                    throw new InvalidOperationException( Resources.InSight.UnknownCellType );

                //Validate if symbolic tag type is read only
                if( ( tagType & TelvarenValidationTagType.ReadOnly ) == TelvarenValidationTagType.ReadOnly )
                    throw new InvalidOperationException( Resources.InSight.AttemptToWriteToAAReadonlyCell );

                // Check box, the three edit types and list box are the only types DetermineTagType
                // marks neither ReadOnly nor Action, and each has a branch here. A value that
                // cannot be converted throws and is passed on to the caller.
                if( cell is SolmetorCellEditFloat )
                    mInSight.SetFloat( cell.Location, Convert.ToSingle( value ) );
                else if( cell is SolmetorCellEditInt )
                    mInSight.SetInteger( cell.Location, Convert.ToInt32( value ) );
                else if( cell is SolmetorCellEditString )
                    mInSight.SetString( cell.Location, value.ToString() );
                else if( cell is SolmetorCellListBox )
                    mInSight.SetListBoxIndex( cell.Location, Convert.ToInt32( value ) );
                else if( cell is SolmetorCellCheckBox )
                {
                    bool checkBoxState;
                    // A numeric value is tried first, so 0 gives false and 0.5 gives true;
                    // Convert.ToSingle(true) is 1, so booleans also work here. A string such as
                    // "true" fails ToSingle and is then parsed by ToBoolean.
                    try
                    {
                        float data = Convert.ToSingle( value );
                        checkBoxState = ( data != 0 );
                    }
                    catch
                    {
                        checkBoxState = Convert.ToBoolean( value );
                    }

                    mInSight.SetCheckBox( cell.Location, checkBoxState );
                }

                // Flags are cleared before waiting. A timeout is not reported as an error by this
                // method.
                mLastSendFailed = false;
                mSendingImage = false;
                WaitForResult();
            }
            catch( SolmetorCommunicationException comEx )
            {
                throw new TelvarenNotConnectedException( comEx );
            }
            catch( Exception )
            {
                // A bare throw keeps the original stack trace; the finally block still detaches
                // the handler.
                throw;
            }
            finally
            {
                mInSight.ResultsChanged -= InSight_ResultsChanged;
            }
        }

        //PerformAction()
        void ITelvarenVisionValidationService.PerformAction( String symbolicTag )
        {
            // Unlike SetValue, this requires the Action flag, so only the action-capable cells and
            // TrainFont string cells pass the checks below.
            FinishWaitingForResult();
            SolmetorCell cell = FindCell( symbolicTag );
            var tagType = DetermineTagType( cell );

            //Validate if symbolic tag type is not valid
            if( tagType == TelvarenValidationTagType.Invalid )
                throw new TelvarenSymbolicTagNotFoundException();

            //Validate if cell is in error
            if( ( tagType & TelvarenValidationTagType.IsErr ) == TelvarenValidationTagType.IsErr )
                throw new InvalidOperationException( Resources.InSight.CellIsErr );

            // check if cell type is known
            if( ( tagType & TelvarenValidationTagType.Unknown ) == TelvarenValidationTagType.Unknown )
                throw new InvalidOperationException( Resources.InSight.UnknownCellType );

            //Validate if symbolic tag type is action
            if( ( tagType & TelvarenValidationTagType.Action ) != TelvarenValidationTagType.Action )
                throw new InvalidOperationException( Resources.InSight.CellHasNoActionToPerform );

            // Sends the event without waiting for new results.
            try
            {
                if( cell is SolmetorCellButton )
                {
                    mInSight.ClickButton( cell.Location );
                }
                else if( cell is SolmetorCellDialog )
                {
                    mInSight.GetInternalIsp().SendDialogEvent( cell.Location,
                            512, cell.Text, 0, true );
                }
                else if( cell is SolmetorCellSelect )
                {
                    mInSight.GetInternalIsp().SendSelectEvent( cell.Location );
                }
                else if( cell is SolmetorCellWizard )
                {
                    mInSight.GetInternalIsp().SendWizardEvent( cell.Location );
                }
            }
            catch( SolmetorCommunicationException comEx )
            {
                throw new TelvarenNotConnectedException( comEx );
            }
            catch( Exception )
            {
                throw;
            }
        }

        //GetTagType()
        TelvarenValidationTagType ITelvarenVisionValidationService.GetTagType( String symbolicTag )
        {
            // An unknown tag returns Invalid here and does not throw.
            return DetermineTagType( FindCell( symbolicTag ) );
        }

        //CurrentPrivileges
        TelvarenVisionValidationPrivileges ITelvarenVisionValidationService.CurrentPrivileges
        {
            get
            {
                SolmetorInSightSecurityAccess accessLevel = mInSight.Access;
                return ConvertPrivileges( accessLevel );
            }
        }

        //GetPrivilegesFor()
        TelvarenVisionValidationPrivileges ITelvarenVisionValidationService.GetPrivilegesFor( String userName, String password )
        {
            // An unknown user, a wrong password or any exception all give None. A stored password
            // of null compares as empty, so an empty password matches it.
            try
            {
                SolmetorNetworkSettings networkSettings = mInSight.Sensor.GetSettings().NetworkSettings;
                SolmetorUser user = networkSettings.UserList[userName];
                if( user == null )
                {
                    return TelvarenVisionValidationPrivileges.None;
                }
                if( !password.Equals( user.Password ?? string.Empty ) )
                {
                    return TelvarenVisionValidationPrivileges.None;
                }
                return ConvertPrivileges( user.Access );
            }
            catch
            {
                return TelvarenVisionValidationPrivileges.None;
            }
        }

        //GetAuditServerSettings()
        TelvarenValidationAuditServerSettings ITelvarenVisionValidationService.GetAuditServerSettings()
        {
            try
            {
                TelvarenValidationAuditServerSettings auditSettings = new TelvarenValidationAuditServerSettings();

                // Default settings are returned unless audit messaging is enabled; Enabled is
                // taken from LogEventsEnabled, not from the general flag.
                SolmetorAuditMessageSettings auditMessageSettings = mInSight.Sensor.GetSettings().AuditMessageSettings;
                if( auditMessageSettings != null )
                {
                    if( auditMessageSettings.Enabled == true )
                    {
                        auditSettings.Enabled = auditMessageSettings.LogEventsEnabled;
                        auditSettings.IPAddress = auditMessageSettings.IPAddress;
                        auditSettings.Port = auditMessageSettings.Port;
                        auditSettings.Connection = mInSight.Sensor.HostName;
                        auditSettings.User = mInSight.Username;
                    }
                }

                return auditSettings;
            }
            catch
            {
                // Any failure while reading settings gives the same default object as the disabled
                // case.
                return new TelvarenValidationAuditServerSettings();
            }
        }

        //BeginSession()
        public void BeginSession()
        {
            // Calls must pair one to one: a second BeginSession before EndSession would save true,
            // and EndSession would then leave exclusive mode on.
            mLastExclusiveConnectionValue = mInSight.ExclusiveConnection;
            mInSight.ExclusiveConnection = true;
        }

        //EndSession()
        public void EndSession()
        {
            mInSight.ExclusiveConnection = mLastExclusiveConnectionValue;
        }

        #region TagType

        /// <summary>
        /// Returns Invalid for null. Otherwise it returns the type bits plus IsErr and Enabled; for
        /// example, an enabled edit int cell with no error gives Integer and Enabled.
        /// </summary>
        TelvarenValidationTagType DetermineTagType( SolmetorCell cell )
        {
            if( cell == null )
            {
                return TelvarenValidationTagType.Invalid;
            }

            // unknown type
            TelvarenValidationTagType tagType = TelvarenValidationTagType.Unknown;

            if( cell is SolmetorCellInt )
            {
                tagType = TelvarenValidationTagType.Integer | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellFloat )
            {
                tagType = TelvarenValidationTagType.Float | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellString )
            {
                tagType = TelvarenValidationTagType.String | TelvarenValidationTagType.ReadOnly;
                // A control string cell whose function is TrainFont gains Action while staying
                // ReadOnly.
                if( cell.Control && ( ( cell as SolmetorCellString ).ControlFunction == "TrainFont" ) )
                {
                    tagType |= TelvarenValidationTagType.Action;
                }
            }
            else if( cell is SolmetorCellButton )
            {
                tagType = TelvarenValidationTagType.ButtonClick | TelvarenValidationTagType.Action;
            }
            else if( cell is SolmetorCellChart )
            {
                tagType = TelvarenValidationTagType.ChartArrayData | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellCheckBox )
            {
                tagType = TelvarenValidationTagType.Boolean;
            }
            else if( cell is SolmetorCellColorLabel )
            {
                tagType = TelvarenValidationTagType.String | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellDialog )
            {
                tagType = TelvarenValidationTagType.ButtonClick | TelvarenValidationTagType.Action;
            }
            else if( cell is SolmetorCellEditFloat )
            {
                tagType = TelvarenValidationTagType.Float;
            }
            else if( cell is SolmetorCellEditInt )
            {
                tagType = TelvarenValidationTagType.Integer;
            }
            else if( cell is SolmetorCellEditString )
            {
                tagType = TelvarenValidationTagType.String;
            }
            else if( cell is SolmetorCellLink )
            {
                tagType = TelvarenValidationTagType.String | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellListBox )
            {
                tagType = TelvarenValidationTagType.Integer;
            }
            else if( cell is SolmetorCellMultiStatus )
            {
                tagType = TelvarenValidationTagType.Integer | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellSelect )
            {
                tagType = TelvarenValidationTagType.ButtonClick | TelvarenValidationTagType.Action;
            }
            else if( cell is SolmetorCellStatus )
            {
                tagType = TelvarenValidationTagType.Integer | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellStatusLight )
            {
                tagType = TelvarenValidationTagType.Integer | TelvarenValidationTagType.ReadOnly;
            }
            else if( cell is SolmetorCellWizard )
            {
                tagType = TelvarenValidationTagType.ButtonClick | TelvarenValidationTagType.Action;
            }

            // set message
            if( cell.Error )
            {
                tagType |= TelvarenValidationTagType.IsErr;
            }

            // set enabled
            if( cell.Enabled )
            {
                tagType |= TelvarenValidationTagType.Enabled;
            }

            return tagType;
        }

        /// <summary>
        /// The pass/fail tag is resolved through the sensor's pass/fail settings, which are fetched
        /// on each call; other tags use the cached map. Any location that cannot be resolved stays
        /// Invalid, and the method returns null.
        /// </summary>
        SolmetorCell FindCell( String symbolicTag )
        {
            SolmetorCell cell = null;
            SolmetorCellLocation location = SolmetorCellLocation.Invalid;
            if( symbolicTag.Equals( "!Sys.Job Pass/Fail" ) )
            {
                location = JobPassFailCellLocation;
            }
            else
            {
                SolmetorSymbolicTag symTag = GetSolmetorTag( symbolicTag );
                if( symTag != null )
                {
                    location = symTag.Location;
                }
            }

            if( location.IsValid )
            {
                cell = mInSight.Results.Cells[location];
            }

            return cell;
        }

        /// <summary>
        /// Queries the sensor on every read, and any failure gives Invalid, so FindCell returns
        /// null for the pass/fail tag when the query fails.
        /// </summary>
        SolmetorCellLocation JobPassFailCellLocation
        {
            get
            {
                SolmetorCellLocation location = SolmetorCellLocation.Invalid;
                if( mInSight != null )
                {
                    try
                    {
                        SolmetorPassFailSettings passFailSettings = mInSight.GetInternalIsp().SendGetPassFail();
                        if( passFailSettings != null )
                        {
                            location = passFailSettings.Location;
                        }
                    }
                    catch( Exception )
                    {
                    }
                }
                return location;
            }
        }

        SolmetorSymbolicTag GetSolmetorTag( String symbolicTag )
        {
            // Reading the property fills the cache, and then the field is indexed directly.
            if( SymbolicTagCollection == null )
            {
                return null;
            }
            return mSymbolicTagCollection[symbolicTag];
        }

        /// <summary>
        /// Loaded lazily. A failed load leaves null, so the next read tries again.
        /// </summary>
        SolmetorSymbolicTagCollection SymbolicTagCollection
        {
            get
            {
                if( mSymbolicTagCollection == null )
                {
                    try
                    {
                        mSymbolicTagCollection = mInSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                    }
                    catch
                    {
                        mSymbolicTagCollection = null;
                    }
                }
                return mSymbolicTagCollection;
            }
        }

        /// <summary>
        /// Full gives Develop, Monitor and Control; Protected gives Monitor and Control; every
        /// other level gives None.
        /// </summary>
        TelvarenVisionValidationPrivileges ConvertPrivileges( SolmetorInSightSecurityAccess access )
        {
            switch( access )
            {
                case SolmetorInSightSecurityAccess.Full:
                    return TelvarenVisionValidationPrivileges.Develop | TelvarenVisionValidationPrivileges.Monitor | TelvarenVisionValidationPrivileges.Control;
                case SolmetorInSightSecurityAccess.Protected:
                    return TelvarenVisionValidationPrivileges.Monitor | TelvarenVisionValidationPrivileges.Control;
                default:
                    return TelvarenVisionValidationPrivileges.None;
            }
        }

        #endregion

        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        void InSight_InSightMessage( object sender, SolmetorInSightMessageEventArgs e )
        {
            //check if sending image load fails or not.
            if( e.MessageId == SolmetorInSightMessageId.FileLoadError )
            {
                mLastSendFailed = true;
                mGotImageAndResults = true;
            }
        }
    }
#pragma warning restore CS0419
}

#pragma warning restore 1591
