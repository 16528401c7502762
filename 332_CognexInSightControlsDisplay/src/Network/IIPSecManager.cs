/*
 * Answers whether IPsec is assigned and whether an IPsec policy exists.
 */
namespace Cognex.InSight.Controls.Display.Network
{
    interface IIPSecManager
    {
        bool IsIPSecAssigned();
        bool IPSecPolicyExists();
    }
}
