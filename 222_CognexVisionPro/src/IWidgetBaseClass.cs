namespace Cognex.VisionPro
{
    /// <summary>
    /// A control that binds itself to a property path of its subject (CogCheckBox, CogComboBox);
    /// CogToolPropertyProvider does not extend such controls.
    /// </summary>
    public interface IWidgetBaseClass
    {
        object Subject { get; set; }

        bool Electric { get; set; }

        bool ShowToolTips { get; set; }

        string Path { get; set; }

        string ToolTipText { get; set; }
    }
}
