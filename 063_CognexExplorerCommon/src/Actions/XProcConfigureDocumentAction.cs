/*
 * Holds the settings of a target action: descriptive properties, an arguments dictionary, an entry
 * point, a 32-bit flag, a configuration id and a document name. Custom serialization is done
 * through ISerializable. GetObjectData writes all fourteen values under key strings held in static
 * fields, and the protected constructor reads the same fourteen keys back. The icon goes out as
 * bytes and comes back as a frozen BitmapSource.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Actions;

namespace Cognex.Explorer.Common.Actions
{
	/// <summary>
	/// Because the class also implements ISerializable, the formatter calls GetObjectData and the
	/// protected constructor rather than copying fields directly.
	/// </summary>
	[Serializable]
	public class XProcConfigureDocumentAction : ISerializable, IXProcConfigureDocumentAction, ITargetAction
	{
		/// <summary>
		/// Each key string is looked up from StringTable once, when the type is initialized. The
		/// reading constructor and GetObjectData share these fields, so a value written under a key
		/// is read back under that same key. Changing an index changes the stored name, and data
		/// written earlier can then no longer be found under it.
		/// </summary>
		private static readonly string nameKey = StringTable.Get(284);

		private static readonly string displayNameKey = StringTable.Get(296);

		private static readonly string descriptionKey = StringTable.Get(194);

		private static readonly string uniqueIdKey = StringTable.Get(322);

		private static readonly string isEnabledKey = StringTable.Get(418);

		private static readonly string isDefaultKey = StringTable.Get(440);

		private static readonly string accessModeKey = StringTable.Get(462);

		private static readonly string iconKey = StringTable.Get(92);

		private static readonly string multiTargetModeKey = StringTable.Get(384);

		private static readonly string argumentsKey = StringTable.Get(486);

		private static readonly string entryPointKey = StringTable.Get(342);

		private static readonly string is32BitKey = StringTable.Get(366);

		private static readonly string configurationIdKey = StringTable.Get(508);

		private static readonly string documentNameKey = StringTable.Get(542);

		public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public string DisplayName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public string Description { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public string UniqueId { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public bool IsEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public bool IsDefault { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public TargetAccessMode AccessMode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public BitmapSource Icon { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public MultiTargetMode MultiTargetMode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		/// <summary>
		/// The field is readonly, so outside the constructors the dictionary instance is fixed;
		/// callers change its entries through Arguments, which has no setter.
		/// </summary>
		private readonly Dictionary<string, object> arguments;

		private string entryPoint;

		private bool is32Bit;

		private string configurationId;

		private string documentName;

		public Dictionary<string, object> Arguments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return arguments;
			}
		}

		public string EntryPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return entryPoint;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				entryPoint = value;
			}
		}

		public bool Is32Bit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return is32Bit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				is32Bit = value;
			}
		}

		public string ConfigurationId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return configurationId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				configurationId = value;
			}
		}

		public string DocumentName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return documentName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				documentName = value;
			}
		}

		/// <summary>
		/// Starts with an empty Arguments dictionary; every other property keeps its default: null
		/// strings, false flags and zero enum values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XProcConfigureDocumentAction()
		{
			arguments = new Dictionary<string, object>();
		}

		/// <summary>
		/// The formatter calls this constructor. Each Get call throws SerializationException if its
		/// key is absent, so the stream must hold all fourteen keys.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected XProcConfigureDocumentAction(SerializationInfo info, StreamingContext context)
		{
			arguments = new Dictionary<string, object>();
			Name = info.GetString(nameKey);
			DisplayName = info.GetString(displayNameKey);
			Description = info.GetString(descriptionKey);
			UniqueId = info.GetString(uniqueIdKey);
			IsEnabled = info.GetBoolean(isEnabledKey);
			IsDefault = info.GetBoolean(isDefaultKey);
			AccessMode = (TargetAccessMode)info.GetValue(accessModeKey, typeof(TargetAccessMode));
			// The stored bytes are turned back into an image by Utils.BytesToBitmapSource before
			// being cast to BitmapSource.
			Icon = (BitmapSource)Utils.BytesToBitmapSource((byte[])info.GetValue(iconKey, typeof(byte[])));
			// Freezing makes the WPF image read-only so it can be used from other threads; the
			// step is skipped when no image came back.
			if (Icon != null)
			{
				Icon.Freeze();
			}
			MultiTargetMode = (MultiTargetMode)info.GetValue(multiTargetModeKey, typeof(MultiTargetMode));
			// Replaces the empty dictionary created at the start of this constructor with the
			// deserialized one.
			arguments = (Dictionary<string, object>)info.GetValue(argumentsKey, typeof(Dictionary<string, object>));
			EntryPoint = info.GetString(entryPointKey);
			Is32Bit = info.GetBoolean(is32BitKey);
			ConfigurationId = info.GetString(configurationIdKey);
			DocumentName = info.GetString(documentNameKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Values are written under the same keys the constructor reads; the order of AddValue
			// calls doesn't matter because reads look values up by name.
			info.AddValue(nameKey, (object)Name);
			info.AddValue(displayNameKey, (object)DisplayName);
			info.AddValue(descriptionKey, (object)Description);
			info.AddValue(uniqueIdKey, (object)UniqueId);
			info.AddValue(isEnabledKey, IsEnabled);
			info.AddValue(isDefaultKey, IsDefault);
			info.AddValue(accessModeKey, (object)AccessMode);
			// The icon is stored as the bytes from Utils.BitmapSourceToBytes, matching the
			// conversion back in the constructor.
			info.AddValue(iconKey, (object)Utils.BitmapSourceToBytes(Icon));
			info.AddValue(multiTargetModeKey, (object)MultiTargetMode);
			info.AddValue(argumentsKey, (object)Arguments);
			info.AddValue(entryPointKey, (object)EntryPoint);
			info.AddValue(is32BitKey, Is32Bit);
			info.AddValue(configurationIdKey, (object)ConfigurationId);
			info.AddValue(documentNameKey, (object)DocumentName);
		}
	}
}
