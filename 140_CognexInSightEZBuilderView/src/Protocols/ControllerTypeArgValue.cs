/*
 * Declares internal enums for device error results, controller type arguments and controller type
 * restrictions, with two restrictions tagged by a GUID attribute.
 */
namespace Cognex.InSight.EZBuilderView.Protocols
{
	internal enum DeviceErrorCode
	{
		None = 0,
		/// <summary>
		/// This is the only negative code; None is 0 and the other failures are positive.
		/// </summary>
		IncompatibleInputArguments = -1,
		HostUnreachable = 1,
		PortUnreacheable = 2,
		MessageExceedsLimit = 3,
		Timeout = 4,
		PortNumberInUse = 5
	};


	internal enum ControllerTypeArgValue
	{
		iQ_RQL,
		FX,
		iQ_F,
		CR800
	}

	internal enum ControllerTypeRestrictionId
	{
		/// <summary>
		/// None carries no GUID attribute, unlike the other two members.
		/// </summary>
		None = 0,
		[ControllerTypeRestrictionIdGuid( "29658FCC-0BE6-463B-B123-8A4396D1D650" )]
		NonRobots = 1,
		[ControllerTypeRestrictionIdGuid( "9B794C8D-6753-46A2-BC90-D6098AC971CD" )]
		Robots = 2
	}

}
