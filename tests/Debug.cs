using GameHost;
using Xunit;
using Xunit.Abstractions;
public class DebugTests
{
	readonly ITestOutputHelper o;
	public DebugTests(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Dbg()
	{
		GameMain gm = Play.Round();
		Play.SetBoard(gm, Play.Board(".......", ".......", "..6....", "66....."));
		o.WriteLine(Commands.Board());
		Play.Do("tap 2 2");
		Play.Do("tap 3 2");
		for (int i = 0; i < 8; i++) { Play.Wait(0.2f); o.WriteLine(UnityEngine.Time.time + "\n" + Commands.Board()); }
	}
}
