/*
 * On-screen touch joystick driven by pointer events. Start caches the rect transforms and the home
 * positions of base and stick. Pointer down can move base and stick under the finger; drag moves
 * the stick, pins locked axes, and either drags the base along or clamps the stick once it passes
 * MovementRange. Pointer up returns both to their home positions. _intermediateStickPosition is
 * the centre that drag offsets are measured from, and all three handlers share it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class DynamicJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
	[Tooltip("Image of the joystick base")]
	public Image JoystickBase;
	[Tooltip("Image of the stick itself")]
	public Image Stick;

	[Space(15)]
	[Tooltip("Should the joystick be hidden on release?")]
	public bool HideOnRelease;

	public Camera CurrentEventCamera { get; set; }

	[Tooltip("Constraints on the joystick movement axis")]
	public ControlMovementDirection JoystickMoveAxis = ControlMovementDirection.Both;

	[Tooltip("Should the joystick snap to finger? If it's FALSE, the MoveBase checkbox logic will be ommited")]
	public bool SnapsToFinger = true;

	[Tooltip("Should the Base image move along with the finger without any constraints?")]
	public bool MoveBase = true;

	public float MovementRange = 50;

	private Vector2 _initialStickPosition, _intermediateStickPosition, _initialBasePosition;
	private RectTransform _baseTransform, _stickTransform;

	private float _oneOverMovementRange;

	private void Start()
	{
		_stickTransform = Stick.GetComponent<RectTransform>();
		_baseTransform = JoystickBase.GetComponent<RectTransform>();

		_initialStickPosition = _stickTransform.anchoredPosition;
		_intermediateStickPosition = _initialStickPosition;
		_initialBasePosition = _baseTransform.anchoredPosition;

		_stickTransform.anchoredPosition = _initialStickPosition;
		_baseTransform.anchoredPosition = _initialBasePosition;

		_oneOverMovementRange = 1f / MovementRange;
	}

	public void OnDrag(PointerEventData eventData)
	{
		// Keeps the last known camera when the event carries none.
		CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;

		Vector3 worldPoint;
		RectTransformUtility.ScreenPointToWorldPointInRectangle(_stickTransform, eventData.position, CurrentEventCamera, out worldPoint);
		_stickTransform.position = worldPoint;

		var stickAnchoredPosition = _stickTransform.anchoredPosition;

		// JoystickMoveAxis is tested bit by bit; an axis whose bit is absent stays at the centre's
		// coordinate.
		if ((JoystickMoveAxis & ControlMovementDirection.Horizontal) == 0)
		{
			stickAnchoredPosition.x = _intermediateStickPosition.x;
		}

		if ((JoystickMoveAxis & ControlMovementDirection.Vertical) == 0)
		{
			stickAnchoredPosition.y = _intermediateStickPosition.y;
		}

		_stickTransform.anchoredPosition = stickAnchoredPosition;

		Vector2 anchoredPosition = new Vector2(stickAnchoredPosition.x, stickAnchoredPosition.y) - _intermediateStickPosition;

		float magnitude = anchoredPosition.magnitude;
		Vector2 normalizedPosition = anchoredPosition / magnitude;

		// Example with MovementRange 50: a stick 70 units right of centre gives an overlap of 20.
		// With MoveBase and SnapsToFinger, base and centre both shift 20 right, leaving the stick
		// 50 from the centre. Otherwise the stick is pulled back to 50 right of the centre.
		if (magnitude > MovementRange)
		{
			if (MoveBase && SnapsToFinger)
			{
				float overlapDistance = anchoredPosition.magnitude - MovementRange;

				Vector2 offset = normalizedPosition * overlapDistance;
				_baseTransform.anchoredPosition += offset;
				_intermediateStickPosition += offset;
			}
			else
			{
				_stickTransform.anchoredPosition = _intermediateStickPosition + normalizedPosition * MovementRange;
			}
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		_baseTransform.anchoredPosition = _initialBasePosition;
		_stickTransform.anchoredPosition = _initialStickPosition;
		_intermediateStickPosition = _initialStickPosition;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (SnapsToFinger)
		{
			CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;

			Vector3 worldStickPoint;
			RectTransformUtility.ScreenPointToWorldPointInRectangle(_stickTransform, eventData.position, CurrentEventCamera, out worldStickPoint);

			Vector3 worldBasePoint;
            RectTransformUtility.ScreenPointToWorldPointInRectangle(_baseTransform, eventData.position, CurrentEventCamera, out worldBasePoint);


            _baseTransform.position = worldBasePoint;
			_stickTransform.position = worldStickPoint;

			// Records the snapped stick position as the new centre, so drag offsets start where
			// the finger landed.
			_intermediateStickPosition = _stickTransform.anchoredPosition;
		}
		else
		{
			// Without snapping, a press is handled as a drag from the existing centre.
			OnDrag(eventData);
		}
	}
}
