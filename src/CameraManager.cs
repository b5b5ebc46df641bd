using UnityEngine;

/// <summary>
/// Moves the camera smoothly toward a target that rises by one block height per placed block.
/// </summary>
public class CameraManager : ManagerBase {

    Vector3 targetPos;

    public float smoothing = 5f;

    void Start()
    {
        setTargetPos();
    }

    /// <summary>
    /// Resets the target to the current position, so no leftover rise is applied when a new game
    /// starts.
    /// </summary>
    public void setTargetPos()
    {
        targetPos = transform.position;
    }

    /// <summary>
    /// The target rises from the old target, not the current position, so a tap before the camera
    /// arrives still keeps it one block height higher per block.
    /// </summary>
    public void moveUp()
    {
        targetPos += new Vector3(0, 0.5f, 0);
    }

    void FixedUpdate()
    {
        // The camera follows only during play; other states move it directly from GameManager.
        if (gameManager.gameState == GameManager.GameState.game)
        {
            transform.position = Vector3.Lerp(transform.position, targetPos, smoothing * Time.deltaTime);
        }
    }
}
