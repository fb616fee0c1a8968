using UnityEngine;

public static class CanvasUtility
{
    /// <summary>
    /// A world position as an anchored position on the canvas, measured from the canvas centre:
    /// x is positive on the right half, y on the upper half.
    /// </summary>
    public static Vector3 WorldToViewPort(Vector3 worldPosition, RectTransform canvasRect)
    {
        Vector3 viewport = Camera.main.WorldToViewportPoint(worldPosition);
        return new Vector3((viewport.x - 0.5f) * canvasRect.sizeDelta.x, (viewport.y - 0.5f) * canvasRect.sizeDelta.y, 0);
    }
}
