/*
 * Holds the UI references for one row of the difficulty selection screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultySelectionRowView : MonoBehaviour {
  public Text Title;
  public Text LevelText;
  public Text Description;
  public Image Image;
  public GameObject MetalLevelBracket;
  public GameObject Paper;

}
