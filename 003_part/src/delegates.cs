/// <summary>
/// Delegate type whose arguments and return value are raw pointers, so it needs unsafe code.
/// </summary>
public unsafe delegate QString* conversionDelegate(QString* p0, sal3d.ZMap* A_0, QString* A_1, sal3d.Movement3D* A_2);
