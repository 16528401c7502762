using System;

namespace Cognex.Designer.Core
{
    public interface IHostApplication
    {
        void Shutdown();
    }
}
