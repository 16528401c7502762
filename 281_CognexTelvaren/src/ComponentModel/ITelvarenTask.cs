/*
 * Declares a named component that returns its current result on request and raises an event when
 * that result changes.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenTask : ITelvarenComponent, ITelvarenNamedItem
    {
        event EventHandler ResultChanged;
        [TelvarenMemberDescriptor("ResultChanged")]
        ITelvarenTaskResult GetResult();
    }
}
