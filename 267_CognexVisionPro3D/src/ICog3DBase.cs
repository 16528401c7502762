/*
 * Internal contract for string form, tolerance equality between two objects, serialization hooks,
 * and destructor, finalizer and deep-copy helpers.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	internal interface ICog3DBase
	{
		string ToString();

		[return: MarshalAs(UnmanagedType.U1)]
		bool RealEqual(object a, object b, double epsilon);

		void GetObjectData(SerializationInfo info, StreamingContext ctxt);

		void SerializationConstructor(SerializationInfo info, StreamingContext ctxt);

		void DestructorForThisClass();

		void FinalizerForThisClass();

		void DeepCopyConstructorForThisClass(object other);
	}
}
