/*
 * Floating combat text that appears at an anchor or a position, grows and fades, then destroys
 * itself. Timing: the scale-up to 1.2 runs 0.8 s. The fade starts at 0.4 s and runs 0.8 s, and the
 * object is destroyed at 1.2 s, as the fade finishes. Show sets the message and colour before
 * Start reads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SCT : MonoBehaviour
{
    private static readonly float DURATION = 0.8f;
    public string Message;
    public Color Color;
    public Text Text;

    private void Start()
    {
       Text.text = Message;
       Text.color = Color;
       
       StartCoroutine(StartFloat());
    }

    private IEnumerator StartFloat()
    {
        gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), DURATION);
        yield return new WaitForSeconds(DURATION / 2);
        // The fade ends at transparent white, so the text colour also blends toward white as it
        // fades.
        Text.DOColor(new Color(1, 1, 1, 0), DURATION);
        yield return new WaitForSeconds(DURATION);
        Destroy(gameObject);
    }

    public static void Show(string message, Color color, GameObject anchor)
    {
        var sct = Prefab<SCT>.Create();
        sct.Message = message;
        sct.Color = color;

        sct.MoveAbovePosition(anchor);
        // Both Show overloads move the text to the modal layer so it draws above other UI.
        Ui.MoveToModal(sct.gameObject);
    }

    public static void Show(string message, Color color, Vector3 position)
    {
        var sct = Prefab<SCT>.Create();
        sct.Message = message;
        sct.Color = color;
        sct.transform.position = position;
        Ui.MoveToModal(sct.gameObject);
    }
}
