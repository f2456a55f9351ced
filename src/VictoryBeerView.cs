/*
 * A modal view shown with a sound. Its cheers button pans the main camera down and opens the
 * victory screen below.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class VictoryBeerView : MonoBehaviour
{
    public Button CheersButton;

    private void Awake()
    {
        CheersButton.onClick.AddListener(() =>
        {
            // The camera drops to Y -1900 over 0.35 seconds with a back ease-in, while the victory
            // screen is placed at world Y -1850, Z -50, which is 50 units above where the camera
            // stops.
            Camera.main.transform.DOMoveY(-1900, 0.35f).SetEase(Ease.InBack);

            var victoryScreen = VictoryScreen.Show();
            victoryScreen.gameObject.transform.position = Vector3.zero;
            victoryScreen.gameObject.transform.localPosition = Vector3.zero;
            victoryScreen.gameObject.transform.position += new Vector3(0, -1850, -50);
        });
    }

    public static VictoryBeerView Show()
    {
        var prefab = Prefab<VictoryBeerView>.CreatePrefab(Sprites.PREFAB_UI_PATH);

        Ui.MoveToModal(prefab.gameObject);

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.NUKE_BEER);

        return prefab;
    }
}
