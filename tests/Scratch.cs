using Xunit; using Xunit.Abstractions; using UnityEngine; using System.Linq;
public class Scratch {
  readonly ITestOutputHelper o; public Scratch(ITestOutputHelper o){this.o=o;}
  [Fact] public void Explore(){
    var run = Game.Run(false);
    GameObject car = EngineHost.AllObjects ().First (x => x.name == "Jaguaar(Clone)" && x.transform.position.x < 0);
    Game.Do("key RightArrow");
    Game.Until (() => run.currentPlayer.transform.position.z > 700);
    Game.Do ("key LeftArrow", "wait 0.3", "key LeftArrow");
    for (int i=0;i<60 && !run.isDead;i++){ string log=Game.Do("wait 0.5"); o.WriteLine($"z={run.currentPlayer.transform.position} car={car.transform.position} dead={run.isDead} bike={run.isBikemode} coins={run.coinCount}");
      foreach (var l in log.Split('\n')) if (l.Length>0 && !l.Contains("Bike Sound")) o.WriteLine("   " + l);}
  }
}
