/*
 * Tree node that switches a set of editable brush graphics into one edit mode, such as filling
 * edges, masking an area, or erasing either, and then refreshes the display's edit handles.
 * Invoking a selected node applies its mode to every graphic, and clearing sets them all back to
 * None. Dispose drops the display and graphics and sets a flag that makes later Invoke and Clear
 * calls return at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    class SolmetorEditBrushModeTreeNode : BaseBrushTreeNode
    {
        readonly SolmetorEditBrushMode mMode;
        private SolmetorInSightDisplay mDisplay;
        /// <summary>
        /// Must be non-null until disposal, because Array.ForEach throws on a null array.
        /// </summary>
        private ISolmetorEditableBrushGraphic[] mGraphics;
        private Boolean mIsDisposed;

        public SolmetorEditBrushModeTreeNode( SolmetorInSightDisplay display, SolmetorEditBrushMode mode, ISolmetorEditableBrushGraphic[] graphics )
        {
            mDisplay = display;

            mMode = mode;
            mGraphics = graphics;
            Text = GetText( mMode );
            Image = GetImage( mMode );
            ToolTipText = Text;
        }

        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "switch statements are 1-1 maps" )]
        static System.Drawing.Image GetImage( SolmetorEditBrushMode mode )
        {
            System.Drawing.Image image = null;

            // Remove is a flag that is combined with a base mode. It is read here, then stripped
            // so the switch sees only the base mode. For example, MaskArea|Remove selects
            // EraseMaskarea16, while plain MaskArea selects Maskarea16. A base mode outside the
            // three cases gives null.
            var remove = mode.HasFlag( SolmetorEditBrushMode.Remove );
            mode &= ~SolmetorEditBrushMode.Remove;

            switch( mode )
            {
                case SolmetorEditBrushMode.None:
                    image = BrushImages.Normal;
                    break;

                case SolmetorEditBrushMode.FillEdgeArea:
                    image = remove ? BrushImages.EraseFilledgs16 : BrushImages.Filledgs16;
                    break;

                case SolmetorEditBrushMode.MaskArea:
                    image = remove ? BrushImages.EraseMaskarea16 : BrushImages.Maskarea16;
                    break;
            }

            return image;
        }

        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "switch statements are 1-1 maps" )]
        static String GetText( SolmetorEditBrushMode mode )
        {
            string text = String.Empty;

            // The flag is stripped the same way as in GetImage, so None|Remove still yields the
            // normal brush text.
            var remove = mode.HasFlag( SolmetorEditBrushMode.Remove );
            mode &= ~SolmetorEditBrushMode.Remove;

            switch( mode )
            {
                case SolmetorEditBrushMode.None:
                    text = InSightDisplay.NormalBrushText;
                    break;

                case SolmetorEditBrushMode.FillEdgeArea:
                    text = remove ? InSightDisplay.EraseFillEdgesBrushText : InSightDisplay.FillEdgesBrushText;
                    break;

                case SolmetorEditBrushMode.MaskArea:
                    text = remove ? InSightDisplay.EraseMaskAreaBrushText : InSightDisplay.MaskAreaBrushText;
                    break;
            }

            return text;
        }

        protected override void InternalInvoke()
        {
            if( mIsDisposed )
                return;

            if( Selected )
            {
                // Sets every graphic to this node's mode, then refreshes the edit handles once for
                // all of them.
                Array.ForEach( mGraphics, g => g.SetMode( mMode ) );
                mDisplay.InteractiveGraphics.RefreshEditHandles( true );
            }
        }

        /// <summary>
        /// Unlike InternalInvoke, this resets the graphics whether or not the node is selected,
        /// because Invoke calls Clear on every other brush node.
        /// </summary>
        protected override void Clear()
        {
            if( mIsDisposed )
                return;

            Array.ForEach( mGraphics, g => g.SetMode( SolmetorEditBrushMode.None ) );
            mDisplay.InteractiveGraphics.RefreshEditHandles( true );
        }

        /// <summary>
        /// Does not call Clear, so the graphics keep their current mode. It only drops the
        /// references and sets the flag that makes later calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            mGraphics = null;
            mDisplay = null;
            mIsDisposed = true;
        }
    }
}
