using UnityEngine;

static class GameOverScene
{
	public static void Build()
	{
	}
}
