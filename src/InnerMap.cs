using UnityEngine;
using UnityEngine.UI;



[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
	private RectTransform _innerMapRect;
	public RectTransform InnerMapRect
	{
		get
		{
			// Fetched once and cached. Unity's overloaded bool also refetches if the cached
			// component was destroyed.
			if (!_innerMapRect)
			{
				_innerMapRect = GetComponent<RectTransform>();
			}
			return _innerMapRect;
		}
	}

    public float getMapRadius()
    {
        //https://forum.unity.com/threads/how-large-is-the-ui-canvas.442173/
        Vector3[] innerWorldCorners = new Vector3[4];

        InnerMapRect.GetLocalCorners(innerWorldCorners);

        // Returns the smaller half-extent of the local corners, so the circle fits inside the
        // rect. With a centered pivot, a 200x100 rect gives corner (-100,-50), so the radius is
        // 50.
        return Mathf.Abs(innerWorldCorners[0].x) < Mathf.Abs(innerWorldCorners[0].y) ? Mathf.Abs(innerWorldCorners[0].x) : Mathf.Abs(innerWorldCorners[0].y);
        //since map radius is a circle. If it ever was a rectangle, would just have to get other points and make different 
    }
}
