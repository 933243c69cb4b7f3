/*
 * Chooses random pickup and drop-off markers for a box delivery. On enable one GettingPoint is
 * shown with the particle effect moved to it, and the rest are hidden along with every drop-off
 * marker. SetDestination, called by PickupBox after a pickup, shows one random RandomPoints
 * marker, hands it to the PickupBox and hides the others.
 */
using UnityEngine;

public class BoxDelivery : MonoBehaviour
{
    public Transform ParticleEffect;
    public Transform DestinationPoint;
    public Transform GetPoint;
    public Transform[] RandomPoints;
    public Transform[] GettingPoint;
    public int SelectedIndex;
    public int SelectedIndexGetting;
    public PickupBox Picker;

    private void OnEnable()
    {
        
        // Range with int bounds excludes the upper bound, so with 4 points the index is 0 to 3; an
        // empty array gives 0 and the loop shows nothing.
        SelectedIndexGetting = UnityEngine.Random.Range(0, GettingPoint.Length);
        for (int i = 0; i < GettingPoint.Length; i++)
        {
            if (SelectedIndexGetting == i)
            {
                GetPoint = GettingPoint[SelectedIndexGetting];
                GetPoint.position = GettingPoint[SelectedIndexGetting].position;
                GettingPoint[SelectedIndexGetting].gameObject.SetActive(true);
                SetParticleEffectPosition(GetPoint.position);
            }
            else
            {
                GettingPoint[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < RandomPoints.Length; i++)
        {
            RandomPoints[i].gameObject.SetActive(false);
        }
    }

    public void SetDestination()
    {
        SelectedIndex = UnityEngine.Random.Range(0, RandomPoints.Length);
        for (int i = 0; i < RandomPoints.Length; i++)
        {
            if (SelectedIndex == i)
            {
                DestinationPoint = RandomPoints[SelectedIndex];
                DestinationPoint.position = RandomPoints[SelectedIndex].position;
                // PickupBox reads this marker right after this call to move the particle effect
                // onto it.
                Picker.DestinationPoint = DestinationPoint.gameObject;
                RandomPoints[SelectedIndex].gameObject.SetActive(true);
            }
            else
            {
                RandomPoints[i].gameObject.SetActive(false);
            }
        }

    }

    public void SetParticleEffectPosition(Vector3 pos)
    {
        ParticleEffect.position = pos;
    }

}
