/*
 * Base for adapters that let the property liaison drive a WinForms control through
 * IPropertyLiaisonControl. Each interface member is implemented explicitly and forwards to a
 * protected abstract counterpart, so outside code reaches it only through the interface while
 * subclasses supply the control-specific behavior. The ValueChanged and ControlTouched handlers
 * are kept in protected delegate fields that subclasses may read directly. IDisposable.Dispose
 * forwards to the abstract Dispose, where subclasses detach their control handlers.
 */
using System;
using System.Windows.Forms;
using MivaNix.Display;
using MivaNix.Meta;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	abstract class PropertyLiaisonControlProxy : IPropertyLiaisonControl, IDisposable
	{
		//
		//***********************************************************
		//* Public methods, enumerations, data.
		//***********************************************************
		//
		void IDisposable.Dispose() => Dispose();

		#region Statics

		/// <summary>
		/// Walks up the parent chain and returns true if any control on the way, the top one
		/// included, has a site in design mode.
		/// </summary>
		protected static bool IsInDesignMode(Control c)
		{
			while (c.Parent != null)
			{
				if (c.Site != null && c.Site.DesignMode)
					return true;

				c = c.Parent;
			}

			return c.Site != null && c.Site.DesignMode;
		}

		#endregion Statics

		#region Action Methods

		protected virtual void OnControlTouched(EventArgs e)
		{
			// The delegate is copied to a local so a handler removed between the null check and
			// the call cannot cause a null invocation.
			EventHandler handler = MControlTouchedDelegate;
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnValueChanged(ValueChangedEventArgs e)
		{
			ValueChangedEventHandler handler = MValueChangedDelegate;
			if (handler != null)
				handler(this, e);
		}

		#endregion Action Methods

		#region Properties and Events

		object IPropertyLiaisonControl.Value
		{
			get
			{
				return Value;
			}
			set
			{
				Value = value;
			}
		}

		Type IPropertyLiaisonControl.ValueType
		{
			get
			{
				return ValueType;
			}
		}

		event ValueChangedEventHandler IPropertyLiaisonControl.ValueChanged
		{
			add
			{
				MValueChangedDelegate += value;
			}
			remove
			{
				MValueChangedDelegate -= value;
			}
		}

		event EventHandler IPropertyLiaisonControl.ControlTouched
		{
			add
			{
				MControlTouchedDelegate += value;
			}
			remove
			{
				MControlTouchedDelegate -= value;
			}
		}

		#endregion Properties and Events

		#region Functions

		void IPropertyLiaisonControl.SetAccessMode(AccessModeConstants state)
		{
			SetAccessMode(state);
		}

		void IPropertyLiaisonControl.SetValidationParameters(IPropertyMeta validationParameters)
		{
			SetValidationParameters(validationParameters);
		}

		void IPropertyLiaisonControl.ResetToInitialState()
		{
			ResetToInitialState();
		}

		#endregion Functions


		//
		//***********************************************************
		//* Protected methods, enumerations, data.
		//***********************************************************
		//

		#region Abstracts

		protected abstract void Dispose();
		protected abstract object Value { get; set; }
		protected abstract Type ValueType { get; }

		protected abstract void ResetToInitialState();
		protected abstract void SetAccessMode(AccessModeConstants state);
		protected abstract void SetValidationParameters(IPropertyMeta validationParameters);

		#endregion Abstracts

		protected EventHandler MControlTouchedDelegate;

		/// <summary>
		/// Subclasses may invoke this directly and inspect the event args afterwards; the numeric
		/// proxy reads Queued once the handlers have run.
		/// </summary>
		protected ValueChangedEventHandler MValueChangedDelegate;
	}
}
