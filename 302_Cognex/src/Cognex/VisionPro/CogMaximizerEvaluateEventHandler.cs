/*
 * Declares the handler signature for the maximizer's Evaluate event, which receives the sender and
 * the event's argument object.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// Any void method taking (object, CogMaximizerEvaluateEventArgs) can be attached to that event.
/// </summary>
[CogDocSummary("Represents the method that will handle the Evaluate event of a CogMaximizer.  The method must have the same parameters as this delegate.")]
[CogDocParam("sender", "The source of the event.")]
[CogDocParam("e", "An instance of CogMaximizerEvaluateEventArgs containing the data for this event.")]
public delegate void CogMaximizerEvaulateEventHandler(object sender, CogMaximizerEvaluateEventArgs e);

}
