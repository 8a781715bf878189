// Working replacement for the NotificationCenter script, written for this project from the game's
// calls (not that script's code): observers register for a name, and a posted notification sends
// the message of that name to each of them.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter : MonoBehaviour {
	static NotificationCenter defaultCenter;

	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	// Makes its own object on first use, and again after a scene change has destroyed it.
	public static NotificationCenter DefaultCenter {
		get {
			if (!defaultCenter) defaultCenter = new GameObject("Default Notification Center").AddComponent<NotificationCenter>();
			return defaultCenter;
		}
	}

	public void AddObserver(Component observer, string name) {
		if (!observers.ContainsKey(name)) observers[name] = new List<Component>();
		if (!observers[name].Contains(observer)) observers[name].Add(observer);
	}

	public void RemoveObserver(Component observer, string name) {
		if (observers.ContainsKey(name)) observers[name].Remove(observer);
	}

	public void PostNotification(Component sender, string name) {
		if (!observers.ContainsKey(name)) return;
		foreach (Component observer in observers[name].ToArray()) {
			if (observer) observer.SendMessage(name);
		}
	}
}
