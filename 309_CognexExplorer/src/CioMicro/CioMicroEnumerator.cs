/*
 * Sets up the base enumerator with an empty first argument and a regex matching text starting
 * CIO_MICRO, CIO-Micro or CIO-MICRO.
 */
using System;
using Cognex.InSight.Net;
namespace Cognex.Explorer.CioMicro
{
    public class CioMicroEnumerator : TelvarenEnumerator
    {
        public CioMicroEnumerator() :
            base(String.Empty, "(CIO_MICRO|CIO\\-Micro|CIO\\-MICRO).*")
        {
        }
    }
}
