namespace DisplayControl.My
{
	/// <summary>
	/// The project's default form instances (My.Forms), which the VB compiler generates: a form is made when it is first
	/// asked for, and again after it was disposed.
	/// </summary>
	internal static class MyProject
	{
		internal static class Forms
		{
			private static DisplayControl.Main m_Main;

			public static DisplayControl.Main Main
			{
				get
				{
					if (m_Main == null || m_Main.IsDisposed)
					{
						m_Main = new DisplayControl.Main();
					}
					return m_Main;
				}
			}
		}
	}
}
