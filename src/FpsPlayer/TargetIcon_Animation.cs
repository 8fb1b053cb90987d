/*
 * Copies BulletShoot.Shoot_On into the Animator's "target" bool every frame, so the icon animates
 * only while shooting.
 */
using UnityEngine;

namespace FpsPlayer
{
    public class TargetIcon_Animation : MonoBehaviour
    {

        public Animator _anim;
        // Use this for initialization
        void Start()
        {
            // Start replaces any Animator set on _anim with this object's own.
            _anim = GetComponent<Animator>();

        }

        // Update is called once per frame
        void Update()
        {

            if (BulletShoot.Shoot_On)
            {
                _anim.SetBool("target", true);
            }
            else if (!BulletShoot.Shoot_On)
            {
                _anim.SetBool("target", false);
            }

        }
    }
}
