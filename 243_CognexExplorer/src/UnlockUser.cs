/*
 * Delegate that receives a username, a password and a parent Form.
 */
using System.Windows.Forms;

namespace Cognex.Explorer
{
	public delegate void UnlockUser(string username, string password, Form parent);
}
