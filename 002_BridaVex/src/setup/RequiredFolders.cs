using System.IO;

namespace BridaVex.setup
{
	public static class RequiredFolders
	{
		public static void Create()
		{
			// Path is AppsDir, then plugin name, then Data; existing folders are kept.
			string fmt = @"{0}\{1}\Data";

			Directory.CreateDirectory(
				string.Format(fmt, Globals.vaProxy.AppsDir, Globals.PluginName)
			);
		}
	}
}
