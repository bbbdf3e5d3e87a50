// Stand-in for the Unity engine: the UI components (Graphic, Image, Text, Button, Toggle) and
// UnityEvent. Nothing is drawn: the host prints what is active.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		internal readonly List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		/// <summary>A call saved with the scene or prefab, as the editor wires it: Instantiate points its target and arguments at the clones.</summary>
		public void AddPersistentListener(Object target, string method, params object[] args) { persistent.Add((target, method, args)); }
		public void Invoke()
		{
			foreach (var call in persistent.ToArray())
				if (call.target) call.target.GetType().GetMethod(call.method).Invoke(call.target, call.args);
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Imported by the game's scripts; scenes load through Application.LoadLevel.</summary>
	public static class SceneManager { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		/// <summary>A renderer effect: the alpha is applied at once.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		public void SetNativeSize() { }
	}

	public class Text : Graphic { public string text = ""; }

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		/// <summary>What a click runs; the host's click command invokes it (on a Toggle too).</summary>
		public UnityEvent onClick = new UnityEvent();
	}

	public class Button : Selectable { }
	public class Toggle : Selectable { public bool isOn = true; }
}
