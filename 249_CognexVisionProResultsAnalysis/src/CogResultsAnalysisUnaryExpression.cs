using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Collections;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Abstract base class for any unary operator for the <see cref="CogResultsAnalysisOperator"/>.  <see cref="CogResultsAnalysisTool"/>.
    /// </summary>
    [Serializable]
    public abstract class CogResultsAnalysisUnaryExpression : CogResultsAnalysisExpression
    {
        /// <summary>
        /// The argument.  Change this to a deep copy of the desired argument.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
        public CogResultsAnalysisExpression Argument { get { return arg_; } set { setArgument(value); } }

        /// <summary>
        /// The change flag for the expression argument.
        /// This change requires general persistence only.
		/// <see cref="CogResultsAnalysisExpression"/> for more information
        /// about change bit maps.
        /// </summary>
        public const long SfArgument = Sf0;

        /// <summary>
        /// Since this is the base class for unary operations, it is the
        /// first class change flag.
        /// <see cref="CogChangedEventBase.StateFlags"/>
        /// </summary>
        private const long Sf0 = 1L;

        /// <summary>
        /// Sets the <see cref="Argument"/> and fires a
		/// <see cref="CogResultsAnalysisExpression.Changed"/> event.
		/// This operation is efficient in the case that value
		/// is currently argument. That is, this method checks for the equality operator
		/// and does not fire a Changed event if the value does not 
		/// truly change.
        /// </summary>
        protected void setArgument(CogResultsAnalysisExpression arg)
        {
			// Reference comparison: assigning the same instance neither rewires handlers nor
			// raises Changed.
			if(arg_ != arg)
			{
				CogResultsAnalysisExpression oldValue = arg_;
				if(arg_ != null)
					arg_.Changed -= new CogChangedEventHandler(ArgChange);
				arg_ = arg;
				if(arg_ != null)
					arg_.Changed += new CogChangedEventHandler(ArgChange);
				// Raised only after the field and handler are updated, so listeners see the new
				// argument already attached.
				OnChanged(SfArgument, oldValue, arg_);
			}
        }

        /// <summary>
        /// Wraps <see cref="CogChangedEventBase.OnChanged"/> to catch and properly
        /// expand non-<see cref="CogExpressionChangedEventArgs"/> events
        /// from the Argument.
        /// </summary>
        private void ArgChange(object sender, CogChangedEventArgs ea)
        {
            // Forwards the argument's change as a dependency event under this expression's
            // argument flag.
            OnChanged(SfArgument, sender, ea);
        }
        
        /// <summary>
        /// Constructs default <see cref="CogResultsAnalysisExpression"/> with all
        /// arguments initialized.
        /// </summary>
        protected CogResultsAnalysisUnaryExpression() 
        { 
            arg_ = null;
        }

        /// <summary> Serialization protected constructor. </summary>
        protected CogResultsAnalysisUnaryExpression(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }


        /// <summary>
        /// <see cref="CogResultsAnalysisExpression.Format(int, CogResultsAnalysisRunParams)"/>
        /// </summary>
		public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers)
        {
			// SymbolFormat receives one argument, placed at {0}.
			return string.Format(
				Operator.SymbolFormat, 
				CogResultsAnalysisExpression.FormatArg(arg_, recurseLevels, identifiers));
        }

        /// <summary>
        /// Argument 1, possibly null.
        /// </summary>
        protected CogResultsAnalysisExpression arg_;
    }

    /// <summary>
    /// Abstract base class for any binary operator for the <see cref="CogResultsAnalysisOperator"/>.  <see cref="CogResultsAnalysisTool"/>.
    /// </summary>
    [Serializable]
    public abstract class CogResultsAnalysisBinaryExpression : CogResultsAnalysisExpression
    {
        /// <summary>
        /// The first argument.  Change this to a deep copy of the desired argument.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
        public CogResultsAnalysisExpression Argument0 { get { return arg0_; } set { setArgument0(value); } }

        /// <summary>
        /// The second argument.  Change this to a deep copy of the desired argument.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.CogRuntimeData)]
        public CogResultsAnalysisExpression Argument1 { get { return arg1_; } set { setArgument1(value); } }

        /// <summary>
        /// The change flag for the first expression argument.
        /// This change requires general persistence only.
		/// <see cref="CogResultsAnalysisExpression"/> for more information
        /// about change bit maps.
        /// </summary>
        public const long SfArgument0 = Sf0;

        /// <summary>
        /// The change flag for the second expression argument.
        /// This change requires general persistence only.
		/// <see cref="CogResultsAnalysisExpression"/> for more information
        /// about change bit maps.
        /// </summary>
		public const long SfArgument1 = Sf0 << 1;

        /// <summary>
        /// Since this is the base class for binary operations, it is the
        /// first class change flag.
        /// <see cref="CogChangedEventBase.StateFlags"/>
        /// </summary>
        private const long Sf0 = 1L;

        /// <summary>
        /// This is the first unused state flag, and may be
        /// used by an inheriting expression.
        /// <see cref="CogChangedEventBase.StateFlags"/>
        /// </summary>
        protected const long SfNextSf = Sf0 << 2;

        /// <summary>
        /// Sets the <see cref="Argument0"/> and fires a <see cref="CogResultsAnalysisExpression.Changed"/> event.
		/// This operation is efficient in the case that value
		/// is currently argument0. That is, this method checks for the equality operator
		/// and does not fire a Changed event if the value does not 
		/// truly change.
        /// </summary>
        protected void setArgument0(CogResultsAnalysisExpression arg)
        {
			// Reference comparison: assigning the same instance neither rewires handlers nor
			// raises Changed.
			if(arg0_ != arg)
			{
				CogResultsAnalysisExpression oldValue = arg0_;
				if(arg0_ != null)
					arg0_.Changed -= new CogChangedEventHandler(Arg0Change);
				arg0_ = arg;
				if(arg0_ != null)
					arg0_.Changed += new CogChangedEventHandler(Arg0Change);
				// Raised only after the field and handler are updated, so listeners see the new
				// argument already attached.
				OnChanged(SfArgument0, oldValue, arg0_);
			}
        }

        /// <summary>
        /// Sets the <see cref="Argument1"/> and fires a <see cref="CogResultsAnalysisExpression.Changed"/> event.
		/// This operation is efficient in the case that value
		/// is currently argument1. That is, this method checks for the equality operator
		/// and does not fire a Changed event if the value does not 
		/// truly change.
        /// </summary>
        protected void setArgument1(CogResultsAnalysisExpression arg)
        {
			// Reference comparison: assigning the same instance neither rewires handlers nor
			// raises Changed.
			if(arg1_ != arg)
			{
				CogResultsAnalysisExpression oldValue = arg1_;
				if(arg1_ != null)
					arg1_.Changed -= new CogChangedEventHandler(Arg1Change);
				arg1_ = arg;
				if(arg1_ != null)
					arg1_.Changed += new CogChangedEventHandler(Arg1Change);
				// Raised only after the field and handler are updated, so listeners see the new
				// argument already attached.
				OnChanged(SfArgument1, oldValue, arg1_);
			}
        }

        /// <summary>
        /// Wraps <see cref="CogChangedEventBase.OnChanged"/> to catch and properly
        /// expand non-<see cref="CogExpressionChangedEventArgs"/> events
        /// from Argument0.
        /// </summary>
        private void Arg0Change(object sender, CogChangedEventArgs ea)
        {
            OnChanged(SfArgument0, sender, ea);
        }

        /// <summary>
        /// Wraps <see cref="CogChangedEventBase.OnChanged"/> to catch and properly
        /// expand non-<see cref="CogExpressionChangedEventArgs"/> events
        /// from Argument1.
        /// </summary>
        private void Arg1Change(object sender, CogChangedEventArgs ea)
        {
            OnChanged(SfArgument1, sender, ea);
        }
        
        /// <summary>
        /// Constructs default <see cref="CogResultsAnalysisExpression"/> with all
        /// arguments initialized.
        /// </summary>
        protected CogResultsAnalysisBinaryExpression() 
        { 
            arg0_ = null;
            arg1_ = null;
        }

        /// <summary> Serialization protected constructor. </summary>
        protected CogResultsAnalysisBinaryExpression(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>
        /// <see cref="CogResultsAnalysisExpression.Format(int, CogResultsAnalysisRunParams)"/>
        /// </summary>
		public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers)
        {
			// SymbolFormat receives two arguments at {0} and {1}; for "({0} greater than {1})"
			// with names A and B at depth 0 this gives "(A greater than B)".
			return string.Format(
				Operator.SymbolFormat, 
				CogResultsAnalysisExpression.FormatArg(arg0_, recurseLevels, identifiers),
				CogResultsAnalysisExpression.FormatArg(arg1_, recurseLevels, identifiers));
        }

        /// <summary>
        /// Argument 1, possibly null.
        /// </summary>
        protected CogResultsAnalysisExpression arg0_;

        /// <summary>
        /// Argument 2, possibly null.
        /// </summary>
        protected CogResultsAnalysisExpression arg1_;
    }

	/// <summary>
	/// Evaluates to null.
	/// </summary>
    [Serializable]
    public class CogResultsAnalysisNullExpression : CogResultsAnalysisExpression
    {
        /// <summary>
        /// Private no-operator implementation which will used to satisfy the operator request.
        /// </summary>
        class NoOp : CogResultsAnalysisOperator
        {
            public NoOp() : base("null", "") {}
            public override CogResultsAnalysisExpression NewDefaultExpression()
            {
			    return new CogResultsAnalysisNullExpression();
            }
        };
        static NoOp nop_ = new NoOp();


        /// <summary> Serialization protected constructor. </summary>
        protected CogResultsAnalysisNullExpression(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Constructs a <see cref="CogResultsAnalysisNullExpression"/>.
        /// </summary>
		public CogResultsAnalysisNullExpression() { }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.Evaluate(CogResultsAnalysisEvaluationContext)"/>
		/// </summary>
        public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
        {
			return null;
        }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.Operator"/>
		/// </summary>
        public override CogResultsAnalysisOperator Operator
        {
            get { return nop_; }
        }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.Format(int, CogResultsAnalysisRunParams)"/>
		/// </summary>
		public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers)
        {
			return "(null)";
        }
 
		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.DeepCopy(IDictionary)"/>
		/// </summary>
        public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
        {
            // A null expression already copied in this graph returns that copy so shared
            // references stay shared.
            CogResultsAnalysisExpression ret = (CogResultsAnalysisExpression)objectGraph[this];
            if (ret != null)
			{
                return ret;
			}
            ret = new CogResultsAnalysisNullExpression();
            objectGraph[this] = ret;
			return ret;
        }
    }

    /// <summary>
    /// A constant results analysis expression.
    /// </summary>
    [Serializable]
    public class CogResultsAnalysisConstantExpression : CogResultsAnalysisExpression
    {
		/// <summary>
		/// Constructs a constant expression with the passed in value.
		/// </summary>
        public CogResultsAnalysisConstantExpression(object constval)
        {
            val_ = constval;
        }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.Evaluate(CogResultsAnalysisEvaluationContext)"/>
		/// </summary>
        public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
        {
            return val_;
        }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.Operator"/>
		/// </summary>
        public override CogResultsAnalysisOperator Operator
        {
            // Constants have no operator; callers of Operator must allow for null here.
            get { return null; }
        }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.Format(int, CogResultsAnalysisRunParams)"/>
		/// </summary>
		public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers)
        {
            // A null constant value makes this throw; FormatArg uses the same ToString call.
            return val_.ToString();
        }

		/// <summary>
		/// <see cref="CogResultsAnalysisExpression.DeepCopy(IDictionary)"/>
		/// </summary>
        public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
        {
            CogResultsAnalysisExpression ret = (CogResultsAnalysisExpression)objectGraph[this];
            if (ret != null)
                return ret;
            // The value is passed by reference, so a mutable value is shared between original and
            // copy.
            ret = new CogResultsAnalysisConstantExpression(val_);
            objectGraph[this] = ret;
			return ret;
        }

		/// <summary> Serialization protected constructor. </summary>
		protected CogResultsAnalysisConstantExpression(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		object val_;
    }
}
