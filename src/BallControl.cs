/*
 * Serves the ball from the origin after a two-second pause and bends its vertical speed on paddle
 * hits. Reset stops and recentres the ball, then a coroutine launches it diagonally in a randomly
 * chosen direction.
 */
using UnityEngine;
using System.Collections;

public class BallControl : MonoBehaviour {

    public GameController gameController;

    void Start()
    {
        Reset();
    }

    public void Reset()
    {
        StopBall();



        StartCoroutine(Delay(2));

    }

    System.Collections.IEnumerator Delay(float secs)
    {
        yield return new WaitForSeconds(secs);
        GoBall();
    }

    void StopBall()
    {
        Vector2 v2 = GetComponent<Rigidbody2D>().velocity;
        v2.x = 0;
        v2.y = 0;
        GetComponent<Rigidbody2D>().velocity = v2;

        gameObject.transform.position = new Vector3(0, 0, gameObject.transform.position.z);
    }

    void GoBall()
    {
        // With int arguments Range returns an int from 0 to 99, so each direction has an even
        // 50/50 chance.
        float ran = UnityEngine.Random.Range(0, 100);

        if (ran < 50)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(20, 15));
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-20, -15));
        }
    }

    void HasWon()
    {
        StopBall();
        Reset();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.CompareTag("Player"))
        {
            Vector2 v2 = GetComponent<Rigidbody2D>().velocity;
            // Example: ball y speed 4 and paddle y speed 6 give 4 + 2 + 2 = 8, which is then
            // clamped to ±15.
            v2.y += v2.y / 2 + coll.collider.GetComponent<Rigidbody2D>().velocity.y / 3;
            v2.y = Mathf.Clamp(v2.y, -15, 15);
            GetComponent<Rigidbody2D>().velocity = v2;
        }
    }


}
