/*
 * Serializable widget state with a single LevelCompleted value; Copy builds a separate instance
 * holding that value.
 */
using UnityEngine;
using System;

[Serializable()]
public class TodoState
{
    public int LevelCompleted;

    public TodoState()
    {
    }

    public TodoState Copy()
    {
        var todo = new TodoState()
        {
            LevelCompleted = LevelCompleted
        };

        return todo;
    }
}
