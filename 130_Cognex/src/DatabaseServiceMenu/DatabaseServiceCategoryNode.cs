/*
 * Registers a single shared service category in the explorer for application databases, supplying
 * its description, help topic, icon and sort index, and building one connection node per
 * referenced database. The help topic and the icon path both come from numbered resource entries
 * fetched through LookupResource.
 */
using System;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using System.Composition;
using DatabaseConnectionNodes;
using ResourceAccess;

namespace DatabaseServiceMenu
{
	[Export(typeof(IDevService))]
	[Shared]
	internal class DatabaseServiceCategoryNode : ServiceCategoryNode
	{
		public override string Description => Resources.ConfigureApplicationDatabases;

		public override string HelpTopic => (string)LookupResource(2918);

		/// <summary>
		/// The resource string is parsed as a URI on every read, so a malformed entry throws
		/// UriFormatException here rather than at startup.
		/// </summary>
		public override System.Windows.Media.ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri((string)LookupResource(5632)));

		public override int Index => 8;

		/// <summary>
		/// Both the reference and the base Register are cast without checks; either cast throws if
		/// the object is of another type.
		/// </summary>
		protected override IBaseNode CreateNode(object reference)
		{
			return new DatabaseConnectionNode((IDatabase)reference, base.ModeProvider, (IRegister)base.Register);
		}

		internal static object LookupResource(int id)
		{
			return ResourceLookup.LYPkjinGux(id);
		}
	}
}
