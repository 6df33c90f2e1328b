// Stand-in for the orbit camera asset; the game uses only its GameObject.
using UnityEngine;

public class OrbitCamera : MonoBehaviour
{
}
