namespace Cognex.VisionProUI.Implementation { }
namespace Cognex.VisionProUI.Implementation.Internal { }
namespace Cognex.VisionProUI.Implementation.Controls.Localization { }
namespace Cognex.VisionProUI.Implementation.Delegate_Queue { }
