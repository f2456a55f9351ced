/*
 * Shows the text from a LogProvider on the same object and destroys the whole object when the
 * close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugConsole : MonoBehaviour {
    public Button CloseButton;
    public Text Info;
    
    private void Start () {
        CloseButton.onClick.AddListener(() => {
            Destroy(gameObject);
        });

        Info.text = gameObject.GetComponent<LogProvider>().ProvideLog();
    }
}
