/*
 * Extends CSharpNode with three plain settable values: a data Type, an array flag and a read-only
 * flag, without checks or change notifications.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	internal class CSharpTagNode : CSharpNode
	{
        private bool _isReadOnly;
		private bool _IsArrayTag;
		private Type _DataType;

		public CSharpTagNode()
		{
		}

		public Type DataType
		{
			get
			{
				return _DataType;
			}
			set
			{
				_DataType = value;
			}
		}

		public bool IsArrayTag
		{
			get
			{
				return _IsArrayTag;
			}
			set
			{
				_IsArrayTag = value;
			}
		}

        public bool IsReadOnly
		{
			get
			{
				return _isReadOnly;
			}
			set
			{
                _isReadOnly = value;
			}
		}
	}
}
