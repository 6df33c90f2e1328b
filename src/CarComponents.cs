/*
 * Holds Inspector references to a car's parts, plus a driving flag that starts true.
 */
using UnityEngine;

public class CarComponents : MonoBehaviour
{
    public Transform handleTrigger;
    public Transform sitPoint;
    public Transform Trans1, Trans2, CamAnim, door, Kids;
    [HideInInspector]
    public bool driving = true;

}
