using Cognex.Designer.Core;
using Cognex.Designer.Core.AttributeInfo;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tools;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Functions;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.Internal.Tools;

#if VISIONPRO
using Cognex.Designer.Scripting.Internal.CameraScripting;
#endif
