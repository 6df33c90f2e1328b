// Stand-in for the minimap asset: the marker's switch and the map's player; nothing is drawn.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}
