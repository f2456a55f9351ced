/*
 * Gives a coin a random sprite when it starts. ExplodeFromTarget moves it to the source's
 * position, throws it outward at a random angle, lifts it in z, drops it back, and then hands it
 * to the gold stack's CoinStack.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour {

	void Start () {	
		Image image = gameObject.GetComponent<Image>();
		image.sprite = Resources.Load<Sprite>(Sprites.COIN_SPRITES[Random.Range(0, Sprites.COIN_SPRITES.Length)]);
		gameObject.LocalZ(-1f);
	}

    public void ExplodeFromTarget(GameObject source) {

        Ui.MoveToForground(gameObject, -20);    
        gameObject.transform.SetAsLastSibling();

        int degree = Random.Range(0, 360);

        gameObject.transform.position = source.transform.position;
        gameObject.transform.localPosition += new Vector3(0, 0, -50);      

        int distance = 75 + Random.Range(0, 50);
        // The angle is converted to radians with 3.14, and the distance ranges from 75 to 124.
        // Example: 90 degrees at distance 100 gives an offset of about (0, 100).
        float xPos = Mathf.Cos(degree / 180.0f * 3.14f) * distance + gameObject.GetX();
        float yPos = Mathf.Sin(degree / 180.0f * 3.14f) * distance + gameObject.GetY();

   
        // All three durations scale with AnimationMultiplier, so they stay in step with the rest
        // of the timeline's animation speed.
        gameObject.transform.DOLocalMove(new Vector3(xPos, yPos, -50), 0.25f * Timeline.Instance.AnimationMultiplier);
        gameObject.transform.SetAsLastSibling();
        gameObject.transform.DOLocalMoveZ(-100,  0.5f * Timeline.Instance.AnimationMultiplier).OnComplete(() => {
            gameObject.transform.DOLocalMoveZ(-1f,  0.2f * Timeline.Instance.AnimationMultiplier).OnComplete(() => {              
                // Ownership passes to CoinStack, which destroys the coin instead if the stacks
                // already hold 30.
                BattleApp.Instance.GoldStackAnchor.GetComponent<CoinStack>().AddCoin(this);
            });
        });
    }
}
