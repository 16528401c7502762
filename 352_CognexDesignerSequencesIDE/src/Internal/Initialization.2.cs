#nullable enable

using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    using TemplateRegister = Cognex.Designer.IDE.Internal.Templating.TemplateRegister; // Cognex.Designer.IDE.Internal holds an older one too
    /// <summary>
    /// Type used for initialization when the add-in is loaded.
    /// </summary>
    internal class Initialization : IInitialization
    {
        /// <summary>
        /// Returning true reports that initialization succeeded. The method always does this once
        /// the registrations complete.
        /// </summary>
        public bool Initialize()
        {
            // register the different template types
            TemplateRegister.RegisterTemplateType(typeof(IBlock), TemplateType.Block);
            // Sequence links are registered as block templates, so they can be handled like any
            // other block.
            TemplateRegister.RegisterTemplateType(typeof(SequenceLink), TemplateType.Block);
            TemplateRegister.RegisterTemplateType(typeof(Task), TemplateType.Task);
            return true;
        }
    }
}
