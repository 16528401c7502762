/*
 * NamedCell records one cell's name, data type, input/output direction and read-only state, and
 * can later rebuild a typed Pin from them. The SolmetorCell constructor takes the cell's simple
 * pin type name; when that equals one particular key string, it replaces it with a name derived
 * from the .NET Type of the input or output pin through GetPinDataType. ConstructPin maps DataType
 * back to a GenericPin of bool, Image, double, int, string or View and names it after the cell.
 * GetPinDataType and ConstructPin compare against the same SecurityHelper.DecryptString keys, so
 * the two mappings must change together.
 */
using System;
using System.Runtime.CompilerServices;
using AssemblyVerification;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.WebHMI;
using Cognex.InSight.Cell;
#pragma warning disable 1591

namespace Cognex.Designer.InSight
{
	[TypeName(nameof (NamedCell))]
	public class NamedCell
	{
		private string name;

		private string dataType;

		private bool isInput;

		private bool isOutput;

		private bool isTag;

		private bool isReadOnly;

		private bool isEnabled = true;

		/// <summary>
		/// Every property except IsEnabled carries the [Saved] attribute.
		/// </summary>
		[Saved]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.name = value;
			}
		}

		[Saved]
		public string DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dataType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dataType = value;
			}
		}

		[Saved]
		public bool IsInput
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isInput;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isInput = value;
			}
		}

		[Saved]
		public bool IsOutput
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isOutput;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isOutput = value;
			}
		}

		[Saved]
		public bool IsTag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isTag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isTag = value;
			}
		}

		[Saved]
		public bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isReadOnly;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isReadOnly = value;
			}
		}

		/// <summary>Whether the cell's pin takes part in the block (cells are enabled unless set otherwise).</summary>
		public bool IsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isEnabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isEnabled = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NamedCell()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NamedCell(SolmetorCell cell, Pin inputPin, Pin outputPin)
		{
			Name = cell.Name;
			string cellDataType = CellExtensions.PinDataTypeSimpleName(cell);
			// The pins are consulted only when the cell's type name equals the string for key 468;
			// otherwise that name is kept as it is.
			if (cellDataType == SecurityHelper.DecryptString(468))
			{
				string pinDataType = null;
				// If a cell is both input and output, only inputPin is read. If it is neither, or
				// the pin's Type has no mapping, the cell's own type name stays.
				if (cell.Input)
					pinDataType = GetPinDataType(inputPin);
				else if (cell.Output)
					pinDataType = GetPinDataType(outputPin);
				if (pinDataType != null)
					cellDataType = pinDataType;
			}
			DataType = cellDataType;
			IsInput = cell.Input;
			IsOutput = cell.Output;
			// Cells built from a SolmetorCell are never tags here; only the setter can mark one.
			IsTag = false;
			IsReadOnly = CellExtensions.IsReadOnly(cell);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetPinDataType(Pin pin)
		{
			// Each pin Type maps to one key: double to 484, int to 500, string to 410, bool to
			// 518, Image to 358 and View to 596. Any other Type returns null.
			Type type = pin.Type;
			if (type == typeof(double))
				return SecurityHelper.DecryptString(484);
			if (type == typeof(int))
				return SecurityHelper.DecryptString(500);
			if (type == typeof(string))
				return SecurityHelper.DecryptString(410);
			if (type == typeof(bool))
				return SecurityHelper.DecryptString(518);
			if (type == typeof(System.Drawing.Image))
				return SecurityHelper.DecryptString(358);
			if (type == typeof(View))
				return SecurityHelper.DecryptString(596);
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Pin ConstructPin()
		{
			Pin pin = null;
			string type = DataType;
			// This is the inverse of GetPinDataType. For example, a double pin stored as the
			// string for key 484 is rebuilt here as a GenericPin<double>.
			if (type == SecurityHelper.DecryptString(518))
				pin = CreatePin<bool>();
			else if (type == SecurityHelper.DecryptString(358))
				pin = CreatePin<System.Drawing.Image>();
			else if (type == SecurityHelper.DecryptString(484))
				pin = CreatePin<double>();
			else if (type == SecurityHelper.DecryptString(500))
				pin = CreatePin<int>();
			else if (type == SecurityHelper.DecryptString(410))
				pin = CreatePin<string>();
			else if (type == SecurityHelper.DecryptString(596))
				pin = CreatePin<View>();
			// The rebuilt pin takes the saved cell name, so it matches the cell by name.
			pin.Name = Name;
			return pin;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Pin CreatePin<T>()
		{
			GenericPin<T> pin = new GenericPin<T>();
			((Pin)pin).Type = typeof(T);
			return pin;
		}
	}
}
