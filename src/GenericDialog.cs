/*
 * Titled dialog with a shade and a paper area that other panels parent themselves into. Dismiss
 * fades the shade and plays the "dismiss" animation. OnDismissAnimationComplete destroys the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericDialog : MonoBehaviour {

  public Shade Shade;
  public GameObject PaperRoot;

  public Text Title;

  public static GenericDialog Show(string title) {
    var instance = Prefab<GenericDialog>.CreatePrefab(Sprites.PREFAB_UI_PATH);

    instance.Title.text = title;

    return instance;
  }

  /// <summary>
  /// Dismiss does not destroy the dialog. Only OnDismissAnimationComplete removes the object.
  /// </summary>
  public void Dismiss() {
    this.Shade.FadeOut();
    Animator animator = this.GetComponent<Animator>();
    animator.Play("dismiss");
  }

  public void OnDismissAnimationComplete() {
    Destroy(this.gameObject);
  }

}
