/*
 * Gives any object a random Guid that stays the same for that object's lifetime. The Guid is keyed
 * by reference identity in a ConditionalWeakTable, which does not keep the object alive, and null
 * yields Guid.Empty.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
	internal static class UniqueIdGenerator
	{
		public static Guid GetRefId(this object obj)
		{
			if (obj == null)
			{
				return default(Guid);
			}
			return UniqueIdGenerator.ids.GetOrCreateValue(obj).Id;
		}

		private static readonly ConditionalWeakTable<object, UniqueIdGenerator.RefId> ids = new ConditionalWeakTable<object, UniqueIdGenerator.RefId>();

		private class RefId
		{
			public RefId()
			{
				this.id = Guid.NewGuid();
			}

			public Guid Id
			{
				get
				{
					return this.id;
				}
			}

			private readonly Guid id;
		}
	}
}
