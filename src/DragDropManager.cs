/*
 * Counts drops reported through Result and invokes OnComplete once the count equals TotalTask.
 * StartMechanics resets the count. The first copy to awake becomes Instance.
 */
using UnityEngine;
using UnityEngine.Events;

public class DragDropManager : MonoBehaviour
{

    private static DragDropManager _Instance;
    public static DragDropManager Instance
    {
        get
        {
            return _Instance;
        }
    }
    public bool Draging = false;
    public UnityEvent OnComplete;
    int TaskComplete = 0;
    public int TotalTask = 3;
    private void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
    }

    public void StartMechanics()
    {
        TaskComplete = 0;
    }

    public void Result()
    {
        TaskComplete++;

        // Because this is an equality test, calls beyond TotalTask do not fire completion again.
        if (TaskComplete == TotalTask)
        {
            Complete();
        }
    }
    public void Complete()
    {
        print("Complete");
        if (OnComplete != null)
        {
            OnComplete.Invoke();
        }
    }
}
