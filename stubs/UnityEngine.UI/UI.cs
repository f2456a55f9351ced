// Stand-in for Unity's UnityEngine.UI: the widgets keep what the game writes (text, sprite,
// colour, values) and their events keep listeners; nothing is drawn. As in Unity, setting
// Toggle.isOn, Dropdown.value or InputField.text to a new value raises onValueChanged.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		// Keeps a new value and raises the control's onValueChanged with it.
		protected static void Change<T>(ref T field, T value, UnityEvent<T> changed)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return;
			field = value;
			changed.Invoke(value);
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged { get; } = new ToggleEvent();

		bool _isOn;
		public bool isOn { get { return _isOn; } set { Change(ref _isOn, value, onValueChanged); } }
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData(string text) { this.text = text; }
			public string text { get; }
		}

		public class DropdownEvent : UnityEvent<int>
		{
		}

		public List<OptionData> options { get; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; } = new DropdownEvent();

		int _value;
		public int value { get { return _value; } set { Change(ref _value, value, onValueChanged); } }

		public void AddOptions(List<string> options)
		{
			foreach (var option in options)
				this.options.Add(new OptionData(option));
		}

		public void ClearOptions()
		{
			options.Clear();
			_value = 0;
		}
	}

	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();

		string _text = "";
		public string text { get { return _text; } set { Change(ref _text, value, onValueChanged); } }
	}

	public class ScrollRect : UIBehaviour
	{
		// Wired in the prefab in Unity; the engine gives built objects a child for it.
		[SerializeField] RectTransform Content = null;
		public RectTransform content { get { return Content; } }
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
	}
}
