/*
 * Drives the gun's Animator and footstep sounds from static flags set elsewhere. Each frame Update
 * copies PlayerControllerMovement.state_Of_Player_Walking and BulletShoot.Shoot_On into the
 * "Gun_Walk" and "Gun_Shoot" bools. Four public methods each play one clip from AudioClips through
 * the AudioSource that Start adds.
 */
using UnityEngine;
using System;

namespace FpsPlayer
{
    public class AKGunSoundScript : MonoBehaviour
    {

        public AudioClip[] AudioClips;
        public AudioSource PlayerAudioSource;
        public Animator AnimatorOfGun;

        // Use this for initialization
        void Start()
        {
            
            // Start adds a fresh AudioSource and overwrites any value assigned to
            // PlayerAudioSource beforehand, so the play methods work only after Start has run.
            PlayerAudioSource = gameObject.AddComponent<AudioSource>();
            AnimatorOfGun = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {

            if (PlayerControllerMovement.state_Of_Player_Walking)
            {
                AnimatorOfGun.SetBool("Gun_Walk", true);
            }
            else if(  BulletShoot.Shoot_On == false)
            {
                // Gun_Walk is cleared only when not shooting, so stopping while firing leaves it
                // at its last value.
                AnimatorOfGun.SetBool("Gun_Walk", false);
            }


            if (BulletShoot.Shoot_On)
            {
                AnimatorOfGun.SetBool("Gun_Shoot", true);
            }else
            {
                AnimatorOfGun.SetBool("Gun_Shoot", false);
            }

        }

        public void RightFirstLegSource()
        {
            // AudioClips needs at least four entries, since the methods use indices 0, 1, 3 and 2,
            // each with its own random volume range.
            PlayerAudioSource.clip = AudioClips[0];
            PlayerAudioSource.volume = UnityEngine.Random.Range(0.1f, 0.3f);
            PlayerAudioSource.Play();
        }

        public void LeftLegFirstSource()
        {
            PlayerAudioSource.clip = AudioClips[1];
            PlayerAudioSource.volume = UnityEngine.Random.Range(0.1f, 0.4f);
            PlayerAudioSource.Play();
        }

        public void RightSecondLegSource()
        {
            PlayerAudioSource.clip = AudioClips[3];
            PlayerAudioSource.volume = UnityEngine.Random.Range(0.2f, 0.4f);
            PlayerAudioSource.Play();
        }

        public void LeftSecondLegSource()
        {
            PlayerAudioSource.clip = AudioClips[2];
            PlayerAudioSource.volume = UnityEngine.Random.Range(0.1f, 0.2f);
            PlayerAudioSource.Play();
        }




    }
}
