/*
 * Button handler that loads the scene named GameScene when StartGame is called.
 */
using UnityEngine;

namespace RALLEVIO.MakerGame.Behaviours.Views {
	[AddComponentMenu("Car Game/Views/Main Menu")]
	public class MainMenuView : MonoBehaviour {

		public void StartGame() {
			Application.LoadLevel("GameScene");
		}
	}
}
