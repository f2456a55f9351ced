/*
 * One-shot dust puff. Each child dust sprite flies 350 units diagonally outward over 0.4 s while
 * it fades. The whole explosion object is destroyed when a fade completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DustExplosion : MonoBehaviour {

  public readonly int DUST_SPEED = 350;

  public GameObject[] Dusts;
  public readonly float DUST_DURATION = 0.4f;

  void Start() {
    name = "dust";
    // Angles step down by 90° from 315°, giving 315°, 225°, 135° and 45° for four dusts, one per
    // diagonal.
    float angle = 315 * Mathf.Deg2Rad;

    foreach (GameObject dust in Dusts) {
      Vector3 destination = new Vector3(dust.GetX() + DUST_SPEED * Mathf.Cos(angle),
                                        dust.GetY() + DUST_SPEED * Mathf.Sin(angle),
                                        dust.GetZ());

      dust.name = "dust";
      dust.transform.DOMove(destination, DUST_DURATION);
      angle -= 90 * Mathf.Deg2Rad;

      dust.GetComponent<Image>().DOFade(0, 0.3f).SetDelay(0.1f).
      OnComplete(() => {
        // This destroys the whole explosion, not just this dust. The first fade to finish ends it.
        Destroy(gameObject);
      });
    }
  }

  public static DustExplosion Show() {
    return Prefab<DustExplosion>.CreatePrefab(Sprites.PREFAB_UI_PATH);
  }
}
