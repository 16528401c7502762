using System;
using System.Timers;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;

using Cognex.InSight.Net;
using Cognex.InSight;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight;

using System.Runtime.InteropServices;
using System.Security.Permissions;

using Cognex.InSight.Internal;
using Cognex.InSight.Communicator;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Cognex.InSight.Sensor.Search;
using Cognex.InSight.Sensor.PresetComponents;
using System.Security.Cryptography;
using System.Security;

namespace Cognex.InSight
{
    /// <summary>
    /// Utility class to provide access to some of SDK's internal functionality.
    /// </summary>
    [Guid("724929C2-1C45-47dd-B7C9-A09425E88098")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class SolmetorUtility
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SolmetorUtility()
        {
        }

        /// <summary>
        /// Create a <see cref="SolmetorCellLocation"/> object based on the string.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public SolmetorCellLocation SolmetorCellLocationFromString(string location)
        {
            return new SolmetorCellLocation(location);
        }

        /// <summary>
        /// Create a <see cref="SolmetorCellLocation"/> object based on row and column index.
        /// </summary>
        /// <param name="row">The row index.</param>
        /// <param name="column">The column index.</param>
        /// <returns>A <see cref="SolmetorCellLocation"/> object.</returns>
        public SolmetorCellLocation SolmetorCellLocationFromLocation(int row, int column)
        {
            return new SolmetorCellLocation(row, column);
        }

        /// <summary>
        /// Converts the given values to string format.
        /// </summary>
        /// <param name="row">The row index.</param>
        /// <param name="column">The column index.</param>
        /// <param name="absoluteRow">True if row index should be absolute.</param>
        /// <param name="absoluteColumn">True if column index should be absolute.</param>
        /// <returns>A string representation of cell location as expected by the sensor.</returns>
        public string SolmetorCellLocationToString(int row, int column, bool absoluteRow, bool absoluteColumn)
        {
            SolmetorCellLocation location = new SolmetorCellLocation(row, column);
            return location.ToString(absoluteRow, absoluteColumn);
        }

        /// <summary>
        /// Create a <see cref="SolmetorImageLocation"/> object based on row and column axis values.
        /// </summary>
        /// <param name="row">The row axis value.</param>
        /// <param name="column">The column axis value.</param>
        /// <returns>A <see cref="SolmetorImageLocation"/> object.</returns>
        public SolmetorImageLocation SolmetorImageLocationFromLocation(float row, float column)
        {
            return new SolmetorImageLocation(row, column);
        }

        /// <summary>
        /// Converts the given values to string format.
        /// </summary>
        /// <param name="row">The row axis value.</param>
        /// <param name="column">The column axis value.</param>
        /// <returns>A string representation of image location.</returns>
        public string SolmetorImageLocationToString(float row, float column)
        {
            SolmetorImageLocation location = new SolmetorImageLocation(row, column);
            return location.ToString();
        }

        /// <summary>
        /// Create a <see cref="SolmetorCellRange"/> object based on the string.
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public SolmetorCellRange SolmetorCellRangeFromString(string range)
        {
            return new SolmetorCellRange(range);
        }

        /// <summary>
        /// Create a <see cref="SolmetorCellRange"/> object based on upper-left row/column index and the row/column counts.
        /// </summary>
        /// <param name="row">The row index.</param>
        /// <param name="column">The column index.</param>
        /// <param name="rows">Total rows in specified range.</param>
        /// <param name="columns">Total columns in specified range.</param>
        /// <returns>A <see cref="SolmetorCellRange"/> object</returns>
        public SolmetorCellRange SolmetorCellRangeFromRange(int row, int column, int rows, int columns)
        {
            return new SolmetorCellRange(row, column, rows, columns);
        }

        /// <summary>
        /// Convert the given range values to a string format.
        /// </summary>
        /// <param name="row">The starting row index.</param>
        /// <param name="column">The starting column index.</param>
        /// <param name="rows">Total rows in specified range.</param>
        /// <param name="columns">Total columns in specified range.</param>
        /// <param name="absoluteRow">True if starting row index should be absolute.</param>
        /// <param name="absoluteColumn">True if starting column index should be absolute.</param>
        /// <param name="absoluteLastRow">True if ending row index should be absolute.</param>
        /// <param name="absoluteLastColumn">True if ending column index should be absolute.</param>
        /// <returns></returns>
        public string SolmetorCellRangeToString(int row, int column, int rows, int columns, bool absoluteRow, bool absoluteColumn, bool absoluteLastRow, bool absoluteLastColumn)
        {
            SolmetorCellRange range = new SolmetorCellRange(row, column, rows, columns);
            return range.ToString(absoluteRow, absoluteColumn, absoluteLastRow, absoluteLastColumn);
        }

        /// <summary>
        /// Sends an ICMP request (ping) to the host machine.
        /// </summary>
        /// <param name="hostName">Host name (e.g. 203.0.113.4) to ping.</param>
        /// <param name="timeToWait">The time to wait to for the result (in seconds).</param>
        /// <returns>True if the given host can be reached.</returns>
        public bool PingHost(string hostName, int timeToWait)
        {
            if (hostName == null)
            {
                hostName = string.Empty;
            }

            IPAddress hostAddress = SolmetorInSight.DnsResolve(hostName);

            return SolmetorPing.PingHost(hostAddress, timeToWait);
        }

        /// <summary>
        /// Notifies the sensor to bring up the spreadsheet dialog.  Use SolmetorUpdatableSpreadsheet to listen for updates.
        /// </summary>
        /// <param name="inSight">The <see cref="SolmetorInSight"/> to notify.</param>
        /// <param name="dlgLocation">The A1 style location of the spreadsheet cell to put in the top-left of the dialog.</param>
        /// <param name="dlgText">The text to put in the dialog entry box.</param>
        public void OpenDialog(SolmetorInSight inSight, string dlgLocation, string dlgText)
        {
            inSight.GetInternalIsp().SendDialogEvent(new SolmetorCellLocation(dlgLocation), 512, dlgText, 0, false);
        }

        /// <summary>
        /// Checks if a character is a valid ASCII character for a host name.
        /// </summary>
        /// <param name="s">The character to test.</param>
        /// <returns>True if c is a valid ASCII character for a host name.</returns>
        public bool IsValidHostNameChar(string s)
        {
            if (s == null)
            {
                s = string.Empty;
            }

            if (s.Length > 0)
            {
                char c = Convert.ToChar(s.Substring(0,1), System.Globalization.CultureInfo.CurrentCulture);
                return SolmetorHost.IsValidHostNameChar(c);
            }

            return false;
        }

        /// <summary>
        /// Checks if a character is a valid ASCII character for a sensor name.
        /// </summary>
        /// <param name="s">The character to test.</param>
        /// <returns>True if c is a valid ASCII character for a sensor name.</returns>
        public bool IsValidSensorNameChar(string s)
        {
            if (s == null)
            {
                s = string.Empty;
            }

            if (s.Length > 0)
            {
                char c = Convert.ToChar(s.Substring(0, 1), System.Globalization.CultureInfo.CurrentCulture);
                return SolmetorHost.IsValidSensorNameChar(c);
            }

            return false;
        }

        /// <summary>
        /// Checks if a character is a valid ASCII character for an IP address.
        /// </summary>
        /// <param name="s">The character to test.</param>
        /// <returns>True if c is a valid ASCII character for an IP address.</returns>
        public bool IsValidIPAddressChar(string s)
        {
            if (s == null)
            {
                s = string.Empty;
            }

            if (s.Length > 0)
            {
                char c = Convert.ToChar(s.Substring(0, 1), System.Globalization.CultureInfo.CurrentCulture);
                return SolmetorHost.IsValidIPAddressChar(c);
            }

            return false;
        }

        /// <summary>
        /// Checks if the string is a valid host name.
        /// </summary>
        /// <param name="s">Host name to test.</param>
        /// <param name="allowZeroLength">True if zero-length strings are considered valid.</param>
        /// <returns>True if s is a valid host name.</returns>
        public bool IsValidHostName(string s, bool allowZeroLength)
        {
            return SolmetorHost.IsValidHostName(s, allowZeroLength);
        }

        /// <summary>
        /// Checks if the string is a valid sensor name.
        /// </summary>
        /// <param name="s">Sensor name to test.</param>
        /// <param name="allowZeroLength">True if zero-length strings are considered valid.</param>
        /// <returns>True if s is a valid sensor name.</returns>
        public bool IsValidSensorName(string s, bool allowZeroLength)
        {
            return SolmetorHost.IsValidSensorName(s, allowZeroLength);
        }

        /// <summary>
        /// Checks if the string is a valid IP address.
        /// </summary>
        /// <param name="address">IP address to test.</param>
        /// <returns>True if address is a valid host IP address.</returns>
        public bool IsValidHostIPAddress(string address)
        {
            return SolmetorHost.IsValidHostIPAddress(address);
        }

        /// <summary>
        /// Checks if the string is a valid IP subnet mask.
        /// </summary>
        /// <param name="address">IP address to test.</param>
        /// <returns>True if address is a valid IP subnet mask.</returns>
        public bool IsValidSubnetIPAddress(string address)
        {
            return SolmetorHost.IsValidSubnetIPAddress(address);
        }

        /// <summary>
        /// Checks if a character is a valid ASCII character for the sensor user name or password.
        /// </summary>
        /// <param name="s">The character to test.</param>
        /// <returns>True if c is a valid ASCII character for the sensor user name or password.</returns>
        public bool IsValidUserNameOrPasswordChar(string s)
        {
            if (s == null)
            {
                s = string.Empty;
            }

            if (s.Length > 0)
            {
                char c = Convert.ToChar(s.Substring(0, 1), System.Globalization.CultureInfo.CurrentCulture);
                return SolmetorUser.IsValidUserNameOrPasswordChar(c);
            }

            return false;
        }

        /// <summary>
        /// Checks if the string is a valid user name.
        /// </summary>
        /// <param name="s">User name to test.</param>
        /// <returns>True if s is a valid user name.</returns>
        public bool IsValidUserName(string s)
        {
            return SolmetorUser.IsValidUserName(s);
        }

        /// <summary>
        /// Checks if the string is a valid password.
        /// </summary>
        /// <param name="s">Password to test.</param>
        /// <returns>True if s is a valid password.</returns>
        public bool IsValidPassword(string s)
        {
            return SolmetorUser.IsValidPassword(s);
        }

        /// <summary>
        /// Checks if setting signal type is supported on the given type of discrete input.
        /// </summary>
        /// <param name="type">The type of discrete input</param>
        /// <returns>True if setting signal type is supported on the given type of discrete input.</returns>
        public bool SolmetorDiscreteInputLineSupportsSignalSetting(SolmetorInputType type)
        {
            return SolmetorDiscreteInputLine.SupportsSignalSetting(type);
        }

        /// <summary>
        /// Checks if setting pusle length is supported on the given type of discrete output.
        /// </summary>
        /// <param name="type">The type of discrete output</param>
        /// <returns>True if setting pulse length is supported on the given type of discrete output.</returns>
        public bool SolmetorDiscreteOutputLineSupportsPulseLengthSetting(SolmetorOutputType type)
        {
            return SolmetorDiscreteOutputLine.SupportsPulseLengthSetting(type);
        }

        /// <summary>
        /// Checks if setting strobe trigger option is supported on the given type of discrete output.
        /// </summary>
        /// <param name="type">The type of discrete output</param>
        /// <returns>True if setting strobe trigger option is supported on the given type of discrete output.</returns>
        public bool SolmetorDiscreteOutputLineSupportsStrobeTriggerSelection(SolmetorOutputType type)
        {
            return SolmetorDiscreteOutputLine.SupportsStrobeTriggerSelection(type);
        }

        /// <summary>
        /// Checks if setting pulse and acqisition delay option is supported on the given type of discrete output.
        /// </summary>
        /// <param name="type">The type of discrete output</param>
        /// <returns>True if setting pulse and acqisition delay option is supported on the given type of discrete output.</returns>
        public bool SolmetorDiscreteOutputLineSupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
        {
            return SolmetorDiscreteOutputLine.SupportsPulseAndAcquisitionDelay(type);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object. </param>
        /// <returns>True if the specified Object is equal to the current Object; otherwise, false.</returns>
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. Suitable for use in hashing algorithms and
        /// data structures like a hash table. 
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current Object.
        /// </summary>
        /// <returns>A string that represents the current Object.</returns>
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public override string ToString()
        {
            return base.ToString();
        }
    }
}
