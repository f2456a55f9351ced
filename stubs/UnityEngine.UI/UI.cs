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
		Color _color = Color.white;
		public virtual Color color { get { return _color; } set { _color = value; } }
	}

	public class Text : Graphic
	{
		string _text = "";
		public virtual string text { get { return _text; } set { _text = value; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

		bool _isOn;
		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn == value)
					return;
				_isOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
		}

		public class DropdownEvent : UnityEvent<int>
		{
		}

		public List<OptionData> options { get; set; } = new List<OptionData>();
		public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

		int _value;
		public int value
		{
			get { return _value; }
			set
			{
				if (_value == value)
					return;
				_value = value;
				onValueChanged.Invoke(value);
			}
		}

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

		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

		string _text = "";
		public string text
		{
			get { return _text; }
			set
			{
				if (_text == value)
					return;
				_text = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class ScrollRect : UIBehaviour
	{
		// Wired in the prefab in Unity; the engine gives built objects a child for it.
		[SerializeField] RectTransform Content;
		public RectTransform content { get { return Content; } set { Content = value; } }
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
	}
}
