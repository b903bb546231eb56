/*
 * Draws the player's health bar on each GUI pass: a background texture, then the foreground
 * texture inside a clipping group whose width is the life fraction times 96 pixels.
 */
using UnityEngine;

public class CanvasBDVScript : MonoBehaviour
{
    public Player_Behaviour1 player;
    public Texture2D bgImage;
    public Texture2D fgImage;
    public float playerVie;

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    void OnGUI()
    {
        playerVie = player.print_life;
        
        GUI.BeginGroup(new Rect(60, 730, 96, 12));
        GUI.Box(new Rect(-5, 0, 112, 14), bgImage);

        // This inner group clips the foreground. For example, a print_life of 0.8 gives a
        // 76.8-pixel-wide visible fill.
        GUI.BeginGroup(new Rect(0, 0, playerVie * 96, 12));
        GUI.Box(new Rect(-5, 0, 112, 14), fgImage);
        GUI.EndGroup();
        GUI.EndGroup();
    }
}
