/*
 * When a collider tagged "Ball" hits this wall, adds a point for the side opposite the wall, then
 * calls UpdateScores and resets the ball.
 */
using UnityEngine;
using UnityEngine.UI;

public class WallHit : MonoBehaviour
{
    public GameController gameController;
    public bool isAiWall;

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.CompareTag("Ball"))
        {
            // A wall on the AI side means the player scored; any other wall gives the point to the
            // AI.
            if (isAiWall)
                gameController.playerScore++;
            else
                gameController.aiScore++;

            gameController.UpdateScores();
            gameController.ballControl.Reset();
        }
    }
}
