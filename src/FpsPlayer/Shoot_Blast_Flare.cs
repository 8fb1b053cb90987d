/*
 * Spawns a Bullet_Flare copy at this object's position every frame while BulletShoot.Shoot_On is
 * set.
 */
using UnityEngine;

namespace FpsPlayer
{
    public class Shoot_Blast_Flare : MonoBehaviour
    {

        public GameObject Bullet_Flare;

        public Transform target;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (BulletShoot.Shoot_On)
            {

               
                    GameObject Flare = Instantiate(Bullet_Flare, transform.position, Quaternion.identity);
                // Each flare lives 0.1 seconds, so flashes stop shortly after firing ends.
                Destroy(Flare, 0.1f);
            }
        }
    }
}
