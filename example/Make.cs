/*
 * Supplies the construction steps both builders share. Obj makes and places a GameObject, each
 * other method adds one component, and Button also records the button in the static registry that
 * Host.Press reads. Positions given are local to the parent.
 */
using System.Collections.Generic;
using UnityEngine;

// What the two scene builders share: objects, colliders, clips, widgets and buttons. Art is blank:
// a clip or an animation state is a name and a length.
public static class Make {
	public const int UI = 5;
	public const int Shootable = 10;
	public const int Knife = 11;
	public const int Sign = 14;
	// Each button of the scene, by the method that it calls, with the script that has that method.
	public static Dictionary<string, List<KeyValuePair<GameObject, MonoBehaviour>>> buttons = new Dictionary<string, List<KeyValuePair<GameObject, MonoBehaviour>>>();

	public static GameObject Obj(string name, GameObject parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			go.transform.parent = parent.transform;
			// The layer is copied once, when the object is made; a later change to the parent's
			// layer does not reach it.
			go.layer = parent.layer;
		}
		// Set after parenting, so the coordinates are relative to the parent, or world coordinates
		// when there is none.
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	public static BoxCollider Box(GameObject go, int layer, string tag, Vector3 center, Vector3 size) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		// Overrides the layer Obj copied from the parent, for the object that holds the box.
		go.layer = layer;
		go.tag = tag;
		return box;
	}

	public static AudioClip Clip(string name) {
		return new AudioClip(name, 0.5f);
	}

	public static AudioClip[] Clips(string name, int count) {
		AudioClip[] clips = new AudioClip[count];
		for(int i = 0; i < count; i++)
		{
			// Numbering starts at 1: Clips("knife", 3) gives knife1, knife2 and knife3.
			clips[i] = Clip(name + (i + 1));
		}
		return clips;
	}

	public static AudioSource Audio(GameObject go) {
		return go.AddComponent<AudioSource>();
	}

	public static Animation Anim(GameObject go, params string[] states) {
		Animation anim = go.AddComponent<Animation>();
		foreach(string state in states)
		{
			anim.AddClip(state, state == "attack1" ? 1.5f : 1f);
		}
		return anim;
	}

	public static UISprite Sprite(GameObject parent, string name, float x, float y, int width) {
		UISprite sprite = Obj(name, parent, x, y, 0).AddComponent<UISprite>();
		sprite.width = width;
		return sprite;
	}

	public static UILabel Label(GameObject parent, string name, float x, float y) {
		return Obj(name, parent, x, y, 0).AddComponent<UILabel>();
	}

	public static GameObject Button(GameObject parent, string name, float x, float y, MonoBehaviour target, string method) {
		GameObject button = Obj(name, parent, x, y, 0);
		// Each button gets a 120 by 50 collider on the UI layer, whatever its parent's layer.
		Box(button, UI, "Untagged", Vector3.zero, new Vector3(120, 50, 1));
		// One list per method name; another button for the same method is appended after the
		// first, and Press tries them in that order.
		if(!buttons.ContainsKey(method))
		{
			buttons[method] = new List<KeyValuePair<GameObject, MonoBehaviour>>();
		}
		buttons[method].Add(new KeyValuePair<GameObject, MonoBehaviour>(button, target));
		return button;
	}
}
