/*
 * An abstract base for script category nodes. Container exposes the node's Subject as a
 * ScriptContainer, which is null when the subject is some other type. ChildrenFixed defaults to
 * false for subclasses to override.
 */
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	public abstract class ScriptCategoryNode : CategoryNode
	{
		#region Instance members

		#region Properties
		protected ScriptContainer Container
		{
			get
			{
				return this.Subject as ScriptContainer;
			}
		}
        internal virtual bool ChildrenFixed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }
        #endregion

        #endregion
    }
}
