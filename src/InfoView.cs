/*
 * Unity component exposing one UI Text reference, assignable in the Inspector as a public field.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoView : MonoBehaviour
{
	public Text Info;
}
