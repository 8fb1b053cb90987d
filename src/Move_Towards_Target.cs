using UnityEngine;

/// <summary>
/// Snaps onto the GunShootPlace-tagged object each frame; one must exist.
/// </summary>
public class Move_Towards_Target : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {

        transform.position = GameObject.FindGameObjectWithTag("GunShootPlace").transform.position;
       
    }

}
