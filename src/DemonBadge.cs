/*
 * Holds the icon image for a demon badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemonBadge : MonoBehaviour {
  public Image Icon;
}
