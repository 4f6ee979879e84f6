using UnityEngine;

public class Arrow : MonoBehaviour
{
    int animDir = 0; //Is it lighting up, dimming, or not moving?
    float fade;
    tk2dSprite sprite;

    void Start ()
    {
        sprite = GetComponent<tk2dSprite>();
    }

    void Update ()
    {
        // animDir of 1 or -1 moves fade by 2 per second, so a full fade takes half a second.
        fade += Time.deltaTime * animDir * 2; //Change fade by 2/sec.
        if ( animDir != 0 )
        {
            sprite.color = new Color( 1, 1, 1, fade );
        }
        // fade can overshoot below 0 or above 1 by up to one frame's step, so these checks use <=
        // and >=.
        if ( fade <= 0 )
        { //If it's totally faded, make it vanish
            GetComponent<Renderer>().enabled = false;
            animDir = 0; //Why keep changing invisible things?
        }
        if ( fade >= 1 )
        { //If it's totally solid, stop changing it.
            animDir = 0;
        }
    }

    /// <summary>
    /// An arrow that is still fading out keeps its renderer enabled, so calling Show then returns
    /// without fading it back in.
    /// </summary>
    public void Show ()
    {
        if ( GetComponent<Renderer>().enabled )
        {
            return;
        }
        //If it's already showing, no need to set it again

        fade = 0; //Start at not visible
        GetComponent<Renderer>().enabled = true;
        animDir = 1; //Flag it to get lighter
    } //Show

    public void Hide ()
    {
        if ( !GetComponent<Renderer>().enabled )
        {
            return;
        }
        //If it's already hidden, no need to hide it again

        fade = 1; //Start at fully visible
        // The renderer is already enabled here; it is only turned off once fade reaches 0.
        GetComponent<Renderer>().enabled = true;
        animDir =  - 1; //Flag it to get darker
    } //Hide

}
