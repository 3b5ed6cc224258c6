using UnityEngine;

/// <summary>
/// Floating message: a text shown at a spot in a colour, moving up while it lasts, hidden after the
/// given seconds.
/// </summary>
public class TextAppear : MonoBehaviour {
	public static Color _COLORGREEN_YE = new Color(0.6f, 1f, 0.2f, 1f);
	public const int _MOVE_UP = 1;
	private float _speed = 1f;
	int _movement;

	public static void _ShowMessageText(string text, Vector3 position, Color color, int movement, float time) {
		GameObject obj = new GameObject("TextAppear");
		obj.transform.position = position;
		tk2dTextMesh mesh = obj.AddComponent<tk2dTextMesh>();
		mesh.text = text;
		mesh.color = color;
		TextAppear appear = obj.AddComponent<TextAppear>();
		appear._movement = movement;
		appear.Invoke("Hide", time);
	}

	void Update () {
		if (_movement == _MOVE_UP)
			transform.position = new Vector3(transform.position.x, transform.position.y + _speed * Time.deltaTime, transform.position.z);
	}

	void Hide () {
		Destroy(gameObject);
	}
}
