/*
 * Gem image that picks one of four sprites, gem1 to gem4, at random when it wakes. Random.Range's
 * integer upper bound is exclusive.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gem : MonoBehaviour {

  private Image _image;

  void Awake() {
    _image = gameObject.GetComponent<Image>();

    int ran = Random.Range(1, 5);
    string filename = Sprites.UI_SPRITE_PATH + "gem" + ran;

    _image.sprite = ResourceCache.Instance.GetSprite(filename);
  }
}
