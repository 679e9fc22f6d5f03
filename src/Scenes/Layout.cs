using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene layouts share: the build index of each layout, named objects, blank placeholder
/// art and silent clips. No Unity scene files: each scene is built here, by name, in code.
/// </summary>
public static class Layout
{
	public static void Register()
	{
		Engine.RegisterScene((int)GameManager.SceneState.SPLASH, SplashScene.Load);
		Engine.RegisterScene((int)GameManager.SceneState.TUTORIAL, TutorialScene.Load);
		Engine.RegisterScene((int)GameManager.SceneState.MAIN_MENU, MainMenuScene.Load);
		Engine.RegisterScene((int)GameManager.SceneState.MAP_SELECT, MapSelectScene.Load);
		Engine.RegisterScene((int)GameManager.SceneState.COSTUME_SELECT, CostumeSelectScene.Load);
		Engine.RegisterScene((int)GameManager.SceneState.INGAME, InGameScene.Load);
		Engine.RegisterScene((int)GameManager.SceneState.OPENING_SCENE, OpeningScene.Load);
	}

	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>A named object that shows a blank sprite of the given name.</summary>
	public static GameObject Spr(string name, GameObject parent = null, string sprite = null, float w = 1f, float h = 1f)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = Art(sprite ?? name, w, h);
		return go;
	}

	/// <summary>A touchable sprite: renderer, collider and a source for its click sound.</summary>
	public static GameObject Btn(string name, GameObject parent = null, string sprite = null)
	{
		GameObject go = Spr(name, parent, sprite);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		return go;
	}

	public static T Btn<T>(string name, GameObject parent = null, string sprite = null) where T : Component
	{
		return Btn(name, parent, sprite).AddComponent<T>();
	}

	public static Text Label(string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	public static Sprite Art(string name, float w = 1f, float h = 1f)
	{
		return new Sprite(name, w, h);
	}

	public static Sprite[] Arts(string name, int count, float w = 1f, float h = 1f)
	{
		Sprite[] arts = new Sprite[count];
		for (int i = 0; i < count; i++)
			arts[i] = Art(name + i, w, h);
		return arts;
	}

	public static Texture2D[] Textures(string name, int count)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
			textures[i] = new Texture2D(100, 100) { name = name + i };
		return textures;
	}

	public static AudioClip Clip(string name, float length = 0.3f)
	{
		return new AudioClip(name, length);
	}

	/// <summary>An object kept outside the scene until it is instantiated.</summary>
	public static GameObject Prefab(string name, string sprite = null)
	{
		GameObject go = Engine.Prefab(name);
		if (sprite != null)
			go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
		return go;
	}
}
