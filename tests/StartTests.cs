using Xunit;

public class StartTests
{
	[Fact]
	public void StartReachesMainMenuWithTheServersAccount()
	{
		GameWorld.Start(account => { account["name"] = "Bowler"; account["counters"]["cash"] = 77; });
		Assert.Equal(CommonDefine.Phase.Mainmenu, PhaseManager.Instance.CurrentPhase);
		Assert.Equal("Bowler", GameWorld.Text("PanelMyInfo/labelName"));
		Assert.Equal("77", GameWorld.Text("PanelMyInfo/labelCash"));
		Assert.Equal("25,000", GameWorld.Text("PanelMyInfo/labelChip"));
	}
}
