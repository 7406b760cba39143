/*
 * Switches backgrounds and colour sets from UI dropdowns, turning on the object whose index equals
 * the dropdown value and turning the others off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpritesController : MonoBehaviour
{
    public enum SpritesBackgroud
    {
        Sky,
        Forest
    };

    public enum SpritesColors
    {
        Day,
        Afternoon,
        Night
    };

    public GameObject day;
    public GameObject afternoon;
    public GameObject night;

    public GameObject sky;
    public GameObject forest;

    public Dropdown dropdownBackground;

    public Transform tileSelected;

    private void Start()
    {
        InitializeItems();
    }

    public void InitializeItems()
    {
        // An active sky selects index 0; any other state selects index 1.
        dropdownBackground.value = (sky.active) ? 0 : 1;
    }

    public void ChangeColor(Dropdown dropdown)
    {
        tileSelected.localPosition = new Vector2(x: -10, y: -10);
        // A value outside 0 to 2 leaves all three colour objects inactive.
        day.SetActive(dropdown.value == 0);
        afternoon.SetActive(dropdown.value == 1);
        night.SetActive(dropdown.value == 2);
    }

    public void ChangeBackground(Dropdown dropdown)
    {
        // A value other than 0 or 1 hides both backgrounds.
        sky.SetActive(dropdown.value == 0);
        forest.SetActive(dropdown.value == 1);
    }
}
