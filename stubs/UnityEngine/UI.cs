// Engine stand-in (not Unity's code): the UnityEngine.UI 4.6 components that the scripts use.
// Nothing is drawn; the host reads their values and clicks the buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color;
	}

	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1f;
		float current;

		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxValue); }
		}
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { listeners.ForEach(l => l()); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
