#region Using Directives


using System;

using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Internal;


#endregion


namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Transient class used temporarily in TelvarenInSight to store all parameters
    /// used to specify a message box request in the Sensor. An instance of this
    /// class is NOT persistent and is not part of the Telvaren object model.
    /// </summary>
    internal class TelvarenInSightMessageBox
    {
        #region Public Members


        /// <summary>
        /// Title of the message box to be used instead of the default.
        /// </summary>
        public string Title;

        /// <summary>
        /// The string displayed in the message box.
        /// </summary>
        public string Message;

        /// <summary>
        /// The set of buttons to be used in the message box.
        /// </summary>
        public MessageBoxButtons Buttons;


        internal TelvarenInSightMessageBox(int titleID, string message, int dlgType)
        {

            // Ids 0 to 2 pick a fixed title; any other id may carry its title inside the message.
            switch (titleID) {
            case 0:
                Title = Strings.Message;
                break;
            case 1:
                Title = Strings.Warning;
                break;
            case 2:
                Title = Strings.Error;
                break;
            default:
                // Check if there is a title that is sent with the message in the format of 'title'\t'message'
                // Extract the title out of the message and send the rest of the message to be displayed in the message box
                int tabEncodedTitle = message.IndexOf('\t');
                // Without a tab, Title stays null and the whole message is shown.
                if (tabEncodedTitle != -1) {
                    // Only the first tab splits, so "T\tA\tB" gives title "T" and message "A\tB".
                    Title = message.Substring(0, tabEncodedTitle);
                    message = message.Substring(tabEncodedTitle + 1);
                }
                break;
            }
            // Message
            Message = message;


            // Buttons
            switch (dlgType)
            {

            case 3:
                Buttons = MessageBoxButtons.OKCancel;
                break;
            case 12:
                Buttons = MessageBoxButtons.YesNo;
                break;
            // Every type other than 3 or 12 falls back to a single OK button.
            default:
                Buttons = MessageBoxButtons.OK;
                break;
            }
        }

        /// <summary>
        /// Reads one request from the stream and returns null when its id is -1; all five fields
        /// are read either way so the reader ends up past the whole record.
        /// </summary>
        internal static TelvarenInSightMessageBox ReadBinary (SolmetorInSight insight, IspReader br)
        {

            TelvarenInSightMessageBox  msg = null;
             
            short msgID = br.ReadInt16();
            int msbType = br.ReadInt32();
            int btnType = br.ReadInt32();
            int titleID = br.ReadInt32();
            string message = br.ReadLabel();

            // Only the low byte of the sensor's type picks the buttons; higher bits are dropped,
            // e.g. 0x0103 gives 3.
            int dlgType = msbType & (0xff);

            // An id of -1 means there is no box to show.
            if (msgID != -1) {
                msg = new TelvarenInSightMessageBox(titleID, message, dlgType);
            }
            return msg;
        }
#endregion
    }
}
