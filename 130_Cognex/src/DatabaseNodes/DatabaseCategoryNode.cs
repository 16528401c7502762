/*
 * Supplies the explorer category node for databases. It returns a localized description and help
 * topic, a fixed icon and an index of 3, and wraps each item it is given in a DatabaseNode.
 */
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using DatabaseExplorer;
using Resources;
using System;
using System.Windows.Media;


namespace DatabaseNodes
{
	internal class DatabaseCategoryNode : ServiceCategoryNode
	{
		public override string Description
		{
			get
			{
				return ResourceStrings.GetString(22);
			}
		}

		public override string HelpTopic
		{
			get
			{
				return ResourceStrings.GetString(0);
			}
		}

		public override ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage("Database.IDE", "Images/16x16/simple_16x16_noAdd.png");
			}
		}

		public override int Index
		{
			get
			{
				return 3;
			}
		}

		protected override IBaseNode CreateNode(object item)
		{
			// The direct cast throws InvalidCastException for any item that is not an IDatabase.
			IDatabase data = (IDatabase)item;
			return new DatabaseNode(data);
		}
	}
}
