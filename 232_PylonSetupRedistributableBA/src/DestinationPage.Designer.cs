namespace Pylon.Setup.Redistributable.BA
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class DestinationPage
    {
        private IContainer components = null;

        private Label label1;
        private TextBox pathTextBox;
        private Button changePathButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DestinationPage));
            this.label1 = new Label();
            this.pathTextBox = new TextBox();
            this.changePathButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pathTextBox
            // 
            this.pathTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.pathTextBox.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            resources.ApplyResources(this.pathTextBox, "pathTextBox");
            this.pathTextBox.Name = "pathTextBox";
            // 
            // changePathButton
            // 
            this.changePathButton.CausesValidation = false;
            resources.ApplyResources(this.changePathButton, "changePathButton");
            this.changePathButton.Name = "changePathButton";
            this.changePathButton.UseVisualStyleBackColor = true;
            this.changePathButton.Click += OnChangePathButtonClick;
            // 
            // DestinationPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.changePathButton);
            this.Controls.Add(this.pathTextBox);
            this.Controls.Add(this.label1);
            this.Name = "DestinationPage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
