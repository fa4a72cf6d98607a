/*
 * Applies the inspector Layer and Order values to this object's renderer sorting, in edit mode as
 * well as play mode. It can also place itself one step above its parent's renderer.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OrderAndLayer : MonoBehaviour {

    public int Layer;
    public int Order;

    void Start()
    {
        OnValidate();
    }

    void OnValidate()
    {
        renderer.sortingOrder = Order;
        renderer.sortingLayerID = Layer;
    }

    [ContextMenu("SetAboveParent")]
    public void SetAboveParent()
    {
        Renderer pr = transform.parent.renderer;
        if(pr)
        {
            Layer = pr.sortingLayerID;               
            // One higher than the parent's order in the same layer draws this renderer just above
            // the parent.
            Order = pr.sortingOrder + 1;
            OnValidate();
        }
    }
}
