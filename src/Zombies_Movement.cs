using UnityEngine;

/// <summary>
/// The zombie that EnemyBorn spawns: walks to the Player-tagged object, and dies to one bullet.
/// Score counts the kills of this level, TotalScore the lifetime kills.
/// </summary>
public class Zombies_Movement : MonoBehaviour
{

    public static int Score;
    public static int TotalScore;
    public float speed;

    GameObject Player;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, speed * Time.deltaTime);
    }

    /// <summary>
    /// A Bullet-tagged object that hits the zombie kills it: one kill for the level and the total.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Bullet")
        {
            Score += 1;
            TotalScore += 1;
            Destroy(coll.gameObject);
            Destroy(gameObject);
        }
    }
}
