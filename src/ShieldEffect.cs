/*
 * Unity component whose Start and Update methods have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class ShieldEffect : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
