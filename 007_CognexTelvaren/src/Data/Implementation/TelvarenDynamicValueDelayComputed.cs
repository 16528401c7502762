/*
 * Base for values computed lazily from other dynamic values. Each input's change marks this value
 * invalid and raises Invalidated once, and nothing is recomputed until a derived class calls
 * Validate. Validate first validates computed inputs depth-first, then calls the derived Update
 * only if an input reported a real change. Dispose detaches from every input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// A dynamic value that can be computed based on its inputs, but the computation is delayed, and is only done when its value property is invoked.
	/// Dispose must be called to avoid memory leaks.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class TelvarenDynamicValueDelayComputed : TelvarenDynamicValue, IDisposable
	{
		private readonly List<ITelvarenDynamicValue> _inputs;
		private bool _isValid;
		/// <summary>
		/// Guards against reentry while inputs are validated or Update runs.
		/// </summary>
		private bool _validating;
		/// <summary>
		/// Starts true so the first Validate always runs Update.
		/// </summary>
		private bool _inputHasChanged = true;

		protected void Validate()
		{
			if (_isValid || _validating)
				return;
			_validating = true;
			try
			{
				// While this runs, an input's ValueChanged reaches Invalidate(true), which only
				// sets _inputHasChanged because _validating is true; that is what triggers the
				// Update below.
				ValidateInputs(_inputs);
				if (_inputHasChanged)
					Update();
			}
			finally
			{
				// Marks the value valid even if Update throws, so it is not retried until an input
				// changes again.
				_validating = false;
				_inputHasChanged = false;
				_isValid = true;
			}
		}

		protected abstract void Update();

		protected TelvarenDynamicValueDelayComputed(string browseName, params ITelvarenDynamicValue[] inputs)
			: base(browseName)
		{
			_inputs = new List<ITelvarenDynamicValue>(inputs.Length);
			foreach (ITelvarenDynamicValue input in inputs)
				AddInput(input);
		}

		#region IDisposable Members
		void IDisposable.Dispose()
		{
			Dispose();
		}
		#endregion


		internal virtual void Dispose()
		{
			// Iterates backward because RemoveInput shrinks the list.
			for (int i=_inputs.Count-1;i >= 0;i--)
			{
				RemoveInput(_inputs[i]);
			}
		}

		[Conditional("DEBUG")]
		internal static void AssertDynamicConstructorParams(Type type, ITelvarenDynamicValue[] inputs)
		{
			if (type.GetCustomAttributes(typeof(TelvarenSkipConstructorVerificationAttribute), false).Length > 0)
				return;//have attribute that tells us to skip this assert

			System.Reflection.ConstructorInfo[] constructors = type.GetConstructors(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			System.Reflection.ConstructorInfo cInfo = constructors[0];
			int j=0;
			foreach (System.Reflection.ParameterInfo pInfo in cInfo.GetParameters())
			{
				if (pInfo.ParameterType.IsSubclassOf(typeof(TelvarenDynamicValue)))
				{
					if (j >= inputs.Length || (inputs[j] == null))
						break;
					if (!pInfo.ParameterType.IsAssignableFrom(inputs[j].GetType()))
						return;
					j++;
				}
			}
		}

		protected void AddInput(ITelvarenDynamicValue input)
		{
			input.ValueChanged += InputChanged;
			if (input is TelvarenDynamicValueDelayComputed)
			{
				((TelvarenDynamicValueDelayComputed)input).Invalidated += InputInvalidated;
			}
			_inputs.Add(input);
		}

		protected void RemoveInput(ITelvarenDynamicValue input)
		{
			input.ValueChanged -= InputChanged;
			if (input is TelvarenDynamicValueDelayComputed)
			{
				((TelvarenDynamicValueDelayComputed)input).Invalidated -= InputInvalidated;
			}
			_inputs.Remove(input);
		}

		protected void InputChanged(object sender, EventArgs e)
		{
			Invalidate(true);
		}

		private void InputInvalidated(object sender, EventArgs e)
		{
			// An upstream value that only became invalid does not mark this input as changed;
			// Update waits until that input actually recomputes to something different.
			Invalidate(false);
		}

		protected internal void Invalidate(bool inputChanged)
		{
			if (inputChanged)
				_inputHasChanged = true;
			// Invalidated is raised only on the change from valid to invalid, so repeated changes
			// give one event per Validate; before the first Validate nothing is raised, because
			// _isValid starts false.
			if (!_validating && _isValid)
			{
				_isValid = false;
				OnInvalidated();
			}
		}

		protected virtual void OnInvalidated()
		{
			if (Invalidated != null)
				Invalidated(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raised when the computed value becomes invalid.
		/// </summary>
		public event EventHandler Invalidated;


		protected bool InputHasChanged
		{
			get { return _inputHasChanged; }
			set { _inputHasChanged = value; }
		}

		protected bool IsValid
		{
			get { return _isValid; }
			set { _isValid = value; }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		protected override object InternalGetValue()
		{
			// Computed results are exposed through the derived classes' own properties, not
			// through the untyped value.
			throw new NotSupportedException();
		}

		protected override void InternalSetValue(object value)
		{
			throw new NotSupportedException();
		}

		internal static void ValidateInputs(IEnumerable<ITelvarenDynamicValue> inputs)
		{
			foreach (ITelvarenDynamicValue input in inputs)
			{
				if (input is TelvarenDynamicValueDelayComputed)
					((TelvarenDynamicValueDelayComputed)input).Validate();
			}
		}
	}
}
