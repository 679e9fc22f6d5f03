using UnityEngine;

public class SystemMenuAreaSelect : MonoBehaviour {
	public ShowNumberController SC;

	public void HideSetting () {
		// Filled by issue 5 (map select).
	}

	public void ShowLoginStat () {
		// Filled by issue 5 (map select).
	}

	public void ShowDailyKillVictim () {
		// Filled by issue 5 (map select).
	}
}
