using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void FourReturnedGemsStartRoundTwoAndGoBackUnderTheirSpawners()
    {
        Level(3);
        ReturnAllGems();
        Host.Run(1.5f);
        Assert.Equal(2, game_manager.RoundNumber);
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        foreach (var kind in Levels.Kinds)
            Assert.Same(Find("spawn_" + kind).transform, Find("gem_" + kind).transform.parent);
    }
}
