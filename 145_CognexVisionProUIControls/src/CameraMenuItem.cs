/*
 * A menu item whose text is the manufacturer and model joined by one space, with both strings also
 * kept separately behind read-only properties.
 */
using MivaNix;
using MivaNix.Acquisition;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls
{
	internal class CameraMenuItem : ToolStripMenuItem
	{
		public CameraMenuItem(string manufacturer, string model) :
			base(manufacturer + " " + model)
		{
			this.m_Manufacturer = manufacturer;
			this.m_Model = model;
		}

		public string Manufacturer
		{
			get
			{
				return m_Manufacturer;
			}
		}

		public string Model
		{
			get
			{
				return m_Model;
			}
		}

		private string m_Manufacturer;
		private string m_Model;
	}
}
