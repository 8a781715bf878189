// Stand-in for the Unity engine's UI, written for this project (not Unity's code): texts, images
// and buttons that the host presses.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction action) { listeners.Add(action); }

		public void Invoke() {
			foreach (UnityAction action in listeners.ToArray()) action();
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public UnityEvent onClick = new UnityEvent();
	}
}
