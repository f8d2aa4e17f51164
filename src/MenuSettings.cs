/*
 * Holds one public flag, UseTextTutorial, set on MENU_SETTINGS.
 */
using UnityEngine;

public class MenuSettings : MonoBehaviour {

	public bool UseTextTutorial;
}
