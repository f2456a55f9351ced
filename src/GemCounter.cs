/*
 * Shows the persisted gem total and updates it whenever the gem count changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemCounter : MonoBehaviour {
  public Text TotalGems;

  public static GemCounter Instance;

  public static readonly string GAMEOBJECT_NAME = "GemCounter";

  void Start() {
    // Instance is set here in Start, not in Show. Sync writes through Instance.
    Instance = this;
    Sync();
    Singleton<PersistentData>.Instance.GemsUpdated += Instance_GemsUpdated;
  }

  private void Instance_GemsUpdated() {
    Sync();
  }

  private void Sync() {
    Instance.TotalGems.text = Singleton<PersistentData>.Instance.Gems.ToString();
  }


  public static GemCounter Show() {
    // An existing counter is only brought to the front and returned; no second one is created.
    if (Instance != null) {
      Instance.gameObject.transform.SetAsLastSibling();
      return Instance;
    }

    var instance = Prefab<GemCounter>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    instance.TotalGems.text = Singleton<PersistentData>.Instance.Gems.ToString();
    instance.name = GAMEOBJECT_NAME;
    Ui.MoveToModal(instance.gameObject, 0);

    instance.gameObject.transform.localPosition = Vector3.zero;
    // The counter is placed at (-400, 800) relative to the modal parent's origin.
    instance.gameObject.transform.localPosition += new Vector3(-400, 800, 0);

    return instance;
  }

  public void OnDestroy() {
    Singleton<PersistentData>.Instance.GemsUpdated -= Instance_GemsUpdated;
  }
}
