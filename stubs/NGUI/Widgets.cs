// Stand-in for NGUI's widgets (UI plug-in): label, sprite, 2D sprite and panel, holding what the game sets.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}
