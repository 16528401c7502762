using System;
using System.Threading;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// This class can be used to marshall CogToolBlock/ToolGroup/Job objects
	/// across thread boundaries.
	/// 
	/// When serializing, creates a copy of the given object, even within the same app domain.
	/// Also, records information about the creating thread.
	/// 
	/// This dual behavior is what makes this class useful: normally serializing-deserializing
	/// creates a copy, and normally you never use the creating thread's id, but occasionally there's a need for
	/// a copy that remembers it was created in a different thread.  
	/// 
	/// </summary>
	[Serializable]
	public sealed class CogToolHandle : ISerializable
	{
		private readonly bool _hasThreadAffinity;
		private readonly int _toolThreadId;
		public readonly Cognex.VisionPro.ICogTool Tool;
		
		public bool HasThreadAffinity
		{
			get
			{
				return _hasThreadAffinity;
			}
		}

		public int ToolThreadId
		{
			get
			{
				return _toolThreadId;
			}
		}

		private CogToolHandle(bool hasThreadAffinity)
		{
			_hasThreadAffinity = hasThreadAffinity;
			// On deserialization this runs again, so the id becomes the thread that rebuilt the
			// copy, not the thread that made the original.
			_toolThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		public CogToolHandle(ICogTool tool) : this(tool, false)
		{
		}

		public CogToolHandle(ICogTool tool, bool hasThreadAffinity) : this(hasThreadAffinity)
		{
			Tool = tool;
		}

		// Custom serialization constructor:
		private CogToolHandle(SerializationInfo info, StreamingContext context) : this(false)
		{
			// If we get here we're deserializing, so the tool is a copy
			Tool = (ICogTool) info.GetValue("Tool", typeof(ICogTool));
		}

		// Custom serialization:
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the tool is stored; the thread id and affinity flag are left out and get
			// recomputed when the copy is built.
			info.AddValue("Tool", Tool);
		}

	}
}
