/*
 * Starts from the Menu scene and checks where its buttons lead: Continue reopens the last saved
 * level in the editor, Play creates the levels folder and plays its first level in track mode,
 * Escape quits, and commands typed as text reach the editor.
 */
using System.IO;
using RALLEVIO.MakerGame.Behaviours.Views;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ContinueOpensTheLastLevelInTheEditor()
    {
        SaveLevel("last", "Forest", 0, 10, 0, 11);
        PlayerPrefs.SetString("LastLevel", levels + "last");
        Host.Open("Menu");
        Run("click MainMenuManager.LoadLastLevel");
        Assert.Equal("Editor", Scene);
        Assert.Equal(new[] { 0, 10, 0, 11 }, Host.levelData.m_data);
        Assert.Equal("Forest", Host.levelData.m_background);

        // With the file gone, Continue must still open the editor and leave the level data as it
        // was.
        File.Delete(levels + "last");
        Host.levelData.m_background = "Sky";
        Run("press Escape", "click MainMenuManager.LoadLastLevel");
        Assert.Equal("Editor", Scene);
        Assert.Equal("Sky", Host.levelData.m_background);
    }

    [Fact]
    public void PlayMakesTheFolderThenPlaysItsFirstLevelInTrackMode()
    {
        Host.Open("Menu");
        Run("click MainMenuManager.Play");
        Assert.True(Directory.Exists(levels));
        Assert.Equal("Main", Scene);
        // With no saved level the data is a fresh grid of 64 cells, which is 8 by 8.
        Assert.Equal(64, Host.levelData.m_data.Length);

        SaveLevel("one", "Forest", 1, 2, 3, 4);
        // currentLevel is set to 3 first, so the 0 asserted below shows that Play restarts from
        // the first level.
        LevelView.currentLevel = 3;
        Run("press Escape", "click MainMenuManager.Play");
        Assert.Equal(new[] { 1, 2, 3, 4 }, Host.levelData.m_data);
        Assert.True(LevelView.ModoTrilha);
        Assert.Equal(0, LevelView.currentLevel);
    }

    [Fact]
    public void EscapeQuits()
    {
        Host.Open("Menu");
        // Command gives false for Escape in the menu, which is the quit signal this test expects.
        Assert.False(Host.Command("press Escape", TextWriter.Null));
    }

    [Fact]
    public void TypedCommandsReachTheEditorFromTheMenu()
    {
        var output = new StringWriter();
        Host.Run(new StringReader("show\nclick MainMenuManager.LoadLastLevel\nshow\n"), output);
        // The output must list each scene under a heading, with its objects indented by two
        // spaces, and the player with its tag in brackets and its position.
        Assert.Contains("scene Menu\n  MainMenu", output.ToString());
        Assert.Contains("scene Editor\n", output.ToString());
        Assert.Contains("  Player [Player] (1, 1)", output.ToString());
    }
}
