/*
 * Builds the main menu. At Start each piece slides or drops in from off-screen, taking up to about
 * half a second, and each button gets its click handler. Starting a game queues a table-clearing
 * task that destroys the menu, then a task that opens either the continue dialog for a saved
 * session or hero selection. Scores are shown by refreshing the scores view and moving the camera
 * down.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour
{
    public Button StartButton;
    public Button ShopButton;
    public Button ScoresButton;
    public Button CreditsButton ;
    public Button CreditsCancelButton ;
    public Button EricTwitter;
    public Button LorlanorTwitter;
    public GameObject Coaster;
    public GameObject Bone;
    public GameObject Spoon ;
    public GameObject Fork ;
    public GameObject Folio ;
    public GameObject ShopButtonRoot ;

    public ScoresView Scores;

    void Start()
    {
        // Each intro animation first offsets an object, then tweens it back by the same amount, so
        // it ends where the scene placed it; for example, the coaster starts 1000 units higher and
        // turned 270 degrees.
        Coaster.transform.position = Coaster.transform.position + new Vector3(0, 1000, 0);
        Coaster.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270f));
        Coaster.transform.DOMoveY(Coaster.transform.position.y - 1000, 0.5f);
        Coaster.transform.DORotate(Vector3.zero, 0.5f);

        FMODUnity.RuntimeManager.PlayOneShot(Sounds.MENU_OPENING);

        StartButton.transform.position = StartButton.transform.position + new Vector3(500, 0, 0);
        StartButton.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270f));
        StartButton.gameObject.transform.DOMoveX(StartButton.transform.position.x - 500, 0.5f);
        StartButton.gameObject.transform.DORotate(Vector3.zero, 0.5f);

        // Bone and the shop root drop in along local Z from -300 with a bouncing ease.
        Bone.LocalZ(-300f);
        Bone.transform.DOLocalMoveZ(0, 0.5f).SetEase(Ease.OutBounce);

        ShopButtonRoot.gameObject.LocalZ(-300);
        ShopButtonRoot.gameObject.transform.rotation = Quaternion.Euler(0, 0, 270f);
        ShopButtonRoot.gameObject.transform.DOLocalMoveZ(0, 0.5f).SetEase(Ease.OutBounce);
        // The shop root's rotation finishes in 0.2 seconds, before its 0.5 second drop ends.
        ShopButtonRoot.gameObject.transform.DORotate(Vector3.zero, 0.2f);

        ScoresButton.gameObject.transform.position = ScoresButton.gameObject.transform.position - new Vector3(500, 0, 0);
        ScoresButton.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270f));
        ScoresButton.gameObject.transform.DOMoveX(ScoresButton.gameObject.transform.position.x + 500, 0.5f);
        ScoresButton.gameObject.transform.DORotate(Vector3.zero, 0.5f);

        CreditsButton.gameObject.transform.position = CreditsButton.gameObject.transform.position + new Vector3(0, -500, 0);
        CreditsButton.gameObject.transform.DOMoveY(CreditsButton.gameObject.transform.position.y + 500, 0.4f);

        CreditsButton.onClick.AddListener(() => {
            SoundManager.Instance.PlayEffect(Sounds.MENU_OPENING);
            CreditsView.Show();
        });

        CreditsCancelButton.onClick.AddListener(() => {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.MENU_OPENING);
            Folio.transform.DOLocalMove(new Vector3(-1017, -784, 0), 0.5f);
        });

        EricTwitter.onClick.AddListener(() => {
            Application.OpenURL("https://twitter.com/example_studio");
        });

        LorlanorTwitter.onClick.AddListener(() => {
            Application.OpenURL("https://twitter.com/example_artist");
        });

        // The scores view is found by its object name once, at Start, so it must already exist in
        // the scene when the menu starts.
        Scores = GameObject.Find(ScoresView.GAMEOBJECT_NAME).GetComponent<ScoresView>();

        ScoresButton.onClick.AddListener(() => {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.DECK_OPEN);
            Scores.UpdateScores();
            MoveCameraToShowScores();
        });

        Folio.transform.position = Folio.transform.position + new Vector3(-1000f, 0, 0);
        Folio.transform.DOMoveX(Folio.transform.position.x + 1000f, 0.5f);

        StartButton.onClick.AddListener(() => {
            // Presses go through the shared debouncer under the "start_button" key before the
            // click sound plays and the start runs.
            Singleton<DebounceHelper>.Instance.Debounce("start_button", () => {
                FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
                OnStartClick();
            });
        });

        ShopButton.onClick.AddListener(() => {
            FMODUnity.RuntimeManager.PlayOneShot(Sounds.BUTTON_CLICK);
            OnShopClick() ;
        });
    }

    private void MoveCameraToShowScores()
    {
        // The camera drops to a fixed y of -2000 over 0.35 seconds; the scores view itself is not
        // moved.
        Camera.main.transform.DOMoveY(-2000f, 0.35f).SetEase(Ease.InBack);
    }

    public void OnStartClick()
    {
        // The clearing task spares the table, the gem counter with its children, this menu and the
        // build info, and it is given the callback that destroys the menu.
        Timeline.Instance.QueueAction(new ClearTableTask(MainMenuScene.Instance.Root, () => {
            Destroy(gameObject) ;
        }, null).SkipObject("table").SkipObjectAndChildren(GemCounter.GAMEOBJECT_NAME).SkipObject(gameObject.name).SkipObject("build_info"));

        // These tasks are queued after the clearing task, and each signals completion as soon as
        // its dialog is shown so the timeline can carry on.
        if (Session.Instance.IsSaved) {
            Task continueDialogTask = new Task();
            continueDialogTask.Action = new Action<Task>((Task task) => {
                ContinueGameDialog.Show();
                task.NotifyCompletion();
            });
            Timeline.Instance.QueueAction(continueDialogTask);
        }
        else {
            Task chooseHeroDialogTask = new Task();
            chooseHeroDialogTask.Action = new Action<Task>((Task task) => {
                ChooseHeroDialog.Show();
                task.NotifyCompletion();
            });
            Timeline.Instance.QueueAction(chooseHeroDialogTask);
        }
    }

    void OnShopClick(){
		Prefab<UnlockablesDialog>.Create() ;
    }


    public static MainMenu Show()
    {
        var view = Prefab<MainMenu>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        Ui.MoveToForground(view.gameObject);
        // Moving "#scores" to the end of its parent's children makes it draw above its siblings.
        GameObject.Find("#scores").transform.SetAsLastSibling();
        return view;
    }
}
