// Stand-in for the UI toolkit's UIDragDropItem: follows drag messages and drops onto a container or goes back.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction
    {
        None,
        Vertical
    }

    /// <summary>
    /// This stub ignores the restriction, unlike NGUI. There, a restricted drag starts only when
    /// the movement runs along the restricted axis, and any other movement goes to the scroll view.
    /// </summary>
    public Restriction restriction = Restriction.None;
    public bool interactable = true;

    protected Transform mTrans;
    protected Transform mParent;
    protected UICamera.MouseOrTouch mTouch;
    protected UIDragScrollView mDragScrollView;
    private Vector3 mStartPosition;
    private bool mDragging;

    private void Awake()
    {
        mTrans = transform;
    }

    private void Start()
    {
        mDragScrollView = GetComponent<UIDragScrollView>();
    }

    protected virtual void OnDragStart()
    {
        if (!interactable || !enabled)
        {
            return;
        }
        mTouch = UICamera.currentTouch;
        mDragging = true;
        OnDragDropStart();
    }

    private void OnDrag(Vector2 delta)
    {
        if (mDragging)
        {
            OnDragDropMove(delta);
        }
    }

    private void OnDragEnd()
    {
        if (mDragging)
        {
            mDragging = false;
            OnDragDropRelease(UICamera.hoveredObject);
        }
    }

    protected virtual void OnDragDropStart()
    {
        mParent = mTrans.parent;
        mStartPosition = mTrans.localPosition;
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        mTrans.localPosition += (Vector3)delta;
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        UIDragDropContainer container = surface != null ? surface.GetComponentInParent<UIDragDropContainer>() : null;
        if (container != null)
        {
            mTrans.SetParent(container.reparentTarget != null ? container.reparentTarget : container.transform);
            // Here the item snaps to the container's origin, whereas NGUI keeps its x and y and
            // only sets z to zero.
            mTrans.localPosition = Vector3.zero;
        }
        else
        {
            mTrans.SetParent(mParent);
            mTrans.localPosition = mStartPosition;
        }
    }
}
