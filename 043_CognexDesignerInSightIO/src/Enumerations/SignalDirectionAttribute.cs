/*
 * Marks an enum member as usable for input, output or both; a flag not set stays false.
 */
using System;

namespace Cognex.Designer.InSight.IO.Enumerations
{
	public class SignalDirectionAttribute : Attribute
	{
		private bool _isInput;

		private bool _isOutput;

		public bool IsInput
		{
			get
			{
				return _isInput;
			}
			set
			{
				_isInput = value;
			}
		}

		public bool IsOutput
		{
			get
			{
				return _isOutput;
			}
			set
			{
				_isOutput = value;
			}
		}
	}
}
