namespace Cognex.Controls.Theming
{
    /// <summary>
    /// Enumeration of theme colors
    /// </summary>
    public enum ThemeColorId
    {
        #region Basic widget colors

        /// <summary>
        /// Color appropriate for forecolor when not specified by caller
        /// </summary>
        DefaultForeColor,

        /// <summary>
        /// Color appropriate for forecolor to display a disabled control
        /// </summary>
        DisabledColor,

        /// <summary>
        /// Color appropriate for backcolor to display a disabled control
        /// </summary>
        TreeViewDisabledBackColor,

        /// <summary>
        /// Color appropriate for desktop
        /// </summary>
        BackgroundColor,

        /// <summary>
        /// Color appropriate for forms
        /// </summary>
        FormBackgroundColor,

        #endregion

        #region Status colors

        /// <summary>
        /// Color appropriate for indication of a status of "information due"
        /// </summary>
        StatusInfo,

        /// <summary>
        /// Color appropriate for indication of a status of "warning condition"
        /// </summary>
        StatusWarning,

        /// <summary>
        /// Color appropriate for indication of a status of "some operation is underway"
        /// </summary>
        StatusActive,

        /// <summary>
        /// Color appropriate for indication of a status of "error occurred"
        /// </summary>
        StatusError,

        #endregion

        #region Column color pairs

        /// <summary>
        /// Beginning of gradient
        /// </summary>
        ColumnHeaderBackColor1,

        /// <summary>
        /// End of gradient
        /// </summary>
        ColumnHeaderBackColor2,

        /// <summary>
        /// Color to be used for column header forecolor
        /// </summary>
        ColumnHeaderForeColor,

        #endregion

        #region GridView cell pairs

        /// <summary>
        /// Grid Border color, for example - on a GridViw control
        /// </summary>
        GridViewCellBorderColor,

        /// <summary>
        /// Background color of an included row on a GridView control
        /// </summary>
        GridViewIncludedRowBackColor,

        #endregion

        #region TextBox style properties

        /// <summary>
        /// Text box color, for example - on a TextBox control
        /// </summary>
        TextBoxBackColor,

        #endregion

        #region Panel style properties
        /// <summary>
        /// Panel background color
        /// </summary>
        PanelBackColor,
        #endregion
    }
}
