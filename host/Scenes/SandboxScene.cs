using UnityEngine;

static class SandboxScene
{
	public static void Build()
	{
	}
}
