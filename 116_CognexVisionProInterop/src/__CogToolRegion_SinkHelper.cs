/*
 * Implements the event interface so it can be handed to the COM object as a sink. Each callback
 * forwards to its delegate field only when that field is set, so events with no handler are
 * dropped.
 */
namespace Cognex.VisionPro.Interop
{
	using System.Security.Permissions;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;

	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __CogToolRegion_SinkHelper : __CogToolRegion
	{
		public int m_dwCookie;
		public __CogToolRegion_ChangeEventHandler m_ChangeDelegate;
		public __CogToolRegion_NewRegionEventHandler m_NewRegionDelegate;
		public __CogToolRegion_ResizeEventHandler m_ResizeDelegate;

		public void Change()
		{
			if( m_ChangeDelegate != null ) m_ChangeDelegate();
		}
		public void NewRegion(ref ICogGraphicInteractive interactiveRegion)
		{
			if( m_NewRegionDelegate != null ) m_NewRegionDelegate(ref interactiveRegion);
		}
		public void Resize()
		{
			if( m_ResizeDelegate != null ) m_ResizeDelegate();
		}

		/// <summary>
		/// Internal, so only this assembly can create it; every field starts empty, so nothing is
		/// forwarded until delegates are assigned.
		/// </summary>
		internal __CogToolRegion_SinkHelper()
		{
			m_dwCookie = 0;
			m_ChangeDelegate = null;
			m_NewRegionDelegate = null;
			m_ResizeDelegate = null;
		}
	}
}
