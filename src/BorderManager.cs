/*
 * Reverses the moving block's direction when a stack element enters this trigger.
 */
using UnityEngine;

public class BorderManager : ManagerBase {

    public void OnTriggerEnter(Collider other)
    {
       if(other.name.Contains("stackElement"))
        {
            gameManager.changeDirection();
        }
    }
}
