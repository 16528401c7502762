/*
 * Holds one PlaybackController, created in the constructor and exposed read-only; the Shared
 * export gives every importer in a composition container the same instance.
 */
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Cognex.Filmstrip;

namespace Cognex.Designer.Filmstrip.IDE
{
	[Shared]
	[Export(typeof (FilmstripContext))]
	public class FilmstripContext
	{
		private readonly PlaybackController _context;
		public PlaybackController Context { get { return _context; } }

		public FilmstripContext()
		{
			_context = new PlaybackController();
		}
	}
}
