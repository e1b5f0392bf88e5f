/*
 * Shared static names for a session folder and file extensions.
 */
namespace BirdDatabase
{		
	public class AppParam
	{
		public static string SESSION_DIR = ".session";
		public static string RECORD_SETTING_EXT = ".setting";
		public static string BIRDTAG_EXT = ".tag";
		public static string PERIOD_EXT = ".p";
	}
}
