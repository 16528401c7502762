// The namespace that 368's shape graphics import (their using lines); they use none of its types.
namespace Cognex.VisionPro.Dependencies
{
}
