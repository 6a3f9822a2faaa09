using UnityEngine;

// Small parts the start screens' builders share: objects at a world point, blank sprites, buttons, texts, sounds.
public static class Make
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Sprite(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return go;
	}

	// A sprite that takes clicks (the engine sends OnMouseDown to objects with a collider).
	public static GameObject Button(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Sprite(name, parent, x, y);
		go.AddComponent<Collider2D>();
		return go;
	}

	public static TextMesh Text(string name, GameObject parent, float x, float y, string text = "")
	{
		TextMesh mesh = Obj(name, parent, x, y).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	public static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		source.clip.name = clip;
		return source;
	}

	public static Camera MainCamera()
	{
		GameObject go = Obj("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		Camera camera = go.AddComponent<Camera>();
		camera.orthographicSize = 3.2f;
		return camera;
	}
}
