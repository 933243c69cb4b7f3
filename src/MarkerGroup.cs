/*
 * Exposes the group's RectTransform, looked up on first access and then cached; RequireComponent
 * keeps one present.
 */
using UnityEngine;
using UnityEngine.UI;


[AddComponentMenu("MiniMap/Marker Group")]
[RequireComponent(typeof(RectTransform))]
public class MarkerGroup : MonoBehaviour
{
	private RectTransform _rectTransform;

	public RectTransform MarkerGroupRect
	{
		get
		{
			if (!_rectTransform)
			{
				_rectTransform = GetComponent<RectTransform>();
			}
			return _rectTransform;
		}
	}
}
