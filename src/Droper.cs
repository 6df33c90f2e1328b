/*
 * Accepts a drop only from the object last passed to SetTarget. On a match it fires that object's
 * drop event, disables its Dragger so it cannot be dragged again, and reports one result to the
 * manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Droper : MonoBehaviour, IDropHandler
{

    DragDropManager manager;
    GameObject target;
    void Start()
    {
        manager = DragDropManager.Instance;
    }


    public void OnDrop(PointerEventData eventData)
    {
        if (target && eventData.pointerDrag.gameObject && target == eventData.pointerDrag.gameObject)
        {
           
            Dragger drag = eventData.pointerDrag.gameObject.GetComponent<Dragger>();
            drag.OnDrop();
            drag.enabled = false;
            manager.Draging = false;
            manager.Result();
        }
    }

    public void SetTarget(GameObject obj)
    {
        target = obj;
    }
}
