/*
 * Makes a UI element draggable. On drag start it registers itself as the drop zone's target,
 * records its sibling index and position, and moves under the root so it draws above the other
 * elements. While dragging it follows the pointer. On drag end it always returns to its original
 * parent, index and position; a successful drop is signalled separately when Droper calls OnDrop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[RequireComponent(typeof(CanvasGroup))]
public class Dragger : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    DragDropManager manager;
    Vector2 OriginalPosition;
    CanvasGroup canvasGroup;
    public Droper DropeZone;
    public Transform originalParent;
    public int ChildCount;
    public UnityEvent OnInitEvent,OnDropEvent;
    private void OnEnable()
    {
        init();
    }
    public void init()
    {
        OnInitEvent.Invoke();
    }
    private void Start()
    {
        // Finds this element's index among its siblings so its order can be restored after a drag.
        for (int i = 0; i < transform.parent.childCount; i++)
        {
            if(transform.parent.GetChild(i) == transform)
            {
                ChildCount = i;
                
            }
        }
        OriginalPosition = transform.position;
        canvasGroup = GetComponent<CanvasGroup>();
        originalParent = transform.parent;
        manager = DragDropManager.Instance;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        DropeZone.SetTarget(this.gameObject);
       

        for (int i = 0; i < transform.parent.childCount; i++)
        {
            if (transform.parent.GetChild(i) == transform)
            {
                ChildCount = i;
                
            }
        }
        
        OriginalPosition = transform.position;
        // With raycast blocking off, the drop zone underneath the element can receive the drop
        // event.
        canvasGroup.blocksRaycasts = false;
        manager.Draging = true;
        transform.SetParent(transform.root);
    }
    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
        // Keeps the dragged element drawn above the other children of the root.
        transform.SetAsLastSibling();
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        transform.SetParent(originalParent);
        transform.SetSiblingIndex(ChildCount);
        transform.position = OriginalPosition;
        manager.Draging = false;
        canvasGroup.blocksRaycasts = true;
    }
    public void OnDrop()
    {        
        OnDropEvent.Invoke();
            
      
    }

}
