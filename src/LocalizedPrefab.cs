/*
 * On Awake, when localized resources are in use, puts an instance of the replacement prefab at
 * this object's local origin as a child and hides this object's own Image, if it has one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedPrefab : MonoBehaviour
{
	public GameObject PrefabToReplaceWith;

	void Awake ()
	{
		if(Strings.Localizer.ShouldUseLocalizedResources())
		{
			var child = Instantiate(PrefabToReplaceWith);
			child.transform.SetParent(gameObject.transform);
			child.transform.localPosition = Vector3.zero;

			if (gameObject.GetComponent<Image>() != null)
			{
				gameObject.GetComponent<Image>().enabled = false;
			}
		}
	}
}
