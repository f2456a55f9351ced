/*
 * Piles ability cards at this object's position as small, downward-offset views. AddCard strips
 * each new view's Float component, shrinks it to a quarter and lays out the whole pile again.
 * EmptyStack destroys every view and clears the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardStack : MonoBehaviour
{
    private List<AbilityData> _cards = new List<AbilityData>();

    public int Count
    {
        get { return _cards.Count; }
    }

    public void EmptyStack()
    {
        foreach (var card in _cards)
        {
            Destroy(card.View.gameObject);
        }

        _cards.Clear();
    }

    public int CountForCardType(System.Type cardType)
    {
        int result = 0;
        foreach (var card in _cards)
        {
            // Matches the exact runtime type, so effects whose type only derives from cardType are
            // not counted.
            if (card.Effect.GetType() == cardType)
                result++;
        }

        return result;
    }

    public void AddCard(AbilityData data)
    {
        _cards.Add(data);
        Destroy(data.View.gameObject.GetComponent<Float>());
        data.View.gameObject.transform.position = this.gameObject.transform.position;
        data.View.transform.localScale = new Vector3(0.25f, 0.25f, 1f);
        var yOffset = 0f;
        var zOffset = -1f;
        // Each card sits 50 units below the one before and 2 further along negative z: the first
        // at y+0, z -1; the second at y-50, z -3; the third at y-100, z -5. Each card keeps its
        // own x.
        foreach (var card in _cards)
        {
            var view = card.View;

            // Info views under any card in the pile are destroyed on every add.
            var infoView = view.GetComponentInChildren<InfoView>();
            if (infoView != null)
                Destroy(infoView.gameObject);

            view.gameObject.transform.position = new Vector3(card.View.gameObject.transform.position.x,
                this.gameObject.transform.position.y + yOffset,
                zOffset);
            yOffset -= 50;
            zOffset -= 2;
        }
    }
}
