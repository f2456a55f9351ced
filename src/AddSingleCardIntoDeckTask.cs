/*
 * Animates one ability card from a source object to a destination, shrinks it away and destroys
 * it, then completes as a timeline task. One constructor builds a new card view from ability data,
 * and the other reuses an existing view. StartPlay uses whichever one was given. The coroutine
 * runs on BattleApp and ends on a fixed timer, not when the tweens finish.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class AddSingleCardIntoDeckTask : Task
{
	GameObject _source;
	GameObject _destination;
	AbilityData _abilityData;
	AbilityCard _abilityCard;

	public AddSingleCardIntoDeckTask(GameObject source, GameObject destination, AbilityData abilityData)
	{
		_source = source;
		_destination = destination;
		_abilityData = abilityData;
	}

	public AddSingleCardIntoDeckTask(GameObject source, GameObject destination, AbilityCard abilityCard)
	{
		_source = source;
		_destination = destination;
		_abilityCard = abilityCard;
	}

	public override void Play()
	{
		BattleApp.Instance.StartCoroutine(StartPlay());
	}

	IEnumerator StartPlay()
	{
		AbilityCard abilityView = null;
		
		if(_abilityCard == null)
		{
			abilityView = Ui.ShowAbilityView(_abilityData);
		}
		else
		{
			abilityView = _abilityCard;
		}
		
		abilityView.gameObject.transform.position = _source.transform.position;
		Ui.MoveToLayerClose(abilityView.gameObject, 0);
		abilityView.Raise ();

		yield return new WaitForSeconds(0.5f);

		abilityView.gameObject.transform.DOLocalMove(new Vector3(_destination.GetX(), _destination.GetY(), 0), 0.5f);

		yield return new WaitForSeconds(0.2f);

		MonoBehaviour.Destroy(abilityView.gameObject.GetComponent<DepthDependentShadow>());

		abilityView.gameObject.transform.DOScale(0, 0.5f).OnComplete(() =>
        {
            MonoBehaviour.Destroy(abilityView.gameObject);
        });

		// Completion comes 1.7 s after Play (0.5 + 0.2 + 1). By then the 0.5 s scale tween has
		// already destroyed the view.
		yield return new WaitForSeconds(1f);

		NotifyCompletion();
	}
}
