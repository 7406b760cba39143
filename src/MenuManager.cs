/*
 * Drives the save/load screen over a Levels folder under persistentDataPath. Awake makes sure the
 * folder exists and fills the panel's buttons with saved file names. A button's label text is then
 * the file name passed to Load or Save. Save writes levelData as JSON to that file and then calls
 * Load, which reads it back, records it as LastLevel and opens the Editor scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public RectTransform panel;
    public LevelData levelData;
    public InputField inputLevelName;
    public Sprite button;

    private string path;
    private const string SAVED_FILE_PATTERN = "*.*";
    private const string SAVED_FOLDER = "/Levels/";

    private void Awake()
    {
        //mkdir folder save
        path = Application.persistentDataPath + SAVED_FOLDER;
        
        if(!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        FillFixedPanel();
    }

    /// <summary>
    /// Buttons are matched to files by order. With 3 files and 6 buttons in the Save scene, buttons
    /// 0 to 2 show file names, button 3 is enabled without a label for a new save, and buttons 4
    /// and 5 stay disabled. Only the Button component is toggled, so disabled buttons stay visible
    /// but do not react to clicks.
    /// </summary>
    private void FillFixedPanel()
    {
        FileInfo[] listFile = FindSavedLevel();
        int count = 0;
        bool first = true;

        Button[] levels = panel.GetComponentsInChildren<Button>();

        foreach(Button level in levels)
        {
            level.enabled = false;
            if(count < listFile.Length)
            {
                level.enabled = true;
                level.image.sprite = button;
                level.GetComponentInChildren<Text>().text = listFile[count].Name;
            }
            else if (SceneManager.GetActiveScene().name.Equals("Save") && first)
            {
                first = false;
                level.enabled = true;
                level.image.sprite = button;
            }
            count++;
        }
    }

    private FileInfo[] FindSavedLevel()
    {
        DirectoryInfo dir = new DirectoryInfo(path);
        FileInfo[] info = dir.GetFiles(SAVED_FILE_PATTERN);

        return info;
    }

    public void SetLevelName(Button level) //scene SAVE
    {
        // Reparenting and zeroing localPosition puts the input field over the clicked button. It
        // is prefilled with that button's label, so typing there names the file.
        inputLevelName.transform.SetParent(level.transform);
        inputLevelName.text = level.GetComponentInChildren<Text>().text;
        inputLevelName.transform.localPosition = Vector2.zero;
        inputLevelName.gameObject.SetActive(true);
        inputLevelName.Select();
    }

    public void Load(Text level)//scene SAVE load
    {
        // The file name comes from the button label, so the label text must be exactly the saved
        // file name.
        string path = this.path + level.text;

        if(File.Exists(path))
        {
            using (StreamReader reader = new StreamReader(path))
            {
                LevelDataSerialize data = JsonUtility.FromJson<LevelDataSerialize>(reader.ReadToEnd());
                levelData.m_height = data.m_height;
                levelData.m_width = data.m_width;
                levelData.m_data = data.m_data;
                levelData.m_background = data.m_background;

                // Stored so that ConfigLevel in LevelManager and MainMenuManager can reopen this
                // file later.
                PlayerPrefs.SetString("LastLevel", path);
                SceneManager.LoadScene("Editor");
            }
        }
    }

    public void Save(Text level)//scene SAVE save
    {
        string path = this.path + level.text;
        LevelDataSerialize data = new LevelDataSerialize();
        data.m_height = levelData.m_height;
        data.m_width = levelData.m_width;
        data.m_data = levelData.m_data;
        data.m_background = levelData.m_background;

        // Passing false for append overwrites any existing file with the same name.
        using (StreamWriter writer = new StreamWriter(path, false))
        {
            writer.Write(JsonUtility.ToJson(data));
        }

        // Reloading the written file goes through Load, which sets LastLevel and opens the Editor
        // scene.
        Load(level);
    }

    public void QuitGame()//scene SAVE quit
    {
        SceneManager.LoadScene("Editor");
    }
}
