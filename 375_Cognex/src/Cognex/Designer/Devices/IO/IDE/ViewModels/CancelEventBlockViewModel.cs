using System.Composition;
using Cognex.Designer.Devices.IO.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels {
  /// <summary>
  /// A view model for <see cref="CancelEventBlock"/>.
  /// </summary>
  [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(CancelEventBlockViewModel), typeof(CancelEventBlock))]
  [Shared]
  public class CancelEventBlockViewModel : CommunicationBlockViewModel<CancelEventBlock> {
    /// <summary>
    /// Parameterless Ctor for composition helpers.
    /// </summary>
    public CancelEventBlockViewModel() : this(null) {
      /* left blank */
    }

    /// <summary>
    /// Initializes a new instance of <see cref="CancelEventBlockViewModel"/>.
    /// </summary>
    /// <param name="model"></param>
    public CancelEventBlockViewModel(CancelEventBlock? model) : base(model) {
      /* left blank */
    }
  }
}
