using System;
using Cognex.VisionPro.Exceptions;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	//============================
	//Cog3DRobotToolException
	//============================
	/// <summary>
	/// This exception is raised by the 3D robot tools.
	/// </summary>
	class Cog3DRobotToolException : CogException
	{
		/// <summary>
		/// This field holds the message, so the parameterless constructor leaves Message null.
		/// </summary>
		public String msg;

		/// <summary>
		/// Construct a Cog3DRobotToolException object.
		/// </summary>
		public Cog3DRobotToolException()
			: base()
		{
		}
		/// <summary>
		/// Construct a Cog3DRobotToolException object with
		/// specific error message.
		/// </summary>
		public Cog3DRobotToolException(String srcMsg)
		{
			// The message is kept here and is not passed to the base constructor. Message reads it
			// through the override.
			this.msg = srcMsg;
		}

		/// <param name="info">serialized data</param>
		/// <param name="context">serialization context</param>
		/// <exclude/>
		private Cog3DRobotToolException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override string Message
		{
			get { return msg; }
		}
	}
}
