/*
 * Holds an optional UID string stored in a SolmetorTag under the key "CPT". FromTag returns the
 * typed object already stored, or builds one from a SolmetorTagReader entry and puts it back in
 * the tag so later lookups hit the typed branch. ToTag stores an instance directly. When the tag
 * is written, the UID is emitted only if it is set.
 */
using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.UserAccess.Internal
{
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorUserDefinedPrivilegeTag : ISolmetorTagData, ICloneable
	{
		private const string TagKey = "CPT";
		private	string	mUID;

		public static SolmetorUserDefinedPrivilegeTag FromTag(SolmetorTag tag)
		{
			// Null means no usable entry here: no tag, no value, or a value of another type.
			if (tag == null)
			{
				return null; // No Tag
			}

			object value = tag[TagKey];

			if (value == null)
			{
				return null; // No entry
			}

			if (value is SolmetorUserDefinedPrivilegeTag)
			{
				return (SolmetorUserDefinedPrivilegeTag)value;	// Good Value
			}

			if (value is SolmetorTagReader)
			{
				SolmetorUserDefinedPrivilegeTag created = new SolmetorUserDefinedPrivilegeTag((SolmetorTagReader)value);
				tag[Strings.NL(TagKey)] = created;		// Create
				return created;
			}

			return null;					// No good
		}

		public static void ToTag(SolmetorTag tag, SolmetorUserDefinedPrivilegeTag easyTag)
		{
			tag[Strings.NL(TagKey)] = easyTag;		// Create
		}

		public SolmetorUserDefinedPrivilegeTag() {}

		public SolmetorUserDefinedPrivilegeTag(SolmetorUserDefinedPrivilegeTag other)
		{
			mUID = other.mUID;
		}

		public SolmetorUserDefinedPrivilegeTag(SolmetorTagReader reader)
		{
			string key;
			object item;

			// Reads key/value pairs until Next returns null. Unknown keys are skipped, and a UID
			// that is not a string becomes null.
			while ((key = reader.Next(out item)) != null)
			{
				switch(key)
				{
					case UIDKey:
						UID = item as string;
						break;
				}
			}
		}

		private const string	UIDKey = "UID";

		// The base XML writer calls this in determining whether to write the tag.
		bool ISolmetorTagData.ShouldWrite
		{
			get
			{
                return mUID != null;
			}
		}

		void ISolmetorTagData.Write(SolmetorTagWriter writer)
		{
            if (mUID != null)
			{
				writer.Write(Strings.NL(UIDKey), mUID);
			}
		}

		public string UID
		{
			get
			{
				return mUID;
			}
			set
			{
				// An empty UID is stored as null, so ShouldWrite turns false and nothing is
				// written for it.
				if (value == "")
					value = null;
			    mUID = value;
			}
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			// Strings are immutable, so the copy can share the UID string.
			return new SolmetorUserDefinedPrivilegeTag(this);
		}

		#endregion
	}
}
