/*
 * Keeps the camera at its starting offset from the player, reapplied every LateUpdate.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour
{
    public GameObject player;
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - player.transform.position;
    }

    void LateUpdate()
    {
        transform.position = player.transform.position + offset; 
    }
}
