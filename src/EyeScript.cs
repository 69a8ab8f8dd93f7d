/*
 * Plays a short damage animation on this object's Animator. Another script sets Damaged, the first
 * frame raises the Animator's "Damaged" bool, and after 0.4 s of summed frame time everything is
 * cleared again. The global restart flag clears it at once.
 */
using UnityEngine;

public class EyeScript : MonoBehaviour
{
    Animator anim;
    public bool Damaged;
    public float DamagedTime;
    public bool DamageTriggered;
    public static EyeScript script;
    // Start is called before the first frame update
    void Start()
    {
        script = this;
        DamagedTime = 0;
        DamageTriggered = false;
        Damaged = false;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Main.main.RESTART == true)
        {
            Damaged = false;
            DamagedTime = 0;
            DamageTriggered = false;
            anim.SetBool("Damaged", Damaged);
        }
        if(Damaged == true)
        {
            // DamageTriggered limits the Animator call to the first frame, so setting Damaged
            // again mid-animation does not restart the 0.4 s count.
            if(DamageTriggered == false)
            {
                anim.SetBool("Damaged", Damaged);
                DamageTriggered = true;
                Debug.Log("damage triggerd");
            }
            DamagedTime += Time.deltaTime;
            Debug.Log("ticking");
            if (DamagedTime >= 0.4f)
            {
                DamagedTime = 0;
                Damaged = false;
                DamageTriggered = false;
                anim.SetBool("Damaged", Damaged);
                Debug.Log("damage ended");
            }
        }
    }
}
