using UnityEngine;

namespace Gangs
{
    /// <summary>
    /// Spawner: makes a zombie at its own position every 15 seconds, a second sooner every 30 seconds
    /// down to 1, but only while the player is far away and fewer than 20 enemies exist.
    /// </summary>
    public class EnemyBorn : MonoBehaviour
    {

        public GameObject Zombie;
        public GameObject Player;
        public float timeWhenBornAgain;

        bool BornNow;

        GameObject[] arrayofZombie;
        
        // Use this for initialization
        void Start()
        {
            timeWhenBornAgain = 15;
            Invoke("BornZombie", 2);
            InvokeRepeating("TimeLess", 2, 30f);
        }
		
        // Update is called once per frame
        void Update()
        {

            float distance = Vector3.Distance(this.transform.position, Player.transform.position);

            arrayofZombie = GameObject.FindGameObjectsWithTag("Enemys");

            float distancewait;

            // The player must be more than 40 units away in CityWorld Level and more than 120
            // elsewhere.
            if(Application.loadedLevelName == "CityWorld Level")
            {
                distancewait = 40;
            }
            else
            {
                distancewait = 120;
            }

            // The cap of 20 counts every object tagged Enemys, not just zombies from this spawner.
            if (distance > distancewait)
            {
                if (arrayofZombie.Length < 20) { 
                    BornNow = true;
                }
                else
                {
                    BornNow = false;
                }
            }
            else
            {
                BornNow = false;
            }


        }

        void BornZombie()
        {
            // Checks the cap again against the array cached by the last Update.
            if (BornNow && arrayofZombie.Length < 20) {
                Instantiate(Zombie, this.transform.position, Quaternion.identity);
            }
            Invoke("BornZombie", timeWhenBornAgain);
        }

        void TimeLess()
        {
            timeWhenBornAgain--;
            if(timeWhenBornAgain <= 1)
            {
                timeWhenBornAgain = 1;
            }
        }
    }
}
