/*
 * Abstract base for named brush wrappers: subclasses supply the WPF Brush, the name and a copy
 * through protected hooks, which InternalBrush, Name and Clone forward to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.AdvBrushes
{
#pragma warning disable
	public abstract class BrushBase : ICloneable
	{
		public Brush InternalBrush { get { return GetInternalBrush(); } }
		protected abstract Brush GetInternalBrush();

		public string Name { get { return GetName(); } }
		protected abstract string GetName();

		public object Clone()
		{
			return CreateClone();
		}

		protected abstract BrushBase CreateClone();

		protected bool SetBackingField<T>(ref T field, T value)
		{
			// Equal values under the default comparer leave the field untouched and return false,
			// so callers can skip change work.
			if (EqualityComparer<T>.Default.Equals(field, value))
				return false;

			field = value;
			return true;
		}
	}
#pragma warning restore
}
