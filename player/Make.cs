// Helpers the scene builders use to lay out plain objects: placeholder sprites and clips named after
// what holds them, colliders where a tap or a trigger needs one.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A UI Button whose OnClick calls a public method: the call runs when the object is pressed.</summary>
public class ClickEvent : MonoBehaviour
{
	public Action onClick;
	void OnMouseDown() { onClick(); }
}

/// <summary>An EventTrigger Drag entry: while the object is pressed, the call runs every frame.</summary>
public class DragEvent : MonoBehaviour
{
	public Action onDrag;
	bool held;
	void OnMouseDown() { held = true; }
	void OnMouseUp() { held = false; }
	void Update() { if (held) onDrag(); }
}

static class Make
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, parent != null ? parent.transform.position.z : 0);
		go.AddComponent<SpriteRenderer>().sprite = Sprite(name);
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	public static GameObject Tap(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
	{
		GameObject go = Obj(name, parent, x, y, active, tag);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	public static GameObject Drag(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = null)
	{
		GameObject go = Tap(name, parent, x, y, active, tag);
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		go.AddComponent<Rigidbody2D>().gravityScale = 0;
		return go;
	}

	public static Text Text(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Image(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

	public static GameObject Button(string name, GameObject parent, float x, float y, Action onClick, bool active = true)
	{
		GameObject go = Tap(name, parent, x, y, active);
		go.AddComponent<ClickEvent>().onClick = onClick;
		return go;
	}

	/// <summary>Puts an object nearer to or further from the camera: a press goes to the nearest.</summary>
	public static GameObject Z(GameObject go, float z)
	{
		Vector3 p = go.transform.position;
		go.transform.position = new Vector3(p.x, p.y, z);
		return go;
	}

	public static Sprite Sprite(string name) => new Sprite(name);

	public static Sprite[] Sprites(string prefix, int n)
	{
		var s = new Sprite[n];
		for (int i = 0; i < n; i++) s[i] = Sprite(prefix + (i + 1));
		return s;
	}

	public static AudioClip Clip(string name) => new AudioClip(name);
}
