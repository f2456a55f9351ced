/*
 * Holds one speech message: its text, the objects it features and highlights, the highlight prefab
 * name, and whether a tap may advance it. The setters return the message so calls can be chained.
 */
using UnityEngine;

public class SpeechMessage
{
	public string Title;
	public string Info;
	public GameObject HighlightedObject;
	public GameObject FeaturedObject;
	public string HighlightPrefab = "bouncingArrow";
	public bool ContinueOnTap;
	public string CharacterSpritePath;

	public SpeechMessage(string title,
						 string info, 
						 GameObject featuredObject = null, 
						 GameObject highlightedObject = null,
						 bool continueOnTap = true, bool skipFlip = false)
	{
		Title = title;
		Info = info;
		FeaturedObject = featuredObject;
		HighlightedObject = highlightedObject;
		ContinueOnTap = continueOnTap;

		// A new message starts with the bear character sprite until SetCharacterSprite replaces
		// it.
		if (CharacterSpritePath == null)
		{
			CharacterSpritePath = Sprites.CHARACTER_BEAR;
		}
	}

	public SpeechMessage SetCharacterSprite (string spritePath)
	{
		CharacterSpritePath = spritePath;
		return this;
	}

	public SpeechMessage SetHighlightPrefab(string highlightPrefabName)
	{
		HighlightPrefab = highlightPrefabName;
		return this;
	}
}
