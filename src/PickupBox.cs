/*
 * Moves a carried box between a socket on a bike and the ground. PickedItem parents the box to
 * _parent at _pickPoint and disables its collider. It then asks BoxDelivery to choose a
 * destination and moves the particle effect there. DropedItem and FailedToDeliver unparent the box
 * at _dropPoint, re-enable its collider, destroy it after 5 seconds and set the bike's
 * DestroyedAfterUSe flag, which Start clears on the root BikeComponents.
 */
using UnityEngine;

public class PickupBox : MonoBehaviour
{
    public Transform _parent;
    public Transform _pickPoint;
    public Transform _dropPoint;

    public GameObject DestinationPoint;
    public BikeComponents comp;
    public BoxDelivery Delivery;

    GameObject tempDes;
    GameObject _box;

    // Use this for initialization
    private void Start()
    {
        comp = transform.root.GetComponent<BikeComponents>();
        comp.DestroyedAfterUSe = false;
    }

    void OnTriggerEnter(Collider col)
    {

    }

    void OnTriggerExit(Collider col)
    {

    }

    public void PickedItem()
    {
        if (_box != null)
        {
            _box.transform.SetParent(_parent);
            _box.transform.position = _pickPoint.position;
            _box.transform.rotation = _pickPoint.rotation;
            _box.GetComponent<BoxCollider>().enabled = false;
            Delivery.SetDestination();
            // Must follow SetDestination, which assigns DestinationPoint during this same call.
            Delivery.SetParticleEffectPosition(DestinationPoint.transform.position);
        }
    }
    public void FailedToDeliver()
    {
        if (_box != null)
        {
            _box.transform.parent = null;
            _box.transform.position = _dropPoint.position;
            _box.GetComponent<BoxCollider>().enabled = true;
            Destroy(_box, 5);
            comp.DestroyedAfterUSe = true;
            
            if(tempDes != null)
            {
                tempDes.SetActive(false);
            }
        }
    }
    public void DropedItem()
    {
        if (_box != null)
        {
            _box.transform.parent = null;
            _box.transform.position = _dropPoint.position;
            _box.transform.rotation = _dropPoint.rotation;
            _box.GetComponent<BoxCollider>().enabled = true;
            Destroy(_box, 5);
            comp.DestroyedAfterUSe = true;
        }
    }
}
