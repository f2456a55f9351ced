using UnityEngine;

/// <summary>
/// Empty behaviour with no lesson; it registers no listeners.
/// </summary>
public class BattleNumberOfActionsTutorial : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

	}
}
