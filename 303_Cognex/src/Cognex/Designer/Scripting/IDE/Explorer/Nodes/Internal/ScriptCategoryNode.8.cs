using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using System;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Base class for application and data change script category nodes.
    /// </summary>
    public abstract class ScriptCategoryNode : CategoryNode
    {
        /// <summary>
        /// Gets the category's icon
        /// </summary>
        public override System.Windows.Media.ImageSource Icon
        {
            // The same scripting icon is used by every subclass and is loaded again on each read.
            get
            {
                var scriptsIconUri = new Uri("Cognex.Designer.Scripting.IDE;component/Resources/16_scripting.png", UriKind.Relative);
                return AssemblyResourceLoader.GetImage(scriptsIconUri);
            }
        }

        /// <summary>
        /// Gets the subject as a ScriptContainer, or null if the subject is not a ScriptContainer.
        /// </summary>
        protected ScriptContainer Container
        {
            // Subclasses that add or look up children through this property get null when the
            // subject is another type.
            get
            {
                return this.Subject as ScriptContainer;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the children were fixed and no more children should be added dynamically
        /// </summary>
        internal virtual bool ChildrenFixed => false;
    }
}
