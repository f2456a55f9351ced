using System;
using UnityEngine;

public class TodoView : Widget<TodoState, TodoController, TodoRenderer, TodoView.TodoProps>
{
    public UnityEngine.UI.Text[] Items;

    protected override void Start()
    {
        base.Start();
        _renderer.AnimateIn(this);
        FMODUnity.RuntimeManager.PlayOneShot(Sounds.RECAP_OPEN);
    }


    protected override TodoState DefaultState
    {
        get
        {
            // Each read builds a fresh state, seeding LevelCompleted from props when they are set.
            _state = new TodoState();

            if (_props != null)
            {
                _state.LevelCompleted = _props.LevelCompleted;
            }

            return _state;
        }
    }

    protected override void OnStateChanged()
    {
        _renderer.Bind(_state, this);
    }

    public void Dismiss()
    {
        _renderer.AnimateOut(this);
    }

    public static TodoView Show(TodoProps props)
    {
        TodoView instance = Prefab<TodoView>.CreatePrefab(Sprites.PREFAB_UI_PATH);
        // Props are set before Unity runs Start, so the default state can read them.
        instance.Props = props;
        Ui.MoveToModal(instance.gameObject);

        return instance;
    }

    [Serializable()]
    public class TodoProps
    {
        public int LevelCompleted;
    }
}
