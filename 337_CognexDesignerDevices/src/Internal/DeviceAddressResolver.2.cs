namespace Cognex.Designer.Devices.Internal
{
	using System;
	using System.Composition;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Tags.Internal;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Core.Internal;

	/// <summary>
	/// Resolves an address, made of a device name and a path, to an AddressedSource
	/// </summary>
	public sealed partial class DeviceAddressResolver
	{
		#region Resolve
		/// <summary>
		/// Resolves the path to a memory tag source
		/// </summary>
		/// <param name="path">The path to resolve</param>
		/// <returns>Object implementing IMemoryTagSource, or null if the path cannot be parsed</returns>
		public static AddressedSource Resolve(string path)
		{
			string deviceName = string.Empty;
			string endpath = string.Empty;
			string error;

			// Parsing failure gives null with the error text discarded, so callers must check for
			// null.
			if (!ParsePath(path, ref deviceName, ref endpath, out error))
			{
				return null;
			}

			// The device address is set before the path; the path is only matched when a value
			// change arrives, so order does not affect subscription.
			AddressedSource source = new AddressedSource
			{
				SourceDevice = deviceName
			};

			source.SourcePath = endpath;

			return source;
		}
		#endregion Resolve

		/// <summary>
		/// Default constructor.
		/// </summary>
		private DeviceAddressResolver()
		{
		}

    /// <summary>
    /// Single instance of the resolver
    /// </summary>
    private static DeviceAddressResolver m_Resolver;

  }
}
