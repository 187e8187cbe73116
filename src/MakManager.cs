/*
 * Places mask prefabs along the path points of the randomCreator on the same object. Two seconds
 * after start it lays five runs of 20–39 consecutive points each, skipping any point that has a
 * child. speed hides the parent of each Mask-tagged object named InvisibleMaskCenter(Clone) and
 * re-enables it 20 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathCreation.Examples;

public class MakManager : MonoBehaviour
{
    public randomCreator rc;

    public GameObject[] mask;

    void Awake()
    {
        rc = this.GetComponent<randomCreator>();
    }


    public void speed(){
        GameObject[] masks;
        masks = GameObject.FindGameObjectsWithTag("Mask");
        for(int i=0;i<masks.Length;i++){
            
            if(masks[i].transform.parent.name=="InvisibleMaskCenter(Clone)"){
                   masks[i].transform.parent.gameObject.SetActive(false);
                    // Each hidden parent gets its own coroutine on this component. If this object
                    // is disabled first, the coroutine stops and the mask stays hidden.
                    StartCoroutine(activar(masks[i].transform.parent.gameObject));
            }

            

        }
    }

    IEnumerator activar(GameObject obj){
        yield return new WaitForSeconds(20);
        obj.SetActive(true);
    }
    
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        for (int i = 0; i < 5; i++)
        {

            // The start index lies between 100 and Count−101, e.g. 100–399 for 500 points. This
            // leaves room for instanciar to read up to 40 points ahead.
            instanciar(Random.Range(100, rc.points.Count - 100), Random.Range(0, mask.Length));




        }
    }


    void instanciar(int i, int x)
    {
        int l = 0;
        int h = Random.Range(20, 40);
        for (int j = 0; j < h; j++)
        {
            l++;
            if(rc.points[i+l].transform.childCount==0){
                 GameObject go =  Instantiate(mask[x], Vector3.zero, Quaternion.identity);
            go.transform.position = rc.points[i+l].transform.position;
            go.transform.LookAt(rc.points[i+l + 1]);
            // j counts positions, including skipped ones, so positions 0, 3, 6… enable
            // ParticleActive, whose Start turns on its particle object.
            if (j % 3 == 0)
            {

                go.GetComponent<ParticleActive>().enabled = true;
            }
            }
           
        }



    }



       
    // Update is called once per frame
    void Update()
    {
        
    }
}
