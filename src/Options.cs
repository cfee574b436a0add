/*
 * Lets a UI callback fire one shared static event, so every subscriber is notified at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class Options : MonoBehaviour
{
    public static UnityEvent onUpdateEvent = new UnityEvent();

    public void OnUpdate()
    {
        onUpdateEvent.Invoke();
    }
}
