/*
 * One queued acquisition: the image, when it was taken and its trigger ticket.
 */
using System;
using Cognex.VisionPro;

namespace Cognex.Designer.ExampleCamera
{
    public struct Payload
    {
        public ICogImage Image;
        public DateTime TimeStamp;
        public int Ticket;
        public int Trigger;
    }
}
