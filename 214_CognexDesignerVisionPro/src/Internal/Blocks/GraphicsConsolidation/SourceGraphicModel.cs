/*
 * Pairs a stored graphic description with task and block handles, and each read of Graphic returns
 * a new description whose paths come from the handles' current names.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation
{
	internal class SourceGraphicModel
	{
		private readonly HandleProxy blockHandle;

		private readonly HandleProxy taskHandle;

		private MergeGraphicsSourceGraphic graphic;

		public MergeGraphicsSourceGraphic Graphic
		{
			get
			{
				// Strips the task name and its backslash separator: task "T1" and block "T1\B2"
				// give Remove(0, 3), leaving "B2".
				string text = ((Handle)blockHandle).Name.Remove(0, ((Handle)taskHandle).Name.Length + 1);
				// The stored Path must start with the stored BlockPath; that prefix is swapped for
				// the current block path, so "B1\Out" with BlockPath "B1" becomes "B2\Out".
				return new MergeGraphicsSourceGraphic
				{
					BlockPath = text,
					Path = text + graphic.Path.Remove(0, graphic.BlockPath.Length),
					Index = graphic.Index,
					PinKey = graphic.PinKey,
					GraphicRecordKey = graphic.GraphicRecordKey
				};
			}
			set
			{
				graphic = value;
			}
		}

		public SourceGraphicModel(MergeGraphicsSourceGraphic graphic, string fullTaskName, IRegister register)
		{
			Graphic = graphic;
			blockHandle = new HandleProxy(fullTaskName + "\\" + graphic.BlockPath, register);
			taskHandle = new HandleProxy(fullTaskName, register);
		}
	}
}
