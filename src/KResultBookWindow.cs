/*
 * An empty MonoBehaviour: its Start and Update hooks do nothing.
 */
using UnityEngine;

public class KResultBookWindow : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
