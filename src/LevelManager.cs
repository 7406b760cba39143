/*
 * Builds the scene from levelData and writes the scene back into it. InstantiateItems clears the
 * grid, shows the matching background and spawns one prefab for each non-zero cell.
 * UpdateLevelData does the reverse, taking each cell id from an object's rounded position and its
 * numeric name. Save and Play call UpdateLevelData before switching scenes, so the edited layout
 * is in levelData when the next scene reads it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;



public class LevelManager : MonoBehaviour
{
    public LevelData levelData;
    public GridManager gridManager;

    public GameObject sky;
    public GameObject forest;

    public void Start()
    {
        InstantiateItems();
    }

	public void Update()
	{
		//scene LEVEL
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene("Menu");
		}
	}

    public void DestroyLevel()
    {
        foreach (GameObject obj in gridManager.items)
        {
            if (obj != null)
            {
                Destroy(obj);
            }
        }
    }

    public void InstantiateItems()
    {
        // Destroys the objects the grid currently references before InitializeItems is called, so
        // the old items are gone first.
        DestroyLevel();

        gridManager.InitializeItems();

        //conf background
        sky.SetActive(levelData.m_background == "Sky");
        forest.SetActive(levelData.m_background == "Forest");

        GameObject item;
        string name;

        //conf datalevel
        for (int i = 0; i < levelData.m_width; i++)
        {
            for (int j = 0; j < levelData.m_height; j++)
            {
                // Cell ids are prefab names. For example, in an 8-wide level the cell at column 3,
                // row 2 is read from index 3 + 2 * 8 = 19, and an id of 5 loads Prefabs/5 from
                // Resources.
                name = levelData.m_data[i + (j * this.levelData.m_width)].ToString();

                if (name != "0")
                {
                    // The world position equals the grid position, one unit per cell.
                    item = Instantiate(Resources.Load<GameObject>("Prefabs/" + name), new Vector2(i, j), Quaternion.identity);
                    // Naming the instance after its id lets UpdateLevelData and the name-based
                    // item checks read the id back.
                    item.name = name;
                    gridManager.items[i, j] = item;
                }
            }
        }
    }

    public void UpdateLevelData()
    {
        //reset data level
        for (int i = 0; i < levelData.m_data.Length; i++)
        {
            // Zeroing first means any cell with no object is saved as empty.
            levelData.m_data[i] = 0;
        }

        //update data level
        foreach (GameObject obj in gridManager.items)
        {
            if (obj != null)
            {
                // Convert.ToInt32 rounds to the nearest whole number, so an object at x 2.98, y
                // 1.02 fills cell (3, 1). The object's name must parse as an integer.
                levelData.m_data[Convert.ToInt32(obj.transform.position.x) + (levelData.m_width * Convert.ToInt32(obj.transform.position.y))] = Convert.ToInt32(obj.name);
            }
        }
        // Any state other than the sky being active is saved as Forest.
        levelData.m_background = sky.active? "Sky" : "Forest";
    }

    public void Save() //editor scene
    {
        UpdateLevelData();
        SceneManager.LoadScene("Save");
    }
    //editor scene
    public void ConfigLevel()
    {
        // LastLevel is the full file path recorded by MenuManager.Load. If no file exists there,
        // levelData is left unchanged.
        string path = PlayerPrefs.GetString("LastLevel");

        if (File.Exists(path))
        {
            using (StreamReader reader = new StreamReader(path))
            {
                LevelDataSerialize data = JsonUtility.FromJson<LevelDataSerialize>(reader.ReadToEnd());
                levelData.m_height = data.m_height;
                levelData.m_width = data.m_width;
                levelData.m_data = data.m_data;
                levelData.m_background = data.m_background;
            }
        }
    }

    //editor scene
    public void Reset()
    {
        DestroyLevel();
    }
    //editor scene
    public void LoadScene() //scene EDITOR
    {
        SceneManager.LoadScene("Load");
    }
    //editor scene
    public void Play()
    {
		UpdateLevelData();
        SceneManager.LoadScene("Main");
    }

    // menu uso

    public void ExitGame()
    {
        SceneManager.LoadScene("Menu");
    }
}
