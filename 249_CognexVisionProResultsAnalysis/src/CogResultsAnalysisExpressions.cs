/*
 * Implements the nodes of a results-analysis expression tree. Input leaves hold a single value or
 * a collection; arithmetic, relational, string, logical, not and vector-reduction nodes combine
 * values; a result node maps a boolean to an accept, warning or reject constant. Each Evaluate
 * first asks the evaluation context to evaluate its child expressions, then combines the returned
 * objects. Binary nodes either spread a scalar over an array or pair two equal-length arrays by
 * index. DeepCopy records each clone in an identity dictionary keyed by the original and returns
 * the recorded clone when that original is reached again, and the input and result setters raise
 * OnChanged with a distinct flag bit only when the stored value changes.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions.Internal;

namespace Cognex.VisionPro.ResultsAnalysis
{
  /// <summary>
  /// Expression for a input constant used with ResultsAnalysis.
  /// </summary>
  /// <seealso cref="CogResultsAnalysisResultExpression"/>
  [Serializable()]
  public class CogResultsAnalysisInputExpression : CogResultsAnalysisExpression
  {
    // data members
    private                 object                      val_;                   // current value

    // constructors
    /// <summary>Constructs an uninitialized input expression.</summary>
    public CogResultsAnalysisInputExpression()
    {
    }

    /// <summary>Constructs the input expression with the specified value.</summary>
    public CogResultsAnalysisInputExpression(object inpval)
    {
      // Stores the value directly instead of calling setValue, so constructing an input expression
      // never raises OnChanged.
      val_ = inpval;
    }

    // accessors
    [CogFilterThreshold(CogFilterThresholdConstants.Value)]
    public virtual object Value
    {
      // Goes through the virtual setValue so a subclass can validate the new value; the vector
      // subclass uses this to reject anything that is not an ICollection.
      set
      {
        this.setValue(value);
      }
      get
      {
        return this.val_;
      }
    }

    /// <summary>
    /// Every plain input returns the same static NoOp operator, whose symbol is "&lt;&lt;" and
    /// whose default expression is an input with no value.
    /// </summary>
    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return nop_;
      }
    }

    // methods
    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      // A collection is refused here because element-wise access is handled by the vector input
      // expression. A scalar value, or a null value, is returned unchanged, so a caller of
      // Evaluate can receive null.
      if (val_ is System.Collections.ICollection)
        throw new System.ArgumentException(
          CogLocalizer.GetString(this.GetType(),"RKSingleTypeMismatch"),"value");

      return val_;
    }

    /// <summary>
    /// Always yields the bare symbol "&lt;&lt;". The recurse depth, the identifiers and the stored
    /// value play no part in the text.
    /// </summary>
    public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers) { return "<<"; }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      // objectGraph maps each original to its clone within one copy pass. A hit means this node
      // was already copied, and returning that clone keeps references that were shared in the
      // original tree shared in the copy.
      CogResultsAnalysisExpression clone = 
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      // The clone receives the same value reference, not a copy of the value object. Because it is
      // built through the constructor, no change notification fires.
      clone = new CogResultsAnalysisInputExpression(val_);
      // Recording the clone lets any later visit of this original during the same pass reuse it.
      objectGraph[this] = clone;
      return clone;
    }

    // serialization
    private   const long    Sf0                     = 1;
    /// <summary>
    /// SfValue is bit 1 and SfNextSf is 2, the first bit left free for a subclass. The vector input
    /// takes that bit for its member selection.
    /// </summary>
    public    const long    SfValue                 = Sf0;
    protected const long    SfNextSf                = Sf0 << 1;

    /// <summary>Sets a new value for input</summary>
    protected virtual void setValue(object val)
    {
      // The != on object compares references. Assigning a freshly boxed number equal to the
      // current one therefore still counts as a change and raises OnChanged, while assigning the
      // very same reference does nothing.
      if (val_ != val)
      {
        object previous = val_;
        val_ = val;
        // OnChanged receives the flag naming the changed state along with the old and new values.
        OnChanged(SfValue, previous, val_);
      }
    }



    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisInputExpression(SerializationInfo info, StreamingContext context) :
      base(info,context) {}
    #endregion

    /// <summary>
    /// Operator object for plain inputs: an empty name, the symbol "&lt;&lt;", and a factory that
    /// builds an input expression with no value.
    /// </summary>
    private class NoOp : CogResultsAnalysisOperator
    {
      public NoOp() : base("","<<") {}
      public override CogResultsAnalysisExpression NewDefaultExpression()
      {
        return new CogResultsAnalysisInputExpression();
      }
    }
    /// <summary>
    /// One static instance serves every plain input expression.
    /// </summary>
    static private NoOp nop_ = new NoOp();
  }

  /// <summary>Results analysis input expression with member selection.</summary>
  [Serializable()]
  public class CogResultsAnalysisVectorInputExpression : CogResultsAnalysisInputExpression
  {
    // data members
    private                 string                      _ms;

    // constructors
    /// <summary>Constructs uninitialized input expression.</summary>
    public CogResultsAnalysisVectorInputExpression()
    {
      // Starts with an empty selection rather than null, because Evaluate throws when the
      // selection is null.
      _ms = "";
    }

    /// <summary>Constructs input expression with the specified value and member selection.</summary>
    public CogResultsAnalysisVectorInputExpression(object inpval, string memberSelection)
    {
      // Calling base.setValue runs the base implementation directly, so the collection check in
      // this class's override is not applied here. That check runs only when Value is assigned
      // later.
      base.setValue(inpval);
      // Assigned directly, so construction raises no change notification for the selection.
      _ms = memberSelection;
    }

    // accessors
    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return nop_;
      }
    }

    /// <summary>
    /// Overridden to carry the attribute and to route assignments through this class's validating
    /// setValue; reads return the stored value as it is.
    /// </summary>
    [CogFilterThreshold(CogFilterThresholdConstants.Value)]
    public override object Value
    {
      set
      {
        setValue(value);
      }
      get
      {
        return base.Value;
      }
    }

    /// <summary>
    /// member selection for input value.
    /// </summary>
    public virtual string MemberSelection
    {
      get
      {
        return _ms;
      }
      // setMemberSelection raises OnChanged with SfMemberSelection only when the new string
      // differs from the current one.
      set
      {
        this.setMemberSelection(value);
      }
    }

    // methods
    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      // Both a selection and a value must be present before evaluating. An empty selection string
      // still passes this check.
      if (this._ms==null)
        throw new ArgumentNullException("MemberSelection");
      if (base.Value==null)
        throw new ArgumentNullException("Value");

      // The literal selection "<All>" keeps each element whole instead of extracting a member from
      // it.
      bool toolBlockMode = string.Equals(_ms, "<All>");

      // The cast relies on the value being a collection, which the Value setter enforces.
      ICollection vec = (ICollection)base.Value;
      int j=0;
      // Count fixes the output length before enumeration starts, and j is the write position as
      // the foreach walks the elements in enumeration order.
      int len = vec.Count; // length of vector
      object[] outputs = new object[len];

      // An empty collection yields an empty object array without reading any element.
      if (len == 0)
        return outputs;

      // peek at first element
      System.Collections.IEnumerator firstItem = vec.GetEnumerator();
      // Only the first element decides the mode for the whole collection. If it is a value type,
      // such as a double, every element is copied through unchanged, whatever the selection says.
      firstItem.MoveNext();
      bool valueType = firstItem.Current.GetType().IsValueType;

      // Each output slot gets either the element itself (value-type mode or "<All>") or what
      // CogToolTerminals.GetValue returns for that element and the selection string.
      foreach (object el in vec)
      {
        if (valueType)
        {
          outputs[j]=el; 
        }
        else if (toolBlockMode)
          outputs[j]=el;
        else
        {
          // Example: with selection "Score" and three result objects, outputs holds the three
          // values GetValue returns for "Score", in enumeration order.
          outputs[j] = CogToolTerminals.GetValue(el,this._ms,true);
        }
        j++;
      }

      return outputs;
    }
    
    /// <summary>
    /// Puts the selection into the symbol "&lt;&lt; [...]-&gt;{0}"; a selection of "Score" gives
    /// "&lt;&lt; [...]-&gt;Score".
    /// </summary>
    public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers)
    {
      return String.Format(Operator.SymbolFormat,this._ms);
    }
    
    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone = (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone!=null) return clone;

      // The clone shares the value reference. Because the constructor uses base.setValue, the
      // copied value is not checked again for being a collection.
      clone = new CogResultsAnalysisVectorInputExpression(Value, _ms);
      objectGraph[this] = clone;
      return clone;
    }

    // serialization
    private   const long    Sf0                     = CogResultsAnalysisInputExpression.SfNextSf;
    /// <summary>
    /// Sf0 here is the inherited SfNextSf, which is 2. SfMemberSelection is therefore 2, and this
    /// class's SfNextSf, which hides the base one, is 4, so each flag stays a distinct bit down the
    /// hierarchy.
    /// </summary>
    protected new const long SfNextSf               = Sf0 << 1;
    /// <summary>Sets a new value for input.</summary>
    protected override void setValue(object value)
    {
      // Only collections pass. Null fails too, because a null reference does not match "is
      // ICollection". The message comes from a localized resource key.
      if (!(value is ICollection))
        throw new ArgumentException(
          CogLocalizer.GetString(this.GetType(),"RkCollectionTypeMismatch"),"value");

      base.setValue(value);
    }
    /// <summary>Sets a new value for member selection.</summary>
    protected virtual void setMemberSelection(string ms)
    {
      // String inequality compares contents, so setting an equal string raises no change.
      if (_ms != ms)
      {
        string previous = _ms;
        _ms = ms;
        OnChanged(SfMemberSelection, previous, _ms);
      }
    }



    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisVectorInputExpression(SerializationInfo info, StreamingContext context) :
      base(info, context) { }
    #endregion


    /// <summary>
    /// Operator for member-selected inputs. Its symbol keeps a {0} slot that Format fills with the
    /// selection.
    /// </summary>
    private class NoOp : CogResultsAnalysisOperator
    {
      public NoOp() : base("","<< [...]->{0}") {}
      public override CogResultsAnalysisExpression NewDefaultExpression()
      {
        return new CogResultsAnalysisVectorInputExpression();
      }
    }
    static private NoOp nop_ = new NoOp();

    /// <summary>
    /// Takes the value of this class's Sf0, which is 2.
    /// </summary>
    public const long    SfMemberSelection       = Sf0;
  }

  /// <summary>Expression for evaluating a decision and returning the results constants.</summary>
  /// <remarks>Expression for evaluating a decision and returning the results constants.</remarks>
  [Serializable()]
  public class CogResultsAnalysisResultExpression : CogResultsAnalysisUnaryExpression
  {
    // data members
    private                 CogResultsAnalysisOutputConstants  outp_;                  // results constant

    // constructors
    /// <summary>Constructs results analysis expression with the specified decision expression and output.</summary>
    public CogResultsAnalysisResultExpression(CogResultsAnalysisExpression decisionExpr,
      CogResultsAnalysisOutputConstants output)
    { arg_ = decisionExpr; outp_ = output; }

    // accessors
    /// <summary>Output if argument of expression is true.</summary>
    public CogResultsAnalysisOutputConstants ResultIfArgumentTrue
    {
      get
      {
        return outp_;
      }
      // Changes go through setResultIfTrue, which notifies with SfResultIfArgumentTrue only when
      // the output actually changes.
      set
      {
        this.setResultIfTrue(value);
      }
    }

    // methods
    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      // The context, not this node, evaluates the decision subexpression.
      object arg = ectxt.EvaluateExpression(arg_);

      // Convert.ToBoolean treats a nonzero number as true, accepts the strings "True" and "False",
      // and turns null into false.
      bool barg = this.MakeBool(arg);
      // Reject is the fallback if outp_ holds a value outside the three handled cases.
      CogToolResultConstants ret = CogToolResultConstants.Reject;

      // Accept yields Accept when true and Reject when false. Warning yields Warning when true and
      // Accept when false. Reject yields Reject when true and Accept when false. So a false
      // argument ends in Reject only under an Accept rule.
      switch (outp_)
      {
        case CogResultsAnalysisOutputConstants.Accept:
          ret = barg ? CogToolResultConstants.Accept : CogToolResultConstants.Reject;
          break;
        case CogResultsAnalysisOutputConstants.Warning:
          ret = barg ? CogToolResultConstants.Warning : CogToolResultConstants.Accept;
          break;
        case CogResultsAnalysisOutputConstants.Reject:
          ret = barg ? CogToolResultConstants.Reject : CogToolResultConstants.Accept;
          break;
      }

      return ret;
    }

    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return nop_;
      }
    }

    /// <summary>
    /// Fills "({0}) ? {1}" with the formatted argument and the output name. An argument that
    /// formats as A with output Reject gives "(A) ? Reject".
    /// </summary>
    public override string Format(int recurseLevels, CogResultsAnalysisRunParams identifiers)
    {
      return String.Format(
        Operator.SymbolFormat,
        CogResultsAnalysisExpression.FormatArg(arg_, recurseLevels, identifiers),
        this.outp_.ToString());
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      // The copy constructor records itself in objectGraph before cloning its argument.
      return new CogResultsAnalysisResultExpression(this,objectGraph);
    }

    // serialization
    private   const long    Sf0                     = 1;
    /// <summary>
    /// Sf0 is 1 in this class, so SfResultIfArgumentTrue is 1 and the bit left for subclasses is 2.
    /// </summary>
    protected const long    SfNextSf                = Sf0 << 1;
    /// <summary>Sets the value of result if true member.</summary>
    protected void setResultIfTrue(CogResultsAnalysisOutputConstants value)
    {
      if (outp_ != value)
      {
        // previous is boxed because OnChanged takes object values.
        object previous = outp_;
        outp_ = value;
        OnChanged(SfResultIfArgumentTrue, previous, outp_);
      }
    }



    #region Serialization Code
    /// <summary>
    /// Only a FormatException is rewrapped, as an ArgumentException for "Argument" with the
    /// original as its inner exception. Other conversion failures, such as InvalidCastException,
    /// propagate unchanged.
    /// </summary>
    protected bool MakeBool(object arg)
    {
      try
      {
        return Convert.ToBoolean(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,"Argument",e);
      }
    }

    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisResultExpression(SerializationInfo info, StreamingContext context) : base(info,context)
    {}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisResultExpression(
      CogResultsAnalysisResultExpression that,
      IDictionary objGr) 
    {
      // Recording this clone before cloning the argument means a subtree that leads back to the
      // original finds this clone in objGr instead of copying the original again.
      objGr[that]=this;
      outp_=that.outp_;
      // The argument is installed through setArgument, whereas the public constructor writes arg_
      // directly.
      this.setArgument(CogResultsAnalysisExpression.CloneArg(that.arg_, objGr));
    }
    #endregion

    private class NoOp : CogResultsAnalysisOperator
    {
      /// <summary>
      /// Named "If". Its default expression rejects unconditionally, because the argument is the
      /// constant true and the output is Reject.
      /// </summary>
      public NoOp() : base("If","({0}) ? {1}") {}
      public override CogResultsAnalysisExpression NewDefaultExpression()
      {
        return new CogResultsAnalysisResultExpression(new CogResultsAnalysisConstantExpression(true), CogResultsAnalysisOutputConstants.Reject);
      }
    }
    static private NoOp nop_ = new NoOp();

    public const long    SfResultIfArgumentTrue  = Sf0;
  }

  /// <summary>Expression for binary arithmatic operation.</summary>
  [Serializable()]
  public class CogResultsAnalysisArithmaticBinaryExpression : CogResultsAnalysisBinaryExpression
  {
    /// <summary>
    /// Supplies the numeric function, and is also what the Operator property returns.
    /// </summary>
    protected CogResultsAnalysisArithmaticBinaryOperator   numop_;

    public CogResultsAnalysisArithmaticBinaryExpression(CogResultsAnalysisArithmaticBinaryOperator numop)
    { this.numop_ = numop; }

    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      // Both operands must be set; the parameter name in the exception says which one is missing.
      if (this.arg0_==null) throw new ArgumentNullException("Argument0");
      if (this.arg1_==null) throw new ArgumentNullException("Argument1");

      // The left operand is evaluated before the right one.
      object arg0 = ectxt.EvaluateExpression(this.arg0_);
      object arg1 = ectxt.EvaluateExpression(this.arg1_);

      // both vector
      if (arg0 is System.Array)
      {
        // There are four operand shapes. Two arrays are paired by index. An array and a scalar
        // apply the scalar to every element, in either order. Two scalars give one value. Example:
        // [1, 2, 3] with 10 calls Operate(1, 10), Operate(2, 10) and Operate(3, 10).
        if (arg1 is System.Array)
        {
          System.Array arr0 = (System.Array)arg0;
          System.Array arr1 = (System.Array)arg1;
          int nel = arr0.Length;
          // A length mismatch is reported against Argument1, and two empty arrays give an empty
          // double array.
          if (nel!=arr1.Length)
            throw new ArgumentException(
              CogLocalizer.GetString(this.GetType(),"RkArraySizeMismatch"),"Argument1");
          double[] ret = new double[nel];
          // Elements of any array type are converted one by one, so an object array holding
          // numbers or numeric strings also works.
          for (int i=0; i<nel; ++i)
            ret[i] = numop_.Operate(
              MakeDouble(arr0.GetValue(i),0),
              MakeDouble(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
        {
          System.Array arr0 = (System.Array)arg0;
          // The scalar is converted once, before the loop.
          double barg1 = this.MakeDouble(arg1,1);
          int nel = arr0.Length;
          double[] ret = new double[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = numop_.Operate(
              MakeDouble(arr0.GetValue(i),0),
              barg1
            );
          return ret;
        }
      }
      else
      {
        if (arg1 is System.Array)
        {
          double barg0 = this.MakeDouble(arg0,0);
          System.Array arr1 = (System.Array)arg1;
          int nel = arr1.Length;
          double[] ret = new double[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = numop_.Operate(
              barg0,
              MakeDouble(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
          return numop_.Operate(
            MakeDouble(arg0,0),
            MakeDouble(arg1,1)
          );
      }

    }

    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return numop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      // The copy constructor records itself in objectGraph before cloning either operand.
      return new CogResultsAnalysisArithmaticBinaryExpression(this, objectGraph);
    }

    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisArithmaticBinaryExpression(SerializationInfo info, StreamingContext context) : base(info,context)
    {}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisArithmaticBinaryExpression(
      CogResultsAnalysisArithmaticBinaryExpression that,
      IDictionary objGr) 
    {
      // Records this clone first, copies the operator reference, then clones both operands through
      // the same graph, so an operand reached from both sides maps to one clone.
      objGr[that] = this;
      this.numop_=that.numop_;
      this.setArgument0(CogResultsAnalysisExpression.CloneArg(that.arg0_, objGr));
      this.setArgument1(CogResultsAnalysisExpression.CloneArg(that.arg1_, objGr));
    }

    protected double MakeDouble(object arg, int argidx)
    {
      try
      {
        return Convert.ToDouble(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,argidx==0?"Argument0":"Argument1",e);
      }
    }
    #endregion
  }

  /// <summary>Expression for unary arithmatic operation.</summary>
  [Serializable()]
  public class CogResultsAnalysisArithmaticUnaryExpression : CogResultsAnalysisUnaryExpression
  {
    // data members
    protected CogResultsAnalysisArithmaticUnaryOperator     numop_;                 // arithmatic operator

    // constructors
    /// <summary>Constructs Unary expression for specified unary arithmatic operator.</summary>
    public CogResultsAnalysisArithmaticUnaryExpression(CogResultsAnalysisArithmaticUnaryOperator numop)
    { this.arg_ = null; this.numop_ = numop; }

    // methods
    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      // The public constructor leaves arg_ null, so an argument must be set before evaluating.
      if (this.arg_==null) throw new ArgumentNullException("Argument");

      object arg = ectxt.EvaluateExpression(this.arg_);

      // A double array is used without conversion, any other array is converted element by
      // element, and a scalar yields one value. Both array cases return a new double array of the
      // same length.
      if (arg is double[])
      {
        double[] darg = (double[])arg;
        int nel = darg.Length;
        double[] ret = new double[nel];
        for (int i=0; i<nel; ++i)
          ret[i] = numop_.Operate(darg[i]);
        return ret;
      }
      else if (arg is System.Array)
      {
        System.Array arr = (System.Array)arg;
        int nel = arr.Length;
        double[] ret = new double[nel];
        for (int i=0; i<nel; ++i)
          ret[i] = numop_.Operate(this.MakeDouble(arr.GetValue(i)));
        return ret;
      }
      else
        return numop_.Operate(this.MakeDouble(arg));
    }


    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return numop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      // The copy constructor records itself in objectGraph before cloning its argument.
      return new CogResultsAnalysisArithmaticUnaryExpression(this,objectGraph);
    }


    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisArithmaticUnaryExpression(SerializationInfo info, StreamingContext context) : base(info,context)
    {}
    
    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisArithmaticUnaryExpression(
      CogResultsAnalysisArithmaticUnaryExpression that,
      IDictionary objGr) 
    {
      objGr[that] = this;
      this.numop_=that.numop_;
      this.setArgument(CogResultsAnalysisExpression.CloneArg(that.arg_, objGr));
    }
    
    /// <summary>
    /// Only a FormatException is rewrapped, under the name "Argument"; other conversion errors
    /// propagate as they are.
    /// </summary>
    protected double MakeDouble(object arg)
    {
      try
      {
        return Convert.ToDouble(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,"Argument",e);
      }
    }
    #endregion

  }

  /// <summary>Expression for relational binary operation.</summary>
  [Serializable()]
  public class CogResultsAnalysisRelationalBinaryExpression : CogResultsAnalysisBinaryExpression
  {
    /// <summary>
    /// Comparison operator; each Operate call yields one bool.
    /// </summary>
    protected CogResultsAnalysisRelationalBinaryOperator    relop_;

    public CogResultsAnalysisRelationalBinaryExpression(CogResultsAnalysisRelationalBinaryOperator relop)
    { this.relop_ = relop; }

    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      if (this.arg0_==null) throw new ArgumentNullException("Argument0");
      if (this.arg1_==null) throw new ArgumentNullException("Argument1");

      object arg0 = ectxt.EvaluateExpression(this.arg0_);
      object arg1 = ectxt.EvaluateExpression(this.arg1_);

      // both vector
      if (arg0 is System.Array)
      {
        // The array and scalar shapes are handled as in the arithmetic node, but each slot holds a
        // bool. Under an operator testing greater-than, [1, 5, 9] against 4 gives [false, true,
        // true].
        if (arg1 is System.Array)
        {
          System.Array arr0 = (System.Array)arg0;
          System.Array arr1 = (System.Array)arg1;
          int nel = arr0.Length;
          if (nel!=arr1.Length)
            throw new ArgumentException(
              CogLocalizer.GetString(this.GetType(),"RkArraySizeMismatch"),"Argument1");
          bool[] ret = new bool[nel];
          for (int i=0; i<nel; ++i)
            ret[i] = relop_.Operate(
              MakeDouble(arr0.GetValue(i),0),
              MakeDouble(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
        {
          System.Array arr0 = (System.Array)arg0;
          double barg1 = Convert.ToDouble(arg1);
          int nel = arr0.Length;
          bool[] ret = new bool[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = relop_.Operate(
              MakeDouble(arr0.GetValue(i),0),
              barg1
            );
          return ret;
        }
      }
      else
      {
        if (arg1 is System.Array)
        {
          double barg0 = this.MakeDouble(arg0,0);
          System.Array arr1 = (System.Array)arg1;
          int nel = arr1.Length;
          bool[] ret = new bool[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = relop_.Operate(
              barg0,
              MakeDouble(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
          return relop_.Operate(
            MakeDouble(arg0,0),
            MakeDouble(arg1,1)
          );
      }

    }

    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return relop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      return new CogResultsAnalysisRelationalBinaryExpression(this, objectGraph);
    }

    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisRelationalBinaryExpression(SerializationInfo info, StreamingContext context) : base(info,context)
    {}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisRelationalBinaryExpression(
      CogResultsAnalysisRelationalBinaryExpression that,
      IDictionary objGr) 
    {
      // Records this clone before cloning either operand, then shares the operator reference.
      objGr[that] = this;
      this.relop_=that.relop_;
      this.setArgument0(CogResultsAnalysisExpression.CloneArg(that.arg0_, objGr));
      this.setArgument1(CogResultsAnalysisExpression.CloneArg(that.arg1_, objGr));
    }

    /// <summary>
    /// Wraps a FormatException with the operand's name chosen by argidx; other conversion errors
    /// propagate.
    /// </summary>
    protected double MakeDouble(object arg, int argidx)
    {
      try
      {
        return Convert.ToDouble(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,argidx==0?"Argument0":"Argument1",e);
      }
    }
    #endregion
  }

  /// <summary>Expression for string relational binary operation.</summary>
  [Serializable()]
  public class CogResultsAnalysisStringRelationalBinaryExpression : CogResultsAnalysisBinaryExpression
  {
    /// <summary>
    /// String comparison operator; each Operate call takes two strings and yields one bool.
    /// </summary>
    protected CogResultsAnalysisStringRelationalBinaryOperator    strop_;

    public CogResultsAnalysisStringRelationalBinaryExpression(CogResultsAnalysisStringRelationalBinaryOperator strop)
    { this.strop_ = strop; }

    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      if (this.arg0_==null) throw new ArgumentNullException("Argument0");
      if (this.arg1_==null) throw new ArgumentNullException("Argument1");

      object arg0 = ectxt.EvaluateExpression(this.arg0_);
      object arg1 = ectxt.EvaluateExpression(this.arg1_);

      // both vector
      if (arg0 is System.Array)
      {
        // Operands are compared as text, so numbers are first rendered as strings. The array and
        // scalar shapes follow the same rules as the numeric nodes.
        if (arg1 is System.Array)
        {
          System.Array arr0 = (System.Array)arg0;
          System.Array arr1 = (System.Array)arg1;
          int nel = arr0.Length;
          if (nel!=arr1.Length)
            throw new ArgumentException(
              CogLocalizer.GetString(this.GetType(),"RkArraySizeMismatch"),"Argument1");
          bool[] ret = new bool[nel];
          for (int i=0; i<nel; ++i)
            ret[i] = strop_.Operate(
              MakeString(arr0.GetValue(i),0),
              MakeString(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
        {
          System.Array arr0 = (System.Array)arg0;
          // The scalar is converted to text once, before the loop.
          string barg1 = MakeString(arg1,1);
          int nel = arr0.Length;
          bool[] ret = new bool[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = strop_.Operate(
              MakeString(arr0.GetValue(i),0),
              barg1
            );
          return ret;
        }
      }
      else
      {
        if (arg1 is System.Array)
        {
          string barg0 = MakeString(arg0,0);
          System.Array arr1 = (System.Array)arg1;
          int nel = arr1.Length;
          bool[] ret = new bool[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = strop_.Operate(
              barg0,
              MakeString(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
          return strop_.Operate(
            MakeString(arg0,0),
            MakeString(arg1,1)
          );
      }

    }

    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return strop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      return new CogResultsAnalysisStringRelationalBinaryExpression(this, objectGraph);
    }

    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisStringRelationalBinaryExpression(SerializationInfo info, StreamingContext context) : base(info,context)
    {}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisStringRelationalBinaryExpression(
      CogResultsAnalysisStringRelationalBinaryExpression that,
      IDictionary objGr) 
    {
      // Records this clone first, then clones both operands through the same graph.
      objGr[that] = this;
      this.strop_=that.strop_;
      this.setArgument0(CogResultsAnalysisExpression.CloneArg(that.arg0_, objGr));
      this.setArgument1(CogResultsAnalysisExpression.CloneArg(that.arg1_, objGr));
    }

    /// <summary>
    /// Convert.ToString renders numbers with the current culture, so the text of a value such as
    /// 2.5 depends on that culture.
    /// </summary>
    protected string MakeString(object arg, int argidx)
    {
      try
      {
        return Convert.ToString(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,argidx==0?"Argument0":"Argument1",e);
      }
    }
    #endregion
  }

  /// <summary>Expression for logical binary operation.</summary>
  [Serializable()]
  public class CogResultsAnalysisLogicalBinaryExpression : CogResultsAnalysisBinaryExpression
  {
    // data members
    protected  CogResultsAnalysisLogicalBinaryOperator      logop_;                 // logical operator

    // constructors
    /// <summary>Constructs logical expression for specified logical operation.</summary>
    public CogResultsAnalysisLogicalBinaryExpression(CogResultsAnalysisLogicalBinaryOperator logop)
    { this.logop_ = logop; }

    // methods
    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      if (this.arg0_==null) throw new ArgumentNullException("Argument0");
      if (this.arg1_==null) throw new ArgumentNullException("Argument1");

      object arg0 = ectxt.EvaluateExpression(this.arg0_);
      object arg1 = ectxt.EvaluateExpression(this.arg1_);

      // both vector
      if (arg0 is System.Array)
      {
        // Operands are spread and paired as in the other binary nodes. For example, [true, false]
        // with the scalar true passes each element to the operator together with true.
        if (arg1 is System.Array)
        {
          System.Array arr0 = (System.Array)arg0;
          System.Array arr1 = (System.Array)arg1;
          int nel = arr0.Length;
          if (nel!=arr1.Length)
            throw new ArgumentException(
              CogLocalizer.GetString(this.GetType(),"RkArraySizeMismatch"),"Argument1");
          bool[] ret = new bool[nel];
          for (int i=0; i<nel; ++i)
            ret[i] = logop_.Operate(
              MakeBool(arr0.GetValue(i),0),
              MakeBool(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
        {
          System.Array arr0 = (System.Array)arg0;
          // The scalar is converted once, before the loop.
          bool barg1 = this.MakeBool(arg1,1);
          int nel = arr0.Length;
          bool[] ret = new bool[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = logop_.Operate(
              MakeBool(arr0.GetValue(i),0),
              barg1
            );
          return ret;
        }
      }
      else
      {
        if (arg1 is System.Array)
        {
          bool barg0 = this.MakeBool(arg0,0);
          System.Array arr1 = (System.Array)arg1;
          int nel = arr1.Length;
          bool[] ret = new bool[nel];
          for(int i=0; i<nel; ++i)
            ret[i] = logop_.Operate(
              barg0,
              MakeBool(arr1.GetValue(i),1)
            );
          return ret;
        }
        else
          return logop_.Operate(
            MakeBool(arg0,0),
            MakeBool(arg1,1)
          );
      }

    }

    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return logop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      return new CogResultsAnalysisLogicalBinaryExpression(this,objectGraph);
    }

    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisLogicalBinaryExpression(SerializationInfo info, StreamingContext context) : base(info,context)
    {}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisLogicalBinaryExpression(
      CogResultsAnalysisLogicalBinaryExpression that,
      IDictionary objGr) 
    {
      // Records this clone first, copies the operator reference, then clones both operands.
      objGr[that] = this;
      this.logop_=that.logop_;
      this.setArgument0(CogResultsAnalysisExpression.CloneArg(that.arg0_, objGr));
      this.setArgument1(CogResultsAnalysisExpression.CloneArg(that.arg1_, objGr));
    }

    /// <summary>
    /// Convert.ToBoolean accepts booleans, numbers (nonzero is true) and the strings "True" and
    /// "False". Only a FormatException is rewrapped with the operand's name.
    /// </summary>
    protected bool MakeBool(object a, int argidx)
    {
      try
      {
        return Convert.ToBoolean(a);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,argidx==0?"Argument0":"Argument1",e);
      }
    }
    #endregion
  }

  /// <summary>Expression for logical not operation</summary>
  [Serializable()]
  public class CogResultsAnalysisLogicalNotExpression : CogResultsAnalysisUnaryExpression
  {
    /// <summary>
    /// One static operator serves all not-expressions, so there is no per-instance operator to copy
    /// or set.
    /// </summary>
    private static CogResultsAnalysisLogicalNotOperator       notop_ = new CogResultsAnalysisLogicalNotOperator();

    public CogResultsAnalysisLogicalNotExpression() {}

    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      // An argument must be set before evaluating.
      if (this.arg_==null) throw new ArgumentNullException("Argument");

      object arg = ectxt.EvaluateExpression(this.arg_);

      // A bool array is negated without conversion. Other arrays go through MakeBool per element,
      // so [1, 0] is treated as [true, false] before negation.
      if (arg is bool[])
      {
        bool[] barg = (bool[])arg;
        int nel = barg.Length;
        bool[] ret = new bool[nel];
        for (int i=0; i<nel; ++i)
          ret[i] = notop_.Operate(barg[i]);
        return ret;
      }
      else if (arg is System.Array)
      {
        System.Array arr = (System.Array)arg;
        int nel = arr.Length;
        bool[] ret = new bool[nel];
        for(int i=0; i<nel; ++i)
          ret[i] = notop_.Operate(this.MakeBool(arr.GetValue(i)));
        return ret;
      }
      else
        return notop_.Operate(this.MakeBool(arg));
    }


    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return notop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      return new CogResultsAnalysisLogicalNotExpression(this,objectGraph);
    }

    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisLogicalNotExpression(SerializationInfo info, StreamingContext context) :
      base(info,context){}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisLogicalNotExpression(
      CogResultsAnalysisLogicalNotExpression that,
      IDictionary objGr) 
    {
      // Records this clone before cloning its argument. No operator is copied, because the
      // operator is static.
      objGr[that] = this;
      this.setArgument(CogResultsAnalysisExpression.CloneArg(that.arg_, objGr));
    }

    /// <summary>
    /// Only a FormatException is rewrapped, under the name "Argument".
    /// </summary>
    protected bool MakeBool(object arg)
    {
      try
      {
        return Convert.ToBoolean(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,"Argument",e);
      }
    }
    #endregion
  }

  /// <summary>Expression for vector logical unary operation</summary>
  [Serializable()]
  public class CogResultsAnalysisVectorLogicalExpression : CogResultsAnalysisUnaryExpression
  {
    // data members
    protected CogResultsAnalysisVectorLogicalOperator vop_; // vector logical operator

    // constructors
    /// <summary>Constructs Vector Logical expression for specified vector logical operator.</summary>
    public CogResultsAnalysisVectorLogicalExpression(CogResultsAnalysisVectorLogicalOperator vop)
    { this.arg_ = null; this.vop_ = vop; }

    // methods
    public override object Evaluate(CogResultsAnalysisEvaluationContext ectxt)
    {
      if (this.arg_==null) throw new ArgumentNullException("Argument");

      // The argument must evaluate to an array. A scalar is refused with the localized
      // RkVectorTypeMismatch message, because the operator reduces a whole sequence.
      object arg = ectxt.EvaluateExpression(this.arg_);

      // The operator receives the whole bool vector and its result is returned as is, rather than
      // one result per element.
      if (arg is bool[])
      {
        bool[] barg = (bool[])arg;
        return vop_.Operate(barg);
      }
      else if (arg is System.Array)
      {
        // Non-bool arrays, such as the object array from a vector input, are converted to a bool
        // vector element by element first.
        System.Array arr = (System.Array)arg;
        int nel = arr.Length;
        bool[] vec = new bool[nel];
        for (int i=0; i<nel; ++i)
          vec[i] = this.MakeBool(arr.GetValue(i));
        return vop_.Operate(vec);
      }
      else
        throw new ArgumentException(
          CogLocalizer.GetString(this.GetType(),"RkVectorTypeMismatch"),"Argument");
    }


    public override CogResultsAnalysisOperator Operator
    {
      get
      {
        return vop_;
      }
    }

    /// <exclude/>
    public override CogResultsAnalysisExpression DeepCopy(IDictionary objectGraph)
    {
      CogResultsAnalysisExpression clone =
        (CogResultsAnalysisExpression)(objectGraph[this]);
      if (clone != null) return clone;

      return new CogResultsAnalysisVectorLogicalExpression(this,objectGraph);
    }

    #region Serialization Code
    /// <summary>
    /// Constructor needed for serialization.
    /// </summary>
    protected CogResultsAnalysisVectorLogicalExpression(SerializationInfo info, StreamingContext context) :
      base(info,context){}

    /// <summary>
    /// Copy constructor.  It is protected so it can only be called by this and
    /// derived classes.
    /// </summary>
    protected CogResultsAnalysisVectorLogicalExpression(
      CogResultsAnalysisVectorLogicalExpression that,
      IDictionary objGr) 
    {
      // Records this clone first, shares the vector operator, then clones the argument through the
      // graph.
      objGr[that] = this;
      this.vop_=that.vop_;
      this.setArgument(CogResultsAnalysisExpression.CloneArg(that.arg_, objGr));
    }

    /// <summary>
    /// Only a FormatException is rewrapped, under the name "Argument"; other conversion errors
    /// propagate.
    /// </summary>
    protected bool MakeBool(object arg)
    {
      try
      {
        return Convert.ToBoolean(arg);
      }
      catch(FormatException e)
      {
        throw new ArgumentException(e.Message,"Argument",e);
      }
    }
    #endregion
  }
}
