using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ZScratchTests
{
	readonly ITestOutputHelper o;
	public ZScratchTests(ITestOutputHelper o) { this.o = o; }

	[Theory]
	[InlineData(DataManager.MapName.INDONESIA)]
	[InlineData(DataManager.MapName.ARAB)]
	[InlineData(DataManager.MapName.AMERICA)]
	[InlineData(DataManager.MapName.BRAZIL)]
	[InlineData(DataManager.MapName.JAPAN)]
	[InlineData(DataManager.MapName.RUSSIA)]
	public void Scratch(DataManager.MapName map)
	{
		Play.ToRun(map);
		Random.InitState(5);
		var OC = Play.Find("Controller").GetComponent<ObjectController>();
		var BC = Play.Find("Controller").GetComponent<BossController>();
		var KC = OC.KADEK.GetComponent<KadekController>();
		OC.countVictim = 0;
		Play.Until(() => BC.bossLoaded, 30f, "boss");
		o.WriteLine("boss at stage " + BC.bossLevel + " health " + BC.health + " t=" + Time.time);
		int taps = 0; int svb = -1; float hp = KC.health;
		for (int i = 0; i < 60 * 60 && BC.Boss != null; i++)
		{
			Engine.Frame();
			if (BC.SVB != svb) { o.WriteLine("SVB " + svb + "->" + BC.SVB + " t=" + Time.time + " obs " + string.Join(",", OC.ObjController.obstacleList.ConvertAll(g => g.name + "@" + g.GetComponent<ObjectScript>().currentLine + g.transform.position)) + " vic " + OC.ObjController.victimList.Count); svb = BC.SVB; }
			if (i > 600 && i % 20 == 0 && (BC.bossTargeted || OC.objectInCommand.Count > 0) && KC.stateKadek == KadekController.KadekState.IDLE) { Engine.Tap(); taps++; }
			if (KC.health != hp) { o.WriteLine("hero hit " + KC.health + " t=" + Time.time); hp = KC.health; }
			if (i % 300 == 0) o.WriteLine("t=" + Time.time + " SVB " + BC.SVB + " line " + BC.currentLine + " hp " + BC.health + " kadek " + KC.stateKadek + " " + KC.anim + " obs " + OC.ObjController.obstacleList.Count + " vic " + OC.ObjController.victimList.Count + " x " + OC.KADEK.transform.position.x + " boss x " + BC.Boss?.transform.position);
		}
		o.WriteLine("end t=" + Time.time + " taps " + taps + " bossLoaded " + BC.bossLoaded + " stage " + OC.currentStage + " score " + OC.SC.newScoreGO + " count_boss " + Play.GM.DM.count_boss + " transit " + OC.BG.transit);
		Play.Wait(3f);
		o.WriteLine("after: obs " + OC.ObjController.obstacleList.Count + " vic " + OC.ObjController.victimList.Count + " hero " + KC.stateKadek + " hp " + KC.health);
		o.WriteLine(Engine.Show());
	}
}
