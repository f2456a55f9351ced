/*
 * Dims the Image and Text components on objects that a LayoutTraverser visits and later restores
 * their colors. Create builds the traverser with HighlightOrDimObject as its callback, Finish runs
 * it, and Reset writes back each recorded color and clears the records.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ObjectHighlighter : Singleton<ObjectHighlighter>
{
    
    /// <summary>
    /// Gray level for dimmed components; the three-argument Color sets alpha to 1.
    /// </summary>
    private readonly float DIM_COLOR = 0.3f;

    List<KeyValuePair<Image, Color>> _originalImageColors = new List<KeyValuePair<Image, Color>>();
    List<KeyValuePair<Text, Color>> _originalTextColors = new List<KeyValuePair<Text, Color>>();
    private LayoutTraverser _highlightTraverser;

    public LayoutTraverser Create(GameObject root)
    {
        _highlightTraverser = new LayoutTraverser(root, HighlightOrDimObject);
        return _highlightTraverser;
    }

    public void Finish()
    {
        _highlightTraverser.TraverseAndApply();
    }

    public void HighlightOrDimObject(GameObject go)
    {
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            // The original color is recorded before dimming so Reset can restore it.
            _originalImageColors.Add(new KeyValuePair<Image, Color>(image, image.color));
            image.color = new Color(DIM_COLOR, DIM_COLOR, DIM_COLOR);
        }

        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            _originalTextColors.Add(new KeyValuePair<Text, Color>(text, text.color));
            text.color = new Color(DIM_COLOR, DIM_COLOR, DIM_COLOR);
        }
    }

    public void Reset()
    {
        foreach (KeyValuePair<Image, Color> pair in _originalImageColors)
        {
            try
            {
                // Components destroyed since dimming throw MissingReferenceException and are
                // skipped.
                pair.Key.color = pair.Value;
            }
            catch (MissingReferenceException)
            {
            }
        }

        foreach (KeyValuePair<Text, Color> pair in _originalTextColors)
        {
            try
            {
                pair.Key.color = pair.Value;
            }
            catch (MissingReferenceException)
            {
            }
        }

        // Clearing readies the lists for the next dim cycle.
        _originalTextColors.Clear();
        _originalImageColors.Clear();
    }
}
