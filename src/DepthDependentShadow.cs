/*
 * Scales its object by depth and offsets an optional child named "shadow" by the same amount. This
 * makes the object seem to lift off the surface as its local z moves away from zero.
 */
using UnityEngine;

public class DepthDependentShadow : MonoBehaviour {
  private GameObject _shadow;

  private float _originalScale;

  private void Start() {
    _originalScale = gameObject.transform.localScale.x;
    // When no "shadow" child exists, Find returns null and the .gameObject access throws. The
    // catch leaves _shadow null.
    try {
      _shadow = gameObject.transform.Find("shadow").gameObject;
    } catch (System.Exception) {}
  }

  private void Update() {
    float zpos = gameObject.transform.localPosition.z;
    float dz = gameObject.transform.localPosition.z;

    if (_shadow != null) {
      _shadow.transform.localPosition = new Vector3(zpos, zpos, gameObject.transform.localPosition.z);
    }

    // For example, z = -100 gives a scale of 1 + 100/200 = 1.5.
    float scale = 1 + Mathf.Abs(zpos) / 200f;
    gameObject.transform.localScale = new Vector3(scale, scale, 1f);
  }

  private void OnDestroy() {
    // On removal, the scale captured in Start is restored and the shadow is collapsed to zero
    // size.
    gameObject.transform.localScale = new Vector3(_originalScale, _originalScale, 1f);
    if (_shadow != null) {
      _shadow.transform.localScale = Vector3.zero;
    }
  }
}
