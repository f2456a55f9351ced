/*
 * Emits a timed stream of sprites that fly to one point, then removes itself. Create builds a new
 * GameObject holding the component and sets the target, count, sprite and rate. Update then spawns
 * at most one bubble per frame near this object, parents it here, tweens it to Destination and
 * destroys it on arrival, counting down until none remain.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BubbleStream : MonoBehaviour
{
    private Vector3 Destination;
    private int NumBubbles;
    private string BubbleSprite;
    private float SpawnsPerSecond;
    private float _elapsedTime;
    private float _timeOfLastBubble;

    void Start()
    {

    }

    void Update()
    {

        _elapsedTime += Time.deltaTime;
        // A bubble spawns once more than 1 / SpawnsPerSecond seconds have passed since the last
        // one, so at 4 per second the gap is 0.25 s. A rate of zero gives an infinite gap, so
        // nothing spawns.
        if (_elapsedTime - _timeOfLastBubble > 1 / SpawnsPerSecond && NumBubbles > 0)
        {
            _timeOfLastBubble = _elapsedTime;
            GameObject simpleSprite = Ui.SimpleSprite(BubbleSprite);
            simpleSprite.MoveToPosition(this.gameObject);
            simpleSprite.transform.position += new Vector3(Random.Range(0, 50), 0, 0);
            simpleSprite.transform.position += new Vector3(0, Random.Range(0, 50), 0);
            simpleSprite.Parent(this.gameObject);

            // With integer bounds Random.Range returns 0 to 19, so each flight lasts 0.55 to 0.74
            // s.
            float randomNumber = Random.Range(0, 20);
            simpleSprite.transform.DOMove(Destination, 0.55f + randomNumber / 100).SetEase(Ease.InQuad).OnComplete(() =>
            {
                Destroy(simpleSprite.gameObject);
            });
            NumBubbles--;
            if (NumBubbles == 0)
            {
                StartCoroutine(StartDestroy());
            }
        }
    }

    private IEnumerator StartDestroy()
    {
        // Bubbles are children of this object, so the two-second wait lets the last flight finish
        // before destroying the parent takes them with it.
        yield return new WaitForSeconds(2f);
        Destroy(this.gameObject);
    }

    public static BubbleStream Create(Vector3 destination, int numBubbles, string bubbleSprite, float spawnsPerSecond)
    {
        var go = new GameObject();
        go.AddComponent<BubbleStream>();
        var bubbleStream = go.GetComponent<BubbleStream>();
        bubbleStream.Destination = destination;
        bubbleStream.NumBubbles = numBubbles;
        bubbleStream.BubbleSprite = bubbleSprite;
        bubbleStream.SpawnsPerSecond = spawnsPerSecond;

        return bubbleStream;
    }
}
