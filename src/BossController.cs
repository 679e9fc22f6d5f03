using UnityEngine;

public class BossController : MonoBehaviour {
	public GameObject Boss;
	public bool bossLoaded;
	public bool bossTargeted;
	public bool loadFinish;
	public bool finishedRage;
	public bool laserMiss;
	public float health;
	public int bossLevel;
	public int currentLine;
	public int SVB;
	public float countTimerAtk;
	public float timerDoAttack;

	public void Init (GameObject kadek, int stage) {
		// Filled by issue 9 (boss fight).
	}

	public void ShootBossHit () {
		// Filled by issue 9 (boss fight).
	}

	public void ShootBossMiss () {
		// Filled by issue 9 (boss fight).
	}

	public void BossHit () {
		// Filled by issue 9 (boss fight).
	}

	public void AndroidHit () {
		// Filled by issue 9 (boss fight).
	}
}
