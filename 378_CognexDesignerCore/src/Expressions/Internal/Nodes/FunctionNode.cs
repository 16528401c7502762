using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
	/// <summary>
	/// Base class for all Function nodes.
	/// </summary>
	public abstract class FunctionNode : ExpressionNode
	{
		#region Constructors

		/// <summary>
		/// Primary constructor.  Ensures that this node is notified of
		/// value changes of its child nodes.
		/// </summary>
		/// <param name="source">The token stream representing the
		/// function/variable expression.</param>
		/// <param name="semantic">The semantic meaning of node.</param>
		/// <param name="childNodes">Argument list representation.</param>
		/// <param name="overloads">Candidate overloaded functions.</param>
		public FunctionNode(Token source, string semantic,
							IEnumerable<ExpressionNode> childNodes,
							IEnumerable<IFunctionInfo> overloads)
			: base(source, semantic, childNodes)
		{
			// Copied so the candidate order is fixed. Validate takes the first overload that
			// accepts the argument types, so earlier entries win over later ones.
			_overloads = new List<IFunctionInfo>(overloads);
			foreach (ExpressionNode child in childNodes)
			{
				// A change in any argument clears this node's cached result and is passed on to
				// the parent nodes.
				child.ValueChanged += OnFunctionValueChanged;
			}
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Number of overloaded functions associated with this node.
		/// </summary>
		public int OverloadCount
		{
			get { return _overloads.Count; }
		}

		/// <summary>
		/// Gets the current value of this node.
		/// </summary>
		public override object Value
		{
			get
			{
				// The value is computed only when first read. It stays cached until a child
				// reports a change.
				if (!_valueCached) EvaluateFunction();
				return _value;
			}
			set
			{
				throw new NotSupportedException("Value cannot be set");
			}
		}

		/// <summary>
		/// Gets the native data type of this node.
		/// </summary>
		public override Type DataType
		{
			get
			{
				// Overload selection sets the type, so reading DataType can throw
				// ExpressionValidationException.
				if (_dataType == null) Validate(null);
				return _dataType; 
			}
		}

		/// <summary>
		/// Gets whether or not this node is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether or not this node has all required child properties
		/// set.
		/// </summary>
		public override bool IsConnected
		{
			get { return ChildNodes.All(node => node.IsConnected); }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Validates the current node.
		/// </summary>
		/// <param name="zone">Variable that is associated with
		/// target algorithm, so to retrieve the instance of the variable.
		/// Can be null, if not required or applicable.</param>
		/// <exception cref="ExpressionValidationException">
		/// Thrown if underlying <see cref="IFunctionInfo"/> blocks
		/// do not exist or do not validate the arguments passed to them.
		/// Argument validation may be performed by the
		/// <see cref="ExpressionNode.DataType"/> property getter, and
		/// therefore will be thrown during any access to that property.
		/// </exception>
		public override void Validate(string zone = null)
		{
			try
			{
				// Children are validated first so their DataType values are known before matching.
				foreach(ExpressionNode child in ChildNodes)
					child.Validate(zone);

				_dataType = null;
				Type[] types = 
					ChildNodes.Select(node => node.DataType).ToArray();
				// Cleared before matching so that a failed match keeps no overload from an earlier
				// call.
				_function = null;
				foreach (IFunctionInfo function in _overloads)
				{
					if (function.CanEvaluate(types))
					{
						_function = function;
						_dataType = function.GetReturnType(types);
						break;
					}
				}
				
				if (_function == null)
				{
					throw new ExpressionValidationException(
						string.Format(
						"No overload accepts the argument types: {0}", 
						String.Join<Type>(", ", types)), this);
				}

				_function.Validate(types);
			}
			catch (Exception ex)
			{
				// This also wraps the no-overload exception thrown above, so callers find it as
				// the inner exception.
				throw new ExpressionValidationException(this, ex);
			}
		}

		#endregion

		#region Private Methods
		
		/// <summary>
		/// Evaluates the value of this node.
		/// </summary>
		private void EvaluateFunction()
		{
			if (_function == null) Validate(null);
			try
			{
				_value = _function.Evaluate(ChildNodes);
				// The cache flag is set only after success, so an evaluation that throws is tried
				// again on the next read.
				_valueCached = true;
			}
			catch (Exception ex)
			{
				throw new ExpressionEvaluatorException(this, ex);
			}
		}

		/// <summary>
		/// Responsible for invalidating cached values.
		/// </summary>
		/// <param name="sender">The node that initiated the value change.</param>
		/// <param name="e">Arguments to be forwarded to parent hierarchy
		/// notifications.</param>
		private void OnFunctionValueChanged(object sender, EventArgs e)
		{
			_valueCached = false;
			_value = null;
			OnValueChanged(EventArgs.Empty);
		}

		#endregion

		#region Private Fields
		private readonly List<IFunctionInfo> _overloads;
		private IFunctionInfo _function;

		private Type _dataType;
		private object _value;
		private bool _valueCached;

		/// <summary>
		/// Culture used for culture-independent formatting.
		/// </summary>
		protected static readonly IFormatProvider InvariantCulture =
			CultureInfo.InvariantCulture;

		/// <summary>
		/// Functions are case-insensitive. 
		/// </summary>
		protected static readonly StringComparison NameComparison =
			StringComparison.OrdinalIgnoreCase;

		#endregion
	}
}
