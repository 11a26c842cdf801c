/*
 * Fades this sprite in or out in fixed alpha steps each time a named object hits it, and acts when
 * the fade ends. Start caches the color, and each matching collision picks the direction from
 * transparencyFrom. A finished fade removes the collider and either destroys the object or, after
 * a delay, sends a message to a target and resets the stored alpha. Update keeps checking whether
 * the Laser_Dust or Spray_Dust groups are down to their last child.
 */
using UnityEngine;
using System.Collections;
public class Transparency0_1 : MonoBehaviour {

    public Transparency transparencyFrom;

    private  float r, g, b;
    /// <summary>
    /// Each instance keeps its own a, so ZeroToOne builds on its own color.
    /// </summary>
    private float a;
    public float increaseAlphaBy = 0.2f, decreaseAlphaBy=0.2f, sendMessageAftertime=0.5f;
    public bool sendMessageOnCompletion;
    public GameObject target;
    public string message;

    public bool hasBarController;
    public GameObject barController;
    public bool checkCollision;
    public string checkCollisionWith;

    // Use this for initialization
    void Start () {
        r = gameObject.GetComponent<SpriteRenderer>().color.r;
        g = gameObject.GetComponent<SpriteRenderer>().color.g;
        b = gameObject.GetComponent<SpriteRenderer>().color.b;
        a = gameObject.GetComponent<SpriteRenderer>().color.a;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (checkCollision && col.gameObject.name == checkCollisionWith)
        {
            // On a matching hit, the scene's OnIndicators object is removed if it is still there.
            if (GameObject.Find("OnIndicators")!=null)
            {
                Destroy(GameObject.Find("OnIndicators"));
            }
            SetAlpha();
        }
    }

    private void SetAlpha()
    {
        if(transparencyFrom==Transparency.zeroToOne)
            ZeroToOne();
        else
            OneToZero();
    }

    public void OneToZero () {
        HasBar();
        // Fading out starts from the renderer's current alpha rather than the stored one; for
        // example, alpha 1 with decreaseAlphaBy 0.2 gives 0.8.
        a = gameObject.GetComponent<SpriteRenderer>().color.a;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(r, g, b, a - decreaseAlphaBy);


        // At zero or below the fade is finished, and the dust check runs before this object is
        // destroyed.
        if (gameObject.GetComponent<SpriteRenderer>().color.a<=0)
        {
            CheckAndActivateNextIxon();
            if (sendMessageOnCompletion)
            {
                // The object goes in OnCompletion, after the message; its collider goes now.
                Destroy(gameObject.GetComponent<BoxCollider2D>());
                StartCoroutine(OnCompletion());
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    public void CheckAndActivateNextIxon()
    {
        // A child count of one means a single child remains in the group, so the next icon is
        // activated and the group is destroyed.
        if (GameObject.Find("Laser_Dust") != null && GameObject.Find("Laser_Dust").transform.childCount == 1)
        {
            ProjectManager.activateNextIcon.Activate();
            Destroy(GameObject.Find("Laser_Dust"));
        }
        if (GameObject.Find("Spray_Dust") != null && GameObject.Find("Spray_Dust").transform.childCount == 1)
        {
            ProjectManager.StopSound(SoundName.spray);
            ProjectManager.activateNextIcon.Activate();
            Destroy(GameObject.Find("Spray_Dust"));
        }
    }

    public void ZeroToOne()
    {
        HasBar();
        // The color is rebuilt from the r, g and b cached in Start, so tint changes made elsewhere
        // after Start are overwritten.
        gameObject.GetComponent<SpriteRenderer>().color = new Color(r, g, b, a+increaseAlphaBy);

        a = gameObject.GetComponent<SpriteRenderer>().color.a;
        if (gameObject.GetComponent<SpriteRenderer>().color.a >= 1)
        {
            //=====Disables Colliders / rigidbodies
            Destroy(gameObject.GetComponent<BoxCollider2D>());
            Destroy(gameObject.GetComponent<Rigidbody2D>());

            if (sendMessageOnCompletion)
            {
                StartCoroutine(OnCompletion());
            }
        }
    }

    public void HasBar()
    {
        if (hasBarController)
        {
            if (barController.transform.localScale.y < 1)
            {
                // The bar grows by increaseAlphaBy in both fade directions and is checked before
                // it grows, so it can pass 1; for example, 0.9 becomes 1.1.
                barController.transform.localScale = new Vector2(barController.transform.localScale.x, barController.transform.localScale.y + increaseAlphaBy);
            }
        }
    }

    IEnumerator OnCompletion()
    {
        yield return new WaitForSeconds(sendMessageAftertime);
        target.SendMessage(message);
        ResetValues();
        // Only a faded-out object is destroyed here; a faded-in one stays.
        if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Puts the alpha back to the fade's starting value for the next use.
    /// </summary>
    private void ResetValues()
    {
        if (transparencyFrom == Transparency.zeroToOne)
        {
            a = 0;
        }
        else
        {
            a = 1;
        }

    }
    // Update is called once per frame
    void Update () {
        CheckAndActivateNextIxon();
    }
}
