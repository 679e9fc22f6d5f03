using UnityEngine;

/// <summary>
/// Scene 6, the opening: the street of the map, the costume figure with its prop, the thrown sword
/// and bottle, the black bars and the loading screen that goes on to the run.
/// </summary>
public static class OpeningScene
{
	public static void Load()
	{
		GameObject camera = Layout.Obj("Main Camera");
		camera.AddComponent<Camera>();

		GameObject controller = Layout.Obj("OpenigControll");
		OpenigControll opening = controller.AddComponent<OpenigControll>();
		opening.street = Layout.Spr("Street", controller);
		// In the order ChangeStreets indexes them.
		opening.spriteStreet = new Sprite[] { Layout.Art("street_Indonesia"), Layout.Art("street_Arab"), Layout.Art("street_Brazil"),
			Layout.Art("street_Japan"), Layout.Art("street_America"), Layout.Art("street_Russia") };
		opening.market = Layout.Spr("Market", controller);
		// Lanes 0 (back) to 4 (front), as DataManager.kadekLineY.
		opening.zPos = new float[] { 0.5f, 0.4f, 0.3f, 0.2f, 0.1f };

		opening.customKadek = Layout.Spr("CustomKadek", controller);
		opening.customKadek.transform.localPosition = new Vector3(0f, -2.3f, 0.2f);
		opening.customKadek.AddComponent<Animator>();
		opening.customKadek.AddComponent<Bola>();
		Layout.Obj("Particle System", opening.customKadek).SetActive(false);

		opening.pedang = Layout.Spr("Pedang", controller);
		opening.pedang.transform.localPosition = new Vector3(0.5f, -2f, 0f);
		Katana katana = opening.pedang.AddComponent<Katana>();
		katana.effect = Layout.Spr("BloodSplat", controller);
		katana.effect.transform.localPosition = new Vector3(10f, -2f, 0f);
		katana.effect.SetActive(false);
		opening.pedang.SetActive(false);

		opening.vodka = Layout.Spr("Vodka", controller);
		opening.vodka.transform.localPosition = new Vector3(0.5f, -1.8f, 0f);
		opening.vodka.AddComponent<Vodka>();
		opening.vodka.SetActive(false);

		// The bars open outward to YstartPos and close on the middle at YendPos.
		opening.blackscreen = new GameObject[] { Layout.Spr("BlackScreenTop", camera), Layout.Spr("BlackScreenBottom", camera) };
		opening.YstartPos = new float[] { 3.5f, -3.5f };
		opening.YendPos = new float[] { 1.2f, -1.2f };

		opening.loadingScreen = Layout.Spr("LoadingScreen", camera);
		MainLoading loading = opening.loadingScreen.AddComponent<MainLoading>();
		loading.KADEK = Layout.Spr("KADEK", opening.loadingScreen);
		loading.KADEK.AddComponent<Animator>().Play("KadekRun");
		opening.loadingScreen.SetActive(false);
	}

	public static void Prefabs(AssetsManager AM)
	{
		// KADEK in the index order ObjectController and OpenigControll pick per costume.
		CostumeController.CostumeAnim[] costumes = {
			CostumeController.CostumeAnim.TheMan, CostumeController.CostumeAnim.ColdDrifter, CostumeController.CostumeAnim.Oyabun,
			CostumeController.CostumeAnim.Pathfinder, CostumeController.CostumeAnim.Rider, CostumeController.CostumeAnim.Trucker,
			CostumeController.CostumeAnim.Bergbreaker, CostumeController.CostumeAnim.Shadow, CostumeController.CostumeAnim.Treader,
			CostumeController.CostumeAnim.Brave, CostumeController.CostumeAnim.Warrior };
		AM.KADEK = new GameObject[costumes.Length];
		for (int i = 0; i < costumes.Length; i++)
		{
			AM.KADEK[i] = Layout.Prefab("Kadek" + costumes[i]);
			// Six times its art, as every figure in the run (KadekController sizes its collider so).
			AM.KADEK[i].AddComponent<SpriteRenderer>().sprite = Layout.Art("Kadek" + costumes[i], 0.2f, 0.25f);
			AM.KADEK[i].transform.localScale = new Vector3(6f, 6f, 1f);
			AM.KADEK[i].AddComponent<Animator>();
			AM.KADEK[i].AddComponent<BoxCollider2D>();
		}
		AM.KADEK_SHADOW = new GameObject[] { Layout.Prefab("KadekShadow1", "KadekShadow1"), Layout.Prefab("KadekShadow2", "KadekShadow2") };
		foreach (GameObject shadow in AM.KADEK_SHADOW)
			shadow.AddComponent<Animator>();

		// The run scales it six times (LoadSystemsObject.LoadVictim); a thin collider at its feet.
		AM.victim = Layout.Prefab("Victim");
		AM.victim.AddComponent<SpriteRenderer>().sprite = Layout.Art("Victim", 0.2f, 0.25f);
		AM.victim.AddComponent<Animator>();
		AM.victim.AddComponent<BoxCollider2D>().size = new Vector2(0.1f, 0.05f);

		AM.clinkEffect = Layout.Prefab("ClinkEffect", "ClinkEffect");
		AM.clinkEffect.transform.position = new Vector3(0.5f, -1.5f, -1f);
		AM.clinkEffect.AddComponent<Clink>();

		// PopObject leaves the scale of "KadekSiah(Clone)" as it is.
		AM.kadeksiah = Layout.Prefab("KadekSiah", "KadekSiah");
		AM.kadeksiah.transform.position = new Vector3(0f, 0.5f, -1f);
		AM.kadeksiah.AddComponent<PopObject>();
	}
}
