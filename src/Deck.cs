using System;
using System.Collections.Generic;
using ExtensionMethods;

/// <summary>
/// A pile of cards or encounters. Cards[0] is the top: it is drawn first and InsertCard(0, x)
/// puts x on top; AddCard puts a card at the bottom.
/// </summary>
[Serializable]
public class Deck<T>
{
	public delegate void OnCardAddedHandler(T card);
	[field: NonSerialized]
	public event OnCardAddedHandler CardAdded;

	public delegate void OnCardDrawnHandler(T card);
	[field: NonSerialized]
	public event OnCardDrawnHandler CardDrawn;

	public List<T> Cards = new List<T>();

	public Deck()
	{
	}

	public int TotalCount
	{
		get
		{
			return Cards.Count;
		}
	}

	public void AddCard(T card)
	{
		InsertCard(Cards.Count, card);
	}

	public void AddCards(List<T> cards)
	{
		foreach (T card in cards)
		{
			AddCard(card);
		}
	}

	public void InsertCard(int index, T card)
	{
		Cards.Insert(index, card);
		if (CardAdded != null)
		{
			CardAdded(card);
		}
	}

	public void RemoveCard(T card)
	{
		Cards.Remove(card);
	}

	public T DrawCard()
	{
		T card = Cards[0];
		Cards.RemoveAt(0);
		if (CardDrawn != null)
		{
			CardDrawn(card);
		}
		return card;
	}

	/// <summary>
	/// Shuffles in place with the session's random.
	/// </summary>
	public void Shuffle()
	{
		Cards.Shuffle(Singleton<Session>.Instance.Rng);
	}

	public void Empty()
	{
		Cards.Clear();
	}
}
