/*
 * Registers this assembly for type resolution and associates four device driver types with
 * category strings drawn from resources. The constructor first calls InitializeRuntime. Initialize
 * then adds the assembly to SystemTypeResolver and, while the static instance is null, adds
 * TcpServerDevice and TcpClientDevice under a TCP/IP category and FtpClientDevice and
 * SftpClientDevice under an FTP category.
 */
using Cognex.CogNamer.Client;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Communications;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices.ImageUpload;
using Cognex.Designer.InSight.Devices.Properties;
using Cognex.Designer.InSight.Devices.TCPIP;
using Cognex.Designer.Remote;
using Cognex.Designer.Scripting;
using System;
using System.Reflection;

namespace Cognex.Designer.InSight.Devices
{
internal class DeviceDriverInitialization : IInitialization
{
private static DeviceDriverInitialization instance;

/// <summary>
/// Returns true on both paths, so a caller cannot tell whether the associations were added.
/// </summary>
public bool Initialize()
{
RegisterAssembly(AssemblyReference.Get);
if (GetInstance() == null)
{
string s1 = Properties.Resources.Communications + pCvQLkJahC9Gorm8Qq.yaBE8dFmy0boE0xhrs.yTKnG2DtL(140) + (string)GetTcpIpCategory();
string s2 = (string)DecryptString(146);
string s3 = (string)DecryptString(176);
// All four associations pass string 176 as the third argument and null connection options.
AddDriverAssociation(s1, s2, s3, GetTypeFromHandle(typeof(TcpServerDevice).TypeHandle), null);
AddDriverAssociation(s1, pCvQLkJahC9Gorm8Qq.yaBE8dFmy0boE0xhrs.yTKnG2DtL(194), DecryptString(176), GetTypeFromHandle(typeof(TcpClientDevice).TypeHandle), null);
string s4 = (string)GetCommunicationsCategory() + (string)DecryptString(140) + Properties.Resources.FTP;
AddDriverAssociation(s4, pCvQLkJahC9Gorm8Qq.yaBE8dFmy0boE0xhrs.yTKnG2DtL(224), pCvQLkJahC9Gorm8Qq.yaBE8dFmy0boE0xhrs.yTKnG2DtL(176), typeof(FtpClientDevice), null);
AddDriverAssociation(s4, DecryptString(248), pCvQLkJahC9Gorm8Qq.yaBE8dFmy0boE0xhrs.yTKnG2DtL(176), typeof(SftpClientDevice), null);
}
return true;
}

public DeviceDriverInitialization()
{
InitializeRuntime();
}

internal static void RegisterAssembly(object a)
{
SystemTypeResolver.Add((Assembly)a);
}

internal static object GetTcpIpCategory()
{
return Properties.Resources.TCP_IP;
}

internal static object DecryptString(int a)
{
return pCvQLkJahC9Gorm8Qq.yaBE8dFmy0boE0xhrs.yTKnG2DtL(a);
}

internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
{
return Type.GetTypeFromHandle(a);
}

/// <summary>
/// A non-string a, b or c throws InvalidCastException; e must be null or a DriverConnectionOptions.
/// </summary>
internal static void AddDriverAssociation(object a, object b, object c, Type d, object e)
{
DriverAssociations.AddDriverAssociation((string)a, (string)b, (string)c, d, (DriverConnectionOptions)e);
}

internal static object GetCommunicationsCategory()
{
return Properties.Resources.Communications;
}

internal static bool IsInstanceMissing()
{
if (instance != null)
{
return false;
}
else
{
return true;
}
}

internal static DeviceDriverInitialization GetInstance()
{
return instance;
}

internal static void InitializeRuntime()
{
oLur6s3UdHs8ajYfx7.YMam6TUT4Tf9deQdJ9.NHGWhNuzajfpo();
}
}
}
