/*
 * Removes its own game object one second after Start, so a notification appears briefly and needs
 * no explicit dismissal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour
{
    public Text Text;

    private void Start()
    {
        StartCoroutine(StartMakeDisappear());
    }

    private IEnumerator StartMakeDisappear()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
