/*
 * Shared overlay showing the persisted gem total. It waits for persistent data to be ready before
 * it listens for gem changes. Hide fades the overlay out but keeps it alive, and Show fades the
 * existing one back in or creates a new one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GemOverlayView : MonoBehaviour {
  public static GemOverlayView Instance;

  public Text GemCount;

  public CanvasGroup CanvasGroup;

  void Awake() {
    Instance = this;
    // Gem updates are only subscribed once the data is ready. If it already is, that happens
    // immediately.
    if (!Singleton<PersistentData>.Instance.IsDataReady) {
      Singleton<PersistentData>.Instance.DataReady += Instance_DataReady;
    } else {
      Instance_DataReady();
    }
    Sync();
  }

  private void Instance_DataReady() {
    Sync();
    Singleton<PersistentData>.Instance.GemsUpdated += Instance_GemsUpdated;
  }

  void Start() {
    // The CanvasGroup is read from the object itself here, replacing whatever the field held
    // before Start.
    CanvasGroup = gameObject.GetComponent<CanvasGroup>();
    Sync();
  }

  public void Hide() {
    Debug.Log("HIDE : " + StackTraceUtility.ExtractStackTrace());
    // Only the alpha changes, so Instance stays set and a later Show reuses this overlay.
    CanvasGroup.DOFade(0f, 0.5f);
  }

  private void Sync() {
    Instance.GemCount.text = Singleton<PersistentData>.Instance.Gems.ToString();
  }

  private void Instance_GemsUpdated() {
    Sync();
  }

  public static GemOverlayView Show() {
    Debug.Log("SHOW : " + StackTraceUtility.ExtractStackTrace());
    if (Instance != null) {
      Instance.gameObject.transform.SetAsLastSibling();
      Instance.CanvasGroup.DOFade(1f, 0.5f);
      return Instance;
    }

    var instance = Prefab<GemOverlayView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    instance.GemCount.text = Singleton<PersistentData>.Instance.Gems.ToString();

    return instance;
  }

  public void OnDestroy() {
    // Both handlers are removed, because which of them was added depends on when the data became
    // ready.
    Singleton<PersistentData>.Instance.DataReady -= Instance_DataReady;
    Singleton<PersistentData>.Instance.GemsUpdated -= Instance_GemsUpdated;
  }
}
