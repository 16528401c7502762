/*
 * Base for decoded device attributes, storing the attribute type and the raw payload bytes. The
 * static FromRecord picks a subclass by record type, and that subclass parses the bytes into typed
 * values and a display string. ToRecord turns an attribute back into a record from the same type
 * and bytes. Equality and hashing use the type plus StringValue, so two attributes decoded from
 * different bytes that show the same text count as equal; the attribute dictionary's Merge relies
 * on this to detect changes.
 */
using System;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// Base class for all attributes of a Cognex Network Device.
    /// Provides a default implementation for any unaccounted for
    /// attribute types.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public abstract class TelvarenNetworkDeviceAttribute
    {
        /// <summary>
        /// Marked non-serialized, so an instance restored by the runtime serializer holds the
        /// enum's default value here rather than its original type.
        /// </summary>
        [NonSerialized]
        private readonly TelvarenCogNamerAttributeType _browseName;
        /// <summary>
        /// Raw payload, shared with the record it came from; constructors that take typed values
        /// pass null to the base and then assign this themselves.
        /// </summary>
        protected byte[] _data;

        /// <summary>
        /// Gets the string representation of the attribute's value.
        /// </summary>
        public abstract string StringValue
        {
            get;
        }

        protected TelvarenNetworkDeviceAttribute( TelvarenCogNamerAttributeType type, byte[] data )
        {
            _browseName = type;
            _data = data;
        }

        /// <summary>
        /// Maps known types to UI labels; an unlisted type is traced as an error and returns an
        /// empty string, which DisplayName replaces with BrowseName.
        /// </summary>
        private static string GetDisplayName( TelvarenCogNamerAttributeType attributeName )
        {
            switch ( attributeName )
            {
            case TelvarenCogNamerAttributeType.Comments      :  return "Comments";
            case TelvarenCogNamerAttributeType.Description   :  return "Description";
            case TelvarenCogNamerAttributeType.DeviceType    :  return "Device Type";
            case TelvarenCogNamerAttributeType.GroupName     :  return "Group Name";
            case TelvarenCogNamerAttributeType.IpAddress     :  return "IP Address";
            case TelvarenCogNamerAttributeType.LanguageId    :  return "Language ID";
            case TelvarenCogNamerAttributeType.MacAddress    :  return "MAC Address";
            case TelvarenCogNamerAttributeType.ModelNumber   :  return "Model Number";
            case TelvarenCogNamerAttributeType.NetworkSettings: return "Network Settings";
            case TelvarenCogNamerAttributeType.OrderingNumber:  return "Ordering Number";
            case TelvarenCogNamerAttributeType.SerialNumber  :  return "Serial Number";
            case TelvarenCogNamerAttributeType.Services      :  return "Services";
            case TelvarenCogNamerAttributeType.SoftwareVersion: return "Software Version";
            case TelvarenCogNamerAttributeType.HostName      :  return "Name";
            default:
                TelvarenTrace.TraceError( String.Format("TelvarenNetworkDeviceAttribute.GetDisplayName : Unrecognized TelvarenCogNamerAttributeType '{0}' ", (int)attributeName) );
                return String.Empty;
            }
        }

        public TelvarenCogNamerAttributeType AttributeType
        {
            get { return _browseName; }
        }

        /// <summary>
        /// Name to display in the UI
        /// </summary>
        public virtual string DisplayName
        {
            get 
            { 
                string s = GetDisplayName( _browseName );
                return String.IsNullOrEmpty( s ) ? BrowseName : s; 
            }
        }

        /// <summary>
        /// Programmatic name used to query device for attributes
        /// </summary>
        public virtual string BrowseName
        {
            // Uses Enum.ToString, so a value with no named member comes out as its number in text.
            get { return _browseName.ToString(); }
        }

        /// <summary>
        /// Alternate description
        /// </summary>
        public virtual string Description
        {
            // Returns null here; none of the shown subclasses override it.
            get { return null;  }
        }

        public override string ToString()
        {
            return StringValue;
        }

        public override bool Equals( object obj )
        {
            if ( obj is TelvarenNetworkDeviceAttribute )
            {
                TelvarenNetworkDeviceAttribute y = (TelvarenNetworkDeviceAttribute) obj;
                // Compares the type and then the display strings with ordinal equality; any object
                // that is not an attribute falls back to reference equality.
                return AttributeType == y.AttributeType && StringValue.Equals( ((TelvarenNetworkDeviceAttribute)obj).StringValue );
            }
            return base.Equals( obj );
        }

        public override int GetHashCode()
        {
            // Combines the same two values that Equals compares so equal attributes hash alike; a
            // subclass that loosens Equals has to override this as well.
            return StringValue.GetHashCode() ^ AttributeType.GetHashCode();
        }

        /// <summary>
        /// Creates the attribute for a record which is sent back within a query
        /// for device discovery.
        /// </summary>
        public static TelvarenNetworkDeviceAttribute FromRecord( TelvarenCogNamerRecord record )
        {
            // Records with a type number below 32 are not attributes and are rejected here.
            if ( !record.IsAttributeRecord )
                throw new ArgumentOutOfRangeException();

            // Each constructor parses the bytes immediately, so malformed data throws here. Types
            // not listed keep their raw bytes as TelvarenUnknownAttribute.
            switch ( record.RecordType )
            {
            case TelvarenCogNamerAttributeType.HostName:
            case TelvarenCogNamerAttributeType.ModelNumber:
            case TelvarenCogNamerAttributeType.SerialNumber:
            case TelvarenCogNamerAttributeType.SoftwareVersion:
            case TelvarenCogNamerAttributeType.Description:
            case TelvarenCogNamerAttributeType.GroupName:
            case TelvarenCogNamerAttributeType.OrderingNumber:
            case TelvarenCogNamerAttributeType.LanguageId:
            case TelvarenCogNamerAttributeType.Comments:
                // All of these types decode as plain UTF-8 text spanning the whole payload.
                return new TelvarenStringAttribute( record.RecordType, record.Data );
            case TelvarenCogNamerAttributeType.DeviceType:
                return new TelvarenDeviceTypeAttribute( record.Data );
            case TelvarenCogNamerAttributeType.IpAddress:
                return new TelvarenIPAddressAttribute( record.Data );
            case TelvarenCogNamerAttributeType.MacAddress:
                return new TelvarenMacAddressAttribute( record.Data );
            case TelvarenCogNamerAttributeType.NetworkSettings:
                return new TelvarenNetworkSettingsAttribute( record.Data );
            case TelvarenCogNamerAttributeType.Services:
                return new TelvarenServicesAttribute( record.Data );
            default:
                return new TelvarenUnknownAttribute( record.RecordType, record.Data );
            }
        }

        public TelvarenCogNamerRecord ToRecord()
        {
            // The record receives this attribute's own byte array, not a copy, so a change to one
            // shows in the other.
            return new TelvarenCogNamerRecord( _browseName, _data );
        }
    }
}
