/*
 * Base log source that returns an empty string; subclasses override ProvideLog to supply real
 * text.
 */
using UnityEngine;

public class LogProvider : MonoBehaviour
{
    public virtual string ProvideLog()
    {
        return string.Empty;
    }
}
