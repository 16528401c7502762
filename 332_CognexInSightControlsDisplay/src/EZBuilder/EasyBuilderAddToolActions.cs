/*
 * Wraps up to two optional callbacks behind IEasyBuilderAddToolActions: one runs before a snippet
 * is inserted into an EasyBuilder system, and one runs after it with the inserted tool. Either
 * callback may be null, and its matching method then does nothing.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public class EasyBuilderAddToolActions : IEasyBuilderAddToolActions
	{
		private readonly BeforeInsertSnippetAction mBeforeInsertAction;
		private readonly AfterInsertSnippetAction mAfterInsertSnippetAction;

		public delegate void BeforeInsertSnippetAction(EasyBuilderSystem system);
		public delegate void AfterInsertSnippetAction(EasyBuilderSystem system, EasyBuilderTool tool);

		public EasyBuilderAddToolActions(BeforeInsertSnippetAction beforeInsertSnippetAction) :
			this(beforeInsertSnippetAction, (AfterInsertSnippetAction)null)
		{
		}

		public EasyBuilderAddToolActions(AfterInsertSnippetAction afterInsertSnippetAction) :
			this(null, afterInsertSnippetAction)
		{
		}

		public EasyBuilderAddToolActions(BeforeInsertSnippetAction beforeInsertSnippetAction, AfterInsertSnippetAction afterInsertSnippetAction)
		{
			mBeforeInsertAction = beforeInsertSnippetAction;
			mAfterInsertSnippetAction = afterInsertSnippetAction;
		}

		public void BeforeInsertSnippet(EasyBuilderSystem system)
		{
			// A missing callback is skipped rather than invoked, so passing null to a constructor
			// is allowed.
			if (mBeforeInsertAction != null)
			{
				mBeforeInsertAction(system);
			}
		}

		public void AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
		{
			if (mAfterInsertSnippetAction != null)
			{
				mAfterInsertSnippetAction(system, tool);
			}
		}
	}
}
