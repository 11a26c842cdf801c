/*
 * Lets the player drag a marker sideways toward a target x, and swaps the current packet for the
 * next one when it arrives. A collision first turns the icon into the visible marker, and
 * OnMouseDown then stores the grab offset that OnMouseDrag adds to the pointer position each
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Marker_Script_f : MonoBehaviour

{

    private Vector2 offset;
    public float moveAway;

    public GameObject Marker_icon, Marker, Current_Packet,Next_Packet;

    private Vector3 initialPos = new Vector3(0, 0, 0);
     public GameObject indication,line;


    public float posX;
    private float x, y, z;

    private float distance = 10;
    void Start()
    {
        initialPos = gameObject.transform.position;
    }

    void OnMouseDrag()
    {
        Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
        ProjectManager.PlaySound(SoundName.marker, false, 0);
        Vector3 pos = Camera.main.ScreenToWorldPoint(mousePoint);

        // The x is clamped between the current x and posX, so with posX to the right the marker
        // only moves right. From x 1 with posX 4, a pointer at 2.5 gives 2.5, a pointer at 0 stays
        // at 1, and a pointer at 6 stops at 4; y never changes.
        transform.position = new Vector2(Mathf.Clamp(pos.x + offset.x, transform.position.x, posX), transform.position.y);

        // The packets swap only when x equals posX exactly, which the clamp produces once the
        // pointer passes posX.
        if (transform.position.x == posX)
        {
            Marker.GetComponent<SpriteRenderer>().enabled = false;
            Current_Packet.SetActive(false);
            Next_Packet.SetActive(true);
            if (line)
            {
                line.SetActive(true);
            }
            ProjectManager.playparticles(Particle_name.Task_Complition);
        }

    }

    void OnMouseDown()
    {
        offset = new Vector2(gameObject.transform.position.x - (Utility.getPositionVector2().x),
            gameObject.transform.position.y + moveAway - Utility.getPositionVector2().y);
    }

    void OnMouseUp()
    {
        ProjectManager.StopSound(SoundName.marker);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        ProjectManager.PlaySound(SoundName.dragdrop, false, 0);

        Marker_icon.GetComponent<SpriteRenderer>().enabled = false;
        Marker.GetComponent<SpriteRenderer>().enabled = true;
        indication.SetActive(false);
    }
}
