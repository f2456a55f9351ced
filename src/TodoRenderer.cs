using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;

public class TodoRenderer : WidgetRenderer<TodoState, TodoView>
{
    public override void Bind(TodoState state, TodoView view)
    {
        string[] strings = {Strings.TODO_ITEM0, Strings.TODO_ITEM1, Strings.TODO_ITEM2, Strings.TODO_ITEM3};
        for (int i = 0; i < 4; i++)
        {
            var completedMark = " ";
            // Example: LevelCompleted 1 marks items 0 and 1 with x and leaves items 2 and 3 blank.
            if (i <= state.LevelCompleted)
            {
                completedMark = "x";
            }

            view.Items[i].text = string.Format(strings[i]).Replace("*", completedMark);
            // When the final boss is defeated, the fourth item is marked regardless of
            // LevelCompleted.
            if (Singleton<Session>.Instance.FinalBossDefeated == 1)
            {
                view.Items[3].text = string.Format(strings[3]).Replace("*", "x");
            }
        }
    }

    public void AnimateIn(TodoView view)
    {
        view.gameObject.transform.localPosition = new Vector3(0, -1500f, 0f);
        view.gameObject.transform.DOMoveY(500f, 0.5f, false);
    }

    public void AnimateOut(TodoView view)
    {
        view.gameObject.transform.DOMoveY(-1500f, 0.5f, false).OnComplete(() =>
        {
            UnityEngine.Object.Destroy(view.gameObject);
        });
    }
}
