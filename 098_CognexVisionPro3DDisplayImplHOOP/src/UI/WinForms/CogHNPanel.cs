namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WinForms
{

  internal class CogHNPanel : HNPanel
  {
    internal CogHView View { get { return m_pHView as CogHView; } }

    public CogHNPanel(string driverType, CogHModel model)
    {
      this.Init(driverType, model);
    }

    /// <summary>
    /// Init the view to handle a display created with a specific model.
    /// </summary>
    private void Init(string driverType, CogHModel model)
    {
      this.Dock = System.Windows.Forms.DockStyle.Fill;

      m_pHView = new CogHView(model, "?Cog3DDisplay" + Cog3DDisplayImplHOOPS.GetInstance(), driverType, "", winid);
      m_pHView.Init();

      // The parameterless overload runs only after m_pHView is created and initialised, so it
      // finds the new view.
      Init();
    }
  }

}
