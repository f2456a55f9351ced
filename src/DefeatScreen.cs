/*
 * Game-over screen for defeat. It adds the defeat sound to the base screen's startup and is shown
 * on the modal layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefeatScreen : BaseGameOverScreen {
  protected override void Start() {
    base.Start();

    FMODUnity.RuntimeManager.PlayOneShot(Sounds.DEFEAT);
  }

  public static DefeatScreen Show() {
    DefeatScreen instance = Prefab<DefeatScreen>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    Ui.MoveToModal(instance.gameObject, 0);

    return instance;
  }
}
