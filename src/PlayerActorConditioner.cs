/*
 * Holds an Inspector reference to a water pot object.
 */
using UnityEngine;

public class PlayerActorConditioner : MonoBehaviour
{
    public GameObject waterPot;

    
}
