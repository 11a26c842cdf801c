/*
 * Reveals a placed item when something hits this object, then, when After_Anim is called, moves
 * the task from the current packet to the next one. OnCollisionEnter2D and After_Anim share only
 * the objects set in the inspector, and After_Anim expects the item's animator to have been
 * switched on first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Item_Script_f : MonoBehaviour

{

    public GameObject Item, Item_Icon, Layer, Hint_Item,nextPacket,currentPacket;
    public bool pinkMom;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if (Layer != null)
        {
            Layer.SetActive(true);
        }

        ProjectManager.PlaySound(SoundName.dragdrop, false, 0);
        
        Item.GetComponent<SpriteRenderer>().enabled = true;
        Item.GetComponent<Animator>().enabled = true;
        Item_Icon.SetActive(false);
        Hint_Item.SetActive(false);
        // When pinkMom is set, a SceneEnded component must be present on this same object, because
        // it is fetched and enabled here.
        if (pinkMom) GetComponent<SceneEnded>().enabled = true;

    }


    public void After_Anim()
    {

        if (nextPacket != null)
        {
            nextPacket.SetActive(true);
            ProjectManager.playparticles(Particle_name.Task_Complition);
        }
        if (currentPacket != null)
        {
            currentPacket.SetActive(false);
        }
        ProjectManager.StopSound(SoundName.spray);
        ProjectManager.StopSound(SoundName.bandage);

    }

}
