/*
 * Draws a price or status label centered over a shop item sprite and handles buying that item with
 * the shared gold balance. Start maps the names Item1 to Item6 to ID 0 to 5 and measures the
 * sprite's on-screen height. The first OnGUI call builds a bold white style whose font size is
 * half that height. Each OnGUI pass rebuilds the text from AllGame values and turns it red when
 * gold can't cover the price, so the label follows gold changes. OnMouseDown handles IDs 0 to 2
 * and saves after each purchase.
 */
using UnityEngine;

public class IconHaveText : MonoBehaviour {

    public GUIStyle smallFont;
    public float hight;
    public float width;

    public SpriteRenderer _SpriteRen;
    public Font f;

    Vector2 size;
    public int ID;
    Vector3 screenPosition;

	public bool setUp = true;

    /// <summary>
    /// Caches base.transform on first read and returns the cached value afterwards. It hides the
    /// inherited property, so code in this class uses the cache.
    /// </summary>
    public new Transform transform
    {
        get
        {
            if (!_transform)
            {
                _transform = base.transform;
            }
            return _transform;
        }
    }
    /// <summary>
    /// Backing cache for the property above. Because it is public, a value assigned in the
    /// inspector is returned instead of the component's own transform.
    /// </summary>
    public Transform _transform;

    public new GameObject gameObject
    {
        get
        {
            if (!_gameObject)
            {
                _gameObject = base.gameObject;
            }
            return _gameObject;
        }
    }
    private GameObject _gameObject;


    void Start()
    {
        if (transform.name.CompareTo("Item1") == 0) ID = 0;
        if (transform.name.CompareTo("Item2") == 0) ID = 1;
        if (transform.name.CompareTo("Item3") == 0) ID = 2;
        if (transform.name.CompareTo("Item4") == 0) ID = 3;
        if (transform.name.CompareTo("Item5") == 0) ID = 4;
        if (transform.name.CompareTo("Item6") == 0) ID = 5;
        _SpriteRen = gameObject.GetComponent<SpriteRenderer>();
        // Projects the sprite's top-left and bottom-right corners to screen space; their difference
        // in y is the sprite's height there. For example, p1.y 600 and p2.y 500 give a height of 100.
        Vector3 p1 = Camera.main.WorldToScreenPoint(new Vector3(_SpriteRen.bounds.min.x,
                                                 _SpriteRen.bounds.max.y,
                                                 0));

        Vector3 p2 = Camera.main.WorldToScreenPoint(new Vector3(_SpriteRen.bounds.max.x,
                                                     _SpriteRen.bounds.min.y,
                                                     0));
        hight = p1.y - p2.y;
	
    }

    void Update()
    {

    }

	void OnGUI()
	{
		// The style is built inside OnGUI because GUI.skin can only be read during a GUI call.
		// Clearing setUp makes this block run once.
		if( setUp == true)
        {
			setUp = false;
            smallFont = new GUIStyle(GUI.skin.label);
            smallFont.font = f;
            // The height is cast to int before halving, so the division is integer division: a
            // height of 101.6 gives 101 / 2 = 50.
            smallFont.fontSize = (int)hight / 2;
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            smallFont.normal.textColor = Color.white;
            smallFont.fontStyle = FontStyle.Bold;
		}

        string text = " ";
        screenPosition = Camera.main.WorldToScreenPoint(transform.position);
        // Screen space counts y from the bottom, but GUI space counts it from the top. With a
        // screen height of 1080, a screen y of 200 becomes 880.
        screenPosition.y = Screen.height - screenPosition.y;
        smallFont.normal.textColor = Color.white;

        //=================================================
        //Text in Button Add Zombie (ID 0)
        //=================================================
        if (ID == 0)
        {
            // The price grows with the zombie count. At 100 per zombie and 3 zombies, the label
            // shows 300.
            text = " " + AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get();
            if (AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get() > AllGame.current._Allgold.Get())
            {
                smallFont.normal.textColor = Color.red;
            }
        }

        //=================================================
        //Text in Button Add X2 Coin (ID 1)
        //=================================================
        if (ID == 1)
        {
            // A value of 1 means the upgrade is already owned, so a status text replaces the
            // price.
            if (AllGame.current._X2CoinAvalable.Get() == 1)
            {
                text = "Avaiable";
                smallFont.normal.textColor = Color.yellow;
            }
            else
            {
                text = " " + AllGame.current._MoneyX2Coin.Get();
                if (AllGame.current._MoneyX2Coin.Get() > AllGame.current._Allgold.Get())
                {
                    smallFont.normal.textColor = Color.red;
                }
            }
        }

        //=================================================
        //Text in Button Add X2 Zombie (ID 2)
        //=================================================
        if (ID == 2)
        {
            if (AllGame.current._X2ZBAvalable.Get() == 1)
            {
                text = "Avaiable";
                smallFont.normal.textColor = Color.yellow;
            }
            else
            {
                // Like ID 0, this price scales with the current starting zombie count.
                text = " " + AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get();
                if (AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get() > AllGame.current._Allgold.Get())
                {
                    smallFont.normal.textColor = Color.red;
                }
            }
        }

        //=================================================
        //Text in Price 1.99$ (ID 3)
        //=================================================
        if ( ID == 3)
        {
            // IDs 3 to 5 only show fixed price text, and OnMouseDown does nothing for them.
            text = "1.99 $";
            smallFont.normal.textColor = Color.white;
        }

        //=================================================
        //Text in Price 9.99$ (ID 4)
        //=================================================
        if (ID == 4)
        {
            text = "9.99 $";
            smallFont.normal.textColor = Color.white;
        }

        //=================================================
        //Text in Price 19.99$ (ID 5)
        //=================================================
        if (ID == 5)
        {
            text = "19.99 $";
            smallFont.normal.textColor = Color.white;
        }

        // Centers the label on the sprite. A 80 by 40 text at (500, 300) gets the rect (460, 280,
        // 80, 40).
        size = smallFont.CalcSize(new GUIContent(text));
        GUI.Label(new Rect(screenPosition.x - size.x / 2, screenPosition.y - size.y / 2, size.x, size.y), text, smallFont);
    }

    void OnMouseDown()
    {
        if (ID == 0)
        {
            // Pays the price and raises the count, which raises the next price. Gold 500 at 100
            // times 3 leaves 200 gold and 4 zombies, and the next price is 400.
            if (AllGame.current._Allgold.Get() >= AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get())
            {
                AllGame.current._Allgold.Add(-AllGame.current._MoneyZombieAdd.Get() * AllGame.current._CountStartZombie.Get());
                AllGame.current._CountStartZombie.Add(1);
                AllGame.current.SaveAll();
            }
            else
            {
                // Not enough gold switches the menu to substate 2.
                MainMennu.SubstateMM = 2;
            }
        }

        if (ID == 1)
        {
            // Buys only when affordable and not yet owned. The flag is set to 1, so the upgrade
            // can't be bought twice.
            if (AllGame.current._Allgold.Get() >= AllGame.current._MoneyX2Coin.Get() && AllGame.current._X2CoinAvalable.Get() == 0)
            {
                AllGame.current._X2CoinAvalable.Set(1);
                AllGame.current._Allgold.Add(-AllGame.current._MoneyX2Coin.Get());
                AllGame.current.SaveAll();
            }
            else
            {
                // A click on an owned upgrade does nothing. Only a missing upgrade with too little
                // gold leads to substate 2.
                if (AllGame.current._X2CoinAvalable.Get() == 1)
                {
                }
                else
                {
                    MainMennu.SubstateMM = 2;
                }
            }
        }

        if (ID == 2)
        {
            // Same rule as ID 1, except the price is the zombie count times the double-zombie
            // price. The parentheses make the whole product negative before it is added.
            if (AllGame.current._Allgold.Get() >= AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get() && AllGame.current._X2ZBAvalable.Get() == 0)
            {
                AllGame.current._X2ZBAvalable.Set(1);
                AllGame.current._Allgold.Add(-(AllGame.current._CountStartZombie.Get() * AllGame.current._MoneyX2Zombie.Get()));
                AllGame.current.SaveAll();
            }
            else
            {
                if (AllGame.current._X2ZBAvalable.Get() == 1)
                {
                }
                else
                {
                    MainMennu.SubstateMM = 2;
                }
            }
        }
    }
}
