/*
 * Provides the top-level System explorer node as a shared IDevService. Composition collects every
 * exported SystemBaseNode into it, and Start adds each one as a child. Stop does nothing, so the
 * children stay attached.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
	[Export(typeof(IDevService))]
	[Shared]
	internal class SystemDevServiceNode : ExplorerBaseNode, IDevService
	{
		private readonly IEnumerable<SystemBaseNode> _baseNodes;
		private bool _enabled;
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}
		/// <summary>
		/// Index is fixed at 0 and also serves as CustomIndex for sorting.
		/// </summary>
		public int Index => 0;
		public override double CustomIndex => Index;
		public override string Text => Cognex.Designer.IDE.Properties.Resources.System;
		public override System.Windows.Media.ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE;component/Explorer/Resources/Images/RootNode.png", UriKind.Relative));
		public override string HelpTopic => "Explorer_System_Node";
		[ImportingConstructor]
        public SystemDevServiceNode(IDevEnvModeProvider modeProvider, IRegister register, [ImportMany] IEnumerable<SystemBaseNode> systemNodes)
            : base(modeProvider, register)
        {
            _baseNodes = systemNodes;
        }
		/// <summary>
		/// Children are added in the order in which the composition container yields the imported
		/// nodes.
		/// </summary>
		public void Start()
		{
			foreach (SystemBaseNode baseNode in _baseNodes)
			{
				AddChild(baseNode);
			}
		}
		public void Stop()
		{
		}
		public override bool CanHaveChildren()
		{
			return true;
		}
	}
}
