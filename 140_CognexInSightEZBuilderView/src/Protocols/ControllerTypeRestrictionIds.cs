/*
 * Builds a two-way lookup between GUID strings and ControllerTypeRestrictionId values, driven by
 * an attribute placed on the enum's fields. The static constructor reads each field's attribute
 * once and fills both dictionaries. FromGuid and FromId then answer from those dictionaries,
 * falling back to None or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using E = Cognex.Extensions.EnumExtensions;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	internal class ControllerTypeRestrictionIdGuidAttribute : Attribute
	{
		public ControllerTypeRestrictionIdGuidAttribute(string guid)
		{
			Guid = guid;
		}
		public string Guid { get; }
	}

	/// <summary>
	/// Interface between GUID/type restrictions for protocols in this assembly
	/// </summary>
	internal static class ControllerTypeRestrictionIds
	{
		private static readonly Dictionary<string, ControllerTypeRestrictionId> sFromGuid;
		private static readonly Dictionary<ControllerTypeRestrictionId, string> sFromId;

		static ControllerTypeRestrictionIds()
		{
			// Enum fields with no attribute, or with a blank GUID, are dropped here, so they have
			// no mapping in either direction. If two fields share a GUID, ToDictionary throws and
			// the type fails to initialize.
			var restrictions =
					Cognex.Common.Enums<ControllerTypeRestrictionId>.Values
					.Select(v => new
					             {
						             v,
						             attr = (ControllerTypeRestrictionIdGuidAttribute)Attribute.GetCustomAttribute(typeof(ControllerTypeRestrictionId).GetField(v.ToString()), typeof(ControllerTypeRestrictionIdGuidAttribute))
					             })
					.Where(a => !String.IsNullOrWhiteSpace(a.attr?.Guid))
					.Select(a => new
					             {
						             Guid = a.attr.Guid,
						             Id = a.v
					             })
					.ToArray();
			sFromGuid = restrictions.ToDictionary(k => k.Guid, v => (ControllerTypeRestrictionId)v.Id);
			sFromId = restrictions.ToDictionary(k => k.Id, v => v.Guid);
		}

		public static ControllerTypeRestrictionId FromGuid(string guid)
		{
			ControllerTypeRestrictionId id;
			// A null GUID becomes the empty string because Dictionary rejects null keys. Blank
			// GUIDs were filtered out, so null, empty or unknown input all yield None.
			if(!sFromGuid.TryGetValue(guid ?? String.Empty, out id))
			{
				id = ControllerTypeRestrictionId.None;
			}
			return id;

		}

		public static string FromId(ControllerTypeRestrictionId id)
		{
			string guid;
			// Ids without a GUID attribute, such as None, return an empty string.
			if(!sFromId.TryGetValue(id, out guid))
			{
				guid = String.Empty;
			}
			return guid;
		}
	}
}
