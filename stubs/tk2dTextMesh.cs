// Stand-in for 2D Toolkit's text mesh (a store asset): it holds the text and colour; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}
