/*
 * Spins the object about its local y axis at m_Speed degrees per second, so the default of 20
 * gives one turn every 18 s; ToggleRotationDirection reverses the spin.
 */
using UnityEngine;

public class SpinningCube : MonoBehaviour {
    public float m_Speed = 20.0f;
    private Vector3 m_RotationDirection = Vector3.up;
    public void ToggleRotationDirection()
    {
        Debug.Log("Toggling rotation direction");
        if (m_RotationDirection == Vector3.up)
        {
            m_RotationDirection = Vector3.down;
        }
        else
        {
            m_RotationDirection = Vector3.up;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(m_RotationDirection * Time.deltaTime * m_Speed);
    }
}
