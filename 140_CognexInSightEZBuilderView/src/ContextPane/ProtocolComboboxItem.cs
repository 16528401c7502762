using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane {
  /// <summary>
  /// An entry of the communication setup's protocol list: the protocol and the text the list shows for it.
  /// </summary>
  internal class ProtocolComboboxItem {
    private readonly string mText;

    public ProtocolComboboxItem ( string text, EasyBuilderProtocolEnum protocol ) {
      mText = text;
      Protocol = protocol;
    }

    public EasyBuilderProtocolEnum Protocol { get; private set; }

    public override string ToString () {
      return mText;
    }
  }
}
