using RALLEVIO.MakerGame.Behaviours;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest
{
    [Fact]
    public void PlayerRunsTurnsAndJumpsFromTheInput()
    {
        Host.Open("Main");
        var player = GameObject.Find("Player").transform;

        Run("axis Horizontal -1", "frames 10");
        Assert.True(player.position.x < 1);
        Assert.Equal(-1, player.localScale.x);

        Run("axis Horizontal 0", "axis Vertical 1", "frames 2");
        Assert.True(player.position.y > 1);
        Assert.Equal(-1, player.localScale.x);
    }

    [Fact]
    public void PlayerKeepsStillInTheEditor()
    {
        Host.Open("Editor");
        Run("axis Horizontal 1", "axis Vertical 1", "frames 5");
        Assert.Equal(new Vector2(1, 1), (Vector2)GameObject.Find("Player").transform.position);
    }
}
