/*
 * Animates the child sprites in sequence. One pass sets each sprite to Alpha at Speed-second
 * intervals, and another pass sets each back to MainColor. Whichever pass reaches index NextRound
 * starts the other pass, so the two loop endlessly. With NextRound or fewer sprites, only the
 * first pass runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trail : MonoBehaviour
{
    
    public SpriteRenderer[] Pair;
    public Color MainColor = Color.white;
    public Color Alpha;
    public float Speed = .5f;
    public int NextRound = 8;
    void Start()
    {
        GetPairs();
        StartCoroutine(AnimationAlpha(Speed));
    }

    void GetPairs()
    {
        Pair = GetComponentsInChildren<SpriteRenderer>();
    }

    IEnumerator AnimationAlpha(float speed)
    {

        for (int i = 0; i < Pair.Length; i++)
        {
            // With NextRound 8 and Speed 0.5, the color pass starts 4 seconds into the alpha pass.
            if (i == NextRound)
            {
                StartCoroutine(AnimationColor(Speed));
            }
                Pair[i].color = Alpha;
            
            yield return new WaitForSeconds(speed);
        }


    }
    IEnumerator AnimationColor(float speed)
    {

        for (int i = 0; i < Pair.Length; i++)
        {
            if (i == NextRound)
            {
                StartCoroutine(AnimationAlpha(Speed));
            }
             Pair[i].color = MainColor;
            
            yield return new WaitForSeconds(speed);
        }


    }

   
}
