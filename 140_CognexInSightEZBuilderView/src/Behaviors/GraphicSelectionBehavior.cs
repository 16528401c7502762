/*
 * Abstract base for selection behaviors built on an EasyBuilder setup tool. Subclasses supply
 * AddTool and OnSourceImageChanged, and reach the system through EZSystem, which forwards to the
 * held tool.
 */
using System;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Behaviors
{
	public abstract class GraphicSelectionBehavior
		: IDisposable
	{
		protected IEasyBuilderSetupBehaviorTool mTool;

		public abstract void AddTool();
		public abstract void OnSourceImageChanged();

		public GraphicSelectionBehavior(IEasyBuilderSetupBehaviorTool tool)
		{
			mTool = tool;
		}

		protected EasyBuilderSystem EZSystem
		{
			get { return mTool.EZSystem; }
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if ( disposing )
			{
				// Only the tool reference is dropped. After disposal, reading EZSystem
				// dereferences null and throws.
				mTool = null;
			}
		}
	}
}
