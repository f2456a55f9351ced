/*
 * Jitters the object around the position it had at Start, picking a new random offset every frame
 * until Duration, counted down in seconds, reaches zero. It then raises ShakeComplete and destroys
 * only this component, not the GameObject.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
    public delegate void OnShakeCompletedHandler();

    public Vector3 _original;
    public float Duration;

    void Start() {
        // Captured once, so every offset is measured from this point rather than piling up frame
        // after frame.
        _original = this.gameObject.transform.position;
    }

    public event OnShakeCompletedHandler ShakeComplete;

    // Update is called once per frame
    void Update() {
        Duration -= Time.deltaTime;
        if (Duration <= 0) {
            if (ShakeComplete != null) {
                ShakeComplete();
            }
            Destroy(this);
        } else {
            
            // Evaluates to -1 or 1, so offsets push either way, from 0 to 9 units.
            int coinflipX = Random.Range(0, 2) * 2 - 1;
            float xOffset = Random.Range(0, 10) * coinflipX;

            int coinflipY = Random.Range(0, 2) * 2 - 1;
            float yOffset = Random.Range(0, 10) * coinflipY;

            this.gameObject.transform.position = new Vector3(_original.x + xOffset, _original.y + yOffset, _original.z);
        }
    }
}
