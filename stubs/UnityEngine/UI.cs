// Stand-in for the Unity engine: the UI controls that the scripts and the example's scenes use.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public readonly UnityEvent onClick = new UnityEvent();
	}

	public class ToggleGroup : Component
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}

	/// <summary>Setting isOn to a new value fires onValueChanged; turning one of a group on turns the others off.</summary>
	public class Toggle : Component
	{
		bool on;
		ToggleGroup toggleGroup;

		public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

		public ToggleGroup group
		{
			get => toggleGroup;
			set {
				toggleGroup?.toggles.Remove(this);
				toggleGroup = value;
				value?.toggles.Add(this);
			}
		}

		public bool isOn
		{
			get => on;
			set {
				if (on == value)
					return;
				on = value;
				if (on && toggleGroup != null)
					foreach (Toggle other in toggleGroup.toggles.Where(t => t != this).ToList())
						other.isOn = false;
				onValueChanged.Invoke(on);
			}
		}
	}

	/// <summary>Setting value fires onValueChanged.</summary>
	public class Slider : Component
	{
		float current;

		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

		public float value
		{
			get => current;
			set { current = value; onValueChanged.Invoke(value); }
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		System.Action listeners;

		public void AddListener(System.Action call) { listeners += call; }
		public void Invoke() { listeners?.Invoke(); }
	}

	public class UnityEvent<T0>
	{
		System.Action<T0> listeners;

		public void AddListener(System.Action<T0> call) { listeners += call; }
		public void Invoke(T0 arg0) { listeners?.Invoke(arg0); }
	}
}
