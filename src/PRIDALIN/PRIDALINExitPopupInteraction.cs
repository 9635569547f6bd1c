namespace PRIDALIN
{
	/// <summary>
	/// Tells the exit popup whether the home view is up.
	/// </summary>
	public static class PRIDALINExitPopupInteraction
	{
		static bool homeViewUp;

		public static void HomeViewStarted() { homeViewUp = true; }
		public static void HomeViewEnded() { homeViewUp = false; }
	}
}
