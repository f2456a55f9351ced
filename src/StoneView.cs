/*
 * Shows an effect as a stone whose art is picked at random from the buff or debuff set, with the
 * effect's icon and its text, refreshed every frame.
 */
using UnityEngine;
using System;

public class StoneView : MonoBehaviour
{
	public BaseEffect Effect;
	public UnityEngine.UI.Image StoneSprite;
	public UnityEngine.UI.Image Icon;
	public UnityEngine.UI.Text Text;
    
    static readonly string[] BUFF_STONE_SPRITES = {
        "buff_stone1",
        "buff_stone2",
        "buff_stone3"
    };

    static readonly string[] DEBUFF_STONE_SPRITES = {
        "debuff_stone1",
        "debuff_stone2"
    };

    public static StoneView Show(BaseEffect effect, bool isBuff)
	{
        var stoneSprites = isBuff? BUFF_STONE_SPRITES : DEBUFF_STONE_SPRITES;
        StoneView stone = Prefab<StoneView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        stone.Effect = effect;
        stone.Icon.sprite = Resources.Load<Sprite>(effect.SpriteName);
		// The integer Range excludes its upper bound, so the index runs from 0 to Length-1; a buff
		// picks from three sprites.
		string stoneSpriteName = stoneSprites[UnityEngine.Random.Range(0, stoneSprites.Length)];
        stone.StoneSprite.sprite = Resources.Load<Sprite>(Sprites.UI_SPRITE_PATH + stoneSpriteName);
        stone.Sync();
        // The prefab must carry a BuffIcon component.
        stone.GetComponent<BuffIcon>().Attach(effect);
		return stone;
	}

    public void Sync()
    {
        if (!String.IsNullOrEmpty(Effect.BuffRepresentation))
        {
            Text.text = Effect.BuffRepresentation;
        }
        else
        {
            Text.text = String.Empty;
        }
    }

    /// <summary>
    /// Syncing each frame keeps the text following changes to the effect's BuffRepresentation.
    /// </summary>
    void Update()
    {
        Sync();
    }
}
