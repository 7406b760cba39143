/*
 * Drives the end-of-level buttons. In ModoTrilha, when the next-level button is showing, Awake
 * advances the static level index and lists the saved level files under persistentDataPath/Levels.
 * It keeps Next visible only while an index remains; otherwise Next is hidden. NextLevel copies
 * the JSON of the file at that index into levelData and loads Main. EditorLevel leaves ModoTrilha
 * and loads Editor.
 */
using UnityEngine.UI;
using RALLEVIO.MakerGame.Audio;
using System.IO;
using UnityEngine.SceneManagement;
using RALLEVIO.MakerGame.Core;
using RALLEVIO.MakerGame.GameInput;

using UnityEngine.EventSystems;
using UnityEngine;

namespace RALLEVIO.MakerGame.Behaviours.Views {
    [AddComponentMenu("MakerGame/Views/WinningView")]
    public class LevelView : BaseBehaviour {
        private const string SAVED_FILE_PATTERN = "*.*";
        private const string SAVED_FOLDER = "/Levels/";
		public LevelData levelData;
        /// <summary>
        /// Static, so the index survives scene loads; Awake increments it before the file lookup.
        /// </summary>
        public static int currentLevel = 0;
		public static bool ModoTrilha = false;
        public Button btnEditor; //Button Jogar
        public Button btnNextLevel;
        public Button btnReiniciar;

        FileInfo[] files;

        public void Awake(){
			
			btnEditor.gameObject.SetActive(!ModoTrilha);

			// Example: with 3 files and currentLevel 1, the index becomes 2, and 2 < 3, so Next
			// shows and the editor button hides. Starting from 2, it becomes 3 and Next hides.
			if (ModoTrilha && btnNextLevel.gameObject.active) {
				btnReiniciar.gameObject.SetActive (false);
				currentLevel = currentLevel + 1;
				files = getFiles ();
				btnNextLevel.gameObject.SetActive (files.Length > 0 && currentLevel < files.Length);
				btnEditor.gameObject.SetActive (!btnNextLevel.gameObject.active);
			} else
				btnNextLevel.gameObject.SetActive(false);   
        }


        public FileInfo[] getFiles() {
              string path =  Application.persistentDataPath + SAVED_FOLDER;

              var dir = new DirectoryInfo(path);
              // The *.* pattern takes every file in the folder. DirectoryInfo.GetFiles throws if
              // the folder does not exist.
              FileInfo[] info = dir.GetFiles(SAVED_FILE_PATTERN);
		      return info;
        }

        public void NextLevel() {
			// Relies on Awake having filled files for the current index. The using block disposes
			// the reader before the scene loads.
			using (StreamReader reader = new StreamReader (files [currentLevel].FullName)) {
				LevelDataSerialize data = JsonUtility.FromJson<LevelDataSerialize> (reader.ReadToEnd ());

				levelData.m_height = data.m_height;
				levelData.m_width = data.m_width;
				levelData.m_data = data.m_data;
				levelData.m_background = data.m_background;
			} 

            SceneManager.LoadScene("Main");
        }

        public void EditorLevel ()
        {
			LevelView.ModoTrilha = false;
            SceneManager.LoadScene("Editor");
        }
    }
}
