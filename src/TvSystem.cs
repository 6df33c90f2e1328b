/*
 * Every two seconds, hides all Tvs and shows the next one in turn.
 */
using UnityEngine;

public class TvSystem : MonoBehaviour
{
    public GameObject[] Tvs;

    int tvIndex = 0;
    float time = 0;
    private void Update()
    {
        time += Time.deltaTime;

        if(time > 2)
        {
            for (int i = 0; i < Tvs.Length; i++)
            {
                Tvs[i].SetActive(false);
            }

            Tvs[tvIndex].SetActive(true);
            tvIndex++;
            // The index wraps after 3, so only the first four entries are ever shown.
            if(tvIndex > 3)
            {
                tvIndex = 0;
            }

            time = 0;
        } 
    }
}
