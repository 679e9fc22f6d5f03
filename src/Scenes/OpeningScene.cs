using UnityEngine;

/// <summary>Scene 6, the opening.</summary>
public static class OpeningScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();
	}

	public static void Prefabs(AssetsManager AM)
	{
	}
}
