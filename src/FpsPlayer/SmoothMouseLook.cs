using UnityEngine;
using System.Collections.Generic;

namespace FpsPlayer
{
    /// <summary>
    /// Mouse look: the "Mouse X" and "Mouse Y" axes turn the object, each averaged over the last
    /// frameCounter frames; pitch stays within minimumY..maximumY degrees.
    /// </summary>
    public class SmoothMouseLook : MonoBehaviour
    {

        public float sensitivityX = 5f;
        public float sensitivityY = 5f;
        public float minimumY = -60f;
        public float maximumY = 60f;
        public int frameCounter = 5;

        float rotationX;
        float rotationY;
        Queue<Vector2> lastInputs = new Queue<Vector2>();

        // Update is called once per frame
        void Update()
        {
            lastInputs.Enqueue(new Vector2(Input.GetAxis("Mouse X") * sensitivityX, Input.GetAxis("Mouse Y") * sensitivityY));
            if (lastInputs.Count > frameCounter)
            {
                lastInputs.Dequeue();
            }

            Vector2 average = new Vector2(0f, 0f);
            foreach (Vector2 input in lastInputs)
            {
                average.x += input.x / lastInputs.Count;
                average.y += input.y / lastInputs.Count;
            }

            rotationX += average.x;
            rotationY = Mathf.Clamp(rotationY + average.y, minimumY, maximumY);
            // Mouse up looks up, which is a negative turn about x.
            transform.rotation = Quaternion.Euler(-rotationY, rotationX, 0f);
        }
    }
}
