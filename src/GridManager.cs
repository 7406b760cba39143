using UnityEngine;

/// <summary>
/// Holds the objects placed on the level's grid, one cell per (x, y); empty cells are null.
/// </summary>
public class GridManager : MonoBehaviour
{
    public LevelData levelData;
    public GameObject[,] items;

    // Awake runs before LevelManager.Start walks the grid.
    private void Awake()
    {
        InitializeItems();
    }

    public void InitializeItems()
    {
        items = new GameObject[levelData.m_width, levelData.m_height];
    }
}
