/*
 * Serializable record of where a named object is referenced in script text: its name, type id,
 * line, start and end index, segment type and read-only flag. Only members marked DataMember are
 * serialized. The live Handle is not serialized, but it is rebuilt whenever OriginalName is set,
 * and deserialization sets it that way too. Usage is not serialized and comes back at its default.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Scripting.Internal;

[DataContract(Name = "ScriptObjectReference")]
public class ScriptObjectReference
{
	private Handle m_objectHandle;

	private string m_originalName;

	private string m_originalDataTypeId;

	private int m_originalLine;

	private int m_startIndex;

	private int m_endIndex;

	private SyntaxSegmentType m_syntaxSegment;

	private bool m_readOnly;

	private SyntaxSegmentType m_usage;

	public Handle Handle
	{
		get
		{
			return m_objectHandle;
		}
		private set
		{
			// Replacing the handle disconnects the old one first, so a renamed reference does not
			// keep its previous proxy attached.
			if (m_objectHandle != null)
			{
				m_objectHandle.Disconnect();
			}
			m_objectHandle = value;
		}
	}

	[DataMember(Order = 1)]
	public string OriginalName
	{
		get
		{
			return m_originalName;
		}
		set
		{
			m_originalName = value;
			Handle = new HandleProxy(value, null, null);
		}
	}

	public Type OriginalDataType
	{
		get
		{
			try
			{
				// Any exception from the resolver yields UnsupportedType, so a stored id that no
				// longer resolves never makes this getter throw.
				return SystemTypeResolver.TypeFromName(OriginalDataTypeId);
			}
			catch (Exception)
			{
			}
			return typeof(UnsupportedType);
		}
		set
		{
			OriginalDataTypeId = SystemTypeResolver.TypeToName(value);
		}
	}

	[DataMember(Order = 2)]
	public string OriginalDataTypeId
	{
		get
		{
			return m_originalDataTypeId;
		}
		set
		{
			m_originalDataTypeId = value;
		}
	}

	[DataMember(Order = 3)]
	public int LineNumber
	{
		get
		{
			return m_originalLine;
		}
		set
		{
			m_originalLine = value;
		}
	}

	[DataMember(Order = 4)]
	public int StartIndex
	{
		get
		{
			return m_startIndex;
		}
		set
		{
			m_startIndex = value;
		}
	}

	[DataMember(Order = 5)]
	public int EndIndex
	{
		get
		{
			return m_endIndex;
		}
		set
		{
			m_endIndex = value;
		}
	}

	[DataMember(Order = 6)]
	public SyntaxSegmentType Type
	{
		get
		{
			return m_syntaxSegment;
		}
		set
		{
			m_syntaxSegment = value;
		}
	}

	[DataMember(Order = 7)]
	public bool IsReadOnly
	{
		get
		{
			return m_readOnly;
		}
		set
		{
			m_readOnly = value;
		}
	}

	public SyntaxSegmentType Usage
	{
		get
		{
			return m_usage;
		}
		set
		{
			m_usage = value;
		}
	}

	public void Disconnect()
	{
		// Does nothing while no name has been set, because Handle is still null then.
		if (Handle is HandleProxy handleProxy)
		{
			handleProxy.Disconnect();
		}
	}
}
