/*
 * Row of doom token images under DoomTokenContainer that light up one at a time. AddToken raises
 * the active count up to the number of tokens, plays the doom sound with the new count as its
 * "DoomToken" parameter, and redraws the row. Instance is set in Awake. Show attaches a new
 * tracker to the battle's doom anchor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DoomTracker : MonoBehaviour {

  [FMODUnity.EventRef]
  FMOD.Studio.EventInstance DoomEvent;
  FMOD.Studio.ParameterInstance DoomTokenParameter;


  public GameObject DoomTokenContainer;

  int _activeTokenCount = 0;

  List<Image> _doomTokens = new List<Image>();

  private static DoomTracker _instance;

  public static DoomTracker Instance {
    get {
      return _instance;
    }
  }

  void Awake() {
    DoomEvent = FMODUnity.RuntimeManager.CreateInstance(Sounds.COMBAT_SPELL_DOOM);
    DoomEvent.getParameter("DoomToken", out DoomTokenParameter);

    // Token order follows the container's child order, and that order decides which images light
    // first.
    for (int i =0; i < DoomTokenContainer.transform.childCount; i++) {
      Image doomToken = DoomTokenContainer.transform.GetChild(i).GetComponent<Image>();
      _doomTokens.Add(doomToken);
    }
    _instance = this;
    Sync();
  }

  public void AddToken() {

    // When every token is already active, the count, the sound and the display are all left
    // unchanged.
    if (_activeTokenCount == _doomTokens.Count) return;

    _activeTokenCount++;
    DoomTokenParameter.setValue(_activeTokenCount);
    DoomEvent.start();
    Sync();
  }

  public int TokenCount {
    get {
      return _activeTokenCount;
    }
  }

  private void Sync() {
    foreach (Image image in _doomTokens) {
      image.color = new Color(1f, 1f, 1f, 0.5f);
    }

    // With 3 of 5 tokens active, the first three are fully opaque and the last two stay at half
    // alpha.
    for (int i = 0; i < _activeTokenCount; i++) {
      _doomTokens[i].color = new Color(1f, 1f, 1f, 1f);
    }
  }

  public static DoomTracker Show() {
    var instance = Prefab<DoomTracker>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    instance.gameObject.transform.SetParent(BattleApp.Instance.DoomAnchor.transform);
    instance.gameObject.transform.localPosition = Vector3.zero;
    return instance;
  }

  void OnDestroy() {
    // Releases the FMOD event instance created in Awake.
    DoomEvent.release();
  }

  public void Hide() {
    // Hide only slides the tracker 500 units left over 0.3 s. The object is not destroyed.
    transform.DOMoveX(gameObject.transform.position.x - 500f, 0.3f).OnComplete(() => {});
  }

}
