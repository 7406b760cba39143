using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests : SceneTest
{
    [Fact]
    public void LevelIsBuiltFromLevelDataThenReset()
    {
        Host.levelData.m_data[3 + 2 * 8] = 11;
        Host.levelData.m_data[0] = 10;
        Host.levelData.m_background = "Forest";
        Host.Open("Editor");

        var grid = Find<GridManager>("Level");
        Assert.Equal("11", grid.items[3, 2].name);
        Assert.Equal(new Vector2(3, 2), (Vector2)grid.items[3, 2].transform.position);
        Assert.Equal("10", grid.items[0, 0].name);
        Assert.Equal(2, grid.items.Cast<GameObject>().Count(o => o != null));
        Assert.Null(GameObject.Find("Sky"));
        Assert.NotNull(GameObject.Find("Forest"));

        Run("click LevelManager.Reset");
        Assert.All(grid.items.Cast<GameObject>(), o => Assert.True(o == null));
    }
}
