/*
 * Adds an asynchronous send to graphic refreshing, with refresh on by default and an optional
 * target display.
 */
namespace GraphicTransmission;

using Cognex.InSight.Controls.Display;
using App.Graphics;
using System.Threading.Tasks;

internal interface IGraphicSender : IGraphicRefresher
{
    Task Send(bool refreshGraphics = true, SolmetorInSightDisplay? display = null);
}
