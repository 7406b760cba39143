/*
 * Drives the level editor scene through text commands and checks that the grid of placed objects,
 * the background and colour dropdowns, saving, scene changes and reloading all follow the shared
 * level data. Each test writes Host.levelData or saved level files before Host.Open, because the
 * opened scene is expected to build from that state. Run sends its commands in order, and the
 * asserts read objects back by name.
 */
using System.Linq;
using RALLEVIO.MakerGame.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests : SceneTest
{
    [Fact]
    public void LevelIsBuiltFromLevelDataThenReset()
    {
        // The flat index is x + y * 8, so 3 + 2 * 8 = 19 is the cell that the asserts below read
        // back as items[3, 2] at position (3, 2); the stored value comes back as the object's
        // name.
        Host.levelData.m_data[3 + 2 * 8] = 11;
        Host.levelData.m_data[0] = 10;
        Host.levelData.m_background = "Forest";
        Host.Open("Editor");

        var grid = Find<GridManager>("Level");
        Assert.Equal("11", grid.items[3, 2].name);
        Assert.Equal(new Vector2(3, 2), (Vector2)grid.items[3, 2].transform.position);
        Assert.Equal("10", grid.items[0, 0].name);
        // Only the two cells written above may hold objects, so any other non-zero entry would
        // raise this count.
        Assert.Equal(2, grid.items.Cast<GameObject>().Count(o => o != null));
        Assert.Null(GameObject.Find("Sky"));
        Assert.NotNull(GameObject.Find("Forest"));

        Run("click LevelManager.Reset");
        // The stub's == makes destroyed objects equal null, so this passes whether Reset empties
        // the cells or destroys the objects in them, which Assert.Null would not allow.
        Assert.All(grid.items.Cast<GameObject>(), o => Assert.True(o == null));
    }

    [Fact]
    public void BackgroundAndColourFollowTheDropdowns()
    {
        Host.levelData.m_background = "Forest";
        Host.Open("Editor");
        // Forest set before opening must select option 1; the next step shows that option 0 is
        // Sky.
        Assert.Equal(1, Find<Dropdown>("BackgroundDropdown").value);

        Run("set BackgroundDropdown 0", "click SpritesController.ChangeBackground BackgroundDropdown");
        Assert.NotNull(GameObject.Find("Sky"));
        Assert.Null(GameObject.Find("Forest"));

        Run("set ColorDropdown 1", "click SpritesController.ChangeColor ColorDropdown");
        Assert.NotNull(GameObject.Find("Afternoon"));
        Assert.Null(GameObject.Find("Day"));
        Assert.Null(GameObject.Find("Night"));
        Assert.Equal(new Vector2(-10, -10), (Vector2)GameObject.Find("TileSelected").transform.localPosition);
    }

    [Fact]
    public void SaveAndPlayWriteTheObjectsBackIntoLevelData()
    {
        Host.levelData.m_data[3 + 2 * 8] = 11;
        Host.Open("Editor");
        // The object named 11 is moved to (4, 5), which Save must store at 4 + 5 * 8 = 44; a sum
        // of 11 shows that the old cell 19 was cleared and nothing else was written.
        Run("move 11 4 5", "set BackgroundDropdown 1", "click SpritesController.ChangeBackground BackgroundDropdown", "click LevelManager.Save");
        Assert.Equal("Save", Scene);
        Assert.Equal(11, Host.levelData.m_data[4 + 5 * 8]);
        Assert.Equal(11, Host.levelData.m_data.Sum());
        Assert.Equal("Forest", Host.levelData.m_background);

        Run("click MenuManager.QuitGame", "click LevelManager.Reset", "click LevelManager.Play");
        Assert.Equal("Main", Scene);
        // Every cell is checked after Play, so the grid emptied by Reset is what Play must write
        // back.
        Assert.All(Host.levelData.m_data, id => Assert.Equal(0, id));
    }

    [Fact]
    public void EditorOpensLoadAndMenu()
    {
        Host.Open("Editor");
        Run("click LevelManager.LoadScene");
        Assert.Equal("Load", Scene);
        Run("click MenuManager.QuitGame", "click LevelManager.ExitGame");
        Assert.Equal("Menu", Scene);
        Run("click MainMenuManager.LoadLastLevel", "press Escape");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ConfigLevelReloadsTheLastSavedLevel()
    {
        // A 2 by 2 level is saved and the LastLevel preference points at its file; ConfigLevel
        // must load the data, width and background from that file.
        SaveLevel("last", "Forest", 1, 2, 3, 4);
        PlayerPrefs.SetString("LastLevel", levels + "last");
        Host.Open("Editor");
        Run("click LevelManager.ConfigLevel");
        Assert.Equal(new[] { 1, 2, 3, 4 }, Host.levelData.m_data);
        Assert.Equal(2, Host.levelData.m_width);
        Assert.Equal("Forest", Host.levelData.m_background);
    }

    [Fact]
    public void PlacedMoversKeepStillWhileEditing()
    {
        Host.Open("Editor");
        var walker = new GameObject("Walker");
        var walkerBody = walker.AddComponent<Rigidbody2D>();
        var walkerAnimation = walker.AddComponent<Animator>();
        walker.AddComponent<HorizontalMovement2D>();
        var lift = new GameObject("Lift");
        lift.AddComponent<Animator>();
        lift.AddComponent<VerticalMovement2D>();
        var coin = new GameObject("10");
        var coinBody = coin.AddComponent<Rigidbody2D>();
        coinBody.simulated = false;
        coin.AddComponent<Items>();

        // The movers are added after the editor opens; over 300 frames they must stay at the
        // origin and the coin must stay unsimulated, unlike the same parts in the Main scene in
        // PlayTests.
        Run("frames 300");
        Assert.Equal(RigidbodyConstraints2D.FreezePositionY, walkerBody.constraints);
        Assert.False(walkerAnimation.enabled);
        Assert.Equal(Vector3.zero, walker.transform.position);
        Assert.Equal(Vector3.zero, lift.transform.position);
        Assert.False(coinBody.simulated);
    }
}
