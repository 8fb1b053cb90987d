/*
 * Moves a CharacterController forward or back along its facing and publishes a shared walking
 * flag. FixedUpdate reads the "Vertical" axis from the keyboard or from virtual input, as
 * WindowsControlsON selects, then scales it, adds gravity and moves. Update sets the flag from the
 * resulting velocity.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace FpsPlayer
{
    public class PlayerControllerMovement : MonoBehaviour
    {

        private CharacterController Player_Controller;
        public float speed_of_Player;
        public float speed_of_Camera;

        public float gravity;

        Vector3 player_Movement;

        /// <summary>
        /// Static, so all instances share it; it is true while speed exceeds 5 units per second.
        /// </summary>
        public static bool state_Of_Player_Walking;

         public bool WindowsControlsON;

        // Use this for initialization
        void Start()
        {

            Player_Controller = GetComponent<CharacterController>();
            state_Of_Player_Walking = false;

            if (WindowsControlsON)
            {
                gameObject.GetComponent<SmoothMouseLook>().enabled = true;

            }
            else
            {
                gameObject.GetComponent<SmoothMouseLook>().enabled = false;
            }
            Zombies_Movement.Score = 0;
        }

        // Update is called on a fixed rate
        void FixedUpdate()
        {

            // Input is read only when grounded; in the air the last vector is kept and y drops by
            // gravity again each step, so the descent speeds up.
            if (Player_Controller.isGrounded)
            {
                if (WindowsControlsON)
                {
                    player_Movement = new Vector3(0f, 0f, Input.GetAxis("Vertical"));
                }
                else
                {
                    player_Movement = new Vector3(0, 0, CrossPlatformInputManager.GetAxis("Vertical"));

                }

                // Both input sources are checked in either mode; backward moves at 5, forward at
                // 10.
                if (CrossPlatformInputManager.GetAxis("Vertical") < 0 || Input.GetAxis("Vertical") < 0)
                {
                    speed_of_Player = 5;
                }
                else
                {
                    speed_of_Player = 10;
                }

                player_Movement = transform.TransformDirection(player_Movement);
                // In FixedUpdate Time.deltaTime is the fixed step, so at 0.02 full forward input
                // moves 10 × 0.02 = 0.2 units.
                player_Movement *= speed_of_Player * Time.deltaTime;



            }

            player_Movement.y -= gravity;
            Player_Controller.Move(player_Movement);

       
        
        


        }

        // Update is called once per frame
        void Update()
        {


            if (Player_Controller.velocity.magnitude > 5)
            {
                state_Of_Player_Walking = true;

            }
            else
            {
                state_Of_Player_Walking = false;
            }

        }

        /// <summary>
        /// OnDisable
        /// </summary>
        void OnDisable()
        {
            if (!WindowsControlsON)
            {
                CrossPlatformInputManager.UnRegisterVirtualAxis("Vertical");

            }
        }

    }
}
