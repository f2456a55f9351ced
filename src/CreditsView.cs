/*
 * Shows a modal credits panel: the tester text, buttons that open external profile and
 * privacy-policy pages in the browser, and a close button that destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsView : MonoBehaviour
{

	public Button CloseButton;
	public Button ArtistTwitter;
	public Button ProgrammerTwitter;
	public Button SoundTwitter;
	public UnityEngine.UI.Button PrivacyPolicy;
	public Text CreditsText;
	public GameObject AlvaraSection;
	
	
	private void Awake ()
	{
		// Filled in Awake, so the text is already set before Start and the first frame.
		CreditsText.text = Strings.CREDITS_TESTERS;
	}
	
	private void Start ()
	{
		CloseButton.onClick.AddListener (() => 
		{ 
			Destroy (gameObject); 
		});
		
		ArtistTwitter.onClick.AddListener (() =>
		{
			Application.OpenURL ("http://www.twitter.com/ExampleArtist");	
		});
		
		ProgrammerTwitter.onClick.AddListener (() =>
		{
			Application.OpenURL ("http://www.twitter.com/ExampleStudio");	
		});
        
        SoundTwitter.onClick.AddListener (() =>
		{
			Application.OpenURL ("https://twitter.com/ExampleComposer");	
		});

        PrivacyPolicy.onClick.AddListener (() => 
        {
            Application.OpenURL ("http://studio-site.example/privacy/");	
        });

        // This section is always hidden when the panel opens.
        AlvaraSection.gameObject.SetActive(false);

	}
	
	/// <summary>
	/// Creates the panel from its UI prefab and places it under the modal root.
	/// </summary>
	public static CreditsView Show ()
	{
		var dialog = Prefab <CreditsView>.CreatePrefab (Sprites.PREFAB_UI_PATH);
		Ui.MoveToModal (dialog.gameObject);
		return dialog;
	}
}
