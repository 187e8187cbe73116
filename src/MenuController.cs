/*
 * Switches menu panels through an Open bool on anim, which needs at least seven entries. Each
 * opener first calls CloseAll, which reopens panel 0. It then activates its own panel and sets
 * panel 0's Open to false. Options also opens panels 1 and 2. Update shows PlayButtonOptional only
 * while panel 0's Open is false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public Animator[] anim;

    public GameObject PlayButtonOptional;

    public void openScene(string scene)
    {
        // Passes the scene name to any AddBack method on this object. Nothing happens if no
        // component has one.
        gameObject.SendMessage("AddBack",scene, SendMessageOptions.DontRequireReceiver);
    }

    private void Update()
    {
        if (anim[0].GetBool("Open")== false)
        {
            PlayButtonOptional.SetActive(true);

        }
        else { PlayButtonOptional.SetActive(false); }
    }

    public void Options()
    {

        CloseAll();
        anim[3].gameObject.SetActive(true);
        anim[3].SetBool("Open", true);
        anim[0].SetBool("Open", false);
        anim[1].SetBool("Open", true);
        anim[2].SetBool("Open", true);

       
     }
    public void stats()
    {
        CloseAll();
        anim[5].gameObject.SetActive(true);

        anim[5].SetBool("Open", true);
        anim[0].SetBool("Open", false);
    }
    public void shop()
    {
        CloseAll();
        anim[6].gameObject.SetActive(true);

        anim[6].SetBool("Open", true);
        anim[0].SetBool("Open", false);
    }

    public void quests()
    {
        CloseAll();
        anim[4].gameObject.SetActive(true);

        anim[4].SetBool("Open", true);
        anim[0].SetBool("Open", false);
    }

    public void CloseAll()
    {
        // The loop starts at 1 and closes only active panels. Panels 0, 1 and 2 are then set
        // explicitly, whatever their state.
        for (int i = 1; i < anim.Length; i++)
        {
            if (anim[i].gameObject.activeSelf)
            {
                anim[i].SetBool("Open", false);

            }
        }
        anim[0].SetBool("Open", true);
        anim[1].SetBool("Open", false);
        anim[2].SetBool("Open", false);
    }
}
