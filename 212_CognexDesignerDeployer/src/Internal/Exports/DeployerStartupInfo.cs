using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Implementation;

namespace Cognex.Designer.Deployer.Internal.Exports
{
}
