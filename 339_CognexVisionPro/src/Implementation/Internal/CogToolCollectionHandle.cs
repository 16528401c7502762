using System;
using System.Threading;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// This class can be used to marshall CogToolCollection objects across thread boundaries.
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
	public sealed class CogToolCollectionHandle : ISerializable
	{
		private readonly int _toolCollectionThreadId;
		public readonly CogToolCollection Tools;
		
		public int ToolCollectionThreadId
		{
			get
			{
				return _toolCollectionThreadId;
			}
		}

		private CogToolCollectionHandle()
		{
			// Every constructor chains here, so a deserialized handle reports the thread that
			// deserialized it.
			_toolCollectionThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		public CogToolCollectionHandle(CogToolCollection tools) : this()
		{
			Tools = tools;
		}

		// Custom serialization constructor:
		private CogToolCollectionHandle(SerializationInfo info, StreamingContext context) : this()
		{
			// The key must match the one written in GetObjectData; a mismatch throws
			// SerializationException.
			Tools = (CogToolCollection) info.GetValue("Tools", typeof(CogToolCollection));
		}

		// Custom serialization:
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The thread id is deliberately not written, so a copy never carries the creating
			// thread's id.
			info.AddValue("Tools", Tools);
		}

	}
}
