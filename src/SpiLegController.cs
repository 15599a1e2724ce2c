/*
 * Animates four spider legs while Horizontal Left is used, and keeps the rig on the spider
 * turret's position each physics step. The animators stay disabled until the button is pressed. On
 * a press, all four restart SpiderWalk together. A timer measured against the length of leg one's
 * clip then decides when to stop. At each clip length the animators are disabled if the button was
 * released; otherwise the timer restarts for another cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpiLegController : MonoBehaviour
{
    public GameObject spiTur;

    public GameObject legOne;
    public GameObject legTwo;
    public GameObject legThree;
    public GameObject legFour;

    public Animator legOne_Ani;
    public Animator legTwo_Ani;
    public Animator legThree_Ani;
    public Animator legFour_Ani;
    public float legAnimationTime;

    public float animationTime;
    public bool animationActive;

    // Start is called before the first frame update
    void Start()
    {
        if (legOne == null)
        {
            legOne = GameObject.Find("Leg 1");
        }
        if (legTwo == null)
        {
            legTwo = GameObject.Find("Leg 2");
        }
        if (legThree == null)
        {
            legThree = GameObject.Find("Leg 3");
        }
        if (legFour == null)
        {
            legFour = GameObject.Find("Leg 4");
        }

        if (spiTur == null)
        {
            spiTur = GameObject.Find("Spider Turret");
        }



        legOne_Ani = legOne.GetComponent<Animator>();
        legTwo_Ani = legTwo.GetComponent<Animator>();
        legThree_Ani = legThree.GetComponent<Animator>();
        legFour_Ani = legFour.GetComponent<Animator>();

        AnimatorClipInfo[] myAnimatorClip = legOne_Ani.GetCurrentAnimatorClipInfo(0);
        // The clip length is read once from leg one's current clip on layer 0, and all four legs
        // are timed by it.
        legAnimationTime = Mathf.Abs(myAnimatorClip[0].clip.length);
        animationTime = 0;

        // Starting disabled keeps the legs still until the first press.
        AnimationState(false);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetButtonDown("Horizontal Left"))
        {
            AnimationState(true);
            legOne_Ani.Play("SpiderWalk", 0, -1);
            legThree_Ani.Play("SpiderWalk", 0, -1);
            legTwo_Ani.Play("SpiderWalk", 0, -1);
            legFour_Ani.Play("SpiderWalk", 0, -1);
        }

        if (animationTime >= legAnimationTime)
        {
            if (!Input.GetButton("Horizontal Left"))
            {
                AnimationState(false);
                animationTime = 0;
            }
            else { animationTime = 0; }
        }
        
        if(animationActive)
        {
            // The timer only grows while animation is active, so it stays at 0 while the legs are
            // idle.
            animationTime += Time.deltaTime;
        }
    }

    void FixedUpdate()
    {
        transform.position = spiTur.transform.position;
    }

    private void AnimationState(bool a) {
        animationActive = a;
        legOne_Ani.enabled = a;
        legTwo_Ani.enabled = a;
        legThree_Ani.enabled = a;
        legFour_Ani.enabled = a;
    }

    IEnumerator WaitForAnimation(Animation animation)
    {
        do
        {
            yield return null;
        } while (animation.isPlaying);
    }
}
