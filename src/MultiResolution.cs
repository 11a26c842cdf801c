/*
 * Forces the main camera to a 16:9 aspect on Awake, whatever the shape of the screen.
 */
using UnityEngine;

public class MultiResolution : MonoBehaviour
{

    void Awake()
    {
        Camera.main.aspect = 16.0f / 9.0f;
    }

    void Update()
    {

    }
}
