using UnityEngine;

static class PlayScene
{
	public static void Build()
	{
	}
}
