namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    using Cognex.Designer.Sequences.IDE.Internal.Views;
	using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
	using System.Composition;

	/// <summary>
	/// Interaction logic for SoftEventTriggerDataBlockView.xaml
	/// </summary>
	[ExportAsBlockView(new[] { typeof(Cognex.Designer.VisionPro.Internal.Blocks.SoftEventDataBlock) }, ViewType = typeof(SoftEventTriggerDataBlockView))]
	[Shared]
	public partial class SoftEventTriggerDataBlockView : BlockView, IInternalBlockMouseHandler
	{
		#region Fields
		// Backing field for InternalMouseHandlerEnabled, false by default. The view is exported as
		// [Shared], so the container hands out one instance and every user of it sees this same
		// flag.
		private bool internalMouseHandlerEnabled;
		#endregion Fields

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SoftEventTriggerDataBlockView"/> class.
		/// </summary>
		public SoftEventTriggerDataBlockView()
		{
			this.InitializeComponent();
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Gets or sets if the internal mouse handler is enabled or disabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if enabled; otherwise, <c>false</c>.
		/// </value>
		public bool InternalMouseHandlerEnabled
		{
			get { return this.internalMouseHandlerEnabled; }
			// Only stores the value and has no side effects.
			set { this.internalMouseHandlerEnabled = value; }
		}
		#endregion Properties
	}
}
