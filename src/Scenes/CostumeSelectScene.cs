using UnityEngine;

/// <summary>
/// Scene 4, the costume select: the three costume slots with their titles, the coins (and the
/// total score) drawn by ShowNumberController, and the Play / Back / Setting / Buy buttons.
/// </summary>
public static class CostumeSelectScene
{
	public static void Load()
	{
		// First, so the popups under the camera are found before the scene's buttons of the same name.
		Layout.Obj("Main Camera").AddComponent<Camera>();

		GameObject controller = Layout.Obj("Controller");
		CostumeController costume = controller.AddComponent<CostumeController>();
		costume.Tittle = new GameObject[3];
		costume.Costume = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject slot = Layout.Obj("Slot" + (i + 1), controller);
			slot.transform.localPosition = new Vector3(-3f + 3f * i, 0f, 0f);
			costume.Tittle[i] = Layout.Spr("Tittle" + (i + 1), slot);
			costume.Costume[i] = Layout.Spr("Costume" + (i + 1), slot);
			costume.Costume[i].AddComponent<Animator>();
		}

		ShowNumberController number = controller.AddComponent<ShowNumberController>();
		number.spriteAllNumberCoin = Layout.Arts("number", 10, 0.3f, 0.4f);
		number.spriteRendererAllDigitCoin = Digits("Coin", controller, 4);
		number.spriteRendererAllDigit = Digits("Score", controller, 10);

		// spr: the up and pressed look of each button, in this order.
		string[] buttons = { "Btn_Play", "Btn_Back", "Btn_Setting", "Btn_Buy" };
		Sprite[] spr = new Sprite[8];
		for (int i = 0; i < buttons.Length; i++)
		{
			spr[2 * i] = Layout.Art(buttons[i]);
			spr[2 * i + 1] = Layout.Art(buttons[i] + "_Press");
		}
		for (int i = 0; i < buttons.Length; i++)
		{
			CostumeButtonController button = Layout.Btn<CostumeButtonController>(buttons[i]);
			button.spr = spr;
			button.GetComponent<SpriteRenderer>().sprite = spr[2 * i];
		}
	}

	static SpriteRenderer[] Digits(string name, GameObject parent, int count)
	{
		GameObject row = Layout.Obj(name, parent);
		SpriteRenderer[] digits = new SpriteRenderer[count];
		for (int i = 0; i < count; i++)
			digits[i] = Layout.Spr(name + "Digit" + i, row, "number0", 0.3f, 0.4f).GetComponent<SpriteRenderer>();
		return digits;
	}

	public static void Prefabs(AssetsManager AM)
	{
		// The confirm dialog, for the costume here and for rage in game. sprButton: 0 the buy
		// question and 1 the short-of-coins note (SetState's backgrounds), 2/3 Buy, 4/5 Back, 6/7
		// Shop (up, pressed), 8 the in-game buy question.
		AM.PopConfirm = Layout.Prefab("ConfirmationPop");
		Sprite[] sprButton = {
			Layout.Art("Confirm_Buy"), Layout.Art("Confirm_NotEnoughCoins"),
			Layout.Art("Btn_Buy"), Layout.Art("Btn_Buy_Press"),
			Layout.Art("Btn_Back"), Layout.Art("Btn_Back_Press"),
			Layout.Art("Btn_Shop"), Layout.Art("Btn_Shop_Press"),
			Layout.Art("Confirm_BuyRage") };
		GameObject bg = Layout.Spr("BG", AM.PopConfirm, "Confirm_Buy", 6f, 4f);
		GameObject buy = Layout.Btn("Btn_Buy", AM.PopConfirm);
		GameObject back = Layout.Btn("Btn_Back", AM.PopConfirm);
		GameObject shop = Layout.Btn("Btn_Shop", AM.PopConfirm);
		foreach (GameObject go in new[] { AM.PopConfirm, buy, back, shop })
		{
			ConfirmController confirm = go.AddComponent<ConfirmController>();
			confirm.sprButton = sprButton;
			confirm.buy = buy;
			confirm.back = back;
			confirm.shop = shop;
			confirm.BG = bg;
		}
	}
}
