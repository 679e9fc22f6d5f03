using UnityEngine;

/// <summary>Scene 3, the map select.</summary>
public static class MapSelectScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();
	}

	public static void Prefabs(AssetsManager AM)
	{
	}
}
