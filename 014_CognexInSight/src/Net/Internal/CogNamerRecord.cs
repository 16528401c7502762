using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using Cognex.InSight.Net.Attributes;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.InSight.Net.Internal
{
  /// <summary>
  /// Represents a single record in a Network Discovery transmission.
  /// </summary>
  internal class CogNamerRecord
  {
    private CogNamerRecordType mType;
    private byte[] mData;

    private static readonly Dictionary<SolmetorNetworkDeviceAttributeType, CogNamerRecordType> mRecordTypeMap;
    private static readonly Dictionary<CogNamerRecordType, SolmetorNetworkDeviceAttributeType> mAttributeNameMap;

    #region Reflection work-around
    // These enumeration methods are roughly equivalent to those in the Enum class, but we can't
    // actually use use those because CeNetCF only supports a kind of generic programming by reflection.
    // In particular, if the type we're actually using is an enumeration, it will expose each specific
    // enumeration member as a static field with a unique value and a unique field name.

    /// <summary>
    /// Implements the string version of the Enum.GetName method using reflection for CF.
    /// </summary>
    /// <param name="enumerationType">The enumeration type to search.</param>
    /// <param name="value">The value to find the name of.</param>
    /// <returns>The name of the enumeration member whose value matches the supplied value.</returns>
    /// <remarks>
    /// Unlike other CF reflection methods this requires that the fields in the enumeration type
    /// be public, except that the special XxxValues field may be private.  This limitation is
    /// tolerable because we only intend to use this method in statically initialized code,
    /// and we only use it in libraries that we control to ensure that they adhere to this
    /// convention.
    /// </remarks>
    private static string EnumGetName( Type enumerationType, object value )
    {
      // An instance is created only so GetValue has a target; static fields ignore it.
      object resolver = Activator.CreateInstance(enumerationType);
      // Only public static fields are seen, so the enum members must be public to be mapped.
      FieldInfo[] publicFields = enumerationType.GetFields( BindingFlags.Static | BindingFlags.Public );
      for( int i=0; i<publicFields.Length; i++ ) {
        if( value.Equals( publicFields[i].GetValue( resolver ) ) ) {
          return publicFields[i].Name;
        }
      }
      return null;
    }

    /// <summary>
    /// Implements the string version of the Enum.GetNames method using reflection for CF.
    /// </summary>
    /// <param name="enumerationType">The enumeration type to search.</param>
    /// <returns>An array of names of all of the members defined for the given enumeration.</returns>
    /// <remarks>
    /// Unlike other CF reflection methods this requires that the fields in the enumeration type
    /// be public, except that the special XxxValues field may be private.  This limitation is
    /// tolerable because we only intend to use this method in statically initialized code,
    /// and we only use it in libraries that we control to ensure that they adhere to this
    /// convention.
    /// </remarks>
    private static string[] EnumGetNames( Type enumerationType )
    {
      FieldInfo[] publicFields = enumerationType.GetFields( BindingFlags.Static | BindingFlags.Public );
      string[] results = new string[publicFields.Length];
      for( int i=0; i<publicFields.Length; i++ ) {
        results[i] = publicFields[i].Name;
      }
      return results;
    }

    /// <summary>
    /// Implements the generic version of the Enum.GetValues method using reflection for CF.
    /// </summary>
    /// <param name="enumerationType">The enumeration type to search.</param>
    /// <returns>An array of all of the enumeration members' values defined for the given enumeration.</returns>
    /// <remarks>
    /// Unlike other CF reflection methods this requires that the fields in the enumeration type
    /// be public, except that the special XxxValues field may be private.  This limitation is
    /// tolerable because we only intend to use this method in statically initialized code,
    /// and we only use it in libraries that we control to ensure that they adhere to this
    /// convention.
    /// </remarks>
    private static IEnumerable<object> EnumGetValues( Type enumerationType )
    {
      object resolver = Activator.CreateInstance(enumerationType);
      FieldInfo[] publicFields = enumerationType.GetFields( BindingFlags.Static | BindingFlags.Public );
      // Each boxed value is cast to Enum, so this only works for enumeration types.
      Enum[] results = new Enum[publicFields.Length];
      for( int i=0; i<publicFields.Length; i++ ) {
        results[i] = (Enum)publicFields[i].GetValue( resolver );
      }
      return results;
    }

    private static object EnumParse( Type enumType, string value )
    {
      // Case-sensitive parse; the name is already known to exist in the record enum, so it should
      // not throw here.
      return Enum.Parse( enumType, value, false );
    }
    #endregion

    /// <summary>
    /// Pairs each attribute type with the record type of the same member name; names in only one
    /// enum get no entry.
    /// </summary>
    static CogNamerRecord()
    {
      // automagically populate the mapping between record types and resolver attribute types
      // when there's a name match between the record type enumeration entry and the resolver
      // attribute enumeration entry.
      mRecordTypeMap = new Dictionary<SolmetorNetworkDeviceAttributeType, CogNamerRecordType>();
      mAttributeNameMap = new Dictionary<CogNamerRecordType, SolmetorNetworkDeviceAttributeType>();
      string[] recNames = EnumGetNames( typeof(CogNamerRecordType) );
   
      foreach( object value in EnumGetValues( typeof(SolmetorNetworkDeviceAttributeType) ) ) 
      {      
        string name = EnumGetName( typeof(SolmetorNetworkDeviceAttributeType), value );
        if( Array.IndexOf<string>( recNames, name ) >= 0 ) 
        {
          object recordType = EnumParse( typeof(CogNamerRecordType), name );
          if( recordType!=null ) 
          {
            // Dictionary.Add throws on a duplicate key, so each name must map one-to-one.
            mRecordTypeMap.Add( (SolmetorNetworkDeviceAttributeType)value, (CogNamerRecordType)recordType );
            mAttributeNameMap.Add( (CogNamerRecordType)recordType, (SolmetorNetworkDeviceAttributeType)value );
          }
        }
      }      
    }
    
    // unspecified record
    public CogNamerRecord()
    {
      mType = CogNamerRecordType.None;
    }

    public CogNamerRecord( CogNamerRecordType type, byte[] data )
    {
      mType = type;
      mData = data;
    }

    public CogNamerRecord( CogNamerRecordType type, string data )
    {
      mType = type;
      mData = Encoding.UTF8.GetBytes( data );
    }

    public CogNamerRecordType RecordType
    {
      get { return mType; }
    }
    
    public byte[] Data()
    {
      return mData;
    }

    public int Length
    {
      // Throws if the record was made with the parameterless constructor, since mData stays null.
      get { return mData.Length; }
    }

    public string GetString()
    {
      return Encoding.UTF8.GetString( mData, 0, mData.Length ); 
    }

    public void Write( BinaryWriter bw )
    {
      // Type is written as a varint but read back as a single byte, so types above 127 don't
      // round-trip.
      CogNamerPacket.WriteVarInt( bw, (int)mType );
      CogNamerPacket.WriteVarInt( bw, mData.Length );
      bw.Write( mData );
    }

    public SolmetorNetworkDeviceAttribute GetAttribute()
    {
      using( MemoryStream ms = new MemoryStream(mData) ) 
      {
				using( BinaryReader br = new BinaryReader(ms) ) 
        {
          switch( mType )
          {
            case CogNamerRecordType.HostName:
            case CogNamerRecordType.ModelNumber:
            case CogNamerRecordType.SerialNumber:
            case CogNamerRecordType.SoftwareVersion:
            case CogNamerRecordType.Description:
            case CogNamerRecordType.GroupName:
            case CogNamerRecordType.OrderingNumber:
            case CogNamerRecordType.LanguageId:
            case CogNamerRecordType.Comments:
            case CogNamerRecordType.DefaultHostName:
            case CogNamerRecordType.InSightFupVersion:
            case CogNamerRecordType.InSightHardwarePartNumber:
            {
              // String records take the whole payload with no length prefix, unlike
              // NetworkSettings and Services.
              return new SolmetorStringAttribute( GetAttributeName(mType), CogNamerPacket.ReadString(br,mData.Length) );
            }

            case CogNamerRecordType.DeviceType:
            {              
              // Payload is two varints; the subtype keeps only its low byte, so type 3 with
              // subtype 5 gives 0x305.
              int deviceType = CogNamerPacket.ReadVarInt(br);
              int deviceSubType = CogNamerPacket.ReadVarInt(br);
              return new SolmetorDeviceTypeAttribute( (SolmetorNetworkDeviceType)deviceType, 
                (TelvarenNetworkDeviceType)((deviceType<<8)+(deviceSubType&0xff)) );
            }

            case CogNamerRecordType.InSightHardwareType:
            {
              int hardwareType = CogNamerPacket.ReadVarInt(br);
              return new SolmetorHardwareTypeAttribute( hardwareType );
            }

            case CogNamerRecordType.IpAddress:
            {              
              return new SolmetorIPAddressAttribute( CogNamerPacket.ReadIP(br) );
            }

            case CogNamerRecordType.MacAddress:
            {
              // A MAC needs six bytes; shorter data gives an unknown attribute rather than an
              // exception.
              if( mData.Length < 6 )
              {
                return new SolmetorUnknownNetworkDeviceAttribute( mType );
              }
              long macAddr=0;
              // Bytes are packed most significant first into the low 48 bits.
              for( int i=0;i<6;i++ ) macAddr = (macAddr<<8) | mData[i];
              return new SolmetorMacAddressAttribute( macAddr );
            }

            case CogNamerRecordType.NetworkSettings:
            {              
              byte flags = br.ReadByte();
              // Bit 0 and bit 1 of flags become the two booleans; the three addresses and string
              // follow in that order.
              return new SolmetorNetworkSettingsAttribute( (flags&0x01)!=0, (flags&0x02)!=0, 
                CogNamerPacket.ReadIP(br), CogNamerPacket.ReadIP(br), CogNamerPacket.ReadIP(br), CogNamerPacket.ReadString(br) );
            }

            case CogNamerRecordType.InSightSecurityBits:
            {
              // ReadBytes returns fewer than 16 bytes if the record is shorter.
              return new SolmetorInSightSecurityBitsAttribute( br.ReadBytes(16) );
            }

            case CogNamerRecordType.Services:
            {  
              List<SolmetorServicesAttribute.Service> svcs = new List<SolmetorServicesAttribute.Service>();
              // Entries repeat to the end of the payload: a varint-prefixed name then a
              // little-endian 16-bit port.
              while( br.BaseStream.Position < mData.Length ) 
              {
                svcs.Add( new SolmetorServicesAttribute.Service( CogNamerPacket.ReadString( br ), br.ReadUInt16() ) );
              }
              return new SolmetorServicesAttribute( svcs.ToArray() );
            }

            case CogNamerRecordType.InSightSupportedFeatures:
            {              
              int supportedFeatures = CogNamerPacket.ReadVarInt(br);
              return new SolmetorSupportedFeaturesAttribute( (SolmetorSupportedFeatures)supportedFeatures );
            } 

            case CogNamerRecordType.FenvavelSettings:
            {              
              return new SolmetorFenvavelSettingsAttribute( CogNamerPacket.ReadVarInt(br) );
            }

            case CogNamerRecordType.FenvavelAddress:
            {
              return new SolmetorFenvavelAddressAttribute( CogNamerPacket.ReadString(br,mData.Length) );
            }

            case CogNamerRecordType.FenvavelAddressSecondary:
            {
              return new SolmetorFenvavelAddressAttribute( CogNamerPacket.ReadString(br,mData.Length), true );
            }

            default:
              return new SolmetorUnknownNetworkDeviceAttribute( mType );
          }
        }
      }
    }
    
    // Get the attribute name matching a given record type.
    internal static SolmetorNetworkDeviceAttributeType GetAttributeName( CogNamerRecordType rec )
    {
      // Throws KeyNotFoundException for a record type with no same-named attribute type.
      return mAttributeNameMap[rec];
    }

    // Get the record type matching a given attribute name.
    internal static CogNamerRecordType GetRecordType( SolmetorNetworkDeviceAttributeType attr )
    {
      // Throws KeyNotFoundException for an attribute type with no same-named record type.
      return mRecordTypeMap[attr];
    }
  }
}
