namespace OPCExample.My
{
	/// <summary>
	/// The project's default form instances (My.Forms), which the VB compiler generates: a form is made when it is first
	/// asked for, and again after it was disposed.
	/// </summary>
	internal static class MyProject
	{
		internal static class Forms
		{
			private static OPCExample.frmMain m_frmMain;

			public static OPCExample.frmMain frmMain
			{
				get
				{
					if (m_frmMain == null || m_frmMain.IsDisposed)
					{
						m_frmMain = new OPCExample.frmMain();
					}
					return m_frmMain;
				}
			}
		}
	}
}
