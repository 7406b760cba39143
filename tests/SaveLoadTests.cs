/*
 * Tests drive the save and load menus through Host commands. Each test first writes level files
 * with SaveLevel, then checks the slot labels, which slot buttons are enabled, the active scene,
 * Host.levelData and the LastLevel preference.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveLoadTests : SceneTest
{
    [Fact]
    public void SlotsListTheSavedLevelsWithOneFreeSlotInSave()
    {
        SaveLevel("a", "Sky", 0, 0, 0, 0);
        SaveLevel("b", "Sky", 0, 0, 0, 0);
        Host.Open("Save");
        string[] names = new DirectoryInfo(levels).GetFiles().Select(f => f.Name).ToArray();
        // Labels must list the files in the order DirectoryInfo returns them.
        Assert.Equal(names, new[] { "Slot1/Label", "Slot2/Label" }.Select(slot => Find<Text>(slot).text));
        // With two saved levels, Save enables one extra slot for a new name; the fourth stays
        // disabled.
        Assert.Equal(new[] { true, true, true, false }, Enabled());

        Host.Open("Load");
        Assert.Equal(new[] { true, true, false, false }, Enabled());
        // Slot3 is disabled in Load, so the click must leave the scene unchanged.
        Run("click MenuManager.Load Slot3");
        Assert.Equal("Load", Scene);
    }

    /// <summary>
    /// Reads Button.enabled for Slot1 through Slot4, in order.
    /// </summary>
    static bool[] Enabled() { return Enumerable.Range(1, 4).Select(i => Find<Button>("Slot" + i).enabled).ToArray(); }

    [Fact]
    public void NamingASlotMovesTheInputFieldOntoIt()
    {
        SaveLevel("a", "Sky", 0, 0, 0, 0);
        Host.Open("Save");
        Run("click MenuManager.SetLevelName Slot1");
        var field = Find<InputField>("Panel/Slot1/LevelName");
        Assert.Equal("a", field.text);
        Assert.Equal(Vector3.zero, field.transform.localPosition);
    }

    [Fact]
    public void SaveThenLoadGivesBackTheLevel()
    {
        SaveLevel("first", "Sky", 9, 9, 9, 9);
        Host.levelData = new LevelData { m_width = 2, m_height = 1, m_data = new[] { 10, 11 }, m_background = "Forest" };
        Host.Open("Save");
        // Slot2 is given the existing name "first", so the save overwrites that file; the
        // single-file assert that follows relies on this.
        Run("click MenuManager.SetLevelName Slot2", "set LevelName first", "click MenuManager.Save LevelName");
        Assert.Equal("Editor", Scene);
        Assert.Single(Directory.GetFiles(levels));
        Assert.Equal(levels + "first", PlayerPrefs.GetString("LastLevel"));

        // Clears the level so that the values checked afterwards can only come from the loaded
        // file.
        Host.levelData = new LevelData();
        Host.Open("Load");
        Run("click MenuManager.Load Slot1");
        Assert.Equal("Editor", Scene);
        Assert.Equal((2, 1, "Forest"), (Host.levelData.m_width, Host.levelData.m_height, Host.levelData.m_background));
        Assert.Equal(new[] { 10, 11 }, Host.levelData.m_data);
    }

    [Fact]
    public void LoadOfAnEmptyOrUnknownNameLoadsNothing()
    {
        SaveLevel("a", "Forest", 1, 1, 1, 1);
        Host.Open("Load");
        // "gone" names no file, and the empty label tried next names none either.
        Find<Text>("Slot1/Label").text = "gone";
        Run("click MenuManager.Load Slot1");
        Find<Text>("Slot1/Label").text = "";
        Run("click MenuManager.Load Slot1");
        Assert.Equal("Load", Scene);
        // Background stays at the fresh LevelData's value, not the saved "Forest".
        Assert.Equal("Sky", Host.levelData.m_background);
        Assert.Equal("", PlayerPrefs.GetString("LastLevel"));
    }

    [Fact]
    public void QuitGoesBackToTheEditor()
    {
        Host.Open("Save");
        Run("click MenuManager.QuitGame");
        Assert.Equal("Editor", Scene);
    }
}
