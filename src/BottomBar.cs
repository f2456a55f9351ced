/*
 * Base bottom bar built from a prefab. Disable is a hook that subclasses override.
 */
using UnityEngine;
public class BottomBar : MonoBehaviour {
    public static BottomBar Create() {
        return Prefab<BottomBar>.CreatePrefab(Sprites.PREFAB_UI_PATH);
    }
    public virtual void Disable(bool shouldDisable) {

    }
}
