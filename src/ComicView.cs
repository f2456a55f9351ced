/*
 * Shows a modal comic. Create instantiates the prefab, sets the flavor text and moves it into the
 * modal layer. Show fades in the shade, queues drops for the comic and then the close button, and
 * fades the flavor text in. A debounced close hides everything and destroys the view.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ComicView : MonoBehaviour {

    public Shade Shade;
    public Button CloseButton;
    public GameObject Comic;
    public Text Flavor;

    public void Show() {      
        Shade.FadeIn();     
        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(Comic));
        Timeline.Instance.QueueAction(new DropObjectIntoPositionTask(CloseButton.gameObject));
      
        // The text starts fully transparent and reaches full opacity over 0.5 seconds.
        Flavor.color = new Color(1, 1, 1, 0);
        Flavor.DOColor(new Color(1,1,1,1), 0.5f);

        // touch dispatch
        CloseButton.onClick.AddListener(() => {
            DebounceHelper.Instance.Debounce("close_comic", () =>
            {
                Shade.FadeOut();
                Flavor.gameObject.SetActive(false);
                Comic.gameObject.SetActive(false);
                CloseButton.gameObject.SetActive(false);

                // cannot ANIM AWAY COMic, as it will invert because on it's Z clip
                // this is a hack
                CloseButton.gameObject.transform.DOScale(0, 1).OnComplete(() => {
                    Destroy(gameObject);
                });
            });
        });

     
    }
    public static ComicView Create() {
        ComicView comicView = Prefab<ComicView>.CreatePrefab( Sprites.PREFAB_UI_PATH);
        comicView.Flavor.text = Strings.COMIC_NECROMANCER_FLAVOR;
        Ui.MoveToModal(comicView.gameObject);
        return comicView;
    }
}
