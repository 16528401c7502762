/*
 * Test dialog hosting one OkayCancelPanel inside a two-by-two table layout.
 */
namespace Cognex.InSight.Controls.UI
{
    public partial class TestDialog : Dialog
    {
        public TestDialog()
        {
            InitializeComponent();
        }
    }
}
