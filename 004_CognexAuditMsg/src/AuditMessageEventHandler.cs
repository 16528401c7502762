namespace Cognex.AuditMsg
{
    /// <summary>
    /// Represents the method that will handle an AuditMessage XML message.
    /// </summary>
    /// <seealso cref="AuditMessageEventArgs"/>
    /// <seealso cref="AuditMsgServer"/>
    public delegate void AuditMessageEventHandler(object sender, AuditMessageEventArgs args);
}
