/*
 * Moves a paddle only vertically, either easing toward the ball when marked as AI or following
 * touches. X and Z stay at the start position captured in Awake, and both paths clamp Y to
 * -3.21..5.16.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour {
    Vector3 initPos;

    public bool isAi = false;
    public Transform ball;

    public float speed = 10.0F;

    void Awake() {
        initPos = this.gameObject.transform.position;
    }

    void Update() {
        // Cancels horizontal velocity so physics cannot shift the paddle sideways.
        Vector2 vel = GetComponent<Rigidbody2D>().velocity;
        vel.x = 0f;
        GetComponent<Rigidbody2D>().velocity = vel;

        if (isAi && ball) {
            // Closes 5% of the height gap per frame: paddle at 0, ball at 2 gives 0.1.
            gameObject.transform.position =
                new Vector3(initPos.x,
                            Mathf.Clamp(Mathf.Lerp(gameObject.transform.position.y,
                                                   ball.transform.position.y, 0.05f), -3.21f, 5.16f),
                            initPos.z);
        }

        if (Input.touchCount >= 1 && !isAi) {
            // Each touch overwrites the last, so the final one wins.
            foreach (Touch touch in Input.touches) {
                SetPaddlePosition(touch.position);
            }
        }
    }

    public void SetPaddlePosition(Vector2 inputPos) {
        Vector3 newPos3d = new Vector3(inputPos.x, inputPos.y, initPos.z);

        SetPaddlePosition(newPos3d);
    }

    void SetPaddlePosition(Vector3 inputPos) {
        Vector2 newPos = Camera.main.ScreenToWorldPoint(inputPos);

        gameObject.transform.position = newPos;

        //raw
        gameObject.transform.position = new Vector3(initPos.x, Mathf.Clamp(gameObject.transform.position.y, -3.21f, 5.16f), initPos.z);
    }
}
