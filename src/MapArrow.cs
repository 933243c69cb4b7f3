/*
 * Wraps an arrow image's RectTransform, which is looked up on first use and cached, so that
 * callers can set the arrow's rotation.
 */
using UnityEngine;
using UnityEngine.UI;


[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
	private RectTransform _arrowRect;
    
	/// <summary>
	/// The RectTransform attached to this MapArrow.
	/// </summary>
	public RectTransform ArrowRect
	{
		get
		{
			if (!_arrowRect)
			{
				_arrowRect = GetComponent<RectTransform>();
				// Logs an error when the object has no RectTransform; the getter still returns the
				// missing reference.
				if (!_arrowRect)
				{
					Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
				}
			}

			return _arrowRect;
		}
	}

    public void rotate(Quaternion quat)
    {
        ArrowRect.rotation = quat;
    }
}
