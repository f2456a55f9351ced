/*
 * Idle motion that bobs an object along local z and rocks it about z, each reversing at its limit,
 * until IsStopped is set.
 */
using UnityEngine;
using DG.Tweening;

public class Float : MonoBehaviour {

  private Tweener _tweener;

  private Vector3 _startingPosition;

  private float _totalDegrees;
  private float _totalDz;
  private float _currentRotation;

  public bool IsStopped;

  private int direction = -1;

  public float ZAmount = 10f;
  public float RockAmountInDegrees = 3f;

  private int _rockDirection = -1;
  private int _zDirection = -1;

  void Start() {
    _startingPosition = gameObject.transform.localPosition;
  }

  void Update() {
    // Motion runs until IsStopped is set.
    if (IsStopped) return;

    float dz = ZAmount * _zDirection * Time.deltaTime;
    // For example, with ZAmount 10, z drifts about 10 units over one second. The total then resets
    // to 0 and the direction flips, so the object swings back the other way.
    _totalDz = Mathf.Clamp(_totalDz + dz, -ZAmount, ZAmount);
    if (Mathf.Abs(_totalDz) == ZAmount) {
      _totalDz = 0f;
      _zDirection *= -1;
    }

    gameObject.transform.localPosition -= new Vector3(0f, 0f, dz);

    // The angle can overshoot by one frame's step. It is clamped back to ±RockAmountInDegrees, and
    // the direction is reversed.
    if (_currentRotation < -RockAmountInDegrees || _currentRotation > RockAmountInDegrees) {
      _currentRotation = Mathf.Clamp(_currentRotation, -RockAmountInDegrees, RockAmountInDegrees);
      _rockDirection *= -1;
    }

    // The object rocks at RockAmountInDegrees per second, so the default 3° takes two seconds to
    // cross from -3° to +3°.
    float dr = RockAmountInDegrees * _rockDirection * Time.deltaTime;
    _currentRotation += dr;
    gameObject.transform.localRotation = Quaternion.Euler(0f, 0f, _currentRotation);
  }

  void OnDestroy() {
    if (_tweener != null) {
      _tweener.Kill();
    }
  }
}
