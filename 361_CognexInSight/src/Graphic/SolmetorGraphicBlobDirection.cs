/*
 * Eight directions with implicit values, clockwise from ChainNW = 0 to ChainW = 7.
 */
using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	[Serializable, Guid("66AEB2A5-863B-4DD6-A0AE-E3778834AED8")]
	public enum SolmetorGraphicBlobDirection
	{
		ChainNW,
		ChainN,
		ChainNE,
		ChainE,
		ChainSE,
		ChainS,
		ChainSW,
		ChainW
	}
}
