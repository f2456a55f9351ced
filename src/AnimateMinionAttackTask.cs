/*
 * Plays a minion card's lunge at the player. After 0.5 s the card slides to X = 0, turns to face
 * the player's view, and dashes 200 units toward it with a back-ease. When the dash ends, the task
 * completes, the player takes physical damage and a DestroyCardWhenDrawnTask is queued. Meanwhile
 * the card fades out.
 */
using DG.Tweening;
using FMODUnity;
using UnityEngine;

public class AnimateMinionAttackTask : Task 
{
	private GameObject _view;
	private int _damageToDeal;

	public AnimateMinionAttackTask(GameObject cardView, int damageToDeal)
	{
		_view = cardView;
		_damageToDeal = damageToDeal;
	}

	public override void Play()
	{
		_view.transform.DOMoveX(0, 0.1f).SetDelay(0.5f).OnComplete(() => {
			try {
				
				Vector3 diff = (BattleApp.Instance.CurrentPlayer.View.gameObject.transform.position - _view.transform.position).normalized;
				float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
				
				// Subtracting 90 degrees points the card's up axis, not its right axis, at the
				// player. For example, a player straight below gives atan2 = -90 and a rotation of
				// -180.
				_view.transform.DORotateQuaternion(Quaternion.Euler(0f, 0f, rot_z - 90), 0.2f)
					.OnComplete(() =>
					{
						_view.transform.DOMove(new Vector3(_view.transform.position.x + diff.x * 200, _view.transform.position.y + diff.y * 200, _view.transform.position.z), 0.25f).SetEase(Ease.InBack).OnComplete(() =>
						{
							NotifyCompletion();
							BattleApp.Instance.CurrentPlayer.TakeDamage(_damageToDeal, DamageType.Physical);
							RuntimeManager.PlayOneShot(Sounds.COMBAT_ATTACK_BLADE);

							Timeline.Instance.QueueAction(new DestroyCardWhenDrawnTask());
						});

						_view.GetComponent<CanvasGroup>().DOFade(0, 0.2f).SetDelay(0.5f);

					});
					
				} catch(System.Exception) {
					// If the aiming setup throws, the task still completes and the card still
					// fades, so the timeline is not left waiting.
					NotifyCompletion();

					_view.GetComponent<CanvasGroup>().DOFade(0, 0.2f).SetDelay(0.5f);
				}
			
			
		});
			
	}
}
