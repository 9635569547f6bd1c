using UnityEngine;

static class HomeScene
{
	public static void Build()
	{
	}
}
