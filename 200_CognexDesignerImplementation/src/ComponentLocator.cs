/*
 * Scans every assembly reported by the system information provider once, at construction, and
 * records display metadata for each public, concrete application component type that is published,
 * not managed and not ignored. FindComponents then filters that fixed list by assignability, so
 * one list serves queries for any base type or interface.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Implementation
{
	/// <summary>
	/// Component locator.
	/// </summary>
	[Export(typeof(IComponentLocator))]
	[Shared]
	internal class ComponentLocator : IComponentLocator
	{
		#region Fields
		/// <summary>
		/// Filled only by the constructor, so queries always see the same set of entries.
		/// </summary>
		private readonly List<ComponentMetadata> _components = new List<ComponentMetadata>();
		#endregion

		#region Constructors
		/// <summary>
		/// Intializes a new instance of the <see cref="ComponentLocator"/> class.
		/// </summary>
		/// <param name="information">The <see cref="ISystemInformation"/> provider.</param>
		[ImportingConstructor]
		public ComponentLocator(ISystemInformation information)
		{
			foreach (var assembly in information.Assemblies)
			{
				foreach (var type in assembly.GetTypes())
				{
					// Skips types that cannot be created directly, and types marked Ignore on the
					// type itself, since inherited attributes are not checked here.
					if (type.IsInterface || type.IsAbstract || !type.IsPublic
						|| Attribute.IsDefined(type, typeof(IgnoreAttribute), false))
					{
						continue;
					}

					if (!PublishedAttribute.IsPublished(type)
						|| Attribute.IsDefined(type, typeof(ManagedAttribute), false))
					{
						continue;
					}

					if (!typeof(IApplicationComponent).IsAssignableFrom(type))
					{
						continue;
					}

					// Without a Category attribute, both Category and CategoryType are stored as
					// empty strings.
					var isCategory = Attribute.IsDefined(type, typeof(CategoryAttribute));

					_components.Add(new ComponentMetadata
					{
						DisplayName = Attribute.IsDefined(type, typeof(DisplayNameAttribute))
							? type.GetCustomAttribute<DisplayNameAttribute>().DisplayName
							: type.Name,
						Category = isCategory ? type.GetCustomAttribute<CategoryAttribute>().Category : string.Empty,
						CategoryType =
							isCategory ? type.GetCustomAttribute<CategoryAttribute>().CategoryType : string.Empty,
						Description = Attribute.IsDefined(type, typeof(DescriptionAttribute))
							? type.GetCustomAttribute<DescriptionAttribute>().Description
							: string.Empty,
						Type = type
					});
				}
			}
		}
		#endregion

		#region IComponentLocator members

		public IEnumerable<ComponentMetadata> FindComponents(Type type)
		{
			// Deferred query that runs on each enumeration; passing typeof(IApplicationComponent)
			// matches every entry.
			return from c in _components where type.IsAssignableFrom(c.Type) select c;
		}
		#endregion
	}

}
