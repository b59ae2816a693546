// Stand-in for Unity Ads, an ad service that is not here: no ad is fetched or shown. It is ready
// once initialized, and it counts the shows the game asks for.
namespace UnityEngine.Advertisements
{
	public static class Advertisement {
		public static bool isInitialized { get; private set; }
		/// <summary>
		/// How many ads the game asked to show: a record for the host.
		/// </summary>
		public static int shows { get; private set; }

		public static void Initialize (string gameId) { isInitialized = true; }
		public static bool IsReady () { return isInitialized; }
		public static void Show () { shows++; }

		internal static void Reset () {
			isInitialized = false;
			shows = 0;
		}
	}
}
