/*
 * Keeps a stack of messages and shows the newest, hiding the box when the stack is empty. Dismiss
 * pops one message, so earlier messages come back in last-in, first-out order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfoBox : MonoBehaviour
{
    public Text InfoText;
    public static InfoBox Instance;
    public Stack<String> Messages = new Stack<string>();

    public delegate void OnShowHandler(bool isShown);
    public event OnShowHandler VisibilityChanged;

    public void Start()
    {
        // The static instance is set only in Start, so it stays null until this component has
        // started.
        Instance = this;
    }

    public void Show(bool shouldShow)
    {
        if (VisibilityChanged != null){
            // Fires only when the active state actually flips; for example, Show(true) on a box
            // that is already active raises nothing.
            if (shouldShow != gameObject.activeSelf){
                VisibilityChanged(shouldShow);
            }
        }
        gameObject.SetActive(shouldShow);
    }

    public void PushMessage(string message)
    {
        Messages.Push(message);
        Sync();
    }

    public void PushMessage(AbilityData data)
    {
        PushMessage(data.Description);
        Sync();
    }

    void Sync()
    {
        if (Messages.Count == 0){
            Show(false);
        } else {
            Show(true);
            InfoText.text = Messages.Peek();
        }
    }

    public void Dismiss()
    {
        if (Messages.Count > 0){
            Messages.Pop();
        }
        Sync();
    }
}
