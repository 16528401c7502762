/*
 * Supplies the overload list shown while typing the arguments of a method call. Each non-null
 * member passed in is wrapped in an OverloadItem, and the view reads the selected item's header
 * and content plus an "n of m" position text. Refresh asks an NRefactory parameter completion
 * engine, built from the editor context, which argument the caret is in. It then requests closing,
 * switches to an overload with enough parameters, or passes the index to every item. Setting
 * SelectedIndex raises change notifications for the four display properties, so a bound view
 * redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
	internal class CSharpParameterProvider : IParameterDataProvider, IOverloadProvider, INotifyPropertyChanged
	{
		private readonly EditorProjectContext _provider;
		private readonly List<OverloadItem> _overloads;
		private readonly List<IParameterizedMember> _methods;
		private int _selectedIndex;
		private PropertyChangedEventHandler _propertyChanged;
		private bool _requestClose;
		private int _startOffset;

		public CSharpParameterProvider(int startOffset, IEnumerable<IParameterizedMember> methods, EditorProjectContext editorConext)
		{
			_provider = editorConext;
			// Null members are dropped here and _overloads is built from this filtered list, so
			// both lists share count and order; SelectedIndex clamps against _methods but callers
			// index _overloads.
			_methods = methods.Where(m => m != null).ToList();
			StartOffset = startOffset;

			_overloads = _methods.Select(m => new OverloadItem(m)).ToList();
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			// Lock-free subscribe: the combined delegate is swapped in only if the field still
			// holds the value read, otherwise the loop retries with the newer value.
			add { var old = _propertyChanged; PropertyChangedEventHandler comparand; do { comparand = old; var @new = (PropertyChangedEventHandler)Delegate.Combine(comparand, value); old = Interlocked.CompareExchange(ref _propertyChanged, @new, comparand); } while (old != comparand); }
			remove { var old = _propertyChanged; PropertyChangedEventHandler comparand; do { comparand = old; var @new = (PropertyChangedEventHandler)Delegate.Remove(comparand, value); old = Interlocked.CompareExchange(ref _propertyChanged, @new, comparand); } while (old != comparand); }
		}

		public int Count => _overloads.Count;

		public object CurrentContent => _overloads[SelectedIndex].Content;

		public object CurrentHeader => _overloads[SelectedIndex].Header;

		/// <summary>
		/// The position is shown one-based, so index 0 of 3 overloads passes 1 and 3 to the format.
		/// </summary>
		public string CurrentIndexText => string.Format(Resources._0Of1, SelectedIndex + 1, Count);


		public bool RequestClose
		{
			get { return _requestClose; }
			set { _requestClose = value; }
		}

		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				_selectedIndex = value;
                
				// Out-of-range values are clamped rather than rejected: with 3 methods, 5 becomes
				// 2 and -1 becomes 0.
				if (_selectedIndex >= _methods.Count)
					_selectedIndex = _methods.Count - 1;
				if (_selectedIndex < 0)
					_selectedIndex = 0;
				OnPropertyChanged("SelectedIndex");
				OnPropertyChanged("CurrentIndexText");
				OnPropertyChanged("CurrentContent");
				OnPropertyChanged("CurrentHeader");
			}
		}

		public int StartOffset
		{
			get { return _startOffset; }
			private set { _startOffset = value; }
		}

		/// <summary>
		/// These IParameterDataProvider members throw; the view gets its data through the overload
		/// items instead.
		/// </summary>
		public bool AllowParameterList(int overload)
		{
			throw new NotSupportedException();
		}

		public string GetDescription(int overload, int currentParameter)
		{
			throw new NotSupportedException();
		}

		public string GetHeading(int overload, string[] parameterDescription, int currentParameter)
		{
			throw new NotSupportedException();
		}

		public int GetParameterCount(int overload)
		{
			throw new NotSupportedException();
		}

		public string GetParameterDescription(int overload, int paramIndex)
		{
			throw new NotSupportedException();
		}

		public string GetParameterName(int overload, int currentParameter)
		{
			throw new NotSupportedException();
		}

		public void Refresh()
		{
			ParameterCompletionFactory factory = new ParameterCompletionFactory(_provider);
			var engine = new CSharpParameterCompletionEngine(_provider.CurrentDocument, _provider.CompletionContextProvider, factory,
				_provider.ProjectContent, _provider.TypeResolveContextAtCaret);
			char previousChar = _provider.CurrentDocument.GetCharAt(_provider.CaretOffset - 1);
			var s = _provider.CurrentDocument.Text;
			int parameterIndex = engine.GetCurrentParameterIndex(StartOffset, _provider.CaretOffset);

			// A negative index means the caret is no longer inside an argument list, so the popup
			// is asked to close.
			if (parameterIndex < 0)
			{
				RequestClose = true;
				return;
			}
			if (parameterIndex > _overloads[SelectedIndex].ParameterizedMember.Parameters.Count)
				SelectedIndex = _overloads.IndexOf(_overloads.FirstOrDefault(i => parameterIndex <= i.ParameterizedMember.Parameters.Count));
			// Shifts the engine's value down by one, so 2 becomes 1 while 0 stays 0.
			if (parameterIndex > 0)
				parameterIndex = parameterIndex - 1;
			foreach (var overload in _overloads)
			{
				overload.ParameterIndex = parameterIndex;
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The handler is copied to a local first, so an unsubscribe between the null check and
			// the call cannot leave a null delegate to invoke.
			var changed = _propertyChanged;
			if (changed == null)
				return;
			changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
