/*
 * Block view for SoftEventDataBlock, exported through ExportAsBlockViewAttribute as a shared
 * composition part, with visuals from XAML. Beyond loading that markup, it adds only the
 * InternalMouseHandlerEnabled flag.
 */
using System.Composition;
using System.Windows.Automation;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Internal.Blocks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    [Shared]
    [ExportAsBlockViewAttribute(typeof(SoftEventDataBlock), ViewType = typeof(SoftEventTriggerDataBlockView))]
    public partial class SoftEventTriggerDataBlockView : BlockView, IBlockView, IInternalBlockMouseHandler
    {
        public SoftEventTriggerDataBlockView()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Plain stored flag; nothing in this class reads it or changes it.
        /// </summary>
        public bool InternalMouseHandlerEnabled
        {
            get;
            set;
        }
    }
}
