/*
 * Constants shared by the admin code: the contract namespace used in Contracts.cs, a mutex name,
 * an error code, a key, a pipe name and a 1024-byte buffer size.
 */
using System.Net.Sockets;
using System.IO.Pipes;
using System.Security.Principal;

namespace InSightAdmin
{
  internal static class InSightAdminManager
  {
    public const string Namespace = "http://vision-tools.example/insightadmin";
    public const string MutexName = "{t6xAJm7dQq/DAuLMvGVW57NzEYvjIHdyxUJB4EMstVz/VWGwLHLWZw==}";
    public const int FatalError = 1055;
    public const string Key = "<ADMIN_KEY_PLACEHOLDER>";
    public const string PipeName = "iseAdminPipe";
    public const int BufferSize = 1024;
  }
}
