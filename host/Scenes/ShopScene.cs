using UnityEngine;

static class ShopScene
{
	public static void Build()
	{
	}
}
