/*
 * An empty MonoBehaviour: its constructor, Start and Update do nothing.
 */
using UnityEngine;

public class ContinueGameTask : MonoBehaviour {

	public ContinueGameTask () {
	
	}
	
	void Start () {
	
	}

    void Update()
    {
     
    }
}
