/*
 * Draws a debug ray from the object, direction scaled by rayLength.
 */
using UnityEngine;

public class ShootRays : MonoBehaviour
{
    public float rayLength = 5f;

    public void OnMoveFinished(Vector2 direction)
    {
        Debug.DrawRay(transform.position, direction * rayLength);
    }
}
