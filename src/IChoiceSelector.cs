/*
 * Selector contract: reports drags as floats and swipes as ints, creates further selectors, and
 * exposes its GameObject.
 */
using UnityEngine;

public interface IChoiceSelector
{
    void AddDragHandler(System.Action<float> dragged);

    void AddSwipeHandler(System.Action<int> swiped);

    void IntroAnimation();

    void SetChoiceInfo(string text);

    void Attach(object model);

    void SetIsEnabled(bool isEnabled);

    void Finish();

    IChoiceSelector CreateSelector();

    GameObject Self();
}
