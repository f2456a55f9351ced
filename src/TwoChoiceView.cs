/*
 * Holds a list of anchor objects set in the editor, with no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class TwoChoiceView : MonoBehaviour
{
    public List<GameObject> Anchors = new List<GameObject>();
}
