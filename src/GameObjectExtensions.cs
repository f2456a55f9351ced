/*
 * Extension helpers that move an object one axis at a time, re-parent it, align it to the camera
 * and shuffle lists in place, plus UiHelper for chaining Ui layer calls on one object. The
 * single-axis setters read the position, then write back a whole new Vector3. Each Ui() call makes
 * a new UiHelper, so chained calls share only the wrapped GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Position and parenting helpers on GameObjects and components. "Above" means nearer the camera,
/// which looks down +Z, so a smaller Z.
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// The one-argument SetParent keeps the world position, so the local position changes to match
	/// the new parent.
	/// </summary>
	public static void Parent(this GameObject gameObject, GameObject parent) { gameObject.transform.SetParent(parent.transform); }
	public static void Parent(this Component component, GameObject parent) { component.transform.SetParent(parent.transform); }
	public static void Parent(this Component component, Component parent) { component.transform.SetParent(parent.transform); }

	public static float GetX(this GameObject gameObject) { return gameObject.transform.position.x; }
	public static float GetY(this GameObject gameObject) { return gameObject.transform.position.y; }
	public static float GetZ(this GameObject gameObject) { return gameObject.transform.position.z; }
	public static float GetY(this Component component) { return component.transform.position.y; }
	public static float GetZ(this Component component) { return component.transform.position.z; }

	/// <summary>
	/// transform.position returns a copy, so changing p.x alone would not move the object; the
	/// whole vector is written back.
	/// </summary>
	public static void SetX(this GameObject gameObject, float x)
	{
		Vector3 p = gameObject.transform.position;
		gameObject.transform.position = new Vector3(x, p.y, p.z);
	}

	public static void SetY(this GameObject gameObject, float y)
	{
		Vector3 p = gameObject.transform.position;
		gameObject.transform.position = new Vector3(p.x, y, p.z);
	}

	public static void SetZ(this GameObject gameObject, float z)
	{
		Vector3 p = gameObject.transform.position;
		gameObject.transform.position = new Vector3(p.x, p.y, z);
	}

	/// <summary>
	/// Short forms of SetZ that change the world Z, not the local one.
	/// </summary>
	public static void Z(this GameObject gameObject, float z) { gameObject.SetZ(z); }
	public static void Z(this Component component, float z) { component.gameObject.SetZ(z); }

	/// <summary>
	/// Works in the parent's space, unlike SetZ, so the depth is relative to the parent.
	/// </summary>
	public static void LocalZ(this GameObject gameObject, float z)
	{
		Vector3 p = gameObject.transform.localPosition;
		gameObject.transform.localPosition = new Vector3(p.x, p.y, z);
	}

	/// <summary>
	/// Takes the target's X and Y and sits one unit above it.
	/// </summary>
	public static void MoveAbovePosition(this GameObject gameObject, GameObject target)
	{
		Vector3 p = target.transform.position;
		// For example, a target at (2, 3, 5) puts this object at (2, 3, 4), one unit nearer the
		// camera.
		gameObject.transform.position = new Vector3(p.x, p.y, p.z - 1f);
	}

	public static void MoveAbovePosition(this Component component, GameObject target) { component.gameObject.MoveAbovePosition(target); }

	public static void MoveToPosition(this GameObject gameObject, GameObject target) { gameObject.transform.position = target.transform.position; }
	public static void MoveToPosition(this Component component, GameObject target) { component.transform.position = target.transform.position; }

	public static void MoveToPositionXY(this GameObject gameObject, GameObject target)
	{
		Vector3 p = target.transform.position;
		// Only X and Y follow the target; this object keeps its own depth, so its draw order
		// stays.
		gameObject.transform.position = new Vector3(p.x, p.y, gameObject.GetZ());
	}

	public static void MoveToLocalPositionXY(this GameObject gameObject, Vector3 position)
	{
		gameObject.transform.localPosition = new Vector3(position.x, position.y, gameObject.transform.localPosition.z);
	}

	/// <summary>
	/// Passes straight to CameraUtil.AlignToBottom, which uses the main camera.
	/// </summary>
	public static void AlignToBottom(this GameObject gameObject, float percent) { CameraUtil.AlignToBottom(gameObject, percent); }

	/// <summary>
	/// Each call returns a new wrapper; nothing is cached on the object.
	/// </summary>
	public static UiHelper Ui(this GameObject gameObject) { return new UiHelper(gameObject); }
	public static UiHelper Ui(this Component component) { return new UiHelper(component.gameObject); }

	/// <summary>
	/// Shuffles the list in place. Declared here so that it wins over Enumerable.Shuffle, which
	/// returns a shuffled copy.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{
		// Walks from the last index down, swapping each slot with a random one at or below it; the
		// integer Random.Range excludes its max, hence i + 1. With three items: i = 2 picks j in
		// 0..2, then i = 1 picks j in 0..1. Lists of zero or one item are left unchanged.
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			T item = list[i];
			list[i] = list[j];
			list[j] = item;
		}
	}
}

/// <summary>
/// Chainable access to the Ui layer methods for one object.
/// </summary>
public class UiHelper
{
	/// <summary>
	/// The one object every method acts on; each returns this so calls chain.
	/// </summary>
	readonly GameObject _gameObject;

	public UiHelper(GameObject gameObject)
	{
		_gameObject = gameObject;
	}

	public UiHelper LocalZ(float z)
	{
		_gameObject.LocalZ(z);
		return this;
	}

	public UiHelper MoveToForground(int zAdjustment)
	{
		global::Ui.MoveToForground(_gameObject, zAdjustment);
		return this;
	}

	public UiHelper MoveToLayerClose(int zAdjustment)
	{
		global::Ui.MoveToLayerClose(_gameObject, zAdjustment);
		return this;
	}

	public UiHelper MoveToModal(int zAdjustment)
	{
		global::Ui.MoveToModal(_gameObject, zAdjustment);
		return this;
	}
}
