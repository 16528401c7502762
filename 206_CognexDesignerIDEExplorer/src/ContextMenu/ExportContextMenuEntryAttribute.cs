/*
 * Marks a class as a System.Composition export under the IBaseNodeContextMenuEntry contract and
 * attaches its context menu metadata: category, header, icon, order, tooltip and required feature.
 * The constructors can resolve the header and tooltip from a resource type through reflection. The
 * Set properties give named attribute arguments write access to the values.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Explorer.ContextMenu
{
	/// <summary>
	/// MetadataAttribute exposes the public properties as export metadata, and AllowMultiple false
	/// allows one such attribute per class.
	/// </summary>
	[MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class ExportContextMenuEntryAttribute : System.Composition.ExportAttribute
	{
		/// <summary>
		/// Exports the class as an <see cref="IBaseNodeContextMenuEntry"/>; the named arguments give its metadata.
		/// </summary>
		public ExportContextMenuEntryAttribute() : base(typeof(IBaseNodeContextMenuEntry))
		{
		}

		/// <summary>
		/// The tooltip key is null, which GetResourceString returns unchanged.
		/// </summary>
		public ExportContextMenuEntryAttribute(Type resourceType, string headerKey) : this(resourceType, headerKey, null)
		{
		}

		/// <summary>
		/// Header and tooltip are the strings that the resource class's static properties of these names hold.
		/// </summary>
		public ExportContextMenuEntryAttribute(Type resourceType, string headerKey, string tooltipKey) : this()
		{
			Header = GetResourceString(resourceType, headerKey);
			Tooltip = GetResourceString(resourceType, tooltipKey);
		}

		private static string GetResourceString(Type resourceType, string key)
		{
			// A null type or empty key returns the key as given.
			if (resourceType == null || string.IsNullOrEmpty(key))
				return key;
			// A static property named by the key is tried first; otherwise the type's static
			// ResourceManager is asked. For example, key "Open" with neither found returns "Open".
			var property = resourceType.GetProperty(key, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (property != null)
				return property.GetValue(null, null) as string ?? key;
			var manager = resourceType.GetProperty("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)?.GetValue(null, null) as ResourceManager;
			return manager?.GetString(key) ?? key;
		}

		public string Category { get; private set; }

		/// <summary>
		/// Each Set property is a public setter for named arguments and stores into its read-only
		/// partner.
		/// </summary>
		public string CategorySet { get { return Category; } set { Category = value; } }

		public string Header { get; private set; }

		public string HeaderSet { get { return Header; } set { Header = value; } }

		public string Icon { get; private set; }

		public string IconSet { get { return Icon; } set { Icon = value; } }

		public double Order { get; private set; }

		public double OrderSet { get { return Order; } set { Order = value; } }

		public string Tooltip { get; private set; }

		public string TooltipSet { get { return Tooltip; } set { Tooltip = value; } }

		public string RequiredFeature { get; private set; }

		public string RequiredFeatureSet { get { return RequiredFeature; } set { RequiredFeature = value; } }
	}
}
