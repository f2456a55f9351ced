using UnityEngine;

public class TodoController
{
    /// <summary>
    /// Holds no state or logic.
    /// </summary>
    public TodoController()
    {
    }
}
