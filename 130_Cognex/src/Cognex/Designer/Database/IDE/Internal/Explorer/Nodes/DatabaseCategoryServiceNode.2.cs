/*
 * Registers the database category in the explorer as a shared service through an export attribute.
 * It supplies the category's description, help topic, icon and sort position. For each subject
 * handed to it, it builds a DatabaseNode child wired to this category's mode provider and
 * register.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
	[Shared]
	[Export(typeof(IDevService))]
	internal class DatabaseCategoryServiceNode : ServiceCategoryNode
	{
		public override string Description => Resources.ConfigureApplicationDatabases;

		public override string HelpTopic => "CommunicationProtocolsChecksumType";

		public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE;component/Images/database_form.png", UriKind.Relative));

		public override int Index => 8;

		protected override IBaseNode CreateNode(object subject)
		{
			// The subject is cast directly, so anything that is not an IDatabase throws
			// InvalidCastException here.
			DatabaseNode databaseNode = new DatabaseNode((IDatabase)subject, base.ModeProvider, Register);
			databaseNode.Subject = subject;
			return databaseNode;
		}
	}
}
