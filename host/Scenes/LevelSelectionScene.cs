using UnityEngine;

static class LevelSelectionScene
{
	public static void Build()
	{
	}
}
