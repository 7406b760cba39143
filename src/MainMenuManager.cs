/*
 * Main menu actions. Escape quits, and LoadLastLevel reloads the file last opened in the editor
 * before opening the Editor scene. Play loads the first file found in the saved levels folder into
 * levelData, then starts the Main scene. A missing file leaves levelData as it was.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using RALLEVIO.MakerGame.Behaviours.Views;

public class MainMenuManager : MonoBehaviour
{
	public LevelData levelData;
	private const string SAVED_FILE_PATTERN = "*.*";
	private const string SAVED_FOLDER = "/Levels/";

	public void Update()
	{
		//scene MENU
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void ConfigLevel()
	{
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

    public void LoadLastLevel() //editor scene
    {
		ConfigLevel();
        SceneManager.LoadScene("Editor");
    }

    public void Play()
	{
		// This is the same folder MenuManager saves into. It is created here because
		// DirectoryInfo.GetFiles throws on a missing directory.
		string path = Application.persistentDataPath + SAVED_FOLDER;

		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}

		DirectoryInfo dir = new DirectoryInfo(path);
		FileInfo[] info = dir.GetFiles(SAVED_FILE_PATTERN);

		// Only info[0] is loaded. With no files, levelData keeps its current content.
		if (info.Length > 0) //se existe
		{
			using (StreamReader reader = new StreamReader(info[0].FullName))
			{
				LevelDataSerialize data = JsonUtility.FromJson<LevelDataSerialize>(reader.ReadToEnd());
				levelData.m_height = data.m_height;
				levelData.m_width = data.m_width;
				levelData.m_data = data.m_data;
				levelData.m_background = data.m_background;
			}

		}

		// These LevelView statics are set before Main loads, so it starts from level 0.
		LevelView.currentLevel = 0;
		LevelView.ModoTrilha = true;

		SceneManager.LoadScene("Main");
    }
}
