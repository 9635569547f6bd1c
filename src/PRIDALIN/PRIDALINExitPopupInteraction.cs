namespace PRIDALIN
{
	/// <summary>
	/// Where the home view tells the exit popup that it is up or gone; this build has no exit popup,
	/// so the calls do nothing.
	/// </summary>
	public static class PRIDALINExitPopupInteraction
	{
		public static void HomeViewStarted() { }
		public static void HomeViewEnded() { }
	}
}
