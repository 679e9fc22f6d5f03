using UnityEngine;

/// <summary>Scene 4, the costume select.</summary>
public static class CostumeSelectScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();
	}

	public static void Prefabs(AssetsManager AM)
	{
	}
}
