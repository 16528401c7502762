/*
 * Builds a fixed, case-insensitive table of predefined tag configurations once, in the static
 * constructor, and answers lookups against it. Keys are tag names lowercased with the invariant
 * culture, and each value is an OpcTagConfig made by CreateTag with a data type, access rights and
 * an initial value string. The lookup methods lowercase the incoming name the same way, so
 * "JobName", "JOBNAME" and "jobname" all find one entry. The data type helpers turn type names
 * into DataType and decide whether two types are compatible. OnlineStates gives bit flags for the
 * online state.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace Cognex.InSight.Opc.Server
{
	/// <summary>
	/// OpcTag abstraction.
	/// </summary>
	public class OpcTag
	{
		/// <summary>
		/// All pre-defined tags get a separate flow control so they
		/// are easier to differentiate.
		/// </summary>
		public enum Type
		{
			Cell,
			LiveMode,
			JobName,
			Trigger,
			Online
		};

		/// <summary>
		/// Supported OPC data types. These are used in conjunction
		/// with WinTech.CreateTag and WintTech.UpdateTag.
		/// </summary>
		/// <seealso cref="WinTech.UpdateTag(int,object,OpcQuality)"/>
		/// <seealso cref="WinTech.CreateTag"/>
		public enum DataType
		{
			Invalid = -1,
			String = 18,
			Integer = 9,
			Float = 13,
			Boolean = 3
		}

		#region Constructor, Finalizer

		/// <summary>
		/// Keyed by the lowercased tag name. ListDictionary keeps insertion order, so
		/// PredefinedTags lists tags in the order the static constructor adds them.
		/// </summary>
		private static readonly ListDictionary _PredefinedTags;

		public const string GuiOnlineTag = "GuiOnline";
		public const string NativeOnlineTag = "NativeOnline";
		public const string DiscreteOnlineTag = "DiscreteOnline";
		public const string JobNameTag = "JobName";
		public const string LiveModeTag = "LiveMode";
		public const string OnlineTag = "Online";
		public const string NewJobTag = "SaveJobAs";
		public const string TriggerEventTag = "TriggerEvent";
		public const string AcquisitionCountTag = "AcquisitionCount";
		/// <summary>
		/// Delimiter used to separate channel, device, and tag names in an
		/// OPC item path (e.g., "Server1.Device1.Device.Tag1")
		/// </summary>
		public static String TagDelimiter = ".";

        /// <summary>
		/// Quality constants, C.F. OpcQuality
        /// </summary>
        public const OpcQuality OpcDefaultQuality = OpcQuality.BadOutOfService;

        static OpcTag()
		{
			// Each key must be distinct, because ListDictionary.Add throws on a duplicate key.
			// That would fail the type initializer and make OpcTag unusable.
			_PredefinedTags = new ListDictionary();
			_PredefinedTags.Add( AcquisitionCountTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( AcquisitionCountTag, DataType.Integer, OpcAccessRights.Read, "0" ) );
			_PredefinedTags.Add( TriggerEventTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( TriggerEventTag, DataType.Integer, OpcAccessRights.ReadWrite, "0" ) );
			_PredefinedTags.Add( JobNameTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( JobNameTag, DataType.String, OpcAccessRights.ReadWrite, String.Empty ) );
			_PredefinedTags.Add( NewJobTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( NewJobTag, DataType.String, OpcAccessRights.ReadWrite, String.Empty ) );
			_PredefinedTags.Add( OnlineTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( OnlineTag, DataType.Boolean, OpcAccessRights.Read, "false" ) );
			_PredefinedTags.Add( GuiOnlineTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( GuiOnlineTag, DataType.Boolean, OpcAccessRights.Read, "false" ) );
			_PredefinedTags.Add( NativeOnlineTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( NativeOnlineTag, DataType.Boolean, OpcAccessRights.ReadWrite, "false" ) );
			_PredefinedTags.Add( DiscreteOnlineTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( DiscreteOnlineTag, DataType.Boolean, OpcAccessRights.Read, "false" ) );
			_PredefinedTags.Add( LiveModeTag.ToLower( CultureInfo.InvariantCulture ),
				CreateTag( LiveModeTag, DataType.Boolean, OpcAccessRights.ReadWrite, "false" ) );
		}

		#endregion

		#region Public Interface

		public static ICollection PredefinedTags
		{
			get
			{
				return _PredefinedTags.Values;
			}
		}

		public static bool IsPredefinedTag( string name )
		{
			// A null name throws at ToLower rather than returning false.
			return _PredefinedTags.Contains( name.ToLower( CultureInfo.InvariantCulture ) );
		}

		public static OpcTagConfig GetPredefinedTag( string name )
		{
			// Returns null for an unknown name, because the indexer gives null for a missing key.
			// Otherwise it returns the stored instance itself, which every caller shares.
			return _PredefinedTags[name.ToLower( CultureInfo.InvariantCulture )] as OpcTagConfig;
		}

		internal static DataType DataTypeFromString( string type )
		{
			// The match is exact and case-sensitive against the enum names, so "float" or " Float"
			// falls through to Invalid.
			if( type == DataType.Float.ToString() )
				return DataType.Float;
			else if( type == DataType.String.ToString() )
				return DataType.String;
			else if( type == DataType.Integer.ToString() )
				return DataType.Integer;
			else if( type == DataType.Boolean.ToString() )
				return DataType.Boolean;

			return DataType.Invalid;
		}

		/// <summary>
		/// Un-couples clients from knowing OPC type system
		/// </summary>
		public static bool AreCompatibleDataTypes( DataType dataType, String dataTypeAsString )
		{
			// Any two non-string types count as compatible. For example, (Integer, "Float") is
			// true and (String, "Integer") is false. An unrecognised string maps to Invalid, so
			// (Boolean, "xyz") is true but (String, "xyz") is false.
			DataType publicDataType = DataTypeFromString( dataTypeAsString );
			if( dataType == publicDataType )
				return true;
			else if( dataType != DataType.String && publicDataType != DataType.String )
				return true;
			else
				return false;
		}

		#endregion

		#region Implementation

		private static OpcTagConfig CreateTag( /* new tag name*/ String name,
											  /* datatype*/ DataType dataType,
											  /* access settings*/ OpcAccessRights access,
											  /* value as string*/ String valueAsString
		)
		{
			OpcTagConfig tag = new OpcTagConfig();
			tag.Name = name;
			tag.DataType = dataType;
			tag.Access = access;
			tag.ValueAsString = valueAsString;
			return tag;
		}

		#endregion

	}

	/// <summary>
	/// OnlineStates treats each source as one bit: Gui 0x01, Native 0x02, Discrete 0x04, and all
	/// three together give Online 0x07.
	/// </summary>
	public class OpcInSight
	{
		[Flags]
		public enum OnlineStates
		{
			GuiOnline = 0x01,

			NativeOnline = 0x02,

			DiscreteOnline = 0x04,

			/// <summary>
			/// Each Offline value is Online with that source's bit cleared. For example,
			/// DiscreteOffline is 0x07 without 0x04, which is 0x03, the same as GuiOnline |
			/// NativeOnline.
			/// </summary>
			DiscreteOffline = 0x03,

			NativeOffline = 0x05,

			GuiOffline = 0x06,

			Online = 0x7,

			/// <summary>
			/// Uses its own bit, 0x08, outside the three source bits, so it never equals any mix of
			/// them.
			/// </summary>
			Uninitialized = 0x0008,
		};
	}

}
