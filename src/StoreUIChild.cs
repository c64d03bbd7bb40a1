/*
 * Holds only empty Unity callbacks and an empty Back method, so it has no behaviour.
 */
using UnityEngine;

public class StoreUIChild : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    private void Back()
    {
    }
}
