using System.Drawing;
using System.Windows.Forms;
using MivaNix;
using Cognex.VisionProUI.Controls.Controls;

namespace Cognex.VisionProUI.Controls.Internal
{
    /// <summary>
    /// This is the default implementation of a tool edit control.
    /// Its subclasses might provide a much richer UI (<see 
    /// cref="ToolEditControlBase"/>).
    /// </summary>
    public class PropertyGridEditControl<T> : ToolEditControlBase where T : class, ITool
    {
        /// <summary>
        /// Get/Set Tool subject
        /// </summary>
        public T Subject
        {
            // Returns null when there is no subject or it is not a T.
            get
            {
                return this.GetSubject() as T;
            }
            set
            {
                this.SetSubject(value);
            }
        }
        private readonly PropertyGrid _propertyGrid;

        #region Construction and Destruction

        /// <summary>
        /// Default constructor instantiates and initializes the property grid.
        /// </summary>
        public PropertyGridEditControl()
        {
            this._propertyGrid = new PropertyGrid();
            this._propertyGrid.Dock = DockStyle.Fill;
            this._propertyGrid.Location = new Point(0, 0);
            this._propertyGrid.Name = "_propertyGrid";
            this._propertyGrid.Size = new Size(266, 428);
            this._propertyGrid.TabIndex = 0;

            // The grid fills the settings page supplied by the base class.
            this.TpgSettings.Controls.Add(this._propertyGrid);
        }
        #endregion Construction and Destruction

        #region Protected/Private Methods

        /// <summary>
        /// Overrides the base class's OnSubjectChanged
        /// </summary>
        /// <param name="e">
        /// Passed to OnSubjectChanged
        /// </param>
        protected override void OnSubjectChanged(System.EventArgs e)
        {
            base.OnSubjectChanged(e);
            // The grid shows the new subject; a null subject leaves the grid empty.
            this._propertyGrid.SelectedObject = this.Subject;
        }

        /// <summary>
        /// Overrides the base class's OnSubjectChanging
        /// </summary>
        /// <param name="e">
        /// Passed to OnSubjectChanging
        /// </param>
        protected override void OnSubjectChanging(System.EventArgs e)
        {
            base.OnSubjectChanging(e);
            // Clearing the grid before the switch means it never edits the outgoing subject while
            // the subject is being replaced.
            this._propertyGrid.SelectedObject = null;
        }
        #endregion Protected/Private Methods
    }
}
