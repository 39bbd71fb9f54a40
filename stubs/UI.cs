// Stand-in for Unity's UI (namespaces UnityEngine.UI and UnityEngine.Events): the images, texts and
// buttons that the game's scripts and the host use. Nothing is drawn; the host clicks a button.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent();

		public Image image { get { return GetComponent<Image>(); } }

		// The user's click: it reaches the listeners only while the button is active, enabled and
		// interactable.
		public void Click() { if (gameObject.activeInHierarchy && enabled && interactable) onClick.Invoke(); }
	}
}
