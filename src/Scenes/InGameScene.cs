using UnityEngine;

/// <summary>Scene 5, the run.</summary>
public static class InGameScene
{
	public static void Load()
	{
		Layout.Obj("Main Camera").AddComponent<Camera>();
	}

	public static void Prefabs(AssetsManager AM)
	{
	}
}
