using UnityEngine;

public class CostumeController : MonoBehaviour {
	public enum CostumeAnim { TheMan, Bergbreaker, Brave, ColdDrifter, Oyabun, Pathfinder, Rider, Shadow, Treader, Trucker, Warrior, lyft }

	public bool onButton;

	public void HideSetting () {
		// Filled by issue 6 (costume select).
	}

	public void PurchaseCostume () {
		// Filled by issue 6 (costume select).
	}
}
