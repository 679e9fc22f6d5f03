using UnityEngine;

/// <summary>Scene 1, the tutorial.</summary>
public static class TutorialScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();
	}

	public static void Prefabs(AssetsManager AM)
	{
	}
}
