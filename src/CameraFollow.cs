using UnityEngine;


public class CameraFollow : MonoBehaviour
{
    public Transform target;


    // Update is called once per frame
    void Update()
    {
        // Resets rotation every frame so the camera never turns with a rotating parent.
        this.gameObject.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
    }
}
