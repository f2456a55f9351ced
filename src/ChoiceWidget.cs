/*
 * Shows a hero portrait that slides up from 400 units below the ability deck anchor to the
 * anchor's position. When the portrait arrives, two sprites are created on it that grow from zero
 * scale and spread 180 units to the left and right. Dismiss finds the portrait by the object name
 * that Show gave it, slides it back down, and then destroys the widget, so Show has to run first.
 */
using DG.Tweening;
using UnityEngine;

public class ChoiceWidget : MonoBehaviour {

 	public GameObject LeftSprite;
 	public GameObject RightSprite;
 	public PortraitView Portrait;

    /// <summary>
    /// Returns the bare GameObject, not the component, so a caller has to fetch ChoiceWidget from
    /// it before calling Show.
    /// </summary>
    public static GameObject Create() {
        GameObject choiceObj = new GameObject();
        choiceObj.AddComponent<ChoiceWidget>();
        return choiceObj;
    }

    public void Show(string leftSprite, string rightSprite) {
        Vector3 destination = BattleApp.Instance.AbilityDeckAnchor.transform.position;  
        // The same z is used for the start position and for the tween target, so the rise animates
        // only x and y.
        destination.z = Ui.MODAL_LEVEL - 100; ;

        Portrait = PortraitView.CreateFromUnit(Session.Instance.Hero);

        Portrait.gameObject.AddComponent<DraggableView>();
        Portrait.Parent(this.gameObject);
        // Naming the portrait after its type is what lets Dismiss locate it with GameObject.Find.
        Portrait.gameObject.name = typeof(PortraitView).Name;

        Portrait.gameObject.transform.position = new Vector3(destination.x, destination.y - 400, destination.z);
        // Both sprites are built only in OnComplete, so LeftSprite and RightSprite stay null until
        // the 0.4-second rise ends.
        Portrait.gameObject.transform.DOMove(destination, 0.4f).SetEase(Ease.OutBack).OnComplete(() => {           
                                               
            float time = 0.3f;
            RightSprite = Ui.SimpleSprite(rightSprite);
            RightSprite.Parent(Portrait.gameObject);
            RightSprite.MoveAbovePosition(Portrait.gameObject);           
            RightSprite.transform.localScale = Vector3.zero;
            RightSprite.transform.DOScale(new Vector3(1, 1, 1), time);
            RightSprite.transform.DOMoveX(destination.x + 180, time);
 	
            LeftSprite = Ui.SimpleSprite(leftSprite);
            LeftSprite.Parent(Portrait.gameObject);
            LeftSprite.MoveAbovePosition(Portrait.gameObject);
            LeftSprite.transform.localScale = Vector3.zero;
            LeftSprite.transform.DOScale(new Vector3(1, 1, 1), time);
            LeftSprite.transform.DOMoveX(destination.x - 180, time);
        });
 	}


    public void Dismiss() {
        Vector3 destination = BattleApp.Instance.AbilityDeckAnchor.transform.position;
        var portraitView = GameObject.Find(typeof(PortraitView).Name);
        portraitView.transform.DOMoveY(destination.y - 400, 0.4f).SetEase(Ease.InQuad).OnComplete(() => {
            // The widget is destroyed only after the portrait's 0.4-second slide down finishes.
            Destroy(gameObject);
         });
    }


    public void PulseLeft() {
 	}

 	public void PulseRight() {
    }
}
