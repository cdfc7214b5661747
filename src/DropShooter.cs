/*
 * Spawns the rainDrop prefab at this object's position, as its child, every 10 seconds from Start
 * onward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DropShooter : MonoBehaviour
{
    [SerializeField] GameObject rainDrop;

    private void Start()
    {
        StartCoroutine(ShootTheRain());
    }

    private IEnumerator ShootTheRain()
    {
        while(true)
        {
            // The wait comes first, so the first drop appears 10 seconds after Start, not
            // immediately.
            yield return new WaitForSeconds(10);
            Instantiate(rainDrop,transform.position, Quaternion.identity, transform);
        }
    }
}
