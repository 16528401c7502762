/*
 * Holds an expression as text together with its parsed Expression tree, and keeps the two in step:
 * setting the text parses it, reading the tree parses lazily, and replacing the tree rewrites the
 * text. Change notifications from the current tree are relayed as this object's own. GetValue
 * evaluates the tree and, when Data holds name/value pairs, maps the string form of the result to
 * one pair's value, while GetProxy returns either an ExpressionDataEvaluator proxy or the tree's
 * own proxy. The data contract stores the text, both types and the pairs, and after
 * deserialization the pairs are converted to ExpectedReturnType.
 */
using Cognex.Designer.Core.Tags;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Expressions.Internal;

namespace Cognex.Designer.Core.Expressions
{
	[DataContract(Name = "Expression")]
	public class ExpressionData : Cognex.Designer.Core.ObjectModel.NotifyObject
	{
		/// <summary>
		/// Backing store for both Data and the Associations getter; GetValue, GetProxy and Clone
		/// read it.
		/// </summary>
		private Tuple<string, object>[] _association;

		private string _expression;

		private Expression _expressionTree;

		/// <summary>
		/// Receives only what the Associations setter is given, such as during deserialization;
		/// OnDeserialized converts it into Data.
		/// </summary>
		private Tuple<string, object>[] _associations;

		private Type _expressionType;

		private Type _expectedReturnType;

		public ExpressionData()
		{
		}

		[DataMember(Order = 1)]
		public string Expression
		{
			get
			{
				// Once a tree exists, its qualified text is returned instead of the raw string, so
				// serialization writes that form.
				if (_expressionTree != null)
				{
					return _expressionTree.QualifiedText;
				}
				return _expression;
			}
			set
			{
				_expression = value;
				// A parse error is swallowed; if an older tree existed, clearing it also sets the
				// stored text to null through the ExpressionTree setter.
				try
				{
					Parse();
				}
				catch
				{
					ExpressionTree = null;
				}
			}
		}

		public Expression ExpressionTree
		{
			get
			{
				// Lazy parse with no catch, so errors reach the caller; empty text leaves the tree
				// null, so every read parses again.
				if (_expressionTree == null)
				{
					Parse();
				}
				return _expressionTree;
			}
			set
			{
				// The cast makes this a reference comparison, and returning early keeps the
				// handler from being attached twice.
				if ((object)value == _expressionTree)
				{
					return;
				}
				if (_expressionTree != null)
				{
					_expressionTree.PropertyChanged -= OnExpressionTreePropertyChanged;
				}
				_expressionTree = value;
				if (_expressionTree != null)
				{
					_expressionTree.PropertyChanged += OnExpressionTreePropertyChanged;
				}
				OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(13106));
				OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(13138));
				// Plain Text is stored here, while the Expression getter reports QualifiedText for
				// as long as the tree is set.
				_expression = ((_expressionTree != null) ? _expressionTree.Text : null);
			}
		}

		public bool IsConnected
		{
			get
			{
				// Goes through the ExpressionTree getter, so reading this may trigger a parse that
				// throws.
				if (ExpressionTree == null)
				{
					return false;
				}
				return ExpressionTree.IsConnected;
			}
		}

		[DataMember(Order = 2)]
		public Type ExpressionType
		{
			get
			{
				return _expressionType;
			}
			set
			{
				_expressionType = value;
			}
		}

		[DataMember(Order = 3)]
		public Type ExpectedReturnType
		{
			get
			{
				return _expectedReturnType;
			}
			set
			{
				_expectedReturnType = value;
			}
		}

		public Tuple<string, object>[] Data
		{
			get
			{
				return _association;
			}
			set
			{
				_association = value;
			}
		}

		[DataMember(Order = 4)]
		public Tuple<string, object>[] Associations
		{
			get
			{
				return _association;
			}
			set
			{
				_associations = value;
			}
		}

		public ExpressionData Clone()
		{
			ExpressionData expressionData = new ExpressionData();
			// The copy gets the same pairs array, and its text is parsed anew through the
			// Expression setter.
			expressionData.Data = _association;
			expressionData.Expression = Expression;
			expressionData.ExpressionType = ExpressionType;
			expressionData.ExpectedReturnType = ExpectedReturnType;
			return expressionData;
		}

		public ITagProxy GetProxy()
		{
			// When pairs are present, the evaluator wraps this object so that values are mapped
			// through them; otherwise the tree supplies the proxy.
			if (_association != null && _association.Length != 0)
			{
				return new ExpressionDataEvaluator(this).CreateProxy();
			}
			return ExpressionTree.CreateProxy();
		}

		public object GetValue()
		{
			object value = IsConnected ? ExpressionTree.Value : null;
			// Example: with Data [("A",1),("B",2)], a tree value of "B" gives 2, while the value
			// "C" or a disconnected tree falls back to the first pair and gives 1.
			if (Data == null || Data.Length == 0)
			{
				return value;
			}
			string name = (value != null) ? value.ToString() : null;
			Tuple<string, object> tuple = Data.FirstOrDefault(t => object.Equals(t.Item1, name));
			if (tuple == null)
			{
				tuple = Data[0];
			}
			return tuple.Item2;
		}

		private void Parse()
		{
			Expression expressionTree;
			if (string.IsNullOrEmpty(_expression))
			{
				expressionTree = null;
			}
			else
			{
				expressionTree = new Expression(_expression);
				// Only connected trees are validated, and errors from Validate propagate to the
				// caller.
				if (expressionTree.IsConnected)
				{
					expressionTree.Validate();
				}
			}
			ExpressionTree = expressionTree;
		}

		private void OnExpressionTreePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A single property change on the tree is relayed as two change notifications on this
			// object.
			if (e.PropertyName == dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(13094))
			{
				OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(13106));
				OnPropertyChanged(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(13138));
			}
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext sc)
		{
			if (_associations != null)
			{
				// Each pair keeps its name and has its value converted to ExpectedReturnType
				// through ConvertEx.ChangeType.
				Data = _associations.Select(ConvertAssociation).ToArray();
			}
		}

		private Tuple<string, object> ConvertAssociation(Tuple<string, object> a)
		{
			return new Tuple<string, object>(a.Item1, Cognex.Designer.Core.ObjectModel.ConvertEx.ChangeType(a.Item2, ExpectedReturnType, null, false));
		}
	}
}
