using UnityEngine;

static class BootScene
{
	public static void Build()
	{
	}
}
