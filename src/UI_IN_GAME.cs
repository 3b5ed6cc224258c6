/*
 * Draws a number centred on a sprite with Unity's immediate-mode GUI and keeps the object across
 * scene loads. Start picks what to show from the object's name, the hero count for Heart and the
 * gold total for BGCoin, and measures the sprite's height on screen. OnGUI builds a style from
 * that height on its first pass, then redraws the label at the sprite's screen position on every
 * pass.
 */
using UnityEngine;

public class UI_IN_GAME : MonoBehaviour {
    public GUIStyle smallFont;
    public float hight;
    public float width;
    public SpriteRenderer _SpriteRen;
    public Font f;
    public int ID;
    Vector2 size;
    Vector3 screenPosition;
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
       
    }
    void Start()
    {
        if(transform.name.CompareTo("Heart") == 0)
        {
            // Any other name keeps the ID set in the Inspector.
            ID = 0;
        }
        if (transform.name.CompareTo("BGCoin") == 0)
        {
            ID = 1;
        }
        _SpriteRen = gameObject.GetComponent<SpriteRenderer>();
        Vector3 p1 = Camera.main.WorldToScreenPoint(new Vector3(_SpriteRen.bounds.min.x, _SpriteRen.bounds.max.y, 0));
        Vector3 p2 = Camera.main.WorldToScreenPoint(new Vector3(_SpriteRen.bounds.max.x, _SpriteRen.bounds.min.y, 0));
        // The sprite's height on screen, which sizes the font.
        hight = p1.y - p2.y;
    }
    public bool setUp = true;

    void Update()
    {
    }
    void OnGUI()
    {
        if (setUp)
        {
            setUp = false;
            // GUI.skin can only be read inside OnGUI, so the style is built on the first pass
            // rather than in Start.
            smallFont = new GUIStyle(GUI.skin.label);
            smallFont.font = f;
            // The cast happens before the division: a height of 61.8 becomes 61, then 30 by
            // integer division.
            smallFont.fontSize = (int)hight / 2;
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            smallFont.normal.textColor = Color.white;
            smallFont.fontStyle = FontStyle.Bold;
        }
        string str = " ";
        screenPosition = Camera.main.WorldToScreenPoint(transform.position);
        // Screen coordinates count up from the bottom and GUI coordinates from the top, so y is
        // flipped.
        screenPosition.y = Screen.height - screenPosition.y;
        if(ID == 0)
        {
            str = " " + AllGame.current._MaxZombieCurrentGame.Get();
        }
        if (ID == 1)
        {
            smallFont.normal.textColor = Color.white;
            str = " " + AllGame.current._Allgold.Get();
        }
        size = smallFont.CalcSize(new GUIContent(str));
        GUI.Label(new Rect(screenPosition.x - size.x / 2, screenPosition.y - size.y / 2, size.x, size.y), str, smallFont);
    }
    void OnMouseDown()
    {
        // Only the menu state accepts the click. It sets the panel code but does not call
        // UpdateState.
        if(AllGame.current._State == 0)
        {
            if (gameObject.name == "BGCoin")
            {
                MainMennu.SubstateMM = 2;
            }
        }
    }
    public Transform _transform;
    private GameObject _gameObject;
    public new Transform transform
    {
        get
        {
            if (!_transform)
                _transform = base.transform;
            return _transform;
        }
    }

    public new GameObject gameObject
    {
        get
        {
            if (!_gameObject)
                _gameObject = base.gameObject;
            return _gameObject;
        }
    }
}
