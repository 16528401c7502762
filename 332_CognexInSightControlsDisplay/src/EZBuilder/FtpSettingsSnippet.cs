using System;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Abstraction layered on top of the FTP Settings.solmetor EZ-Builder Group that allows for simpler access to the
    /// group controls.
    /// </summary>
    public class FtpSettingsSnippet : EasyBuilderSnippet
    {
        /// <summary>
        /// Each location starts as Invalid and is replaced in the constructor by the cell carrying
        /// the matching tag in this snippet's range. The "1" and "2" fields mirror each other, one
        /// set per FTP server.
        /// </summary>
        private readonly SolmetorCellLocation mHostName1Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mUserName1Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mPassword1Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mConnectionType1Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mCommand1Location = SolmetorCellLocation.Invalid;

        private readonly SolmetorCellLocation mHostName2Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mUserName2Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mPassword2Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mConnectionType2Location = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mCommand2Location = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Unlike the other locations this field is not readonly. The NetworkError getter reads it
        /// only when IsValid is true.
        /// </summary>
        private SolmetorCellLocation mNetworkErrorLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Backing delegate for Changed. Handlers are added and removed only through the explicit
        /// accessors, and the event is raised only by FireChanged.
        /// </summary>
        private event EventHandler mChanged;

        /// <summary>
        /// Event that is fired when any of the FTP controls have changed.
        /// </summary>
        public event EventHandler Changed
        {
            add
            {
                mChanged += value;
            }

            remove
            {
                mChanged -= value;
            }
        }

        /// <summary>
        /// Constructs a new <see cref="FtpSettingsSnippet"/> instance that is associated with the given
        /// <see cref="EasyBuilderSystem"/> instance and <see cref="SolmetorCellRange"/>.
        /// </summary>
        /// <param name="ezSystem">
        /// A <see cref="EasyBuilderSystem"/> instance that contains the current Easy-Builder script.
        /// </param>
        /// <param name="cellRange">
        /// An Easy-Builder script cell range that defines the FTP Settings.solmetor snippet.
        /// </param>
        public FtpSettingsSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            : base(ezSystem, cellRange)
        {
            // Tag names must match the tags used in the snippet's cells. Every getter and setter
            // below reads or writes the location found here, so a mismatched tag affects both
            // directions.
            mHostName1Location = FindTaggedLocation(Strings.NL("HostName1"));
            mUserName1Location = FindTaggedLocation(Strings.NL("UserName1"));
            mPassword1Location = FindTaggedLocation(Strings.NL("Password1"));
            mConnectionType1Location = FindTaggedLocation(Strings.NL("ConnectionType1"));
            mCommand1Location = FindTaggedLocation(Strings.NL("Command1"));

            mHostName2Location = FindTaggedLocation(Strings.NL("HostName2"));
            mUserName2Location = FindTaggedLocation(Strings.NL("UserName2"));
            mPassword2Location = FindTaggedLocation(Strings.NL("Password2"));
            mConnectionType2Location = FindTaggedLocation(Strings.NL("ConnectionType2"));
            mCommand2Location = FindTaggedLocation(Strings.NL("Command2"));

            mNetworkErrorLocation = FindTaggedLocation(Strings.NL("NetworkError"));
        }

        /// <summary>
        /// Gets the <see cref="SolmetorCellLocation"/> for the host name of the specified device - either 1 or 2.
        /// </summary>
        /// <param name="device">
        /// An <see cref="Int32"/> value that indicates the FTP connection/device - either 1 or 2.
        /// </param>
        /// <returns>
        /// A <see cref="SolmetorCellLocation"/> object that identifies the specified device's FTP host name cell location.
        /// </returns>
        public SolmetorCellLocation GetHostNameLocation(int device)
        {
            // Any value other than 2, including 0, 3 or a negative number, selects device 1. Only
            // 2 selects the second server. The same rule holds for every Get...Location method and
            // for GetConnectionType.
            return device != 2 ? mHostName1Location : mHostName2Location;
        }

        /// <summary>
        /// Gets the <see cref="SolmetorCellLocation"/> for the user name of the specified device - either 1 or 2.
        /// </summary>
        /// <param name="device">
        /// An <see cref="Int32"/> value that indicates the FTP connection/device - either 1 or 2.
        /// </param>
        /// <returns>
        /// A <see cref="SolmetorCellLocation"/> object that identifies the specified device's FTP user name cell location.
        /// </returns>
        public SolmetorCellLocation GetUserNameLocation(int device)
        {
            return device != 2 ? mUserName1Location : mUserName2Location;
        }

        /// <summary>
        /// Gets the <see cref="SolmetorCellLocation"/> for the password of the specified device - either 1 or 2.
        /// </summary>
        /// <param name="device">
        /// A <see cref="Int32"/> value that indicates the FTP connection/device - either 1 or 2.
        /// </param>
        /// <returns>
        /// A <see cref="SolmetorCellLocation"/> object that identifies the specified device's FTP password cell location.
        /// </returns>
        public SolmetorCellLocation GetPasswordLocation(int device)
        {
            return device != 2 ? mPassword1Location : mPassword2Location;
        }

        /// <summary>
        /// Gets the <see cref="SolmetorCellLocation"/> for the command of the specified device - either 1 or 2.
        /// </summary>
        /// <param name="device">
        /// A <see cref="Int32"/> value that indicates the FTP connection/device - either 1 or 2.
        /// </param>
        /// <returns>
        /// A <see cref="SolmetorCellLocation"/> object that identifies the specified device's command cell location.
        /// </returns>
        public SolmetorCellLocation GetCommandLocation(int device)
        {
            return device != 2 ? mCommand1Location : mCommand2Location;
        }

        /// <summary>
        /// Gets the connection type of the specified device - either 1 or 2.
        /// </summary>
        /// <param name="device">
        /// A <see cref="Int32"/> value that indicates the FTP connection/device - either 1 or 2.
        /// </param>
        /// <returns>
        /// A <see cref="FtpConnectionTypes"/> value that identifies the specified device's connection type.
        /// </returns>
        public FtpConnectionTypes GetConnectionType(int device)
        {
            // Unlike the sibling getters, this returns the current list box value rather than a
            // cell location.
            return device != 2 ? ConnectionType1Index : ConnectionType2Index;
        }

        /// <summary>
        /// A read-only property that indicates whether the connected device supports secure FTP.
        /// </summary>
        public bool SupportsSecureFtp
        {
            get
            {
                // Any exception from the function lookup is logged and swallowed.
                try
                {
                    if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                    {
                        return mEasyBuilderSystem.FunctionExists("WriteImageSFTP");
                    }
                }
                catch (Exception e)
                {
                    TelvarenApplication.LogCriticalException("SupportsSecureFtp", e);
                }

                // Falls back to true when there is no system, no sensor, or the lookup throws.
                // Callers therefore see secure FTP as supported whenever the device cannot be
                // asked.
                return true;
            }
        }

        /// <summary>
        /// A read-only property that indicates whether the connected device supports
        /// options specific to interfacing with a Melvirix GOT controller.
        /// </summary>
        public bool SupportsMelvirixGOT
        {
            get
            {
                // True unless both a system and a sensor are present and the model number
                // satisfies SolmetorSettings.Is2000. With no connection the options are reported as
                // supported.
                return mEasyBuilderSystem == null
                    || mEasyBuilderSystem.InSight == null
                    || !SolmetorSettings.Is2000Series(mEasyBuilderSystem.InSight.Sensor.ModelNumber);
            }
        }

        /// <summary>
        /// Gets the network error cell's text
        /// </summary>
        public string NetworkError
        {
            get
            {
                try
                {
                    var networkError = string.Empty;
                    // Reads the live Results rather than an edit cell. An invalid location, null
                    // Results or a cell that is not a string cell yields an empty string. Any
                    // exception, including one from a null InSight, is logged and also yields an
                    // empty string.
                    if (mNetworkErrorLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        // Get the text
                        var cell = mEasyBuilderSystem.InSight.Results.Cells[mNetworkErrorLocation] as Cell.SolmetorCellString;
                        if (cell != null)
                        {
                            networkError = cell.Text;
                        }
                    }

                    return networkError;
                }
                catch (Exception e)
                {
                    TelvarenApplication.LogCriticalException("NetworkError", e);
                }

                return "";
            }
        }

        /// <summary>
        /// Gets or sets the first device's host name.
        /// </summary>
        public string HostName1
        {
            get
            {
                return GetHostName(mHostName1Location);
            }

            set
            {
                SetHostName(mHostName1Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the first device's user name.
        /// </summary>
        public string UserName1
        {
            get
            {
                return GetUserName(mUserName1Location);
            }

            set
            {
                SetUserName(mUserName1Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the first device's password.
        /// </summary>
        public string Password1
        {
            get
            {
                return GetPassword(mPassword1Location);
            }

            set
            {
                SetPassword(mPassword1Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the first device's connection type.
        /// </summary>
        public FtpConnectionTypes ConnectionType1Index
        {
            get
            {
                // The list box index is cast straight to FtpConnectionTypes, so the enum's numeric
                // values must follow the item order of the ConnectionType list box. For example,
                // index 1 becomes the member whose value is 1.
                return (FtpConnectionTypes)GetConnectionTypeIndex(mConnectionType1Location);
            }

            set
            {
                // Writes the enum's numeric value as the list box index, under the same ordering
                // rule as the getter.
                SetConnectionTypeIndex(mConnectionType1Location, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the first device's command.
        /// </summary>
        public string Command1
        {
            get
            {
                return GetCommand(mCommand1Location);
            }

            set
            {
                SetCommand(mCommand1Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the second device's host name.
        /// </summary>
        public string HostName2
        {
            get
            {
                return GetHostName(mHostName2Location);
            }

            set
            {
                SetHostName(mHostName2Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the second device's user name.
        /// </summary>
        public string UserName2
        {
            get
            {
                return GetUserName(mUserName2Location);
            }

            set
            {
                SetUserName(mUserName2Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the second device's password.
        /// </summary>
        public string Password2
        {
            get
            {
                return GetPassword(mPassword2Location);
            }

            set
            {
                SetPassword(mPassword2Location, value);
            }
        }

        /// <summary>
        /// Gets or sets the second device's connection type.
        /// </summary>
        public FtpConnectionTypes ConnectionType2Index
        {
            get
            {
                return (FtpConnectionTypes)GetConnectionTypeIndex(mConnectionType2Location);
            }

            set
            {
                SetConnectionTypeIndex(mConnectionType2Location, (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the second device's command.
        /// </summary>
        public string Command2
        {
            get
            {
                return GetCommand(mCommand2Location);
            }

            set
            {
                SetCommand(mCommand2Location, value);
            }
        }

        /// <summary>
        /// Host name, user name, password and command are all edit-string cells read and written
        /// with the same two calls. These helpers differ only by name.
        /// </summary>
        private string GetHostName(SolmetorCellLocation hostNameLocation)
        {
            return mEasyBuilderSystem.GetCellEditString(hostNameLocation);
        }

        private void SetHostName(SolmetorCellLocation hostNameLocation, string hostName)
        {
            mEasyBuilderSystem.SetCellEditString(hostNameLocation, hostName);
        }

        private string GetUserName(SolmetorCellLocation userNameLocation)
        {
            return mEasyBuilderSystem.GetCellEditString(userNameLocation);
        }

        private void SetUserName(SolmetorCellLocation userNameLocation, string userName)
        {
            mEasyBuilderSystem.SetCellEditString(userNameLocation, userName);
        }

        private string GetPassword(SolmetorCellLocation passwordLocation)
        {
            return mEasyBuilderSystem.GetCellEditString(passwordLocation);
        }

        private void SetPassword(SolmetorCellLocation passwordLocation, string password)
        {
            mEasyBuilderSystem.SetCellEditString(passwordLocation, password);
        }

        /// <summary>
        /// Connection type is the only list box cell, so it is read and written as an index, not as
        /// text.
        /// </summary>
        private int GetConnectionTypeIndex(SolmetorCellLocation connectionTypeLocation)
        {
            return mEasyBuilderSystem.GetCellListBox(connectionTypeLocation);
        }

        private void SetConnectionTypeIndex(SolmetorCellLocation connectionTypeLocation, int index)
        {
            mEasyBuilderSystem.SetCellListBox(connectionTypeLocation, index);
        }

        private string GetCommand(SolmetorCellLocation commandLocation)
        {
            return mEasyBuilderSystem.GetCellEditString(commandLocation);
        }

        private void SetCommand(SolmetorCellLocation commandLocation, string command)
        {
            mEasyBuilderSystem.SetCellEditString(commandLocation, command);
        }

        /// <summary>
        /// Raises Changed only when at least one handler is attached. With none it does nothing.
        /// </summary>
        private void FireChanged()
        {
            if (mChanged != null)
            {
                mChanged.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
