namespace Cognex.InSight.Internal
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Contains information about the expression currently being edited.
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class ExpressionEventArgs: EventArgs
	{
		/// <summary>
		/// Only this assembly creates these; the expression reference is held as passed.
		/// </summary>
		internal ExpressionEventArgs(SolmetorExpression expression)
		{
			mExpression = expression;
		}

		private readonly SolmetorExpression mExpression;

		public SolmetorExpression Expression
		{
			get { return mExpression; }
		}
	}
}
