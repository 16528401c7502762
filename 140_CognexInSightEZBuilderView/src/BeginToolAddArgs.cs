/*
 * Carries the tool manager for a tool about to be added; EasyBuilderControls handles these events
 * by passing ToolManager on to its AddTool method.
 */
namespace Cognex.InSight.EZBuilderView {
    using System;
    using Cognex.InSight.Controls.Display.EZBuilder;
    
    
    public class BeginToolAddArgs : System.EventArgs {
        
        readonly IEasyBuilderToolMgr mToolManager;
        
        public BeginToolAddArgs(IEasyBuilderToolMgr toolMgr) {
            this.mToolManager = toolMgr;
        }
        
        public IEasyBuilderToolMgr ToolManager {
            get {
                return this.mToolManager;
            }
        }
    }
}
