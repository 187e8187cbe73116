/*
 * Shows one shop page at a time and slides this marker toward the current page's button.
 */
using UnityEngine;

public class SelectShop : MonoBehaviour
{
    public int index;

    public GameObject[] objs;

    public RectTransform[] buttons;

    RectTransform pos;

    

    void Start()
    {
        objs[index].SetActive(true);
    }

    /// <summary>
    /// Hides every page, then shows only objs[x]; x must be a valid index into both arrays.
    /// </summary>
    public void ChangeIndex(int x){
        
        for(int i = 0; i< objs.Length;i++){
            objs[i].SetActive(false);
        }
        objs[x].SetActive(true);
        index=x;
    }    
    // Update is called once per frame
    void Update()
    {
        
        // Lerp factor 5·deltaTime closes about 8% of the x gap per frame at 60 fps. y snaps to the
        // button.
        GetComponent<RectTransform>().transform.position = new Vector3(
        Mathf.Lerp(GetComponent<RectTransform>().transform.position.x, buttons[index].transform.position.x, Time.deltaTime * 5.0f),
        buttons[index].transform.position.y,
        GetComponent<RectTransform>().transform.position.z
        );
        
    }
}
