/*
 * Fires animator triggers by name to start or stop an animation, either by itself at start or when
 * a 3D collision with a named object arrives. The two trigger names and the collision name come
 * from the inspector and must match the Animator's parameters and the other object's name.
 */
using UnityEngine;
using System.Collections;

public class StartStopAnimation : MonoBehaviour
{
    public string startParameterName;
    public string stopParameterName;
    [SerializeField]
    private bool OnCollisionStartAnimation;
    [SerializeField]
    private bool OnCollisionStopAnimation;
    [SerializeField]
    private string nameCheckForCollision;
    public bool autoStopAnim;
    public float stopAutoAnimAfterTime = 5;
    void Start()
    {
        if (autoStopAnim)
        {
            StartAnimation();
            // Invoke finds the method by its name, so StopAnimation must keep that name; it runs
            // stopAutoAnimAfterTime seconds later, 5 by default.
            Invoke("StopAnimation", stopAutoAnimAfterTime);
        }
    }

    public void StartAnimation()
    {
        if (startParameterName == "StartScrollAnim")
        {
        }
        if (startParameterName == "StartCircleAnimation")
        {
        }

        gameObject.GetComponent<Animator>().SetTrigger(startParameterName);

    }
    public void StopAnimation()
    {
        if (startParameterName == "StopScrollAnim")
        {
        }
        gameObject.GetComponent<Animator>().SetTrigger(stopParameterName);
    }
    /// <summary>
    /// This is the 3D physics callback, so it needs 3D colliders and does not fire for 2D
    /// collisions.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == nameCheckForCollision)
        {
            // If both flags are set, starting wins and the stop branch is never reached.
            if (OnCollisionStartAnimation)
            {
                StartAnimation();
                if (col.gameObject.name == "ShowerCollider")
                {
                }
            }
            else if (OnCollisionStopAnimation)
            {
                StopAnimation();
                if (col.gameObject.name == "ShowerCollider")
                {
                }
            }
            else
            {

            }
        }
    }
    private IEnumerator ActivateNextIcon()
    {
        yield return new WaitForSeconds(1f);
        ProjectManager.activateNextIcon.Activate();
        OnCollisionStopAnimation = true;
        OnCollisionStartAnimation = false;
    }


    private IEnumerator ActivateNextIcon2()
    {
        yield return new WaitForSeconds(1f);
        ProjectManager.activateNextIcon.Activate();
        Destroy(this.gameObject);
    }
    private void StartDepthMask()
    {
        GameObject.Find("DepthMask").GetComponent<iTweenMoveHelper>().enabled = true;
    }

    void OnDisable()
    {
    }
}
