/*
 * Declares a game-state singleton type that adds no members of its own.
 */
using UnityEngine;

public class GameState : Singleton<GameState> {

}
