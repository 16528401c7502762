/*
 * Shows the recipe service as a leaf node in the explorer tree. The constructor fetches a
 * component from the host register by a key from the text lookup, casts it to RecipeService and
 * sets it as the node's Subject. The display, help and action strings also come from that lookup,
 * by integer index. Edit, which is also the default action, passes the Subject to the document
 * manager to open it in an editor. Every external call goes through a small static helper that
 * takes and returns object, and the callers cast the results.
 */
using NLog;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Recipes;

namespace RecipeNodes
{
    internal class RecipeServiceNode : SystemBaseNode
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor, after the
        /// initialization call.
        /// </summary>
        private static readonly Logger logger;

        static RecipeServiceNode()
        {
            EnsureInitialized();
            logger = SystemLog.GetLogger("RecipeNodes.RecipeServiceNode");
        }

        private readonly RecipeService recipeService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RecipeServiceNode(IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        {
            EnsureInitialized();
            // If the register returns null, the cast still succeeds and both the field and Subject
            // become null. A component of another type throws InvalidCastException here.
            recipeService = (RecipeService)GetComponent2(GetRegister(), LookupText(34));
            base.Subject = (object)recipeService;
        }

        /// <summary>
        /// HelpTopic and Text read the same entry, 642, so the help topic always matches the node's
        /// label.
        /// </summary>
        public override string HelpTopic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (string)LookupText(642);
            }
        }

        public override string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (string)LookupText(642);
            }
        }

        public override string Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (string)LookupText(660);
            }
        }

        public override string DefaultActionName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (string)LookupText(722);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool CanHaveChildren()
        {
            // A leaf node, so the tree never expands it.
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ExecuteDefaultAction()
        {
            // The default action does exactly what Edit does.
            Edit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Edit()
        {
            // Subject is the recipeService set in the constructor, so the editor receives that
            // same object.
            OpenInEditor(
                GetSubject(this), 
                LookupText(141));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            InitHelper.yPXHfetWL3LPQMCfTh.c0cnomCzsZvX8();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRegister()
        {
            // Returned as object; GetComponent2 casts it back to IRegister.
            return Host.Register;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object LookupText(int o)
        {
            return SIcbichV7ivmgSB177.ResourceTable.sWoZjXJSTk(o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetComponent2(object o, object r)
        {
            // Throws InvalidCastException unless o implements IRegister and r is a string.
            return ((Cognex.Designer.Core.Internal.IRegister)o).GetComponent((string)r);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSubject(object o)
        {
            // Throws InvalidCastException if o is not a BaseNode.
            return ((Cognex.Designer.IDE.Explorer.BaseNode)o).Subject;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void OpenInEditor(object o, object r)
        {
            // The subject must implement IApplicationComponent, or the cast fails only when Edit
            // runs.
            Cognex.Designer.IDE.Documents.DocumentManager.OpenEditor((Cognex.Designer.Core.IApplicationComponent)o, (string)r);
        }
    }
}
