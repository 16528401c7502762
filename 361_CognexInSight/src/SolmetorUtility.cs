/*
 * A COM application object, hidden from editor browsing, whose instance methods wrap constructors
 * and static helpers of other types so script and COM callers can reach them. Callers can convert
 * text or numbers into cell and image locations and ranges and back, ping a host, and send a
 * dialog event through a SolmetorInSight instance. They can also check host, sensor, user and
 * address text, and ask which settings a discrete I/O line type supports. The class keeps no
 * state: each method builds its own objects or forwards its arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.InSight
{
	[GuidAttribute("724929C2-1C45-47dd-B7C9-A09425E88098")]
	[Cognex.InSight.Internal.ComTypeFlagsAttribute(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FAPPOBJECT)] // TypeFlag definition added to interop DLL
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] // hide this object from the Visual Basic Intellisense
	public sealed class SolmetorUtility
	{
		public SolmetorUtility()
		{
		}

		public SolmetorCellLocation SolmetorCellLocationFromString(string location)
		{
			// Parsing, including any handling of malformed text, is left to the
			// SolmetorCellLocation constructor.
			return new SolmetorCellLocation(location);
		}

		public SolmetorCellLocation SolmetorCellLocationFromLocation(int row, int column)
		{
			return new SolmetorCellLocation(row, column);
		}

		public string SolmetorCellLocationToString(int row, int column, bool absoluteRow, bool absoluteColumn)
		{
			// A temporary location is built only so it can be formatted with the requested
			// absolute flags.
			SolmetorCellLocation location = new SolmetorCellLocation(row, column);
			return location.ToString(absoluteRow, absoluteColumn);
		}

		public SolmetorImageLocation SolmetorImageLocationFromLocation(float row, float column)
		{
			// Image locations take fractional row and column values.
			return new SolmetorImageLocation(row, column);
		}

		public string SolmetorImageLocationToString(float row, float column)
		{
			// Image locations are formatted by their default ToString, with no absolute flags.
			SolmetorImageLocation location = new SolmetorImageLocation(row, column);
			return location.ToString();
		}

		/// <summary>
		/// The body is empty, so a call does nothing, and the Obsolete attribute makes the compiler
		/// warn callers.
		/// </summary>
		[Obsolete]
		public void SolmetorInSightSoftwareDevelopmentKitInitialize()
		{
		}

		public SolmetorCellRange SolmetorCellRangeFromString(string range)
		{
			return new SolmetorCellRange(range);
		}

		public SolmetorCellRange SolmetorCellRangeFromRange(int row, int column, int rows, int columns)
		{
			// The arguments pass to the constructor unchanged and in the same order.
			return new SolmetorCellRange(row, column, rows, columns);
		}

		public string SolmetorCellRangeToString(int row, int column, int rows, int columns, bool absoluteRow, bool absoluteColumn, bool absoluteLastRow, bool absoluteLastColumn)
		{
			SolmetorCellRange range = new SolmetorCellRange(row, column, rows, columns);
			// The flag order here is row, column, last row, last column.
			return range.ToString(absoluteRow, absoluteColumn, absoluteLastRow, absoluteLastColumn);
		}

		public bool PingHost(string hostName, int timeToWait)
		{
			if (hostName == null)
			{
				// Null becomes an empty string before DNS resolution. The resolved address then
				// goes straight to the ping, with timeToWait unchanged.
				hostName = string.Empty;
			}
			System.Net.IPAddress ipaddress = SolmetorInSight.DnsResolve(hostName);
			return SolmetorPing.PingHost(ipaddress, timeToWait);
		}

		public void OpenDialog(SolmetorInSight inSight, string dlgLocation, string dlgText)
		{
			// inSight must not be null. dlgLocation is parsed as a cell address, and 512, 0 and
			// false are the same on every call.
			inSight.GetInternalIsp().SendDialogEvent(new SolmetorCellLocation(dlgLocation), 512, dlgText, 0, false);
		}

		public bool IsValidHostNameChar(string s)
		{
			if (s == null)
			{
				s = string.Empty;
			}
			if (s.Length > 0)
			{
				// Only the first character is tested, so "a!" is judged by 'a'. Null or empty
				// input returns false without calling the validator.
				char c = Convert.ToChar(s.Substring(0, 1), CultureInfo.CurrentCulture);
				return SolmetorHost.IsValidHostNameChar(c);
			}
			return false;
		}

		public bool IsValidSensorNameChar(string s)
		{
			if (s == null)
			{
				s = string.Empty;
			}
			if (s.Length > 0)
			{
				char c = Convert.ToChar(s.Substring(0, 1), CultureInfo.CurrentCulture);
				// Same first-character rule, using the sensor-name validator.
				return SolmetorHost.IsValidSensorNameChar(c);
			}
			return false;
		}

		public bool IsValidIPAddressChar(string s)
		{
			if (s == null)
			{
				s = string.Empty;
			}
			if (s.Length > 0)
			{
				char c = Convert.ToChar(s.Substring(0, 1), CultureInfo.CurrentCulture);
				// Same first-character rule, for a single IP-address character.
				return SolmetorHost.IsValidIPAddressChar(c);
			}
			return false;
		}

		public bool IsValidHostName(string s, bool allowZeroLength)
		{
			// Whole-string checks forward the string, including a null one, and allowZeroLength
			// straight to SolmetorHost.
			return SolmetorHost.IsValidHostName(s, allowZeroLength);
		}

		public bool IsValidSensorName(string s, bool allowZeroLength)
		{
			return SolmetorHost.IsValidSensorName(s, allowZeroLength);
		}

		public bool IsValidHostIPAddress(string address)
		{
			return SolmetorHost.IsValidHostIPAddress(address);
		}

		public bool IsValidSubnetIPAddress(string address)
		{
			return SolmetorHost.IsValidSubnetIPAddress(address);
		}

		public bool IsValidUserNameOrPasswordChar(string s)
		{
			if (s == null)
			{
				s = string.Empty;
			}
			if (s.Length > 0)
			{
				char c = Convert.ToChar(s.Substring(0, 1), CultureInfo.CurrentCulture);
				// Same first-character rule, using the user-name and password validator.
				return SolmetorUser.IsValidUserNameOrPasswordChar(c);
			}
			return false;
		}

		public bool IsValidUserName(string s)
		{
			return SolmetorUser.IsValidUserName(s);
		}

		public bool IsValidPassword(string s)
		{
			return SolmetorUser.IsValidPassword(s);
		}

		public bool SolmetorDiscreteInputLineSupportsSignalSetting(SolmetorInputType type)
		{
			// Capability queries forward the line type directly to the discrete line helpers, and
			// nothing is cached.
			return SolmetorDiscreteInputLineHelper.SupportsSignalSetting(type);
		}

		public bool SolmetorDiscreteOutputLineSupportsPulseLengthSetting(SolmetorOutputType type)
		{
			return SolmetorDiscreteOutputLineHelper.SupportsPulseLengthSetting(type);
		}

		public bool SolmetorDiscreteOutputLineSupportsStrobeTriggerSelection(SolmetorOutputType type)
		{
			return SolmetorDiscreteOutputLineHelper.SupportsStrobeTriggerSelection(type);
		}

		public bool SolmetorDiscreteOutputLineSupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
		{
			return SolmetorDiscreteOutputLineHelper.SupportsPulseAndAcquisitionDelay(type);
		}

		#region Object overrides
		// Hide object methods in Visual Basic scripting environment
		[ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// The class derives directly from object, so equality is reference identity.
			return base.Equals(obj);
		}

		[ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override int GetHashCode()
		{
			// This is object's default hash code, consistent with reference equality.
			return base.GetHashCode();
		}

		[ComVisible(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override string ToString()
		{
			// Returns the type's full name, Cognex.InSight.SolmetorUtility.
			return base.ToString();
		}
		#endregion
	}
}
